/*
 * Builds the main article list screen: a row of category tabs, a search box and a body that holds
 * the shared CtrlTousPage list. On first appearance it builds the tabs from App.listCoachTypePlle,
 * loads the articles for currentCategorie from App.Database and hands them to tousPage, which
 * pages them. A tab tap sets currentCategorie and current_TypeCoash, slides the highlight under
 * the tapped label, reloads the list and shows either the list or tousPage's empty-state label.
 * The search handler reads those same fields, so it filters within whichever tab was chosen last.
 * The constructor registers the instance in ControllerPage.detaillePage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using PririNia.Presentation.View.LoadPage;
namespace PririNia
{
    public class CDetaillePage : DetaillePage
    {
        /// <summary>
        /// Source list that listArtCat filters; it starts empty and this class only reads it.
        /// </summary>
        public List<_Article> articleCoachlist;
        /// <summary>
        /// Shared list view whose articleslistCoach holds the current result set; tab taps, search
        /// and OnAppearing all overwrite it.
        /// </summary>
        public CtrlTousPage tousPage;
        /// <summary>
        /// Selected category id as text, where "0" means all categories; it goes through
        /// Int32.Parse, so any id stored here must parse as an integer.
        /// </summary>
        public string currentCategorie;
        public String current_titrePage=App.langueAPP == "FR" ? "Tous" : "All";
        /// <summary>
        /// Search filter: "Tous" or "All" means no category filter, and any other value is the
        /// category id set by the last tab tap.
        /// </summary>
        public String current_TypeCoash =App.langueAPP == "FR" ? "Tous" : "All";
        public LoadingIndicatorPage1 loadingPage;

        public CDetaillePage()
        {
            loadingPage = new LoadingIndicatorPage1();
            // The overlay is registered with the platform service here, before any handler calls
            // ShowLoadingPage.
            DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            tousPage = new CtrlTousPage();
            articleCoachlist = new List<_Article>();
            currentCategorie = "0";
            // Makes the next OnAppearing build the tabs and load the list, after which OnAppearing
            // clears the flag.
            App.debuChargementDetailPage = true;

            // Search filters the current category's full list, reloaded from the database at each
            // keystroke, so deleting characters brings back the articles left out before.
            viewRech.entryRecherche.TextChanged += async (sender, e) =>
            { 
                tousPage.articleslistCoach = Int32.Parse(currentCategorie) == 0 ? await App.Database.listeArticlesCoachingAsync() : await App.Database.listeArticlesTypeCoachingAsync(currentCategorie);

                // "Tous" and "All" are the two language forms of the no-filter value; any other
                // value narrows the search to that category as well.
                switch (current_TypeCoash)
                { 
                    case "Tous":
                        tousPage.articleslistCoach = listArticesRech(viewRech.entryRecherche.Text, "");
                        break;
                    case "All":
                        tousPage.articleslistCoach = listArticesRech(viewRech.entryRecherche.Text, "");
                        break;
                    default:
                        tousPage.articleslistCoach = listArticesRech(viewRech.entryRecherche.Text, current_TypeCoash);
                        break;
                }
                // With no match, the empty label is shown and articleslistCoach is reloaded with
                // the category's full list without being displayed.
                if (tousPage.articleslistCoach.Count == 0)
                {
                    tousPage.bodyStack.Children.Clear();
                    tousPage.bodyStack.Children.Add(tousPage.labelAucuncoash);
                    if (Int32.Parse(currentCategorie) == 0)
                    {
                        tousPage.articleslistCoach = await App.Database.listeArticlesCoachingAsync();
                    }
                    else
                    {
                        tousPage.articleslistCoach = await App.Database.listeArticlesTypeCoachingAsync(currentCategorie);
                    }
                }
                else
                {
                    tousPage.bodyStack.Children.Clear();
                    tousPage.bodyStack.Children.Add(tousPage.listTous);
                    // Resets paging to page 1 for the filtered list and adds pagination when more
                    // than ten articles matched.
                    tousPage.initarticleslistCoach();
                }
            };

            ControllerPage.detaillePage = this;
            GC.Collect();

        }



        /// <summary>
        /// Shows titrePage in the header and replaces the whole body with pageCurrent; nothing is
        /// awaited, so the task completes before returning.
        /// </summary>
        public async Task navigationAccueilPage(String titrePage, ContentView pageCurrent)
        {
            current_titrePage = titrePage;
            headerHome.labelPage.Text = titrePage;
            bodyViewPage.Children.Clear();
            bodyViewPage.Children.Add(pageCurrent);
        }

        /// <summary>
        /// Builds the tab strip with an "all" label first and one label per category type, each
        /// with its own tap handler, then sizes relLayoutMenue to the sum of the estimated label
        /// widths.
        /// </summary>
        public async Task initialiseSousmenue()
        {
            var j = 0;
            double initwidth = 0;
            // All three arrays have 20 slots indexed by j, and the "all" tab takes slot 0, so
            // App.listCoachTypePlle can hold at most 19 entries.
            double[] labelwidth = new double[20];
            double[] labelcoord = new double[20];
            TapGestureRecognizer[] label_click_Tapped = new TapGestureRecognizer[20];

            viewSousMenue.lblSousMenue[j] = new labelSousmenue
            {
                Margin = new Thickness(0, 0, 0, 0),
                HeightRequest = 35,
                BackgroundColor = Color.Transparent,
                Text = App.langueAPP == "FR" ? "Tous" : "All"
            };

            var labelTap1 = new TapGestureRecognizer();
            labelTap1.Tapped += async (sender, e) =>
            {
                DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                currentCategorie = "0";
                // Label 0's X and Width are read at tap time, once layout has placed the label.
                await initialiseCurrentButton(viewSousMenue.lblSousMenue[0].X, viewSousMenue.lblSousMenue[0].Width);
                tousPage.articleslistCoach = await App.Database.listeArticlesCoachingAsync();
                tousPage.bodyStack.Children.Clear();
                current_TypeCoash = App.langueAPP == "FR" ? "Tous" : "All";
                headerHome.labelPage.Text =App.langueAPP == "FR" ? "Bienvenue" : "Welcome";
                if (tousPage.articleslistCoach.Count > 0)
                {
                    tousPage.bodyStack.Children.Add(tousPage.listTous);
                    tousPage.initarticleslistCoach();
                }
                else
                {
                    tousPage.bodyStack.Children.Add(tousPage.labelAucuncoash);
                }

            };
            viewSousMenue.lblSousMenue[j].GestureRecognizers.Add(labelTap1);

            viewSousMenue.stackMenue.Children.Add(viewSousMenue.lblSousMenue[j]);
            // Width is estimated from the character count using integer arithmetic: "Tous" gives 4
            // * 35 / 4 = 35 and "All" gives 3 * 35 / 4 = 26.
            initwidth = initwidth + (viewSousMenue.lblSousMenue[j].Text.Length * 35 / 4);
            j++;
            foreach (_Typescoaching coachType in App.listCoachTypePlle)
            {
                labelSousmenue lblSousMenuenew = new labelSousmenue
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    HeightRequest = 35,
                    BackgroundColor = Color.Transparent
                }; 
                lblSousMenuenew.Text = coachType.name;
                viewSousMenue.stackMenue.Children.Add(lblSousMenuenew);
                // Category labels use 32 per four characters, so a 10-character name gives 10 * 32
                // / 4 = 80, and that value is also stored on the type as leftmenue.
                labelwidth[j] = coachType.name.Length * 32 / 4;
                initwidth += labelwidth[j];
                coachType.leftmenue = labelwidth[j];
                label_click_Tapped[j] = new TapGestureRecognizer();
                // coachType and lblSousMenuenew are declared inside the loop body, so each handler
                // keeps its own category and label.
                label_click_Tapped[j].Tapped += async (sender, e) =>
                {
                    DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                    currentCategorie = coachType.id;
                    await initialiseCurrentButton(lblSousMenuenew.X, lblSousMenuenew.Width);
                    // Storing the same id as the search filter makes later searches stay within
                    // this category.
                    current_TypeCoash = coachType.id;

                    // The header shows the category name cut by Stringfonc.Stringlimit with a
                    // limit of 25.
                    headerHome.labelPage.Text=Stringfonc.Stringlimit(coachType.name, 25); 
                    tousPage.articleslistCoach = await App.Database.listeArticlesTypeCoachingAsync(currentCategorie);
                  
                    tousPage.bodyStack.Children.Clear();
                    if (tousPage.articleslistCoach.Count > 0)
                    {
                         
                        tousPage.bodyStack.Children.Add(tousPage.listTous);
                        tousPage.initarticleslistCoach();
                    }
                    else
                    {
                        tousPage.bodyStack.Children.Add(tousPage.labelAucuncoash);
                    }  
                    GC.Collect();
                };
                lblSousMenuenew.GestureRecognizers.Add(label_click_Tapped[j]);
                j++;
            }
            // Gives the strip its full estimated width so every tab fits inside it.
            viewSousMenue.relLayoutMenue.WidthRequest = initwidth;
        }
        /// <summary>
        /// Slides relLayoutCurrent to currentX over 100 ms, then swaps its first child for a new
        /// highlight bar that is currentWidth wide and 35 high; RemoveAt(0) needs one child to be
        /// present already.
        /// </summary>
        public async Task initialiseCurrentButton(double currentX, double currentWidth)
        {
            await viewSousMenue.relLayoutCurrent.TranslateTo(currentX, 0, 100, Easing.SinIn);
            btnSousMenue BtnMsg = new btnSousMenue
            {
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = codeColeur.colorVertsousmenue,
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            viewSousMenue.relLayoutCurrent.Children.RemoveAt(0);
            viewSousMenue.relLayoutCurrent.Children.Add(BtnMsg,
                Constraint.Constant(0),
                Constraint.Constant(0),
            Constraint.RelativeToParent(parent => { return currentWidth; }),
            Constraint.RelativeToParent(parent => { return 35; })
            );
        }

        /// <summary>
        /// With an id, fetches that category's video article; only if its url is neither "false"
        /// nor empty does the result hold that article first, followed by the articleCoachlist
        /// entries whose idCateg contains the id; otherwise the result is empty. Without an id,
        /// articleCoachlist is filtered directly.
        /// </summary>
        public async Task<List<_Article>> listArtCat(string idcat)
        {
            List<_Article> articlesCoach = new List<_Article>();
            List<_Article> articles = articleCoachlist.ToList();
            if (idcat != "")
            {
                _Article articleCoach = await App.Database.GetArticlesAsyncVideo(idcat);
                if (!articleCoach.url.Equals("false") && !articleCoach.url.Equals(""))
                {
                    articlesCoach.Add(articleCoach);
                    articles = articles.Where(A => A.idCateg.Contains(idcat)).ToList();
                    foreach (var item in articles)
                    {
                        articlesCoach.Add(item);
                    }
                }
                return articlesCoach.ToList();

            }
            else
            {
                return articles.Where(A => A.idCateg.Contains(idcat)).ToList();
            }
        }
        /// <summary>
        /// Keeps the articles whose upper-cased title contains the upper-cased search text, so the
        /// match ignores case; with idCat it also requires idCateg to contain idCat. The result is
        /// sorted by title in descending order.
        /// </summary>
        public List<_Article> listArticesRech(string valRech, string idCat)
        {
            // Reads the list the search handler has just reloaded, so each search starts from the
            // full category rather than from the previous result.
            List<_Article> articlesCoachItem = tousPage.articleslistCoach;
            if (idCat == "")
            {
                return articlesCoachItem.Where(A => A.title.ToUpper().Contains(valRech.ToUpper()))
                     .OrderByDescending(A => A.title).ToList();
            }
            else
            {
                return articlesCoachItem.Where(A => A.idCateg.Contains(idCat) && A.title.ToUpper().Contains(valRech.ToUpper()))
                  .OrderByDescending(A => A.title).ToList();
            }
        }
        /// <summary>
        /// Loads only while App.debuChargementDetailPage is set and clears the flag at once, so
        /// later appearances keep the existing tabs and list.
        /// </summary>
        protected async override void OnAppearing()
        {
            if (App.debuChargementDetailPage)
            {
                DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                App.debuChargementDetailPage = false;
                headerHome.labelPage.Text = App.langueAPP == "FR" ? "Bienvenue" : "Welcome";
                viewRech.entryRecherche.Placeholder = App.langueAPP == "FR" ? "Recherche" : "Research";

                // Clears the strip first so that building it again does not append a second set of
                // tabs.
                viewSousMenue.stackMenue.Children.Clear();
                await initialiseSousmenue();
                if (Int32.Parse(currentCategorie) == 0)
                {
                    tousPage.articleslistCoach = await App.Database.listeArticlesCoachingAsync();
                }
                else
                {
                    tousPage.articleslistCoach = await App.Database.listeArticlesTypeCoachingAsync(currentCategorie);
                }
           
                    // The list is added without an empty check; initarticleslistCoach then sets up
                    // paging before tousPage is placed in the body.
                    tousPage.bodyStack.Children.Add(tousPage.listTous);
                    tousPage.initarticleslistCoach();
                bodyViewPage.Children.Add(tousPage);
            }
            GC.Collect();
        }
    }
}
