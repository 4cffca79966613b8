using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;

namespace PririNia.Tests
{
    /// <summary>Jobs 6 to 11: article list, category filter, search, reading an article, news, notifications.</summary>
    public class ArticleTests
    {
        /// <summary>
        /// Casts ItemsSource back to _Article and reads the titles in the order the list shows
        /// them. A list bound to any other item type throws here.
        /// </summary>
        static List<string> Titles(ListView list) => ((IEnumerable<_Article>)list.ItemsSource).Select(a => a.title).ToList();

        /// <summary>
        /// Signs in with the default credentials and insists that the detail navigation now shows
        /// CDetaillePage. The main page is handed out separately because SignIn gives null when
        /// sign-in does not land on MainPageCS.
        /// </summary>
        static CDetaillePage SignedIn(AppSession s, out MainPageCS main)
        {
            main = s.SignIn();
            return Assert.IsType<CDetaillePage>(s.DetailTop);
        }

        [Fact]
        public void ArticleListShowsTheSubmenuAndPagesTenArticles()
        {
            using var s = new AppSession();
            var detail = SignedIn(s, out var main);
            var list = detail.tousPage;
            Assert.Equal("Bienvenue", detail.headerHome.labelPage.Text);
            Assert.Equal("1", detail.headerHome.labelnbrActus.Text);
            Assert.Equal(new[] { "Tous", "Soins du corps", "Préparation physique", "Statistiques" },
                s.Get(() => detail.viewSousMenue.stackMenue.Children.OfType<Label>().Select(l => l.Text).ToList()));
            Assert.Equal(10, Titles(list.listTous).Count);
            // Only the CSS tail of the first row's background HTML is checked, not which image it
            // points to.
            Assert.Contains(");background-size: cover;", ((HtmlWebViewSource)((TemplateTous)list.listTous.TemplatedItems[0]).backgroundImageWebview.Source).Html);
            Assert.Equal("Page 1/2", list.labelpag.Text);
            // The pagination bar is in bodyStack only when there is more than one page. With
            // exactly ten articles it is absent (see the paging fact below).
            Assert.Contains(list.paginationBody, s.Get(() => list.bodyStack.Children.ToList()));
            s.Click(list.btnSuivant);
            Assert.Equal(("Page 2/2", 6), (list.labelpag.Text, Titles(list.listTous).Count));
            s.Click(list.btnPrecedant);
            Assert.Equal(("Page 1/2", "Yoga du matin"), (list.labelpag.Text, Titles(list.listTous)[0]));

            // The menu button opens the flyout. Choosing the presentation entry must build a new
            // detail page, close the flyout and load the first ten articles again.
            s.Click(detail.headerHome.btnMenue);
            Assert.True(main.IsPresented);
            s.Tap(main.MenuPage.btnPresentation);
            var fresh = Assert.IsType<CDetaillePage>(s.DetailTop);
            Assert.NotSame(detail, fresh);
            Assert.False(main.IsPresented);
            Assert.Equal(10, Titles(fresh.tousPage.listTous).Count);
        }

        [Fact]
        public void SubmenuLabelFiltersByCategoryAndTousShowsAllAgain()
        {
            using var s = new AppSession();
            var detail = SignedIn(s, out _);
            // The labels are read once. Their indexes follow the submenu order asserted above, so
            // index 2 is the physical-preparation category and index 0 is Tous.
            var labels = s.Get(() => detail.viewSousMenue.stackMenue.Children.OfType<Label>().ToList());
            s.Tap(labels[2]);
            Assert.Equal("Préparation physique", detail.headerHome.labelPage.Text);
            var articles = (IEnumerable<_Article>)detail.tousPage.listTous.ItemsSource;
            Assert.Equal(new[] { "VIDEO", "Échauffement complet", "Renforcement du gainage", "Endurance fondamentale" }, articles.Select(a => a.title));
            // Every filtered article carries category id 19, so the label filters on idCateg.
            Assert.All(articles, a => Assert.Equal("19", a.idCateg));
            s.Tap(labels[0]);
            Assert.Equal("Bienvenue", detail.headerHome.labelPage.Text);
            // Tous restores all 16 articles and resets paging to page 1.
            Assert.Equal(("Page 1/2", 16), (detail.tousPage.labelpag.Text, detail.tousPage.articleslistCoach.Count));
        }

