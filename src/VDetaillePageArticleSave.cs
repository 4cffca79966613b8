/*
 * Builds a static, scrollable article-detail page entirely in code. The constructor stacks a
 * 250-unit header from headerArticle() above a text body from bodyArticle() and wraps both in a
 * vertical ScrollView. headerArticle() in turn calls EnteteHeaderArticle() for the top bar and the
 * round icon area. While building, these methods assign the public view fields, so other code can
 * fill in or wire up the title, description, images and buttons once the constructor returns. All
 * texts, badge counts and image files are set here as fixed values.
 */
using PayPal.Forms;
using Xamarin.Forms;

namespace PririNia
{
    /// <summary>
    /// Its public fields are assigned only while the constructor runs headerArticle(), so they are
    /// null before construction finishes and point at the on-screen views afterwards.
    /// </summary>
    public class VDetaillePageArticleSave : ContentPage
    {
        /// <summary>
        /// Transparent tap target of the back control; no Clicked handler is attached in this
        /// class.
        /// </summary>
        public Button btnPrec;
        /// <summary>
        /// Centre icon of the header's top area; no Source is assigned here.
        /// </summary>
        public Image imgTypeArt;
        /// <summary>
        /// Full-bleed header background image; its Source is left unset here.
        /// </summary>
        public Image imgBackgroundArt;
        /// <summary>
        /// Title label drawn over the translucent strip at the bottom of the header.
        /// </summary>
        public Label titreArt;
        /// <summary>
        /// Description label shown beside titreArt in the same horizontal strip.
        /// </summary>
        public Label description;
        /// <summary>
        /// Layout holding the comment icon and its badge; it contains no Button, so any tap
        /// handling must be attached from outside.
        /// </summary>
        public RelativeLayout BtnActus;
        /// <summary>
        /// Builds the whole view tree once, and the public fields get their values as a side effect
        /// of the two builder calls.
        /// </summary>
        public VDetaillePageArticleSave()
        {
            // The page hides the platform navigation bar and draws its own back control in the
            // header instead.
            NavigationPage.SetHasNavigationBar(this, false);
            // Children are evaluated in order, so headerArticle() runs first and sets titreArt,
            // description, btnPrec, BtnActus, imgTypeArt and imgBackgroundArt before bodyArticle()
            // runs.
            var stackRoot = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children = {
                    headerArticle (),
                    bodyArticle ()
                }
            };

            // The stack starts at the top and is not height-limited, so long body text makes the
            // content taller than the screen and the ScrollView lets it move vertically.
            var vscroll = new ScrollView
            {
                Margin = new Thickness(0, 0),
                Orientation = ScrollOrientation.Vertical,
                Content = stackRoot
            };
            Content = vscroll;
        }


