/*
 * Builds the forgotten-password screen: a login-style header above a white scroll area. The scroll
 * area's body, built by bodyView, stacks a title, an email label, an email entry and a reset
 * button, with text switched between French and English on App.langueAPP. entryEmail and
 * btnReinitialiser are assigned only when bodyView runs. The constructor calls it while building
 * the scroll view, so both are set once construction finishes.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class VPasswordOublierPage : ContentPage
    {
        //tool bar
        public EntentePageLogin entetePageLogin;

        public ScrollView scrollBody;

        //field
        public customEntryAbonnement entryEmail;

        //btn
        public Button btnReinitialiser;
        

        public VPasswordOublierPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            entetePageLogin = new EntentePageLogin();

            // Calling bodyView inside this initializer is what assigns entryEmail and
            // btnReinitialiser.
            scrollBody = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                Content = bodyView(),
                BackgroundColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var source = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                      {
                         entetePageLogin,
                         scrollBody
                      }
            };


            this.Content = source;

            GC.Collect();

        }


        public View bodyView()
        {
            // Size 36 with a 25-unit bottom margin sets the title apart from the email field below
            // it.
            Label lblPasswordForget = new Label
            {
                Text = App.langueAPP == "FR" ? "Mot de passe oublié":"Forgot your password",
                FontSize = 36,
                Margin = new Thickness(0, 0, 0, 25)
            };


            Label lblEmailForget = new Label
            {
                Text = App.langueAPP == "FR" ? "Adresse e-mail":"Email Address",
                FontSize = 16,                
            };

            // Requests the email keyboard layout. The text starts as an empty string rather than
            // null.
            entryEmail = new customEntryAbonnement
            {
                Text = "",
                FontSize = 16,
                Keyboard = Keyboard.Email,
                TextColor = codeColeur.blanc,
            };

            btnReinitialiser = new Button()
            {
                TextColor = codeColeur.noir,
                FontSize= 14,

            };


            // The leading and trailing spaces widen the button, because Center sizes it to its
            // text.
            btnReinitialiser.Text = App.langueAPP == "FR" ? "  Réinitiailsation de mot de passe  ":"  Reset Passwword  ";
            btnReinitialiser.CornerRadius = 5;
            btnReinitialiser.BorderWidth = 0;
            btnReinitialiser.BackgroundColor = codeColeur.jaune;
            btnReinitialiser.HorizontalOptions = LayoutOptions.Center;


            

            // The form starts a quarter of App.screenbodyHeight down and is 70% of
            // App.screenWidth, centred. On a 400-wide screen that is 280 units.
            var source = new StackLayout
            {
                Margin = new Thickness(0, App.screenbodyHeight*0.25, 0, 0),
                Spacing = 13,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = App.screenWidth * 0.7,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                      {
                         lblPasswordForget,
                         lblEmailForget,
                         entryEmail,
                         btnReinitialiser
                      }
            };

            return source;
        }
    }
}