        [Fact]
        public void SearchNarrowsTheListByTitleOrSaysNoResult()
        {
            using var s = new AppSession();
            var detail = SignedIn(s, out _);
            // Setting the entry's Text is enough to rerun the search. The match is
            // case-insensitive on the title, so "yoga du s" keeps only the evening session.
            s.Type(detail.viewRech.entryRecherche, "yoga du s");
            Assert.Equal(new[] { "Yoga du soir" }, Titles(detail.tousPage.listTous));
            s.Type(detail.viewRech.entryRecherche, "yoga");
            // Both yoga titles match, and the evening one comes first because results are sorted
            // by title in descending order.
            Assert.Equal(new[] { "Yoga du soir", "Yoga du matin" }, Titles(detail.tousPage.listTous));
            s.Type(detail.viewRech.entryRecherche, "natation");
            // With no match, bodyStack holds only the "no result" label: the list and the
            // pagination bar are removed.
            Assert.Equal(new View[] { detail.tousPage.labelAucuncoash }, s.Get(() => detail.tousPage.bodyStack.Children.ToList()));
            Assert.Equal("Aucun résultat", detail.tousPage.labelAucuncoash.Text);
        }

        [Fact]
        public void TappedArticleOpensInAModalWebViewWhoseLinksAndIconsLeadToTheNativePages()
        {
            using var s = new AppSession();
            var detail = SignedIn(s, out var main);
            var article = main.detaillePageArt;
            // Records every load result so that later steps can check the last web load succeeded.
            var loads = new List<WebNavigationResult>();
            article.webViewDetaillePage.Navigated += (sender, e) => loads.Add(e.Result);
            IReadOnlyList<Page> Modals() => s.Get(() => App.navigationPageHome.Navigation.ModalStack.ToList());
            // Taps a row and requires exactly one modal, the article page that the main page
            // reuses for every article.
            void Open(int row)
            {
                s.TapRow(detail.tousPage.listTous, row);
                Assert.Same(article, Assert.Single(Modals()));
            }

            Open(1);
            s.Click(article.btnPrec);
            Assert.Empty(Modals());
            Open(1);
            // Rows are zero-based, so row 1 is article-2. The URL uses the portal address with
            // http turned into https, as UrlManager.UrlCoashArticle does, plus the mobile flag.
            Assert.Equal(s.Portal.Url.Replace("http:", "https:") + "/coaching/article-2/?mob", AppSession.Url(article.webViewDetaillePage));
            Assert.Equal(WebNavigationResult.Success, loads.Last());
            s.Click(article.btnPrec);

            Open(2);
            // A subscription link followed inside the article closes the modal and shows the
            // native subscription page in the detail navigation.
            s.FollowLink(article.webViewDetaillePage, s.Portal.Url + "/abonnement/?mob");
            Assert.Empty(Modals());
            Assert.IsType<CtrlAbonnementPage>(s.DetailTop);
            // The article is reopened before each icon because each of these moves closes the
            // modal. The icons lead to messages, notifications and the profile.
            Open(3);
            s.Tap(article.BtnMsgQr);
            Assert.IsType<CtrlQrPage>(s.DetailTop);
            Open(4);
            s.Tap(article.BtnNotif);
            Assert.IsType<CtrlNotificationPage>(s.DetailTop);
            Open(5);
            s.Tap(article.profilImg);
            Assert.Empty(Modals());
            Assert.IsType<CtrlProfilPage>(s.DetailTop);

            // With the portal stopped, the article falls back to the French offline page bundled
            // under Content in the build output, and that load still counts as a success.
            s.StopPortal();
            Open(6);
            Assert.Equal(Path.Combine(AppContext.BaseDirectory, "Content/mode_offline_fr.html"), AppSession.Url(article.webViewDetaillePage));
            Assert.Equal(WebNavigationResult.Success, loads.Last());
        }

        [Fact]
        public void NewsListsTheStoredNewsAndOpensOneAsAnArticle()
        {
            using var s = new AppSession();
            SignedIn(s, out var main);
            s.Tap(main.MenuPage.btnActus);
            var news = Assert.IsType<CtrlActusPage>(s.DetailTop);
            Assert.Equal("Actualités", news.headerHome.labelPage.Text);
            // These are the three stored news items, in the order they are stored.
            Assert.Equal(new[] { "Nouvelle salle de sport", "Stage d'été", "Conseils de rentrée" },
                ((IEnumerable<_Actualite>)news.listViewActus.ItemsSource).Select(a => a.title));
            // LayOut enables every element and lays the page out at screen size. The scroll view
            // then spans the full 360-unit width from x 0 and starts below the header.
            s.LayOut(news);
            Assert.Equal((0.0, 360.0), (news.scrollViewpageActus.X, news.scrollViewpageActus.Width));
            Assert.True(news.scrollViewpageActus.Y >= news.headerHome.Height);
            // A news row opens in the same modal article page, with an https news URL.
            s.TapRow(news.listViewActus, 1);
            Assert.Same(main.detaillePageArt, s.Get(() => App.navigationPageHome.Navigation.ModalStack.Single()));
            Assert.Equal(s.Portal.Url.Replace("http:", "https:") + "/actualites/actualite-2/?mob", AppSession.Url(main.detaillePageArt.webViewDetaillePage));
        }

