/*
 * A plain white vertical stack 20 high, raised to 40 on iOS only when App.screenHeight is exactly
 * 812.
 */
using Xamarin.Forms;

namespace PririNia
{
	public class cacheBarre : StackLayout
	{
		public cacheBarre()
		{

			this.BackgroundColor = Color.White;
			this.HeightRequest = 20;
			this.Orientation = StackOrientation.Vertical;
			if (Device.RuntimePlatform == Device.iOS && App.screenHeight == 812)
			{
				this.HeightRequest = 40;
			}
		}
	}
}
