/*
 * Entry with black 15-point text, a dark gray placeholder, a height of 35 and a light gray
 * background that is set only on iOS. BorderColor is a plain field, not a bindable property.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customEntryAbonnement : Entry
    {
        public Color BorderColor;
        public customEntryAbonnement()
        {
            TextColor = Color.Black;
            BorderColor = codeColeur.darkGray;
            PlaceholderColor= codeColeur.darkGray;
            FontSize = 15;
            HeightRequest = 35;
            if(Device.RuntimePlatform == Device.iOS)
            {
            BackgroundColor = Color.LightGray;

            }
        }
    }
}
