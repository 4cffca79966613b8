/*
 * Contract for setting up, showing and hiding a loading page.
 */
using Xamarin.Forms;

namespace PririNia
{
    public interface ILodingPageService
    {
        void InitLoadingPage(ContentPage loadingIndicatorPage = null);
        void ShowLoadingPage();
        void HideLoadingPage();
    }
}
