/*
 * Handles the menu screen's web view, which drives logout and the unread counters. Navigating
 * inspects each URL: a logout action arms a flag, and a msgurl parameter is split into four values
 * stored on ControllerPage.mainPage. The next Navigated event then disconnects the user in the
 * database and pops the navigation page. On appearing, the screen loads the profile picture from
 * the logged-in user's image URL.
 */
namespace PririNia
{
    using System;
    using System.Text.RegularExpressions;
    using Xamarin.Forms;

    public class CmenuPage : ViewmenuPage
    {

        public CmenuPage()
        {
            {
                // Set when navigation to a logout URL starts; the pop and user disconnect run once,
                // on the following Navigated event.
                bool logoutUser = false;
                recupDonneeWeb.Navigated += async (sender, e) =>
                {
                    if (logoutUser)
                    {
                        logoutUser = false;
                        await App.Database.userDeconnect();
                        await App.navigationPage.PopAsync(true);
                    }

                };
                recupDonneeWeb.Navigating += (sender, e) =>
                {
                    string urlWebView = e.Url;
                    // The flag check keeps a repeated logout URL from re-arming before the pending
                    // disconnect runs.
                    if (urlWebView.Contains("action=logout") && !logoutUser)
                    {
                        logoutUser = true;
                    }
                    if (urlWebView.Contains("msgurl="))
                    {
                        var urlData = Regex.Split(urlWebView, "msgurl=");
                        // For "x?msgurl=m&2&7&p", the first split gives "m&2&7&p" and the second
                        // gives m, 2, 7 and p, which map in order to urlmsg, nbrmsg, nbrnotif and
                        // urlProfil; fewer than four parts throws.
                        urlData = Regex.Split(urlData[1], "&");
                        ControllerPage.mainPage.urlmsg = urlData[0];
                        ControllerPage.mainPage.nbrmsg = urlData[1];
                        ControllerPage.mainPage.nbrnotif = urlData[2];
                        ControllerPage.mainPage.urlProfil = urlData[3];
                    }

                };
            }
            GC.Collect();
        }

        protected override void OnAppearing()
        {
            try
            {
                // A missing or malformed URL makes new Uri throw, and the empty catch then leaves
                // Source unchanged.
                imageProfil.Source = ImageSource.FromUri(new Uri(App.userloginInfo.img));
            }
            catch
            {

            }
        }
    }
}
