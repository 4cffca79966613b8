/*
 * Builds the login screen: a login header above a scroll view. The scroll view holds a banner (a
 * background image with a centred sign-in caption) followed by the form from bodyView. The form
 * stacks labelled username and password entries, a login button, a registration button and a
 * forgotten-password label, all localized through App.langueAPP. Each button is a btnAbonnement
 * with a Label drawn over it in a RelativeLayout. The entry and button fields are assigned only
 * inside bodyView, which the constructor calls once while building the content.
 */
using System;
using Xamarin.Forms;


namespace PririNia
{
    public class ViewLogin : ContentPage
    {
        //layout
        public ScrollView scrollBody;

        //tool bar
        public EntentePageLogin entetePageLogin;

        //field
        public Label btnPasswordOblier;
        /// <summary>
        /// Neither button gets Text. The visible captions are separate labels placed over them in
        /// bodyView.
        /// </summary>
        public btnAbonnement btnConnexion;
        public btnAbonnement btnInscription;



        public customEntryAbonnement entryLogin;

        public customEntryAbonnement entryPassword;

        public ViewLogin()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // The header sits outside the ScrollView, so it does not scroll with the banner and
            // form.
            entetePageLogin = new EntentePageLogin();

            //background image
            Image imageLogoLogin = new Image
            {
               
                Source = ImageSource.FromFile("image_fondlogin.jpg"),
                Aspect = Aspect.AspectFill
            };

            // A bold white caption. CenterAndExpand puts it in the middle of the banner rectangle
            // it is given below.
            Label lblLogin = new Label
            {
                Text = App.langueAPP == "FR" ? "Connectez-vous" : "Sign in",
                FontSize = 25,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.blanc,
                VerticalOptions  = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            //Entete
            RelativeLayout entete = new RelativeLayout
            {
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // Image and caption share one rectangle: the parent's full width, and a height of a
            // quarter of App.screenHeight that ignores the parent. For an 800-high screen the
            // banner is 200 tall. AspectFill crops the image to cover it, and the caption is added
            // second, so it is drawn on top.
            entete.Children.Add(imageLogoLogin,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return parent.Width; }),
                Constraint.RelativeToParent(parent => { return (App.screenHeight * 0.25); })
                );
            entete.Children.Add(lblLogin,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return parent.Width; }),
                Constraint.RelativeToParent(parent => { return (App.screenHeight * 0.25); })
                );

            //Login
            var contenuLogin = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Children =
                      {
                         entete, //entete login

                         bodyView()

                      }
            };

            // The banner and form form one scrolling block, so on short screens the banner scrolls
            // away with the fields.
            scrollBody = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                Content = contenuLogin,
                BackgroundColor = codeColeur.blanc,
                VerticalOptions  = LayoutOptions.Start

            };




            // Both this stack and the scroll view are white, so the same colour shows below the
            // scroll view, which uses Start rather than filling the height.
            var customSource = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                Children =
                      {
                         entetePageLogin,
                         scrollBody,

                      }
            };


            this.Content = customSource;

            GC.Collect();
        }
                       

        /// <summary>
        /// Creates the form controls, stores them in the public fields and returns them in one
        /// stack. Each call replaces the fields with new controls that are not attached anywhere,
        /// so the controls shown are those from the constructor's single call.
        /// </summary>
        public View bodyView()
        {
            //text login
            Label lblEmail = new Label
            {
                Text = App.langueAPP == "FR" ? "Nom d’utilisateur ou adresse e-mail" : "Username or Email",
                FontSize = 17,
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 5),
            };

            //Field 
            entryLogin = new customEntryAbonnement
            {
                Text = "",
                FontSize = 16,
                Keyboard = Keyboard.Text,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            //password text
            Label lblLoginPassword = new Label
            {
                Text = App.langueAPP == "FR" ? "Mot de passe" : "Password",
                FontSize = 17,
                TextColor = codeColeur.colorfontGris,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 5, 0, 5),
            };

            //password Field
            entryPassword = new customEntryAbonnement
            {
                Text = "",
                FontSize = 16,
                Keyboard = Keyboard.Text,
                IsPassword = true,
                TextColor = codeColeur.colorfontGris,
                BackgroundColor = codeColeur.colorBackgourndGris,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // Fill options stretch the button over the whole box its RelativeLayout gives it.
            btnConnexion = new btnAbonnement
            {

                TextColor = codeColeur.blanc,
                FontSize= 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)

            };

            // InputTransparent lets taps pass through the caption to btnConnexion below, so
            // tapping the text still reaches the button.
            Label lblConnectez = new Label
            {
                Text = App.langueAPP == "FR" ? "Connexion" : "Login",
                TextColor = codeColeur.blanc,
                FontSize = 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                InputTransparent = true

            };

            // CenterAndExpand centres the pair within the 80%-wide form. The 25-unit top margin
            // separates it from the password field.
            RelativeLayout btnConnected = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 25, 0, 0)

            };

            // Button and caption get the same box, 40% of App.screenWidth by 40, whatever the
            // parent size. On a 360-wide screen that is 144 by 40. The caption is added second, so
            // it lies on top.
            btnConnected.Children.Add(btnConnexion,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return App.screenWidth * 0.4; }),
                Constraint.RelativeToParent(parent => { return 40; }));

            btnConnected.Children.Add(lblConnectez,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return App.screenWidth * 0.4; }),
                Constraint.RelativeToParent(parent => { return 40; }));




            // Built the same way as the login button: an untitled btnAbonnement whose caption is
            // the label laid over it.
            btnInscription = new btnAbonnement
            {

                TextColor = codeColeur.blanc,
                FontSize = 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)
            };

            Label lblRegister = new Label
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

            RelativeLayout btnRegister = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 5, 0, 5)

            };

            // Uses the same 40%-width by 40 box as the login button, so both buttons have equal
            // size.
            btnRegister.Children.Add(btnInscription,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return App.screenWidth * 0.4; }),
                Constraint.RelativeToParent(parent => { return 40; }));

            btnRegister.Children.Add(lblRegister,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return App.screenWidth * 0.4; }),
                Constraint.RelativeToParent(parent => { return 40; }));

            // This is a Label, not a Button, so it has no Clicked event of its own.
            btnPasswordOblier = new Label { TextColor = codeColeur.orange };
            btnPasswordOblier.Text = App.langueAPP == "FR" ? "Mot de passe oublié?" : "Forgot Password?";
            btnPasswordOblier.HorizontalOptions = LayoutOptions.CenterAndExpand;
            btnPasswordOblier.FontSize = 16;
            btnPasswordOblier.Margin = new Thickness(0, 5, 0, 5);



            // The form is 80% of App.screenWidth and centred, with 10 units of margin above and 40
            // below. Its children run top to bottom in the order listed.
            var customSource = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 40),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = App.screenWidth * 0.8,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                      {
                         lblEmail,
                         entryLogin,
                         lblLoginPassword,
                         entryPassword,
                         btnConnected,
                         btnRegister,
                         btnPasswordOblier
                      }
            };
            return customSource;
        }
    }

}
