/*
 * Centered 14-point dark gray Label, 35 units high like btnSousMenue, filling its row width and
 * centered vertically.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class labelSousmenue : Label
    {
        public labelSousmenue()
        {
            FontSize = 14;
            TextColor = codeColeur.darkGray;
            HeightRequest = 35;
            HorizontalTextAlignment = TextAlignment.Center;
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalOptions=LayoutOptions.FillAndExpand;
            VerticalOptions=LayoutOptions.CenterAndExpand;
        }
    }
}
