/*
 * Button with corner radius 5 and a 2-unit white border, plus StartColor and EndColor fields
 * assigned from codeColeur.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class btnMenue : Button
    {
        public Color StartColor;
        public Color EndColor;
        public btnMenue()
        {
            CornerRadius = 5;
            BorderWidth = 2;
            BorderColor=codeColeur.blanc;
            StartColor = codeColeur.StartColorMenue;
            EndColor = (StartColor = codeColeur.ENdColorMenue);

        }
    }
}
