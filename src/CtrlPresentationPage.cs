/*
 * Derives from VPresentationPage and adds nothing, since the constructor is empty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
	public class CtrlPresentationPage:VPresentationPage
	{
		public CtrlPresentationPage()
		{
		}
	}
}
