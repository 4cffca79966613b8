using System.Linq;
using FormsHost;
using PayPal.Forms;
using PayPal.Forms.Abstractions;
using Xamarin.Forms;
using Xunit;

namespace PririNia.Tests
{
    /// <summary>Jobs 12 to 17: contact, messages, profile, subscription, language, sign out.</summary>
    public class MenuTests
    {
        [Fact]
        public void ContactChecksTheFormAndTheServerStoresTheMessage()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            s.Tap(main.MenuPage.btnContact);
            var page = Assert.IsType<CtrlContactPage>(s.DetailTop);
            // An empty form gives the empty-field alert. An email without @ gives the
            // invalid-email alert, and in both cases nothing reaches the portal.
            s.Click(page.btnContact);
            Assert.Equal(Constants.MsgremplirChampvide, s.LastAlert);
            s.Type(page.entrynomUser, "Durand");
            s.Type(page.entryPrenomUser, "Marie");
            s.Type(page.entryTelUser, "0601020304");
            s.Type(page.entryEmailUser, "marie.portal.example");
            // The message field is an editor, so its Text is set directly inside Do instead of
            // through Type.
            s.Do(() => page.editoMsg.Text = "Bonjour, une question sur le yoga.");
            s.Click(page.btnContact);
            Assert.Equal(Constants.MsgadresseEmailinvalid, s.LastAlert);
            Assert.Empty(s.Portal.Contacts);

            s.Type(page.entryEmailUser, "marie@portal.example");
            s.Click(page.btnContact);
            Assert.Equal(Constants.MsgContactsuccess, s.LastAlert);
            var message = Assert.Single(s.Portal.Contacts);
            // The single stored contact carries the app language as "fr", together with the form's
            // email and message.
            Assert.Equal(("fr", "marie@portal.example", "Bonjour, une question sur le yoga."), (message["langue"], message["email"], message["message"]));
            // With the portal stopped, the same valid form gives the offline alert.
            s.StopPortal();
            s.Click(page.btnContact);
            Assert.Equal(Constants.Msgoffline, s.LastAlert);
        }

