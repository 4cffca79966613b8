/*
 * Button subclass holding StartColor and EndColor fields assigned from codeColeur; no Button
 * property is changed.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class btnAbonnement: Button
    {
        public Color StartColor;
        public Color EndColor ;
        public btnAbonnement()
        {
			StartColor = codeColeur.StartColorAbonnement;
			EndColor = (StartColor = codeColeur.ENdColorAbonnement);
        

        }
    }
}
