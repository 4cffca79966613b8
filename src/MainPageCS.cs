/*
 * Builds the app's master-detail shell, with the side menu page as Master and a navigation stack
 * rooted at the detail page as Detail, the stack being kept in App.navigationPageHome. Each menu
 * tap closes the menu and pushes a new page onto that stack through changePageDetaille. Logout and
 * language change first check connectivity. Changing the language saves the choice through
 * App.Database, reloads it, relabels the menu through changeLangue and then pushes a loading page.
 * The constructor registers the instance as ControllerPage.mainPage, and OnAppearing copies the
 * logged-in user's fields from App.userloginInfo.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using PririNia;


namespace PririNia
{
    public class MainPageCS : MasterDetailPage
    {
        /// <summary>
        /// The constructor wires handlers to buttons of MenuPage, and DetaillePage is both the root
        /// of the navigation stack and the page whose body changePagePririNia replaces.
        /// </summary>
        public CmenuPage MenuPage;
        public CDetaillePage DetaillePage;

        /// <summary>
        /// A single article page instance is reused for every modal article;
        /// changePagePopModalPririNia only replaces its modelArt before each push.
        /// </summary>
        public CtrlDetaillePageArticle detaillePageArt;
        public List<_Article> liste_modelArtlcles;

        // variable utilisée pour les articles/article detaillée
        public ArticlesSa articlesSa;

        // variables de l'utilisateur logé
        public string iduser;
        public string nom, prenom, email;
        public string urlmsg, nbrmsg, nbrnotif;

        // URL pour aller dan la section profil et session
        public string urlProfil, sessionProfil;


        // langue
        public _Langue langueAPP;

        public MainPageCS()
        {
            // The bar is hidden on this page because the inner NavigationPage built below provides
            // navigation for the detail pages.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            detaillePageArt = new CtrlDetaillePageArticle();
            articlesSa = new ArticlesSa();
            // The language toggle handler saves this same object, so each save passes Id 1.
            langueAPP = new _Langue { Id = 1 };

            // affiche la page de details
            IsPresented = false;

            this.MenuPage = new CmenuPage();
            this.DetaillePage = new CDetaillePage();

            // initialisation de la variable de class NavigationPage
            App.navigationPageHome = new NavigationPage(DetaillePage);


            this.Master = MenuPage;
            this.Detail = App.navigationPageHome;



            #region evenements de CmenuPage

            TapGestureRecognizer gv_Profil = new TapGestureRecognizer();
            gv_Profil.Tapped += async (object sender, EventArgs e) =>
            {
                // The menu is closed first so the pushed page is visible rather than covered by
                // the menu.
                IsPresented = false;
                await changePageDetaille(new CtrlProfilPage());
            };
            this.MenuPage.btnProfil.GestureRecognizers.Add(gv_Profil);


            TapGestureRecognizer gv_Accueil = new TapGestureRecognizer();
            gv_Accueil.Tapped += async (object sender, EventArgs e) =>
            {
                IsPresented = false;
                var ctrlpr= new CDetaillePage();
                await changePageDetaille(ctrlpr);
            };
            this.MenuPage.btnPresentation.GestureRecognizers.Add(gv_Accueil);


            TapGestureRecognizer gv_Actus = new TapGestureRecognizer();
            gv_Actus.Tapped += async (object sender, EventArgs e) =>
            {
                IsPresented = false;
                var actuspg = new CtrlActusPage();
                // The news list is loaded from the local database before the push, so the page
                // appears already filled.
                actuspg.listViewActus.ItemsSource = await App.Database.listeActusAsync();

                await changePageDetaille(actuspg);
            };
            this.MenuPage.btnActus.GestureRecognizers.Add(gv_Actus);


            TapGestureRecognizer gv_Contact = new TapGestureRecognizer();
            gv_Contact.Tapped += async (object sender, EventArgs e) =>
            {
                IsPresented = false;

                var ctrlpr = new CtrlContactPage();

                await changePageDetaille(ctrlpr);
            };
            this.MenuPage.btnContact.GestureRecognizers.Add(gv_Contact);


            TapGestureRecognizer gv_Qr = new TapGestureRecognizer();
            gv_Qr.Tapped += async (object sender, EventArgs e) =>
            {
                IsPresented = false;
                await changePageDetaille(new CtrlQrPage());
            };
            this.MenuPage.btnQr.GestureRecognizers.Add(gv_Qr);


            MenuPage.btnDeconnexion.Clicked += async (sender, e) =>
            {
                IsPresented = false;
                // DisplayAlert returns true only when "Oui" is chosen; "Non" leaves the user on
                // the current page.
                if (await DisplayAlert("PririNia", Constants.MsgAlertLogout, "Oui", "Non"))
                {
                    // When offline, no page is pushed and only the offline message is shown.
                    if (await WScontroller_.Connected()) // connexion à Internet (mobile ou wifi)
                    {
                        // The flag is set before the loading page is pushed, so it is already set
                        // when that page appears.
                        App.debuChargementDetailPage = true;
                        await changePageDetaille(new CtrlChargementDeconnexionPage());
                    }
                    else
                    {
                        await DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
                    }
                }
            };


            MenuPage.btnAbonneme.Clicked += async (sender, e) =>
            {
                IsPresented = false;

                await changePageDetaille(new CtrlAbonnementPage());
            };

            MenuPage.switcherLangue.Toggled += async (sender, e) =>
           {
               IsPresented = false;

               if (await WScontroller_.Connected()) // connexion à Internet (mobile ou wifi)
               {
                   // Switched on selects French and switched off selects English; for example,
                   // turning the switch on stores "FR".
                   if (this.MenuPage.switcherLangue.IsToggled)
                       langueAPP.Langue = "FR";
                   else
                       langueAPP.Langue = "ANG";

                   App.debuChargementDetailPage = true;

                   // App.langueAPP must be set before changeLangue runs, because changeLangue
                   // reads this static value, not the local field.
                   App.langueAPP = langueAPP.Langue;

                   await App.Database.saveLangueCoachAsync(langueAPP);
                   // mettre à jour les variables locale de changement de langue
                   this.langueAPP = await App.Database.GetLanguegAsync();

                   // on appelle cette methode pour changer les libellés WebView
                   await this.changeLangue();

                   // The loading page is pushed only after the labels and the web view source have
                   // been switched.
                   await changePageDetaille(new CtrlChargementDonneesPage());
                   this.IsPresented = false;
               }
               else
               {
                   await DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
               }
           };
            #endregion


            ControllerPage.mainPage = this;

            GC.Collect();
        }


        // change les Contents pages de la page detaille
        public async Task changePagePririNia(String titlePage, ContentView Page)
        {
            this.DetaillePage.headerHome.labelPage.Text = titlePage;


            #region ajouter une condition pour afficher la barre de recherche et sous menu mc / an

            // Only the "Bienvenue" title shows the search bar and the sub-menu, and any other
            // title hides both.
            if (titlePage == "Bienvenue")
            {
                this.DetaillePage.viewRech.IsVisible = true;
                this.DetaillePage.viewSousMenue.IsVisible = true;
            }
            else
            {
                this.DetaillePage.viewRech.IsVisible = false;
                this.DetaillePage.viewSousMenue.IsVisible = false;
            }
            #endregion

            this.IsPresented = false;

            // Clearing before adding leaves exactly one view in the body, so repeated calls
            // replace the content instead of stacking it.
            this.DetaillePage.bodyViewPage.Children.Clear();
            this.DetaillePage.bodyViewPage.Children.Add(Page);

            GC.Collect();
        }


        // affiche un article dans une page modale
        public async Task changePagePopModalPririNia(_Article model)
        {
            try
            {
                // A copy, so the list's _Article keeps its own url when it is opened again.
                detaillePageArt.modelArt = new _Article { title = model.title, url = model.url };
                // The URL is rebuilt through UrlManager and suffixed; for example, a url "a"
                // becomes UrlCoashArticle("a") followed by "?mob".
                detaillePageArt.modelArt.url = UrlManager.UrlCoashArticle(detaillePageArt.modelArt.url) + "?mob"; 

                //  affichier la page en pop up modal
                await App.navigationPageHome.Navigation.PushModalAsync(this.detaillePageArt, true);
            }
            catch (Exception) {
            }

            GC.Collect();
        }


        // methode pour afficher les pages dans la div detaille
        public async Task changePageDetaille(ContentPage page)
        {
            this.IsPresented = false;

            // The page is pushed onto the stack with animation, so the back button returns to the
            // page below it.
            await App.navigationPageHome.Navigation.PushAsync(page, true);
        }


        // appel des fonction ou methode va ce charger à l'apparution
        protected async override void OnAppearing()
        {
            // App.userloginInfo must be set before this page appears, because each of these reads
            // dereferences it.
            urlmsg= App.userloginInfo.message_id;
            iduser = App.userloginInfo.id;
            nom = App.userloginInfo.nom;
            prenom = App.userloginInfo.prenom;
            email = App.userloginInfo.email;

            GC.Collect();
        }


        // CHANGEMENT DE LA LANGUE
        public async Task changeLangue()
        {
            #region MENU MISSION
            // The check uses Contains, so any value containing "FR" selects French, and every
            // other value, including "ANG", takes the English branch.
            if (App.langueAPP.Contains("FR"))
            {
                MenuPage.labelprofil.Text = "Mon profil"; 
                MenuPage.labelAccueil.Text = "Accueil";
                MenuPage.labelActus.Text = "Actualités";
                MenuPage.labelDeconnexion.Text = "Se déconnecter";
                MenuPage.labelAbonnement.Text = "Abonnement";

                MenuPage.labelEuroMois.Text = "19,99 € / mois";
                MenuPage.label6Mois_ans.Text = "6 mois à 1 an";

                // The menu's web view is reloaded from a language-specific URL so its content
                // follows the chosen language.
                MenuPage.recupDonneeWeb.Source = UrlManager.urlChangeLangue("FR");
            }
            else
            {
                MenuPage.labelprofil.Text = "My profile"; 
                MenuPage.labelAccueil.Text = "Home";
                MenuPage.labelActus.Text = "New";
                MenuPage.labelDeconnexion.Text = "Logout";
                MenuPage.labelAbonnement.Text = "Subscription";

                MenuPage.labelEuroMois.Text = "19,99 € / month";
                MenuPage.label6Mois_ans.Text = "6 month à 1 year";

                MenuPage.recupDonneeWeb.Source = UrlManager.urlChangeLangue("ANG");
            }
            #endregion
        }

    }
}
