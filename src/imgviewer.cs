/*
 * StackLayout subclass with an empty constructor; it adds no members or settings.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class imgViewer : StackLayout
    {
        public imgViewer()
        {
        }
    }
}
