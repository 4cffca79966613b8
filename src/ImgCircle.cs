/*
 * Three Image subclasses, each with only an empty constructor and no members or settings of its
 * own.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class ImgProfilCircle : Image
    {
        public ImgProfilCircle()
        {
        }
    }
    public class ImgNotifCircle : Image
    {

        public ImgNotifCircle()
        {
        }
    }
    public class ImageProfilCircle : Image
    {
        public ImageProfilCircle()
        {
        }
    }
}
