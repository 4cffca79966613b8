/*
 * Builds the side-menu page: a vertical column with a profile header, a 2×2 grid of icon buttons,
 * a language switch, a logout button, a subscription block and a trailing image. The constructor
 * calls the view* builders in display order, and each builder stores the controls it creates in
 * public fields as a side effect, so those fields are only populated once construction has
 * finished. Most sizes come from App.screenHeight: 569 or less selects the compact variant and 670
 * or less scales the last image. No tap or toggle handlers are attached here; the public fields
 * are the only way to reach the controls.
 */
using System;
using Xamarin.Forms;


namespace PririNia
{
    public class ViewmenuPage : ContentPage
    {
        /// <summary>
        /// Each of these tappable rows is set by viewProfil or viewMenue. Their inner children are
        /// InputTransparent, so touches land on these StackLayouts rather than on the icons or
        /// labels inside them.
        /// </summary>
        public StackLayout btnProfil, btnPresentation, btnActus, btnContact, btnQr;

        /// <summary>
        /// Set by viewLangue. Its initial state mirrors App.langueAPP, and nothing in this class
        /// changes it afterwards.
        /// </summary>
        public Switch switcherLangue;

        /// <summary>
        /// Both fields use the btnAbonnement type. btnAbonneme is set by viewAbonnement and
        /// btnDeconnexion by viewDeconnexion, and each sits underneath an input-transparent
        /// overlay.
        /// </summary>
        public btnAbonnement btnAbonneme, btnDeconnexion;

        public ImageProfilCircle imageProfil;
        /// <summary>
        /// A WebView that is created hidden and stacked in the logout area by viewDeconnexion. It
        /// is public, which makes it reachable from outside this class.
        /// </summary>
        public WebView recupDonneeWeb;

        public Label labelprofil, labelAccueil, labelActus, labelCct, labelDeconnexion, labelAbonnement, labelEuroMois, label6Mois_ans;

        /// <summary>
        /// All content is built synchronously here. Calling any view* method again later would
        /// replace the matching fields with new controls that are not in the visual tree.
        /// </summary>
        public ViewmenuPage()
        {
            // Hides the navigation bar when this page sits in a NavigationPage, so only this
            // page's own content is shown.
            NavigationPage.SetHasNavigationBar(this, false);
            Title = "Menue";
            BackgroundColor = codeColeur.vertMenue;

            // The children are evaluated in this order, which is both the on-screen top-to-bottom
            // order and the order in which the public fields get assigned. Spacing 0 means every
            // gap between sections comes from each section's own margins.
            StackLayout ViewPrincipal = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Margin = new Thickness(0, 8, 0, 0),
                Children = 
                {
                    viewProfil(),
                    viewMenue(),
                    viewLangue(),
                    viewDeconnexion(),
                    viewAbonnement(),
                    viewBallon()
                }
            };



