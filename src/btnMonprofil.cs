/*
 * White Button with a 1-unit vertMenue border, corner radius 5 and 14-point text, filling its
 * container in both directions.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class btnMonprofil : Button
    {
        public btnMonprofil()
        {
            FontSize=14;
            BackgroundColor = codeColeur.blanc;
            CornerRadius = 5;
            BorderColor = codeColeur.vertMenue;
            BorderWidth = 1;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