        /// <summary>
        /// Returns a 150-unit-high layer that puts a top bar (back control on the left,
        /// notification and avatar on the right) over a round background and the type icon. Each
        /// call creates new views and reassigns btnPrec, BtnActus and imgTypeArt, so a second call
        /// would repoint those fields at views that are not on the page.
        /// </summary>
        public View EnteteHeaderArticle()
        {
            // InputTransparent lets taps on the arrow pass through to btnPrec, which sits under it
            // in the same 30×30 box.
            var imgPrec = new Image
            {
                Source = ImageSource.FromFile("fleche_prec.png"),
                HeightRequest = 30,
                WidthRequest = 30,
                Margin = new Thickness(0, 0, 0, 0),
                InputTransparent = true,
            };
            // Empty transparent button that only serves as the hit area; the constraints below
            // size it to 30×30.
            btnPrec = new Button
            {
                BackgroundColor = Color.Transparent,
                BorderWidth = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Children added later draw on top, so the arrow image covers the button visually
            // while the button still gets the taps.
            RelativeLayout rlayoutRetore = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 30,
                WidthRequest = 30,
                Margin = new Thickness(4, 5, 0, 0),
                Children =
                {
                     {
                        btnPrec, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return 30; }),
                        Constraint.RelativeToParent (parent => {  return 30; })
                    },
                    {
                        imgPrec, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return 30; }),
                        Constraint.RelativeToParent (parent => {  return 30; })
                    },
                }
            };

            //bage
            var importance = new Label
            {
                Text = "1",
                FontSize = 10,
                HeightRequest = 16,
                WidthRequest = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            //background.
            var impoBackground = new Button
            {
                BackgroundColor = codeColeur.jaune,
                Text = "",
                FontSize = 5,
                HeightRequest = 16,
                WidthRequest = 16,
                CornerRadius = 8,
                BorderWidth = 0,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand,
            };


            #region btnProfil

            // set image profil
            var imgProfil = new ImgProfilCircle
            {
                Source = ImageSource.FromFile("iconfemme.png"),
                WidthRequest = 55,
                HeightRequest = 55,
                Margin = new Thickness(0, 0, 0, 0)
            };
            // Transparent button added after the profile image so it sits above it and catches the
            // taps over the whole 55×55 avatar.
            var btnProfil = new Button
            {
                BackgroundColor = Color.Transparent,
                BorderWidth = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Draw order is avatar, tap button, then badge: the 16×16 yellow circle at (7,3) and
            // the "1" label at (12,4), shifted 5 right and 1 down from the circle. The badge sits
            // above btnProfil, so taps on the badge's area land on the badge views rather than the
            // button.
            RelativeLayout rlayoutAvatar = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 55,
                WidthRequest = 55,
                Margin = new Thickness(0, 5, 4, 0),
                Children =
                {
                     {
                        imgProfil, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return 55; }),
                        Constraint.RelativeToParent (parent => {  return 55; })
                    },
                     {
                        btnProfil, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return 55; }),
                        Constraint.RelativeToParent (parent => {  return 55; })
                    },
                     {
                        impoBackground, Constraint.Constant (7), Constraint.Constant (3),
                        Constraint.RelativeToParent (parent => {  return 16; }),
                        Constraint.RelativeToParent (parent => {  return 16; })
                    },
                      {
                        importance, Constraint.Constant (12), Constraint.Constant (4),
                        Constraint.RelativeToParent (parent => {  return 16; }),
                        Constraint.RelativeToParent (parent => {  return 16; })
                    },
                }
            };
            #endregion

            //act btn notif
            var imgNotif = new Image
            {
                Source = ImageSource.FromFile("ic_comment.png"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };

            //background.
            Button imgBackground = new Button
            {
                BackgroundColor = codeColeur.jaune,
                Text = "",
                FontSize = 5,
                CornerRadius = 8,
                HeightRequest = 16,
                WidthRequest = 16,
                BorderWidth = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };


            //numéro notification
            var impNotif = new Label
            {
                Text = "1",
                FontSize = 10,
                HeightRequest = 16,
                WidthRequest = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };


            // The icon is 40 wide and takes the layout's own height, 44 from the request. The
            // badge follows the same pattern as the avatar's, a 16×16 circle at (3,3) with the "1"
            // label at (8,4).
            BtnActus = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 44,
                WidthRequest = 40,
                Margin = new Thickness(0, 0, 0, 0),

                Children =
                {
                    {imgNotif, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return 40; }),
                            Constraint.RelativeToParent (parent => {  return parent.Height; })
                    },
                     {
                        imgBackground, Constraint.Constant (3), Constraint.Constant (3),
                        Constraint.RelativeToParent (parent => {  return 16; }),
                        Constraint.RelativeToParent (parent => {  return 16; })
                    },
                      {
                        impNotif, Constraint.Constant (8), Constraint.Constant (4),
                        Constraint.RelativeToParent (parent => {  return 16; }),
                        Constraint.RelativeToParent (parent => {  return 16; })
                    },
                }

            };

            // EndAndExpand pushes this pair to the right edge, and the horizontal order puts the
            // comment icon to the left of the avatar.
            StackLayout statImpNote = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 9),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Children = {
                    BtnActus , rlayoutAvatar
                }
            };


            // Back control on the left and the notification/avatar group on the right form the top
            // bar; StartAndExpand keeps the bar at the top of the 150-unit area.
            StackLayout stackRetore = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                   rlayoutRetore, statImpNote
                }

            };

            // HeightRequest 60 is a request only; the constraints below set the image's bounds.
            imgTypeArt = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 60
            };

            #region b
            //btn retore
            Button btnRetore = new Button
            {
                CornerRadius = 35,
                HeightRequest = 70,
                WidthRequest = 70,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = codeColeur.colorVertfont,
                InputTransparent = true,
            };


            // Each of the three children is constrained to the parent's full width and height, so
            // they overlap exactly, with btnRetore at the back, imgTypeArt over it and the top bar
            // in front. The constraints, not the 70 and 60 size requests, set each child's bounds.
            // btnRetore is InputTransparent, so taps fall through to whatever lies beneath.
            RelativeLayout imageRetourLayout = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 150,
                Children =
                {
                    {
                        btnRetore, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return parent.Height; })
                    },
                     {
                        imgTypeArt, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return parent.Height; })
                    },
                     {
                        stackRetore, Constraint.Constant (0), Constraint.Constant (0),
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return parent.Height; })
                    }
                }
            };

            #endregion
            // Caller receives the layered layout and sizes it through its 150 HeightRequest.
            return imageRetourLayout;

        }

        /// <summary>
        /// Returns the 250-unit header: the background image with the top area and the title strip
        /// stacked over it. Calling it assigns titreArt, description and imgBackgroundArt itself,
        /// plus the fields set by EnteteHeaderArticle().
        /// </summary>
        public View headerArticle()
        {
            titreArt = new Label
            {
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "Préparation pour le dure",
                FontAttributes = FontAttributes.Bold,
                FontSize = 24
            };

            // Side margins of 15 keep the centred text clear of the title and the screen edge; the
            // text placed here is fixed.
            description = new Label
            {
                Margin = new Thickness(15, 0, 15, 0),
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "Préparation pour le dure Préparation pour le dure Préparation pour le dure Préparation pour le dure Préparation pour le dure "
            };

            // Horizontal 100-unit strip with a translucent colour, so the background image shows
            // through behind the title and description placed side by side.
            StackLayout stackBackgrdenHeader = new StackLayout
            {
                BackgroundColor = codeColeur.colorVert2Transparent,
                Spacing = 0,
                HeightRequest = 100,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                     titreArt,
                     description
                }
            };


            // With Spacing 0, the 150-unit top area plus the 100-unit strip gives exactly the 250
            // units the header constraints allow, so the strip ends on the bottom edge of the
            // background image.
            StackLayout stackBackground = new StackLayout
            {
                Spacing = 0,
                Children =
                        {
                             EnteteHeaderArticle(),stackBackgrdenHeader
                        },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // AspectFill crops the picture to fill the full width × 250 box without distorting it.
            imgBackgroundArt = new Image
            {
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            // Both children share the box (0,0, parent width, 250); imgBackgroundArt is added
            // first, so stackBackground is drawn over it. The fixed 250 HeightRequest keeps the
            // header from collapsing inside the vertical root stack.
            RelativeLayout imageLayoutHeader = new RelativeLayout
            {
                Children =
                {
                    {
                        imgBackgroundArt,
                        Constraint.Constant (0), //left
                        Constraint.Constant (0), //top
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return 250; })
                    },
                    {
                        stackBackground,
                        Constraint.Constant (0), //left
                        Constraint.Constant (0), //top
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return 250; })
                    }
                },
                HeightRequest = 250
            };


            return imageLayoutHeader;
        }


        /// <summary>
        /// Returns the article body as one vertical stack: an intro paragraph, an "Exercice"
        /// banner, a green heading and a second paragraph, all with fixed text.
        /// </summary>
        public View bodyArticle()
        {

            // The 9-unit margins on the left, top and right are repeated on each body element,
            // which keeps the blocks aligned on one left edge.
            var texteDescripteurRubrique = new Label
            {
                Margin = new Thickness(9, 9, 9, 0),
                FontSize = 12,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                VerticalTextAlignment = TextAlignment.Start,
                Text = "Plusieurs variations de Lorem Ipsum peuvent être trouvées ici ou là, mais la majeure partie d'entre elles a été altérée par l'addition d'humour ou de mots aléatoires qui ne ressemblent pas une seconde à du texte standard. Si vous voulez utiliser un passage du Lorem Ipsum, vous devez être sûr qu'il n'y a rien d'embarrassant caché dans le texte. Tous les générateurs de Lorem Ipsum sur Internet tendent à reproduire le même extrait sans fin, ce qui fait de lipsum.com le seul vrai générateur de Lorem Ipsum. Iil utilise un dictionnaire de plus de 200 mots latins, en combinaison de plusieurs structures de phrases, pour générer un Lorem Ipsum irréprochable. Le Lorem Ipsum ainsi obtenu ne contient aucune répétition, ni ne contient des mots farfelus, ou des touches d'humour."
            };

            // Small icon drawn to the left of the "Exercice" label in the banner.
            var imgExercice = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("petit_balle.png")
            };

            // White bold text, meant to be read against the banner background drawn under it.
            var textExercice = new Label
            {
                Margin = new Thickness(15, 0, 0, 0),
                Text = "Exercice",
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };

            // Puts icon and label in one row; CenterAndExpand centres the row vertically inside
            // the 45-unit banner.
            var stackTextEx = new StackLayout()
            {
                Margin = new Thickness(15, 0, 0, 0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { imgExercice, textExercice
                }
            };

            // Drawn under the banner row and stretched by its constraints to the full width × 45.
            var background = new backgrundExercice
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,


            };
