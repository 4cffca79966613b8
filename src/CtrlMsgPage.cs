/*
 * Adds nothing to the inherited VMsgPage; its constructor is empty.
 */
using Xamarin.Forms;

namespace PririNia
{
	public class CtrlMsgPage : VMsgPage
	{
		public CtrlMsgPage ()
		{
		}
	}
}
