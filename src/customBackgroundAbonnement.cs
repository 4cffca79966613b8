/*
 * Light gray Button 50 units high with a 1-unit dark gray border, corner radius 5 and 15-point
 * text, filling its container in both directions.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customBackgroundAbonnement: Button
    {
        public customBackgroundAbonnement()
        {
			BackgroundColor = Color.LightGray;
			BorderColor = codeColeur.darkGray;
			HeightRequest = 50;
			FontSize = 15;
			CornerRadius = 5;
			BorderWidth = 1;
			BorderColor = codeColeur.darkGray;
			HorizontalOptions = LayoutOptions.FillAndExpand;
			VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
