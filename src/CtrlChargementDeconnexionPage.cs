/*
 * Logout screen. A full-size web view loads the auto-disconnect URL. When a page finishes loading
 * after a navigation has started, the local connection is cleared and this page is popped.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class CtrlChargementDeconnexionPage : VChargementDeconnexionPage
    {
        public CtrlChargementDeconnexionPage()
        {

            this.webviewDeconnexion = new WebView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Source = UrlManager.urlDeconnectionAuto()
            };
            bool logoutUser = false;
            // logoutUser becomes true only in the Navigating handler. A Navigated event with no
            // earlier Navigating therefore does nothing.
            webviewDeconnexion.Navigated += async (object sender, WebNavigatedEventArgs e) =>
            {
                if (logoutUser)
                {
                    await App.Database.userDeconnect();
                    await App.navigationPage.PopAsync(true);
           
                }
            };
            webviewDeconnexion.Navigating += (sender, e) =>
            {
                logoutUser = true;
            };
            this.webStackLayout.Children.Add(this.webviewDeconnexion);

            GC.Collect();
        }
        protected async override void OnAppearing()
        {
            await sablier.Show_LOGIN();
            GC.Collect();
        }
    }
}
