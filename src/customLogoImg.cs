/*
 * Image subclass with a public CornerRadius field that stays 0 unless it is assigned.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customLogoImg : Image
    {
        public int CornerRadius;
        public customLogoImg()
        {
        }
    }
}
