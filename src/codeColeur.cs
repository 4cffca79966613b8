/*
 * Defines the app's shared colors as static fields. FromRgba takes double channels from 0.0 to
 * 1.0. The integer FromRgb overload takes channels from 0 to 255, so FromRgb(240, 157, 30) is the
 * same kind of color as a FromRgba with those values divided by 255. Several greens use the exact
 * same values, 0.11, 0.33, 0.02. Each field is separate, so changing one does not change the
 * others. colorVert2Transparent is the one green with alpha 0.8.
 */
using Xamarin.Forms;
namespace PririNia
{
    public static class codeColeur
    {
        public static Xamarin.Forms.Color colorRechbackgournd = Xamarin.Forms.Color.FromRgba(0.16, 0.46, 0.04, 1.0);
        public static Xamarin.Forms.Color vertMenue = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 1.0);
        public static Xamarin.Forms.Color blanc = Xamarin.Forms.Color.FromHex("#ffffff");
        public static Xamarin.Forms.Color noir = Xamarin.Forms.Color.FromHex("#000000");
        public static Xamarin.Forms.Color darkGray = Xamarin.Forms.Color.DarkGray;
        public static Xamarin.Forms.Color ENdColorAbonnement = Xamarin.Forms.Color.FromRgba(0.93, 0.87, 0.36, 1.0);
        public static Xamarin.Forms.Color StartColorAbonnement = Xamarin.Forms.Color.FromRgba(0.94, 0.6, 0.1, 1.0);
        public static Xamarin.Forms.Color backgroundColorHeader = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 1.0);
        public static Xamarin.Forms.Color colorVertsousmenue = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 1.0);
        public static Xamarin.Forms.Color colorVertfont = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 1.0);
        /// <summary>
        /// Same green as backgroundColorHeader but with alpha 0.8, so whatever is behind it shows
        /// through partly.
        /// </summary>
        public static Xamarin.Forms.Color colorVert2Transparent = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 0.8);
        public static Xamarin.Forms.Color colorLabelStart = Xamarin.Forms.Color.FromHex("#efad2d"); //Orange
        public static Xamarin.Forms.Color ENdColorMenue = Xamarin.Forms.Color.FromHex("#CCF97E");//Vert clairy
        public static Xamarin.Forms.Color StartColorMenue = Xamarin.Forms.Color.FromHex("#A7EBA5");//Vert Milieu
        public static Xamarin.Forms.Color StartExercice = Xamarin.Forms.Color.FromRgba(0.1, 0.74, 0.61, 1.0);
        public static Xamarin.Forms.Color EndExercice = Xamarin.Forms.Color.FromRgba(0.11, 0.33, 0.02, 1.0);
        public static Xamarin.Forms.Color orange = Xamarin.Forms.Color.FromRgb(240, 157, 30);
         /// <summary>
         /// Uses the integer overload, so 00 is simply 0 on the 0 to 255 scale.
         /// </summary>
         public static Xamarin.Forms.Color orangeAbonnement = Xamarin.Forms.Color.FromRgb(224, 153, 00);
        public static Xamarin.Forms.Color jaune = Xamarin.Forms.Color.FromRgba(1.0, 0.84, 0.0, 1.0);
        public static Xamarin.Forms.Color red = Xamarin.Forms.Color.Red;
        public static Xamarin.Forms.Color colorfontGris = Xamarin.Forms.Color.FromRgb(102,102,102);
        public static Xamarin.Forms.Color colorBackgourndGris = Xamarin.Forms.Color.FromRgb(245, 245, 245);
        public static Xamarin.Forms.Color btnJaune = Xamarin.Forms.Color.FromHex("#FDC935");

    }
}
