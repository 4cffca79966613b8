/*
 * Builds a contact form page: a header above a vertical scroll view whose content is a centred
 * column of four text entries, a message editor and a send button. The constructor calls bodyView
 * while it initialises the scroll view, so the entry, editor, button and label fields are all
 * assigned during construction and are ready as soon as the page exists. These controls are public
 * fields, so code outside the class can read what the user typed, handle the button, or set the
 * button's label text.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    ///<summary> View de la page contact</summary>
    public class VContactPage : ContentPage
    {
        public ScrollView scrollBody;
        public StackLayout webStackLayout;
        public WebView webViewDetaillePage;
        public EntetehomePage headerHome;

        /// <summary>
        /// Four single-line inputs, stacked in this order. Only the phone entry gets a placeholder,
        /// and the phone and email entries ask for matching keyboards.
        /// </summary>
        public customEntryAbonnement entrynomUser, entryPrenomUser, entryTelUser,entryEmailUser;
        /// <summary>Zone de saisie du message</summary>
        public customeditorMessageQr editoMsg;

        /// <summary>Bouton d'envoi du message</summary>
        public btnAbonnement btnContact;
        /// <summary>
        /// Has no text set here. It is laid over btnContact and is input-transparent, so taps on it
        /// reach the button beneath.
        /// </summary>
        public Label labelEnvoyer;
       

        public VContactPage()
        {
            // Hides the navigation bar this page would otherwise show when it is pushed inside a
            // NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            headerHome = new EntetehomePage("");

            scrollBody = new ScrollView
            {
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = ScrollOrientation.Vertical,
                Content = bodyView(),
                BackgroundColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.StartAndExpand,
            };

            // Zero spacing, margin and padding keep the scroll view flush against the header.
            StackLayout mainView = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                    {
                        headerHome,
                        scrollBody
                    }
            };

            this.Content = mainView;
            // Forces a full garbage collection once the view tree has been assigned to the page.
            System.GC.Collect();
        }

        /// <summary>
        /// Creates the form controls, stores them in the public fields and returns the laid-out
        /// column. Calling it again replaces those fields with new controls.
        /// </summary>
        public View bodyView()
        {
            entrynomUser = new customEntryAbonnement { Margin = new Thickness(0, 0, 0, 8), FontSize = 16, Text = "", TextColor = codeColeur.colorfontGris,BackgroundColor=codeColeur.colorBackgourndGris, HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.FillAndExpand };
            entryPrenomUser = new customEntryAbonnement { Margin = new Thickness(0, 0, 0, 8), FontSize = 16, Text = "", TextColor =codeColeur.colorfontGris, BackgroundColor = codeColeur.colorBackgourndGris, HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.FillAndExpand };
            entryTelUser = new customEntryAbonnement { Margin = new Thickness(0, 0, 0, 8), Placeholder = "Tel", FontSize = 16, Text = "", Keyboard = Keyboard.Telephone, TextColor = codeColeur.colorfontGris, BackgroundColor = codeColeur.colorBackgourndGris,HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.FillAndExpand };
            entryEmailUser = new customEntryAbonnement { Margin = new Thickness(0, 0, 0, 5), FontSize = 16, Text = "",Keyboard= Keyboard.Email, TextColor =codeColeur.colorfontGris,  BackgroundColor = codeColeur.colorBackgourndGris,HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.FillAndExpand };

            Label labelmsg = new Label { Text = "Message", FontSize =16, TextColor = codeColeur.darkGray, HorizontalOptions = LayoutOptions.Start, Margin = new Thickness(0, 0, 0, 5) };
            // A fixed height of 120 units gives the message a multi-line area, unlike the
            // single-line entries above it.
            editoMsg = new customeditorMessageQr { Margin = new Thickness(0, 0, 0, 8), HeightRequest = 120, FontSize = 16, Text = "", Keyboard = Keyboard.Text, TextColor = codeColeur.colorfontGris,BackgroundColor=codeColeur.colorBackgourndGris,HorizontalOptions=LayoutOptions.FillAndExpand };

            //bouton 
            labelEnvoyer = new Label { TextColor = codeColeur.colorVertfont, FontSize = 17, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, InputTransparent = true };
            btnContact = new btnAbonnement();
            // Both children sit at the same origin and share one size, 60% of App.screenWidth by
            // 40, so the label covers the button exactly. The label is added second, so it draws
            // on top. With a screenWidth of 400, each child is 240 by 40.
            RelativeLayout btnend = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 10),
                Children =
                   {
                       {   btnContact,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) => {
                                return App.screenWidth *0.6;} )
                            ,
                            Constraint.RelativeToParent((parent) => {
                                return 40;})

                       },

                       {  labelEnvoyer,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) => {
                                return App.screenWidth *0.6;} )
                            ,
                            Constraint.RelativeToParent((parent) => {
                                return 40;})
                        }
                   }

            };

            // The column is 80% of App.screenWidth wide, centred, and sits 50 units below the
            // header. With a screenWidth of 400 it is 320 wide, so the 240-wide button is narrower
            // than the entries.
            StackLayout bodyCreatUser = new StackLayout
            {
                Margin = new Thickness(0, 50, 0, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = App.screenWidth * 0.8,
                Children =
                {

                   entrynomUser,
                   entryPrenomUser,
                   entryTelUser,
                   entryEmailUser,
                   labelmsg,
                   editoMsg,
                   btnend

                }

            };
          

            return bodyCreatUser;


        }


    }
}
