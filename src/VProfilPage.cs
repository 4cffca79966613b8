/*
 * Builds a profile screen in Xamarin.Forms out of fixed views. The constructor hides the
 * navigation bar, creates the header and the SablierLOAD view, and stacks both in one
 * RelativeLayout that spans the page width. bodyMonprofil wraps the header in webStackLayout. Body
 * builds a vertical ScrollView from a new viewProfil followed by three section builders,
 * viewDonnePers, viewMonAbonnement and viewPayement, each returning its own StackLayout. Every
 * section's action area is a btnMonprofil with a text Label laid over it in a small RelativeLayout
 * of the same size.
 */
using System;

using Xamarin.Forms;
using System.Net.Http;
using Newtonsoft.Json;

namespace PririNia
{
    public class VProfilPage : ContentPage
    {
        /// <summary>
        /// Assigned by bodyMonprofil; after construction its only child is headerHome.
        /// </summary>
        public StackLayout webStackLayout;
        public WebView webViewDetaillePage;
        /// <summary>
        /// Added to the page after the body, so it is drawn over it across the same rectangle.
        /// </summary>
        public SablierLOAD sablier;
        public EntetehomePage headerHome;
        /// <summary>
        /// Stays null until Body runs; each Body call replaces it with a new viewProfil.
        /// </summary>
        public viewProfil profil;
        public VProfilPage()
        {
            // With the NavigationPage bar hidden, headerHome is the only bar at the top when this
            // page is pushed on a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            // Must be created before bodyMonprofil runs below, because that method puts this field
            // into its Children; otherwise the stack would get a null child.
            headerHome = new EntetehomePage("");
            sablier = new SablierLOAD();
            var mainlayoutInfo = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // The child is pinned at (0,0) with the parent's width but App.screenHeight as its
            // height, so the page height is ignored. For example, with screenHeight 800 the body
            // asks for 800 even when the page area is shorter.
            mainlayoutInfo.Children.Add(bodyMonprofil(),
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent((parent) => { return parent.Width; }),
                Constraint.RelativeToParent((parent) => { return App.screenHeight; })
                );
            // RelativeLayout draws children in the order they were added, so this view sits on top
            // of the body with the same width and height constraints.
            mainlayoutInfo.Children.Add(sablier,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent((parent) => { return parent.Width; }),
                Constraint.RelativeToParent((parent) => { return App.screenHeight; })
                );

            Content = mainlayoutInfo;
            GC.Collect();
        }
        //----- les éléments de mon profil ------------------
        public View bodyMonprofil()
        {
            // The field is reassigned on every call, so it refers only to the stack built most
            // recently.
            webStackLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                   headerHome,
                }
            };
            return webStackLayout;
        }
        /// <summary>
        /// Each call builds new instances of every view, including a new viewProfil stored in
        /// profil, rather than reusing earlier ones.
        /// </summary>
        public View Body()
        {
            profil = new viewProfil();
            // The vertical ScrollView lets the sections scroll when they are taller than the
            // screen. The order of the inner Children sets the order on screen: profile block,
            // personal data, subscription, then payment.
            var scroll = new ScrollView
            {
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Children = {
                        profil,
                        viewDonnePers(),
                        viewMonAbonnement(),
                        viewPayement(),

                    }
                }

            };
            return scroll;
        }
        //---------------------view DONNEES PERSONELLES ------------ 
        public View viewDonnePers() // donnée personelles
        {

            // This label and the three below hold literal text and are not bound to any data
            // source.
            var l_prenom = new Label
            {
                Text = "Pierre Paul",
                TextColor = Color.Black,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,

            };
            var l_date = new Label
            {
                Text = "09/03/95",
                TextColor = codeColeur.darkGray,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            var l_dateInscription = new Label
            {
                Text = "Membre depuis le 09/03/2018",
                FontSize = 12,
                TextColor = codeColeur.darkGray,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // The top margin of 5 and EndAndExpand push the email toward the bottom of the l_title
            // column, under the date lines.
            var l_email = new Label
            {
                Margin = new Thickness(0, 5, 0, 0),
                Text = "test@mail.example",
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.colorVertfont,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            // A column of the four detail labels with no spacing; StartAndExpand keeps it on the
            // left of btn_modifierRow.
            var l_title = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Children = {
                    l_prenom,l_date,l_dateInscription,l_email
                }
            };

            // Although it is named as a button, this is a plain Label with no gesture recognizer
            // attached here. EndAndExpand pushes it to the right and bottom edge of its row.
            var btn_modifier = new Label
            {
                Text = "Modifier",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                TextColor = codeColeur.darkGray,
                FontSize = 14,

            };
            // Places the details column and the Modifier label side by side, with 10 units of
            // space below before the password action.
            var btn_modifierRow = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 10),
                Orientation = StackOrientation.Horizontal,
                Children = {
                    l_title,btn_modifier
                }
            };
            var l_donneesPersonelles = new Label
            {
                Text = "Mes données personelles",
                TextColor = Color.Black,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            // Loaded by file name through ImageSource.FromFile, so the image must be present in
            // each platform's resources.
            var l_next = new Image
            {
                HeightRequest = 25,
                WidthRequest = 25,
                Source = ImageSource.FromFile("donnees_pers.png"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The label uses StartAndExpand and the icon uses EndAndExpand, so they are pushed to
            // opposite ends of the title row.
            var l_donPers = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    l_donneesPersonelles,
                    l_next,
                }
            };
            var modifierMotDePasse = new Label
            {
                TextColor = codeColeur.colorVertfont,
                Text = "Changer mon mot de passe",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The button sits under the modifierMotDePasse label inside modifierP.
            var btnChanger = new btnMonprofil();
            var modifierP = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,

            };
            // The button and the label share one rectangle at (0,0), 0.6 × App.screenWidth wide
            // and 50 high, and the parent's size is ignored. For example, screenWidth 360 gives
            // 216 × 50.
            modifierP.Children.Add(btnChanger,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // Added after the button so it is drawn on top, and CenterAndExpand centres the text
            // in the 50-high area.
            modifierP.Children.Add(modifierMotDePasse,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // A Label 1 unit high with empty text and a dark background acts as a divider line,
            // with 20 units above it and 15 below.
            var l_ligneDon = new Label
            {
                BackgroundColor = codeColeur.darkGray,
                HeightRequest = 1,
                Text = "",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 20, 0, 15)
            };
            // fin
            var data_personel = new StackLayout// 2 ET 3 mes donnée personelles / changer mon mot de passe
            {
                Spacing = 0,
                Margin = new Thickness(9, 0, 9, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    l_donPers,btn_modifierRow,modifierP,l_ligneDon
                }
            };

            // The section is, in order: title row, details row, password action, divider. It has
            // side margins of 9.
            return data_personel;

        }
        // ------------- Mon abonnement---------------
        public View viewMonAbonnement()//abonnment
        {
            var l_abonnement = new Label
            {
                Text = "Mon abonnement",
                TextColor = Color.Black,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The 25 × 25 icon is loaded by file name from the platform resources, like the other
            // section icons.
            var iconAbonnement = new Image
            {
                HeightRequest = 25,
                WidthRequest = 25,
                Source = ImageSource.FromFile("abonnement.png"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Title row with the heading on the left and the icon on the right, and 10 units of
            // space below.
            var l_MonAbonnmentTitre = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    l_abonnement,
                    iconAbonnement,
                }
            };
            // A fixed sentence; HorizontalTextAlignment.Start keeps it left-aligned even though
            // the label fills the width.
            var infoAbonnement = new Label
            {
                Text = "Votre abonnement expire le 09/03/2019",
                FontSize = 14,
                TextColor = codeColeur.darkGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0, 0, 0, 15)
            };
            var renouveller = new Label
            {
                TextColor = codeColeur.colorVertfont,
                Text = "Renouveller",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Same overlay as in the password action: a button and a centred label at (0,0), both
            // 0.6 × App.screenWidth by 50.
            var btnRenouveller = new btnMonprofil();
            var btnRenouvellerall = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            btnRenouvellerall.Children.Add(btnRenouveller,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // Added second, so the text is drawn above btnRenouveller.
            btnRenouvellerall.Children.Add(renouveller,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // Divider that ends the subscription section, with the same 20/15 vertical margins as
            // the personal-data divider.
            var l_ligneAbonnement = new Label
            {
                BackgroundColor = codeColeur.darkGray,
                HeightRequest = 1,
                Text = "",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 20, 0, 15)
            };
            // fin

            var abonnement = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(9, 0, 9, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    l_MonAbonnmentTitre,infoAbonnement,btnRenouvellerall,l_ligneAbonnement
                }
            };
            // The order is title row, expiry text, renew action, divider, with side margins of 9.
            return abonnement;
        }
        // ------------- Mon moyen de paiement ---------------

        public View viewPayement()
        {
            var l_payement = new Label
            {
                Text = "Mon moyen de paiement",
                TextColor = Color.Black,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The icon is loaded from paypal.png through the platform resources, at 25 × 25.
            var iconPayment = new Image
            {
                HeightRequest = 25,
                WidthRequest = 25,
                Source = ImageSource.FromFile("paypal.png"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The title row keeps 15 units below it before the action area.
            var l_MonPaymentTitre = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    l_payement,
                    iconPayment,
                }
            };
            var modifier = new Label
            {
                TextColor = codeColeur.colorVertfont,
                Text = "Modifier Compte Paypal",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The button is the lower layer of btnModifierall; the modifier label covers the same
            // area.
            var btnModifier = new btnMonprofil();
            var btnModifierall = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            // The size comes from App.screenWidth, not from the parent. For example, screenWidth
            // 400 gives a 240 × 50 area.
            btnModifierall.Children.Add(btnModifier,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // Added after btnModifier so the label text is drawn on top of it.
            btnModifierall.Children.Add(modifier,
                   Constraint.Constant(0),
                   Constraint.Constant(0),
                   Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.6; }),
                   Constraint.RelativeToParent((parent) => { return 50; })
                   );
            // fin
            var payment = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(9, 0, 0, 20),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    l_MonPaymentTitre,btnModifierall,
                }
            };
            // The margin (9, 0, 0, 20) gives a left inset only and 20 units at the bottom, which
            // closes the scroll content after the last section.
            return payment;
        }
    }
}
