/*
 * ViewCell subclass with no added members; TemplateQr and TemplateTous derive from it.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customViewCell : ViewCell
    {
        public customViewCell()
        {
        }
    }
}