        [Fact]
        public void NotificationsAreListedMarkedReadAndShownInTheModal()
        {
            using var s = new AppSession();
            var detail = SignedIn(s, out _);
            s.Tap(detail.headerHome.BtnNotification);
            var page = Assert.IsType<CtrlNotificationPage>(s.DetailTop);
            // The bell lists three notifications. Opening the list marks every stored notification
            // as read (status true).
            Assert.Equal(3, ((IEnumerable<_Notification>)page.listViewNotif.ItemsSource).Count());
            Assert.All(s.Rows<_Notification>(), n => Assert.True(n.status));
            var modal = page.notifmodalPage;
            // The cell appears a second time before the tap. The tap must still print the loading
            // message once, so reappearing must not hook up a second handler.
            s.AppearAgain(page.listViewNotif, 1);
            Assert.Single(Regex.Matches(s.Printed(() => s.TapRow(page.listViewNotif, 1)), "loading page shown"));
            // The modal shows the tapped notification with TranslationY 0. Closing it slides it
            // off to 1600.
            Assert.Equal(("Rappel", "Votre séance de gainage vous attend.", 0.0), (modal.labelTitre.Text, modal.descriptionNotif.Text, Math.Round(modal.TranslationY)));
            s.Click(modal.btnFermer);
            Assert.Equal(1600, Math.Round(modal.TranslationY));
        }

        [Fact]
        public void TousPagePagesByTenAndStopsAtBothEnds()
        {
            // The page is built by hand, so no portal is needed.
            using var s = new AppSession(portalUp: false);
            var page = s.Get(() => new CtrlTousPage());
            var articles = Enumerable.Range(1, 23).Select(i => new _Article { title = "A" + i }).ToList();
            s.Do(() => { page.articleslistCoach = articles; page.initarticleslistCoach(); });
            // 23 articles give ceil(23 / 10) = 3 pages. listArticesCoash(20) returns the slice
            // that starts at index 20, which is the last three.
            Assert.Equal(("Page 1/3", 10), (page.labelpag.Text, Titles(page.listTous).Count));
            Assert.Equal(new[] { "A21", "A22", "A23" }, page.listArticesCoash(20).Select(a => a.title));
            // Previous on page 1 stays on page 1. Three Next clicks go 1 → 2 → 3 → 3, so paging
            // stops at both ends.
            s.Click(page.btnPrecedant);
            Assert.Equal(("Page 1/3", "A1"), (page.labelpag.Text, Titles(page.listTous)[0]));
            s.Click(page.btnSuivant);
            s.Click(page.btnSuivant);
            s.Click(page.btnSuivant);
            Assert.Equal(("Page 3/3", "A21"), (page.labelpag.Text, Titles(page.listTous)[0]));
            s.Click(page.btnPrecedant);
            Assert.Equal(("Page 2/3", "A11"), (page.labelpag.Text, Titles(page.listTous)[0]));

            var ten = articles.Take(10).ToList();
            // bodyStack is cleared first so that the check sees only what init adds. With exactly
            // ten articles, the list is bound to the same list instance and no pagination bar is
            // added.
            s.Do(() => { page.bodyStack.Children.Clear(); page.articleslistCoach = ten; page.initarticleslistCoach(); });
            Assert.Same(ten, page.listTous.ItemsSource);
            Assert.DoesNotContain(page.paginationBody, s.Get(() => page.bodyStack.Children.ToList()));
        }

