/*
 * White borderless Button 35 units high; a corner radius of 15 makes its ends almost fully round.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class btnSousMenue : Button
    {
        public btnSousMenue()
        {
			Margin = new Thickness(0, 0, 0, 0);
			BackgroundColor = codeColeur.blanc;
			VerticalOptions = LayoutOptions.CenterAndExpand;
			CornerRadius = 15;
			HeightRequest = 35;
			BorderWidth = 0;
        }
    }
}
