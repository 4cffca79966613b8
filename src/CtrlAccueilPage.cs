/*
 * Adds nothing to the inherited VAccueilPage; its constructor is empty.
 */
using Xamarin.Forms;

namespace PririNia
{
    public class CtrlAccueilPage : VAccueilPage
    {
        public CtrlAccueilPage()
        {
            

        }
    }
}
