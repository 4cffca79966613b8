/*
 * Button subclass holding StartColor and EndColor fields set from codeColeur; it changes no Button
 * property.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class backgrundExercice : Button
    {
		public Color StartColor;
		public Color EndColor;
        public backgrundExercice()
        {
			StartColor = codeColeur.StartExercice;
            EndColor = (StartColor = codeColeur.EndExercice);
        }
    }

}