        [Fact]
        public void MessagesShowTheUsersMessageAndTheirLinksOpenTheNativePages()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            s.Tap(main.MenuPage.btnQr);
            var page = Assert.IsType<CtrlQrPage>(s.DetailTop);
            // The messages page opens the user's message over plain http, unlike articles, which
            // switch to https.
            Assert.Equal(s.Portal.Url + "/messages/?fepaction=viewmessage&fep_id=3&mob", AppSession.Url(page.webViewDetaillePage));
            s.FollowLink(page.webViewDetaillePage, s.Portal.Url + "/abonnement/?mob");
            Assert.IsType<CtrlAbonnementPage>(s.DetailTop);
            // The header button on the root detail page brings the messages page back, ready for
            // the next link.
            s.Tap(((CDetaillePage)s.Get(() => App.navigationPageHome.RootPage)).headerHome.BtnActus);
            page = Assert.IsType<CtrlQrPage>(s.DetailTop);
            s.FollowLink(page.webViewDetaillePage, s.Portal.Url + "/mon-profile/?mob");
            Assert.IsType<CtrlProfilPage>(s.DetailTop);
        }

        [Fact]
        public void ProfileLinksOpenTheSubscriptionPayPalRefreshTheUserOrSignOut()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            s.Tap(main.MenuPage.btnProfil);
            var page = Assert.IsType<CtrlProfilPage>(s.DetailTop);
            Assert.Equal(s.Portal.Url + "/mon-profile/?mob", AppSession.Url(page.webViewDetaillePage));
            Assert.Single(s.Portal.Sessions);

            s.FollowLink(page.webViewDetaillePage, s.Portal.Url + "/abonnement/?mob");
            Assert.IsType<CtrlAbonnementPage>(s.DetailTop);
            // The PayPal link is not loaded in the web view. It is handed to the host and recorded
            // in Host.OpenedUris.
            s.FollowLink(page.webViewDetaillePage, "https://www.paypal.com/myaccount/autopay/");
            Assert.Equal("https://www.paypal.com/myaccount/autopay/", Host.OpenedUris.Last().ToString());
            s.Portal.Accounts[0].prenom = "Marie-Anne";
            s.FollowLink(page.webViewDetaillePage, s.Portal.Url + "/mon-profile/modifier/?mob");
            Assert.Equal("Marie-Anne", App.userloginInfo.prenom);
            Assert.Equal(s.Portal.Url + "/avatars/1.png", ((UriImageSource)main.MenuPage.imageProfil.Source).Uri.ToString());

            // The logout link deletes the local _Login row, ends the portal session and returns to
            // the welcome page.
            s.FollowLink(page.webViewDetaillePage, s.Portal.Url + "/wp-login.php?action=logout&_wpnonce=n1");
            Assert.Empty(s.Rows<_Login>());
            Assert.Empty(s.Portal.Sessions);
            Assert.IsType<CAccueilPage>(s.Top);
        }

        [Fact]
        public void SubscriptionShowsTheOfferAndRecordsASuccessfulPayPalPayment()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            s.Click(main.MenuPage.btnAbonneme);
            var page = Assert.IsType<CtrlAbonnementPage>(s.DetailTop);
            Assert.Equal(("Platinium", "19.99", "Accès à tous les coachings"), (page.typeAbonnement.Text, page.prixAbonnement.Text, page.descrType.Text));
            Assert.Equal(Constants.Msginfos_abonnesGratuit, page.labelinfosAbonnees.Text);

            // With no PayPal answer scripted, a click shows no alert. An Error answer shows the
            // error alert and records no payment.
            s.Click(page.btnAbonne);
            Assert.Empty(s.Alerts);
            CrossPayPalManager.Current.AnswerNext(PayPalStatus.Error);
            s.Click(page.btnAbonne);
            Assert.Equal(Constants.MsgErrorAbonnement, s.LastAlert);
            Assert.Empty(s.Portal.Payments);

            CrossPayPalManager.Current.AnswerNext(PayPalStatus.Successful);
            s.Click(page.btnAbonne);
            Assert.Equal(Constants.MsgSucceAbonnement, s.LastAlert);
            var payment = Assert.Single(s.Portal.Payments);
            Assert.Equal(("1", "2", "19.99"), (payment["wp_user_ID"], payment["membership_level"], payment["payment_amount"]));
            Assert.StartsWith("PAY-", payment["reference"]);
            var account = s.Portal.Accounts[0];
            Assert.Equal(("Platinium", "active"), (account.niveau_abonnement_nom, account.etat_activation_compte));
        }

        [Theory]
        [InlineData("active", true)]
        [InlineData("expired", false)]
        public void SubscriptionStateOfAPlatiniumAccount(string state, bool subscribed)
        {
            using var s = new AppSession();
            // The account state is set before sign-in so that the app reads it at login.
            s.Portal.Accounts[0].niveau_abonnement_nom = "Platinium";
            s.Portal.Accounts[0].etat_activation_compte = state;
            var main = s.SignIn();
            s.Click(main.MenuPage.btnAbonneme);
            var page = Assert.IsType<CtrlAbonnementPage>(s.DetailTop);
            Assert.Equal(subscribed ? Constants.Msginfos_abonnesdeja : Constants.Msginfos_expirerCompte, page.labelinfosAbonnees.Text);
            // An active subscription hides the subscribe button. An expired one shows it again
            // with the expired-account text.
            Assert.Equal(!subscribed, page.relativebtnAbonne.IsVisible);
        }

        [Fact]
        public void LanguageSwitchStoresRowOneReloadsInEnglishAndIsKeptAtTheNextStart()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            // Turning the switch off selects English. It stores a single _Langue row with id 1 and
            // relabels the menu, reloads the menu web view on the English home page, refetches
            // articles and categories in English and shows the article page again.
            s.Do(() => main.MenuPage.switcherLangue.IsToggled = false);
            var langue = Assert.Single(s.Rows<_Langue>());
            Assert.Equal((1, "ANG"), (langue.Id, langue.Langue));
            Assert.Equal(("My profile", "Logout"), (main.MenuPage.labelprofil.Text, main.MenuPage.labelDeconnexion.Text));
            Assert.Equal(s.Portal.Url + "/en/home-en/?mob", AppSession.Url(main.MenuPage.recupDonneeWeb));
            Assert.Contains(s.Rows<_Article>(), a => a.title == "Morning yoga");
            Assert.Equal("Body care", s.Rows<_Typescoaching>()[0].name);
            Assert.IsType<CDetaillePage>(s.DetailTop);

            // After a restart the stored row keeps the app in English, down to the price format on
            // the welcome page.
            s.Restart();
            Assert.Equal("ANG", App.langueAPP);
            Assert.Equal("19,99 € / month", ((CAccueilPage)s.Top).labelEuroMois.Text);

            s.Click(((CAccueilPage)s.Top).btnClose);
            main = Assert.IsType<MainPageCS>(s.Top);
            s.StopPortal();
            // With the portal down, switching back gives the offline alert and the stored language
            // stays English.
            s.Do(() => main.MenuPage.switcherLangue.IsToggled = true);
            Assert.Equal(Constants.Msgoffline, s.LastAlert);
            Assert.Equal("ANG", Assert.Single(s.Rows<_Langue>()).Langue);
        }

        [Fact]
        public void SignOutAsksThenClosesTheWebSessionAndGoesHome()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            // A "no" answer to the confirmation keeps the main page and the login row.
            Host.AnswerNext(false);
            s.Click(main.MenuPage.btnDeconnexion);
            Assert.Equal(Constants.MsgAlertLogout, s.LastAlert);
            Assert.Same(main, s.Top);
            Assert.Single(s.Rows<_Login>());

            // With no scripted answer, the confirmation goes through: the loading page's web view
            // calls the sign-out address, then the local login and the portal session are removed.
            s.Click(main.MenuPage.btnDeconnexion);
            Assert.Equal(s.Portal.Url + "/ws-deconnexion", AppSession.Url(((CtrlChargementDeconnexionPage)s.DetailTop).webviewDeconnexion));
            Assert.Empty(s.Rows<_Login>());
            Assert.Empty(s.Portal.Sessions);
            Assert.IsType<CAccueilPage>(s.Top);
        }

        [Fact]
        public void LogoutLinkInTheMenusWebViewSignsOutOnce()
        {
            using var s = new AppSession();
            var web = s.SignIn().MenuPage.recupDonneeWeb;
            // The logout link in the menu's web view signs out.
            s.FollowLink(web, s.Portal.Url + "/wp-login.php?action=logout&_wpnonce=n1");
            Assert.Empty(s.Rows<_Login>());
            Assert.IsType<CAccueilPage>(s.Top);
            s.SignIn();
            // After signing in again, an ordinary link in the same web view must not sign out a
            // second time.
            s.FollowLink(web, s.Portal.Url + "/?mob");
            Assert.IsType<MainPageCS>(s.Top);
            Assert.Single(s.Rows<_Login>());
        }

        [Fact]
        public void SignOutWithThePortalDownSaysOffline()
        {
            using var s = new AppSession();
            var main = s.SignIn();
            s.StopPortal();
            s.Click(main.MenuPage.btnDeconnexion);
            // With the portal down, the confirmation alert is followed by the offline alert, and
            // the local login is kept.
            Assert.Equal(new[] { Constants.MsgAlertLogout, Constants.Msgoffline }, s.Alerts.TakeLast(2));
            Assert.Single(s.Rows<_Login>());
        }
    }
}
