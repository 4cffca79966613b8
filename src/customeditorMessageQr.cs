/*
 * Editor subclass whose plain BorderColor field is set to codeColeur.darkGray.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customeditorMessageQr : Editor
    {
        public Color BorderColor;
        public customeditorMessageQr()
        {
            BorderColor = codeColeur.darkGray;
        }
    }
}
