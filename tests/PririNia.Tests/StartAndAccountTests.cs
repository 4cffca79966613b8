/*
 * Exercises the app's start-up and account flows through an AppSession that each test opens in a
 * using block, so it is disposed when the test ends. Tests drive pages with Click, Tap and Type,
 * read values through Get, and check three things: the alerts shown, the rows kept in the local
 * database via Rows, and the accounts and sessions held by s.Portal. Sessions built with portalUp:
 * false, or stopped midway with StopPortal, cover the offline answers. One test swaps the portal
 * for a local TCP listener to check that web-service calls hand back unfinished tasks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace PririNia.Tests
{
    /// <summary>Jobs 1 to 5: open the app, enter, sign in, sign up, forgotten password.</summary>
    public class StartAndAccountTests
    {
        [Fact]
        public void OpenAppStoresLanguageFillsTheTablesAndShowsTheIntroVideo()
        {
            using var s = new AppSession();
            var home = Assert.IsType<CAccueilPage>(s.Top);
            // Assert.Single demands exactly one language row, and the tuple comparison checks its
            // id 1 and code FR together.
            var langue = Assert.Single(s.Rows<_Langue>());
            Assert.Equal((1, "FR"), (langue.Id, langue.Langue));
            Assert.Equal("19,99 € / mois", s.Get(() => home.labelEuroMois.Text));
            var video = Assert.IsType<HtmlWebViewSource>(s.Get(() => home.videoPlayer.Source));
            // The video HTML must contain a link built from the portal URL followed by the intro
            // video path.
            Assert.Contains(s.Portal.Url + "/videos/intro.mp4", video.Html);
            Assert.Equal("Platinium", Assert.Single(s.Rows<ListeAbonnement>()).abonnement_nom);
            Assert.Equal(3, s.Rows<_Actualite>().Count);
            // Each of the three coaching types 17, 19 and 20 has one VIDEO article whose idCateg
            // matches it, in the same order; the remaining 16 articles are counted separately.
            Assert.Equal(new[] { "17", "19", "20" }, s.Rows<_Typescoaching>().Select(t => t.id));
            Assert.Equal(new[] { "17", "19", "20" }, s.Rows<_Article>().Where(a => a.title == "VIDEO").Select(a => a.idCateg));
            Assert.Equal(16, s.Rows<_Article>().Count(a => a.title != "VIDEO"));
            // Every stored notification has status false, and there are three of them.
            Assert.All(s.Rows<_Notification>(), n => Assert.False(n.status));
            Assert.Equal(3, s.Rows<_Notification>().Count);
            Assert.Empty(s.Alerts);
        }

        [Fact]
        public void OpenAppWithThePortalDownSaysOffline()
        {
            using var s = new AppSession(portalUp: false);
            Assert.IsType<CAccueilPage>(s.Top);
            // With no portal, exactly one alert is raised, the offline message, while the home
            // page stays on top.
            Assert.Equal(new[] { Constants.Msgoffline }, s.Alerts);
        }

        [Fact]
        public void SyncSaysWhetherItReachedTheEnd()
        {
            using var s = new AppSession();
            // UpdateBDD yields true after a full run; after StopPortal the same call yields false,
            // and reading Result throws nothing, so the failure is reported in the value.
            Assert.True(s.Get(() => IncludeSyncroBDD.UpdateBDD()).Result);
            s.StopPortal();
            Assert.False(s.Get(() => IncludeSyncroBDD.UpdateBDD()).Result);
        }

        [Fact]
        public void WebServiceCallsLeaveTheUiThreadFreeWhileTheyWait()
        {
            using var s = new AppSession(portalUp: false);
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint and
            // put into UrlManager.baseUrl so the calls below are expected to reach this listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            UrlManager.baseUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            // A slow portal: it answers each request one second and a half later.
            var answers = Task.Run(async () =>
            {
                // Delaying before the first accept keeps both requests unanswered for at least 1.5
                // seconds, long enough for the check below to find the tasks still pending.
                await Task.Delay(1500);
                // Two connections are accepted, one for GetJson and one for Connected.
                for (int i = 0; i < 2; i++)
                    using (var client = await listener.AcceptTcpClientAsync())
                    {
                        var reader = new StreamReader(client.GetStream());
                        // Reads request lines until the blank line that ends the headers; ReadLine
                        // returning null at end of stream also stops the loop.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        var writer = new StreamWriter(client.GetStream());
                        // Content-Length 2 matches the two-character body "[]", and Connection:
                        // close fits a listener that accepts a new connection for each request.
                        writer.Write("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\n[]");
                        writer.Flush();
                    }
            });
            // Both calls are started inside s.Get and their tasks are returned without being
            // awaited.
            var (json, connected) = s.Get(() => (WScontroller_.GetJson(UrlManager.getUrlArticles()), WScontroller_.Connected()));
            // A task that had already completed would mean the call waited for the slow portal
            // before returning.
            Assert.False(json.IsCompleted || connected.IsCompleted, "the UI thread waited for the portal");
            // Result blocks the test thread until the portal answers: body "[]" and Connected
            // true.
            Assert.Equal(("[]", true), (json.Result, connected.Result));
            // Waiting on the server task brings up any exception it raised before the listener is
            // stopped.
            answers.Wait();
            listener.Stop();
        }

        [Fact]
        public void ListSavesKeepTheNewRowsBesideTheStoredOnes()
        {
            using var s = new AppSession(portalUp: false);
            var db = App.Database;
            // Saving id 17, then ids 17 and 19, leaves two rows with the newer name for 17, so a
            // repeated id updates the stored row instead of adding a third.
            db.saveAllTypescoachingAsync(new ListTypescoachings { _Typescoachings = new List<_Typescoaching> { new _Typescoaching { id = "17", name = "Soins" } } }).Wait();
            db.saveAllTypescoachingAsync(new ListTypescoachings { _Typescoachings = new List<_Typescoaching> { new _Typescoaching { id = "17", name = "Soins du corps" }, new _Typescoaching { id = "19", name = "Préparation" } } }).Wait();
            Assert.Equal(new[] { "Soins du corps", "Préparation" }, s.Rows<_Typescoaching>().Select(t => t.name));
            db.saveAllNotificationAsync(new ListNotifications { _Notifications = new List<_Notification> { new _Notification { id = "1" } } }).Wait();
            db.saveAllNotificationAsync(new ListNotifications { _Notifications = new List<_Notification> { new _Notification { id = "1", title = "Rappel" }, new _Notification { id = "2" } } }).Wait();
            Assert.Equal(new[] { "1", "2" }, s.Rows<_Notification>().Select(n => n.id));
            // The first row carries the title from the second save, so the later save's fields
            // win.
            Assert.Equal("Rappel", s.Rows<_Notification>()[0].title);
            db.saveinsertAllActusAsync(new ListActualites { _Actualites = new List<_Actualite> { new _Actualite { id = "5" } } }).Wait();
            db.saveinsertAllActusAsync(new ListActualites { _Actualites = new List<_Actualite> { new _Actualite { id = "5" }, new _Actualite { id = "6" } } }).Wait();
            // The news list follows the same rule: ids 5 and 6, with no duplicate 5.
            Assert.Equal(new[] { "5", "6" }, s.Rows<_Actualite>().Select(a => a.id));
        }

        [Fact]
        public void EnterOpensTheLoginAndThenTheStoredUsersMainPage()
        {
            using var s = new AppSession();
            // With no stored user yet, the home page's close button leads to the login page.
            s.Click(((CAccueilPage)s.Top).btnClose);
            Assert.IsType<CtrlLogin>(s.Top);
            Assert.NotNull(s.SignIn());
            // After a successful sign-in and a restart, the same button goes straight to
            // MainPageCS with user id "1" loaded into App.userloginInfo.
            s.Restart();
            s.Click(((CAccueilPage)s.Top).btnClose);
            Assert.IsType<MainPageCS>(s.Top);
            Assert.Equal("1", App.userloginInfo.id);
        }

        [Fact]
        public void SignInChecksTheFieldsAndThePasswordThenStoresTheUser()
        {
            using var s = new AppSession();
            s.Click(((CAccueilPage)s.Top).btnClose);
            var login = (CtrlLogin)s.Top;
            // Clicking Connexion with empty fields only raises the empty-field alert.
            s.Click(login.btnConnexion);
            Assert.Equal(Constants.MsgremplirChampvide, s.LastAlert);
            // A wrong password makes SignIn return null, raises the credentials alert and stores
            // no _Login row.
            Assert.Null(s.SignIn("marie", "wrong"));
            Assert.Equal(Constants.MsgverifLoginPassword, s.LastAlert);
            Assert.Empty(s.Rows<_Login>());

            Assert.NotNull(s.SignIn());
            Assert.Equal("1", Assert.Single(s.Rows<_Login>()).id);
            Assert.Equal("marie@portal.example", Assert.Single(s.Rows<UserInfo>()).user_mail);
            // After success the stack holds the home page then MainPageCS; the login page is no
            // longer on it.
            Assert.Equal(new[] { typeof(CAccueilPage), typeof(MainPageCS) }, s.Get(() => App.navigationPage.Navigation.NavigationStack.Select(p => p.GetType())));
            // Exactly one portal session value equals 1.
            Assert.Single(s.Portal.Sessions.Values, 1);
        }

        [Fact]
        public void SignInWithThePortalDownSaysOffline()
        {
            using var s = new AppSession(portalUp: false);
            Assert.Null(s.SignIn());
            Assert.Equal(Constants.Msgoffline, s.LastAlert);
            // Offline, the user stays on the login page.
            Assert.IsType<CtrlLogin>(s.Top);
        }

        [Fact]
        public void SignUpChecksTheFormThenCreatesAnAccountThatCanSignIn()
        {
            using var s = new AppSession();
            s.Click(((CAccueilPage)s.Top).btnClose);
            s.Click(((CtrlLogin)s.Top).btnInscription);
            var page = Assert.IsType<CtrlInscription>(s.Top);
            // Fills the six fields, with last and first names fixed, and submits; each call
            // overwrites what the previous one typed.
            void Fill(string login, string email, string password, string again)
            {
                s.Type(page.entryNomlUser, "Petit");
                s.Type(page.entryPrenomlUser, "Paul");
                s.Type(page.entryLoginUser, login);
                s.Type(page.entryEmaillUser, email);
                s.Type(page.entryPassworUser, password);
                s.Type(page.entryPasswordRepetUser, again);
                s.Click(page.btnInscription);
            }
            s.Click(page.btnInscription);
            Assert.Equal(Constants.MsgremplirChampvide, s.LastAlert);
            // Rejections in turn: no at-sign gives the email alert, unequal passwords the mismatch
            // alert, a doubled at-sign the email alert again.
            Fill("paul", "paul.portal.example", "Velo-2026", "Velo-2026");
            Assert.Equal(Constants.MsgadresseEmailinvalid, s.LastAlert);
            Fill("paul", "paul@portal.example", "Velo-2026", "Velo-2027");
            Assert.Equal(Constants.MsgnoidentiquePass, s.LastAlert);
            Fill("paul", "paul@@portal.example", "Velo-2026", "Velo-2026");
            Assert.Equal(Constants.MsgadresseEmailinvalid, s.LastAlert);
            // A login already used by the existing account gets the email-exists alert, and the
            // portal still holds one account.
            Fill("marie", "paul@portal.example", "Velo-2026", "Velo-2026");
            Assert.Equal(Constants.MsgadresseEmailExiste, s.LastAlert);
            Assert.Single(s.Portal.Accounts);

            // A valid form raises the success alert, returns to the login page and adds a portal
            // account whose new credentials sign in.
            Fill("paul", "paul@portal.example", "Velo-2026", "Velo-2026");
            Assert.Equal(Constants.MsgsuccessInscr, s.LastAlert);
            Assert.IsType<CtrlLogin>(s.Top);
            Assert.Equal("Paul", s.Portal.Accounts.Single(a => a.identifiant == "paul").prenom);
            Assert.NotNull(s.SignIn("paul", "Velo-2026"));
        }

        [Fact]
        public void ForgottenPasswordResetsAKnownAccount()
        {
            using var s = new AppSession();
            s.Click(((CAccueilPage)s.Top).btnClose);
            // The forgotten-password link is tapped rather than clicked.
            s.Tap(((CtrlLogin)s.Top).btnPasswordOblier);
            var page = Assert.IsType<CtrlPasswordOublierPage>(s.Top);
            s.Click(page.btnReinitialiser);
            Assert.Equal(Constants.MsgremplirChampvide, s.LastAlert);
            s.Type(page.entryEmail, "nobody@portal.example");
            s.Click(page.btnReinitialiser);
            Assert.Equal(Constants.MsguserEmailno_associer, s.LastAlert);
            // An unknown address leaves the first account's password unchanged.
            Assert.Equal("Coaching-2026", s.Portal.Accounts[0].mot_de_passe);

            s.Type(page.entryEmail, "marie@portal.example");
            s.Click(page.btnReinitialiser);
            Assert.Equal(Constants.MsgResetPasswordSuccee, s.LastAlert);
            Assert.IsType<CtrlLogin>(s.Top);
            // A known address raises the success alert, returns to login and replaces that
            // account's password.
            Assert.NotEqual("Coaching-2026", s.Portal.Accounts[0].mot_de_passe);
        }

        [Theory]
        [InlineData("marie@portal.example", true)]
        [InlineData("marie.portal.example", false)]
        [InlineData("marie@portal", false)]
        [InlineData("marie@portal.", false)]
        [InlineData("ma rie@portal.example", false)]
        [InlineData("   ", false)]
        public void IsValidEmailWantsAnAtThenADotInTheDomainAndNoSpace(string email, bool valid)
        {
            using var s = new AppSession(portalUp: false);
            // Valid needs an at-sign and a dot with text after it in the domain; no at-sign, no
            // dot, a trailing dot, an inner space or a blank value are rejected.
            Assert.Equal(valid, s.Get(() => new CtrlInscription().IsValidEmail(email)));
        }

        [Fact]
        public void GetLoginAnswersNullOfflineTheErrorOnAWrongPasswordAndStoresTheUserOtherwise()
        {
            using var s = new AppSession();
            var sa = new AuthentificationSA();
            // getLogin returns the raw answer text; a wrong password answers with "error" and
            // stores nothing.
            var wrong = s.Get(() => sa.getLogin(new _LoginWS { identifiant = "marie", mot_de_passe = "wrong" })).Result;
            Assert.Contains("error", wrong);
            Assert.Empty(s.Rows<_Login>());
            // An email works as identifiant; the answer holds "info_utilisateur" and one _Login
            // row is saved with connected true.
            var right = s.Get(() => sa.getLogin(new _LoginWS { identifiant = "marie@portal.example", mot_de_passe = "Coaching-2026" })).Result;
            Assert.Contains("info_utilisateur", right);
            var row = Assert.Single(s.Rows<_Login>());
            Assert.Equal(("1", "Durand", "Marie", true), (row.id, row.nom, row.prenom, row.connected));
            s.StopPortal();
            // With the portal stopped the answer is the literal text "null", not a null reference.
            Assert.Equal("null", s.Get(() => sa.getLogin(new _LoginWS { identifiant = "marie", mot_de_passe = "Coaching-2026" })).Result);
        }
    }
}
