/*
 * Rounded, borderless Button that fills its container; InputTransparent lets touches pass through
 * to the views beneath.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class backgroundQrmessage : Button
    {
        public backgroundQrmessage()
        {
            CornerRadius = 5;
            BorderWidth = 0;
            InputTransparent = true;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }

}
