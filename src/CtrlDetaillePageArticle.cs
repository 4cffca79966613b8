/*
 * Runs the modal article screen, which shows modelArt.url in a web view, or an offline page when
 * WScontroller_.Connected returns false. The header taps close the modal and open the QR,
 * notification or profile view through ControllerPage.mainPage.changePageDetaille. Any URL
 * containing "abonnement" or "subscription" is cancelled and replaced by the subscription view.
 * The loading overlay is shown on each appearance and hidden when the web view finishes a
 * navigation.
 */
using System;
using PririNia.Presentation.View.LoadPage;
using Xamarin.Forms;

namespace PririNia
{
    public class CtrlDetaillePageArticle : VDetaillePageArticle
    {
        /// <summary>
        /// Article whose url is loaded on each appearance; it starts as a new, empty _Article.
        /// </summary>
        public _Article modelArt; 
        public LoadingIndicatorPage1 loadingPage;
        public CtrlDetaillePageArticle()
        {
            modelArt = new _Article(); 
            loadingPage = new LoadingIndicatorPage1();
            DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            btnPrec.Clicked += async (sender, e) =>
            {
               
                await App.navigationPageHome.Navigation.PopModalAsync(true);
            };

            var labelTap1 = new TapGestureRecognizer();
            labelTap1.Tapped += async (sender, e) =>
            {               
                CtrlQrPage vQrPage = new CtrlQrPage();

                // On Android the new view is placed before the modal closes; on other platforms
                // the modal closes first.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await ControllerPage.mainPage.changePageDetaille(vQrPage);
                    await App.navigationPageHome.Navigation.PopModalAsync(false);
                }
                else
                {
                    await App.navigationPageHome.Navigation.PopModalAsync(false);
                    await ControllerPage.mainPage.changePageDetaille(vQrPage);
                }
            };
            BtnMsgQr.GestureRecognizers.Add(labelTap1);

            var labelTap2 = new TapGestureRecognizer();
            labelTap2.Tapped += async (sender, e) =>
            {
                CtrlNotificationPage notifPage = new CtrlNotificationPage();
                // The notification list is loaded before the view is shown.
                notifPage.listViewNotif.ItemsSource = await App.Database.listeNotifAsync();

                if (Device.RuntimePlatform == Device.Android)
                {
                    await ControllerPage.mainPage.changePageDetaille(notifPage);
                    await App.navigationPageHome.Navigation.PopModalAsync(false);
                }
                else
                {
                    await App.navigationPageHome.Navigation.PopModalAsync(false);
                    await ControllerPage.mainPage.changePageDetaille(notifPage);
                }

            };
            BtnNotif.GestureRecognizers.Add(labelTap2);
         


            // Hides the overlay that OnAppearing showed, once a page finishes loading.
            webViewDetaillePage.Navigated +=async (object sender, WebNavigatedEventArgs e) =>
            {
                DependencyService.Get<ILodingPageService>().HideLoadingPage();
            };
            webViewDetaillePage.Navigating += async (object sender, WebNavigatingEventArgs e) =>
            {
                // This is a substring test on the whole URL, so a matching word anywhere in the
                // link diverts it.
                if (e.Url.Contains("abonnement") || e.Url.Contains("subscription"))
                {
                    // Cancelling stops the web view from loading the link itself; the subscription
                    // view is shown instead and the modal closes.
                    e.Cancel = true;
                    CtrlAbonnementPage abonnementPage = new CtrlAbonnementPage();
                    await ControllerPage.mainPage.changePageDetaille(abonnementPage);
                    await App.navigationPageHome.Navigation.PopModalAsync(true);
                }
            };

            var labelTapProfil = new TapGestureRecognizer();
            labelTapProfil.Tapped += async (sender, e) =>
            {
                // Unlike the QR and notification taps, this one always closes the modal first, on
                // every platform.
                await App.navigationPageHome.Navigation.PopModalAsync(true);
                CtrlProfilPage profil = new CtrlProfilPage();
                await ControllerPage.mainPage.changePageDetaille(profil);
            };
            profilImg.GestureRecognizers.Add(labelTapProfil);
            GC.Collect();

        }
        protected override async void OnAppearing()
        {

            DependencyService.Get<ILodingPageService>().ShowLoadingPage();
            labelnbrActus.Text = App.userloginInfo.nbrmsg;
            labelnbrNotif.Text = App.userloginInfo.nbrnotif;
            profilImg.Source = ImageSource.FromUri(new Uri(App.userloginInfo.img));			
			// The choice between the article URL and the offline page is made again on each
			// appearance.
			if(await WScontroller_.Connected())
			{
			    webViewDetaillePage.Source = modelArt.url;
			}			
			else
			{
				webViewDetaillePage.Source = UrlManager.urlOffline();
			}			
            GC.Collect();
        }
    }

}
