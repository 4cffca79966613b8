/*
 * Builds the presentation page: a titled header above a scroll view that holds a profile banner, a
 * bold name line, a bold intro paragraph and two longer paragraphs. The constructor calls Body
 * while it builds its stack, and Body assigns the public profil and nomPrenom fields, so both can
 * be reached from outside as soon as the page is constructed. The stack is then placed in a
 * relative layout that sizes it to the whole page.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{

    ///<summary>Page de Presentation contenant les informations du coach</summary>
    public class VPresentationPage : ContentPage
    {
        EntetehomePage headerHome;

        /// <summary> Permet d'actualiser le nom et le prenon dynamiquement </summary>
        public Label nomPrenom;
        /// <summary>
        /// The banner and profile picture block. It is public, so its profilImg can be reached from
        /// outside the page.
        /// </summary>
        public viewProfil profil;


        public VPresentationPage()
        {

            // Required for iOS
            NavigationPage.SetHasNavigationBar(this, false);
            headerHome = new EntetehomePage("Présentation");
            StackLayout mainView = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                Children =
                    {
                        headerHome,
                        Body()
                    }
            };

            // Pins the stack at the page origin and sizes it to the page's current width and
            // height, evaluated each time the layout runs. On a 360 by 640 page, the stack is 360
            // by 640.
            this.Content = new RelativeLayout
            {

                Children = {
                            {
                                mainView,
                                Constraint.Constant (0),
                                Constraint.Constant (0),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Width;}),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Height;})

                            }
                        }
            };


            // Forces a full garbage collection after the page content has been assigned.
            System.GC.Collect();


        }

        /// <summary>
        /// Returns only the scrollable part. The header stays in the outer stack, outside this
        /// scroll view, so it does not scroll with the text.
        /// </summary>
        public View Body()
        {

            // Starts with fixed text. Because it is a public field, its Text can be replaced later
            // without rebuilding the page.
            nomPrenom = new Label
            {
                Margin = new Thickness(9, 0,9, 20),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                Text ="Le Lorem Ipsum",

                TextColor = codeColeur.colorVertfont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
            };

            Label labelText = new Label
            {

                Margin = new Thickness(9, 0, 9, 20),

                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = codeColeur.colorVertfont,
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                Text="Le Lorem Ipsum est simplement du faux texte employé dans la composition et la mise en page avant impression. Le Lorem Ipsum est le faux texte standard de l'imprimerie depuis les années 1500.",
            };


            // The two body paragraphs use the default colour and weight at size 13, which sets
            // them apart from the bold green lines above.
            Label labelPrs2 = new Label
            {
                Margin = new Thickness(9, 0, 9, 20),

                FontSize =13,
                Text="Le Lorem Ipsum est simplement du faux texte employé dans la composition et la mise en page avant impression. Le Lorem Ipsum est le faux texte standard de l'imprimerie depuis les années 1500, quand un peintre anonyme assembla ensemble des morceaux de texte pour réaliser un livre spécimen de polices de texte. Il n'a pas fait que survivre cinq siècles, mais s'est aussi adapté à la bureautique informatique, sans que son contenu n'en soit modifié.",
            };

            Label labelPrs3 = new Label
            {
                Margin = new Thickness(9, 0, 9, 20),

                FontSize = 13,
                Text = "Le Lorem Ipsum est simplement du faux texte employé dans la composition et la mise en page avant impression. Le Lorem Ipsum est le faux texte standard de l'imprimerie depuis les années 1500, quand un peintre anonyme assembla ensemble des morceaux de texte pour réaliser un livre spécimen de polices de texte. Il n'a pas fait que survivre cinq siècles, mais s'est aussi adapté à la bureautique informatique, sans que son contenu n'en soit modifié.",
            };
            profil = new viewProfil();
            // Zero spacing stacks the children directly. Each label's own 20-unit bottom margin
            // separates them, and the 9-unit side margins keep the text off the screen edges.
            StackLayout contInfoCoach = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Margin = new Thickness(0, 0),
                Children =
                {
              
                profil,
                nomPrenom,
                labelText,
                labelPrs2,
                labelPrs3

                }


            };

            ScrollView bodyContainer = new ScrollView
            {
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = contInfoCoach
            };



            return bodyContainer;

        }


    }
}
