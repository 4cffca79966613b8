/*
 * Builds a registration page in code with Xamarin.Forms: a fixed header above a vertical scroll
 * view that holds a banner image with a title over it, followed by a form of six text entries and
 * a registration button. The constructor builds the banner and calls bodyView, which creates the
 * entries and the button and stores them in public fields that code outside the page can reach.
 * Each piece of visible text is French when App.langueAPP equals "FR" and English for any other
 * value. Sizes are computed from App.screenWidth and App.screenHeight, so those values must be set
 * before the page is created.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class ViewInscription : ContentPage
    {
        /// <summary>
        /// Holds the banner and the form. The header sits outside it, so the header stays in place
        /// while the form scrolls.
        /// </summary>
        public ScrollView srollBodyPage;
        /// <summary>
        /// Placed above the scroll view in the page's outer stack.
        /// </summary>
        public EntentePageLogin entetePageLogin;
        /// <summary>
        /// Assigned in bodyView. It shows no text of its own, because the label lblConnexion is
        /// drawn over it.
        /// </summary>
        public btnAbonnement btnInscription;
        /// <summary>
        /// All six are assigned in bodyView, so they stay null until the constructor reaches that
        /// call. Each one starts with an empty Text.
        /// </summary>
        public customEntryAbonnement entryLoginUser, entryEmaillUser, entryPassworUser, entryPasswordRepetUser, entryNomlUser, entryPrenomlUser;
        public ViewInscription()
        {
            // Hides the navigation bar when the page is pushed on a NavigationPage, leaving
            // entetePageLogin as the only header.
            NavigationPage.SetHasNavigationBar(this, false);

            entetePageLogin = new EntentePageLogin();

            Image imgBackGroundLogin = new Image
            {
                Source = ImageSource.FromFile("image_fondlogin.jpg"),
                Aspect = Aspect.AspectFill

            };


            Label lbl_Identification = new Label
            {
                Text = App.langueAPP == "FR" ? "Inscrivez-vous" : "Register",
                FontSize = 25,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };

            RelativeLayout backGroundLogin = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // The image and the title get the same box: x 0, y 0, the parent's full width, and a
            // quarter of the screen height. For example, a screenHeight of 800 gives a banner 200
            // high.
            backGroundLogin.Children.Add(imgBackGroundLogin,
                                         Constraint.Constant(0),
                                         Constraint.Constant(0),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return parent.Width;
                                                                     }),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return App.screenHeight * 0.25;
                                                                     })
                                        );
            // Added after the image, so the title is drawn on top of it within the same box.
            backGroundLogin.Children.Add(lbl_Identification,
                                         Constraint.Constant(0),
                                         Constraint.Constant(0),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return parent.Width;
                                                                     }),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return App.screenHeight * 0.25;
                                                                     })
                                        );



            // The call to bodyView() here, during construction, is the point where the entry
            // fields and btnInscription receive their values.
            StackLayout bodyStackEntete = new StackLayout
            {

                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(0, 0),
                Children = {
                    backGroundLogin,
                    bodyView()
                }
            };

            srollBodyPage = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.Start,
                Content = bodyStackEntete
            };

            // Spacing 0 keeps the header and the scroll view flush against each other with no gap.
            StackLayout bodyStackPage = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.Start,
                Children = {
                    entetePageLogin,
                    srollBodyPage
                }
            };

            Content = bodyStackPage;
            // Requests a full garbage collection at the end of every construction of this page.
            GC.Collect();
        }


        /// <summary>
        /// Creates a new set of form controls on each call and overwrites the public fields with
        /// them, so the fields always point at the controls from the latest call. The constructor
        /// makes the only call shown.
        /// </summary>
        public View bodyView()
        {

            Image imgViewContract = new Image
            {
                Source = ImageSource.FromFile("contract.png"),

            };
            // Sits to the right of the contract icon in a horizontal row, with a 5 left margin
            // separating it from the icon.
            Label lbl_ConnextezVous = new Label
            {

                Margin = new Thickness(5, 0, 0, 0),
                FontSize = 17,
                TextColor = codeColeur.colorfontGris,
                Text = App.langueAPP == "FR" ? "Vous pouvez profiter de PririNia et de ses options grâce à votre compte gratuit, mais aussi via notre abonnement." : "You can take advantage of PririNia and its options thanks to your free account, but also via our subscription."
            };


            StackLayout stackConnextezVous = new StackLayout
            {

                Orientation = StackOrientation.Horizontal,
                Spacing = 4,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children = {
                    imgViewContract,
                    lbl_ConnextezVous
                }
            };
            Label lbl_nomUtilisteur = new Label
            {
                Text = App.langueAPP == "FR" ? "Nom d’utilisateur" : "Username",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };
            // The username entry uses the plain text keyboard.
            entryLoginUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Label lbl_Email = new Label
            {
                Text = "E-mail",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };
            // Keyboard.Email asks the platform for an email-oriented keyboard. The entry's text is
            // still free-form.
            entryEmaillUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Email,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Label lbl_motPasse = new Label
            {
                Text = App.langueAPP == "FR" ? "Mot de passe" : "Password",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };
            // IsPassword masks the typed characters. The repeat entry below is configured the same
            // way.
            entryPassworUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                IsPassword = true,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Label lbl_motPasseRepet = new Label
            {
                Text = App.langueAPP == "FR" ? "Répéter le mot de passe" : "Repeat Password",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            entryPasswordRepetUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                IsPassword = true,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };


            // The label named lbl_nomPerson shows "Prénom"/"First Name" and sits above
            // entryPrenomlUser. The label named lblPrenomPerson shows "Nom"/"Last Name" and sits
            // above entryNomlUser. Go by the Text values, not the names.
            Label lbl_nomPerson = new Label
            {
                Text = App.langueAPP == "FR" ? "Prénom" : "First Name",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };
            entryPrenomlUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Label lblPrenomPerson = new Label
            {
                Text = App.langueAPP == "FR" ? "Nom" : "Last Name",
                FontSize = 17,
                Margin = new Thickness(0, 5, 0, 5),
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };
            entryNomlUser = new customEntryAbonnement
            {
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                Text = "",
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // No Text is set on the button. The caption comes from the label laid over it in
            // btnConnexion.
            btnInscription = new btnAbonnement
            {

                TextColor = codeColeur.blanc,
                FontSize = 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)
            };

            // InputTransparent lets taps pass through this label to btnInscription underneath.
            // Without it, the label would catch taps across the whole button area, because it
            // covers that area exactly.
            Label lblConnexion = new Label
            {
                Text = App.langueAPP == "FR" ? "Inscription" : "Registration",
                TextColor = codeColeur.blanc,
                FontSize = 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                InputTransparent = true
            };



            // Stacks the button and its caption label in one box, so together they look like a
            // single captioned button.
            RelativeLayout btnConnexion = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 5, 0, 5)

            };
            // The button is 40% of the screen width and a fixed 40 high. For example, a
            // screenWidth of 360 gives a button 144 wide and 40 high.
            btnConnexion.Children.Add(btnInscription,
                                         Constraint.Constant(0),
                                         Constraint.Constant(0),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return App.screenWidth * 0.4;
                                                                     }),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return 40;
                                                                     })
                                        );
            // Uses the same constraints as the button and is added after it, so the caption lies
            // exactly over the button.
            btnConnexion.Children.Add(lblConnexion,
                                         Constraint.Constant(0),
                                         Constraint.Constant(0),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return App.screenWidth * 0.4;
                                                                     }),
                                         Constraint.RelativeToParent((parent) =>
                                                                     {
                                                                         return 40;
                                                                     })
                                        );

            // The column's width is 80% of the screen width, so a screenWidth of 360 gives 288.
            // The order of Children sets the vertical order: each label comes directly above its
            // entry, and the button comes last, with a 40 bottom margin below it.
            StackLayout bodyStack = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 40),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = App.screenWidth * 0.8,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = {
                    stackConnextezVous,
                    lbl_nomUtilisteur,
                    entryLoginUser,
                    lbl_Email,
                    entryEmaillUser,
                    lbl_motPasse,
                    entryPassworUser,
                    lbl_motPasseRepet,
                    entryPasswordRepetUser,
                    lbl_nomPerson,
                    entryPrenomlUser,
                    lblPrenomPerson,
                    entryNomlUser,
                    btnConnexion
                }
            };





            // The constructor places this column under the banner inside the scroll view.
            return bodyStack;
        }
    }
}