#pragma warning disable CS0618 // Le type ou le membre est obsolète
            var content = new RelativeLayout
            {
                Margin = new Thickness(9, 9, 9, 0),
                Children = {
                {
                        background,
                        Constraint.Constant (0), //left
                        Constraint.Constant (0), //top
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return 45; })
                    },
                    {
                        stackTextEx,
                        Constraint.Constant (0), //left
                        Constraint.Constant (0), //top
                        Constraint.RelativeToParent (parent => {  return parent.Width; }),
                        Constraint.RelativeToParent (parent => {  return 45; })
                    }
                }
            };
#pragma warning restore CS0618 // Le type ou le membre est obsolète
            // Section heading drawn in the same green used for the round icon background in the
            // header.
            var LabelTexte = new Label
            {
                Margin = new Thickness(9, 9, 9, 0),
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.colorVertfont,
                Text = "Retrousse",
                HorizontalOptions = LayoutOptions.Start
            };

            // Second paragraph under the heading, with the same margins and small font as the
            // intro paragraph.
            var texteApresTitre = new Label
            {
                Margin = new Thickness(9, 9, 9, 0),
                FontSize = 12,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                Text = "L'extrait standard de Lorem Ipsum utilisé depuis le XVIè siècle est reproduit ci-dessous pour les curieux. Les sections 1.10.32 et 1.10.33 du De Finibus Bonorum et Malorum de Cicéron sont aussi reproduites dans leur version originale, accompagnée de la traduction anglaise de H. Rackham (1914)."
            };


            // Spacing 0 lets each child's own top margin set the gaps; the 9-unit bottom margin
            // leaves space after the last paragraph at the end of the scroll.
            var texteDescrRubrique = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                      texteDescripteurRubrique, content, LabelTexte, texteApresTitre
                },
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 9)

            };

            // Returned stack becomes the second child of the page's root stack, below the header.
            return texteDescrRubrique;
        }
    }
}