        [Fact]
        public void SearchRuleIsCaseInsensitiveOnTitlesWithinTheCategorySortedDescending()
        {
            using var s = new AppSession(portalUp: false);
            var page = s.Get(() => new CDetaillePage());
            page.tousPage.articleslistCoach = new List<_Article>
            {
                new _Article { title = "Yoga du matin", idCateg = "17" },
                new _Article { title = "Course", idCateg = "19" },
                new _Article { title = "Yoga doux", idCateg = "19" },
                new _Article { title = "yoga du soir", idCateg = "17" },
            };
            // An empty category means no category filter. "YOGA" matches all three yoga titles
            // regardless of case, "Course" drops out, and the rest are sorted by title in
            // descending order.
            Assert.Equal(new[] { "yoga du soir", "Yoga du matin", "Yoga doux" }, page.listArticesRech("YOGA", "").Select(a => a.title));
            // Category 19 keeps only the yoga title in that category.
            Assert.Equal(new[] { "Yoga doux" }, page.listArticesRech("yoga", "19").Select(a => a.title));
        }

        [Fact]
        public void ArticleAndMessageUrls()
        {
            // The language and base URL are static, so they are set here and the language is put
            // back to FR at the end.
            App.langueAPP = "FR";
            UrlManager.baseUrl = "http://portal.test";
            // The escaped "\/" sequences are undone and the scheme becomes https.
            Assert.Equal("https://portal.test/coaching/a-1/", UrlManager.UrlCoashArticle(@"http:\/\/portal.test\/coaching\/a-1\/"));
            // Message id "0" means a new message and any other number means viewing that message.
            // A non-numeric id throws FormatException because the id is parsed as a number.
            Assert.Equal("http://portal.test/messages/?fepaction=newmessage&mob", UrlManager.urlRecupmsgQR("0"));
            Assert.Equal("http://portal.test/messages/?fepaction=viewmessage&fep_id=12&mob", UrlManager.urlRecupmsgQR("12"));
            Assert.Throws<FormatException>(() => UrlManager.urlRecupmsgQR("abc"));
            App.langueAPP = "ANG";
            // In English the path gains /en/ and uses the singular "message".
            Assert.Equal("http://portal.test/en/message/?fepaction=viewmessage&fep_id=3&mob", UrlManager.urlRecupmsgQR("3"));
            App.langueAPP = "FR";
        }

        [Theory]
        [InlineData("abcdef", 3, "abc..")]
        [InlineData("abc", 3, "abc")]
        public void StringlimitCutsAndMarksLongText(string text, int limit, string expected)
        {
            // Text longer than the limit is cut to the limit and gets "..", so "abcdef" with 3
            // becomes "abc..". Text exactly at the limit comes back unchanged.
            Assert.Equal(expected, Stringfonc.Stringlimit(text, limit));
        }

        [Fact]
        public void MessageCellThatAppearsAgainShowsOneAvatar()
        {
            using var s = new AppSession(portalUp: false);
            var message = s.Get(() => new TemplateQr { BindingContext = new _Message { typeUser = "Dest", dateMsg = "2026-12-01", message = "Bonjour" } });
            // Two appearances must still leave one avatar Image beside the message layout.
            for (int i = 0; i < 2; i++)
                s.Do(() => message.SendAppearing());
            Assert.Equal(new[] { typeof(Image), typeof(RelativeLayout) }, message.panelMsgQr.Children.Select(c => c.GetType()));
        }

        [Fact]
        public void WeekRunsFromThisSundayToSaturday()
        {
            // DayOfWeek counts Sunday as 0, so subtracting it gives this week's Sunday; on a
            // Wednesday (3) that is three days back. The week ends six days later, on Saturday.
            var sunday = DateTime.Now.AddDays(-(int)DateTime.Now.DayOfWeek);
            Assert.Equal(sunday.ToString("yyyy-MM-dd"), Datetime_.DatedebutSEMENcours());
            Assert.Equal(sunday.AddDays(6).ToString("yyyy-MM-dd"), Datetime_.DateFINSEMENcours());
        }

        [Fact]
        public void DateAbbreviationIsDayThenFrenchMonth()
        {
            // The two-digit day comes first, then the French month name, and the time part is
            // dropped.
            Assert.Equal("07 Mars", Datetime_.DateTimeABREVIATION("2020-03-07 10:00:00"));
        }

        [Theory]
        [InlineData("17", "type_bodycare.png")]
        [InlineData("18", "type_conseil_voyage.png")]
        [InlineData("19", "type_preparation.png")]
        [InlineData("20", "type_stat.png")]
        [InlineData("5", "type_materiels.png")]
        public void CategoryIconFollowsTheCategoryId(string id, string icon)
        {
            // Ids 17 to 20 each have their own icon. Any other id, here 5, gets the equipment
            // icon.
            Assert.Equal(icon, ConstatcatCosh.choixCat(id));
        }
    }
}