            // On iOS the column is placed under a cacheBarre instance inside an extra vertical
            // StackLayout. On every other platform the column becomes the page content directly.
            if (Device.RuntimePlatform == Device.iOS)
            {
                StackLayout pageToClick = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0),
                    Orientation = StackOrientation.Vertical,
                    Children = 
                    {
                        new cacheBarre(),
                        ViewPrincipal
                    }
                };
                Content = pageToClick;
            }
            else
            {
                Content = ViewPrincipal;
            }

            // Forces a full garbage collection once the page tree is built. This has no effect on
            // what is displayed.
            GC.Collect();
        }


        /// <summary>
        /// Returns btnProfil, a vertical stack of the circular profile image over the "Mon profil"
        /// label, and also assigns imageProfil and labelprofil.
        /// </summary>
        public View viewProfil()
        {
            // The image is 50×50 when screenHeight is 569 or less and 80×80 above that. For
            // example, a height of 568 gives 50 and a height of 667 gives 80.
            imageProfil = new ImageProfilCircle
            {
                HeightRequest = App.screenHeight <= 569 ? 50 : 80,
                WidthRequest = App.screenHeight <= 569 ? 50 : 80,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true

            };
           labelprofil = new Label
            {
                Text = "Mon profil",
                FontSize = 14,
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 5, 0, 0),
                InputTransparent = true
            };

            // The top margin of 15, together with ViewPrincipal's top margin of 8, sets how far
            // the profile block sits from the top of the page.
            btnProfil = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0,
                Margin = new Thickness(0, 15, 0, 0),
                Children = 
                {
                    imageProfil,labelprofil
                }
            };

            return btnProfil;
        }

        /// <summary>
        /// Builds four identical icon-plus-label buttons and places them in a 2×2 grid. Each button
        /// is a StackLayout holding a RelativeLayout, in which a btnMenue and an Image are drawn at
        /// the same spot, with a label underneath.
        /// </summary>
        public View viewMenue()
        {

            // Both columns are fixed at 80. Column spacing shrinks from 15 to 7 on screens 569 or
            // less tall, so the grid is 175 wide there and 167 wide on compact screens.
            Grid grille = new Grid
            {
                ColumnSpacing = App.screenHeight <= 569 ? 7 : 15,
                RowSpacing = 18,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 20, 0, 25)
            };

            grille.ColumnDefinitions.Add(new ColumnDefinition { Width = 80 });
            grille.ColumnDefinitions.Add(new ColumnDefinition { Width = 80 });

            // Row heights switch from 80 to 65 on compact screens. With RowSpacing 18 the grid
            // body is therefore 178 or 148 tall, before its margins of 20 above and 25 below.
            grille.RowDefinitions.Add(new RowDefinition { Height = App.screenHeight <= 569 ? 65 : 80 });
            grille.RowDefinitions.Add(new RowDefinition { Height = App.screenHeight <= 569 ? 65 : 80 });


            var image = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("presentation.png")
            };

            var btnMenue1 = new btnMenue
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };

            // InputTransparent is set so that taps pass through the icon stack to the enclosing
            // btnPresentation.
            var relativeLayout = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };


            // The btnMenue background and the image that follows both get the same origin (0,0)
            // and the same size, 50×50 on compact screens and 60×60 otherwise. Because the image
            // is added second it is drawn on top, and the btnMenue shows behind it. The
            // parent-relative lambdas ignore the parent and return fixed sizes.
            relativeLayout.Children.Add(btnMenue1,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            relativeLayout.Children.Add(image,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));


            labelAccueil = new Label
            {
                FontSize = 15,
                Text = "Accueil",
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };

            // Spacing between icon and label is 3 on compact screens and 4 otherwise. The other
            // three buttons below repeat this exact structure with a different image and label.
            btnPresentation = new StackLayout
            {
                Spacing = App.screenHeight <= 569 ? 3 : 4,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = 
                {
                    relativeLayout,labelAccueil
                }

            };


            var image2 = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("actualites.png")
            };

            var btnMenue2 = new btnMenue
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };

            var relativeLayout2 = new RelativeLayout
            {
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.Center
            };


            relativeLayout2.Children.Add(btnMenue2,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            relativeLayout2.Children.Add(image2,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            labelActus = new Label
            {
                FontSize = 15,
                Text = "Actualités",
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };

            btnActus = new StackLayout
            {
                Spacing = App.screenHeight <= 569 ? 3 : 4,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = 
                {
                    relativeLayout2,labelActus
                }

            };


            var image3 = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("contact.png")
            };

            var btnMenue3 = new btnMenue
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };

            var relativeLayout3 = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };


            relativeLayout3.Children.Add(btnMenue3,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            relativeLayout3.Children.Add(image3,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            labelCct = new Label
            {
                FontSize = 15,
                Text = "Contact",
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };

            btnContact = new StackLayout
            {
                Spacing = App.screenHeight <= 569 ? 3 : 4,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = 
                {
                    relativeLayout3,labelCct
                }

            };


            var image4 = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("qr.png")
            };

            var btnMenue4 = new btnMenue
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };

            var relativeLayout4 = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };


            relativeLayout4.Children.Add(btnMenue4,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            relativeLayout4.Children.Add(image4,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 50 : 60; }));

            // labelqr is a local variable, unlike the other three labels, so it cannot be reached
            // through a field after construction.
            var labelqr = new Label
            {
                FontSize = 15,
                Text = "Q/R",
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true
            };

            btnQr = new StackLayout
            {
                Spacing = App.screenHeight <= 569 ? 3 : 4,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = 
                {
                    relativeLayout4,labelqr
                }

            };



            // Grid.Children.Add takes the column first and the row second. Accueil goes top-left,
            // Actualités top-right, Contact bottom-left and Q/R bottom-right.
            grille.Children.Add(btnPresentation, 0, 0);
            grille.Children.Add(btnActus, 1, 0);
            grille.Children.Add(btnContact, 0, 1);
            grille.Children.Add(btnQr, 1, 1);

            return grille;
        }

        /// <summary>
        /// Returns a horizontal row reading "English", then the switch, then "Français", and stores
        /// the switch in switcherLangue.
        /// </summary>
        public View viewLangue()
        {
            var label = new Label
            {
                FontSize = 14,
                TextColor = codeColeur.blanc,
                Text = "English",
                VerticalOptions = LayoutOptions.Center

            };

            // The switch starts toggled, pointing towards "Français", only when App.langueAPP is
            // exactly "FR". Any other value, including a lowercase "fr" or null, leaves it off,
            // pointing towards "English".
            switcherLangue = new Switch
            {
                IsToggled = App.langueAPP == "FR" ? true : false,
                VerticalOptions = LayoutOptions.Center
            };


            var label2 = new Label
            {
                FontSize = 14,
                TextColor = codeColeur.blanc,
                Text = "Français",
                VerticalOptions = LayoutOptions.Center
            };

            StackLayout btnLangue = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 15),
                Spacing = 7,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = 
                {
                     label, switcherLangue,label2
                }
            };

            return btnLangue;
        }

        /// <summary>
        /// Returns a RelativeLayout in which a btnAbonnement, the "Se déconnecter" label and a
        /// hidden WebView share one 160-wide rectangle.
        /// </summary>
        public View viewDeconnexion()
        {
            btnDeconnexion = new btnAbonnement();

            // The label is InputTransparent, so taps go to btnDeconnexion underneath it. The font
            // drops from 15 to 13 on compact screens.
            labelDeconnexion = new Label
            {
                FontSize = App.screenHeight <= 569 ? 13 : 15,
                TextColor = codeColeur.blanc,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = "Se déconnecter",
                InputTransparent = true
            };
            // IsVisible false means the WebView takes part in the layout but is never drawn.
            recupDonneeWeb = new WebView { IsVisible = false };

            RelativeLayout layoutDeconnexion = new RelativeLayout
            {
                Margin = new Thickness(0, 5, 0, 8),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };


            // All three children use origin (0,0), width 160 and height 30 (compact) or 32, so
            // they overlap exactly. The label, added after the button, is drawn above it. The
            // lambdas return constants regardless of the parent.
            layoutDeconnexion.Children.Add(btnDeconnexion,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return 160; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 30 : 32; }));

            layoutDeconnexion.Children.Add(labelDeconnexion,
                                Constraint.Constant(0),
                                Constraint.Constant(0),
                                Constraint.RelativeToParent(parent => { return 160; }),
                                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 30 : 32; }));

            layoutDeconnexion.Children.Add(recupDonneeWeb,
                                   Constraint.Constant(0),
                                   Constraint.Constant(0),
                                   Constraint.RelativeToParent(parent => { return 160; }),
                                   Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 30 : 32; }));


            return layoutDeconnexion;

        }

        /// <summary>
        /// Returns a vertical stack with the "Abonnement" heading above a RelativeLayout, where a
        /// text block sits over btnAbonneme. It also assigns labelAbonnement, btnAbonneme,
        /// labelEuroMois and label6Mois_ans.
        /// </summary>
        public View viewAbonnement()
        {

            labelAbonnement = new Label
            {
                FontSize = App.screenHeight <= 569 ? 16 : 18,
                Text = "Abonnement",
                TextColor = codeColeur.blanc,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            btnAbonneme = new btnAbonnement
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // The price text is a fixed string. Its size is 12 on compact screens and 16
            // otherwise, while the duration label below it uses 13 and 15 and is coloured
            // codeColeur.noir instead of white.
            labelEuroMois = new Label
            {
                Text = "19,99 € / mois",
                TextColor = codeColeur.blanc,
                FontSize = App.screenHeight <= 569 ? 12 : 16,
                FontAttributes = FontAttributes.Bold
            };

            label6Mois_ans = new Label
            {
                Text = "6 mois à 1 an",
                TextColor = codeColeur.noir,
                FontSize = App.screenHeight <= 569 ? 13 : 15,
                FontAttributes = FontAttributes.Bold
            };


            // InputTransparent lets taps on the price text reach btnAbonneme, which lies under it
            // in the same rectangle.
            StackLayout EuroMoisLabel = new StackLayout
            {
                InputTransparent = true,
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = {
                    labelEuroMois,
                    label6Mois_ans
                }
            };

            RelativeLayout layoutAbonnement = new RelativeLayout
            {
                Margin = new Thickness(0, 12, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            // The button and the text stack both fill a 200-wide rectangle at (0,0), 40 tall on
            // compact screens and 60 otherwise. The text stack is added second and so is drawn on
            // top, where its VerticalOptions.Center keeps the two lines centred inside that
            // height.
            layoutAbonnement.Children.Add(btnAbonneme,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return 200; }),
                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 40 : 60; }));

            layoutAbonnement.Children.Add(EuroMoisLabel,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return 200; }),
                Constraint.RelativeToParent(parent => { return App.screenHeight <= 569 ? 40 : 60; }));

            StackLayout labelAbonnementviewouveerte = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    labelAbonnement,
                    layoutAbonnement
                }
            };

            return labelAbonnementviewouveerte;
        }

        /// <summary>
        /// Returns the closing image, right-aligned. It is the only element whose size depends on
        /// the 670 threshold instead of 569.
        /// </summary>
        public View viewBallon()
        {

            Image imageDeviens = new Image
            {
                Source = ImageSource.FromFile("balle.png"),
                HorizontalOptions = LayoutOptions.End
            };

            // For screenHeight up to 670 the requested height is one twentieth of the screen
            // height; for example 640 gives 32 and 568 gives 28.4. Above 670 no HeightRequest is
            // set and the image keeps its default sizing.
            if (App.screenHeight <= 670)
            {
                imageDeviens.HeightRequest = App.screenHeight / 20;
            }


            return imageDeviens;
        }


    }
}
