using Xamarin.Forms;

namespace PririNia
{
    public class CtrlAccueilPage : ViewAccueilPage
    {
        public CtrlAccueilPage()
        {
            

        }
    }
}
