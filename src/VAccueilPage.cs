/*
 * Builds a home screen in code as three full-size layers in one RelativeLayout: a stretched
 * background image, the column built by Body, and a SablierLOAD added last so it sits above
 * everything else. Body stacks, from top to bottom, a close control, a logo, a video area sized
 * from App.screenHeight, and the subscription tile from viewAbonnement. Body and viewAbonnement
 * store the views they create in the public fields, so those fields stay null until the
 * constructor has run them. Calling either method again replaces the stored views with fresh ones.
 * No event handlers or video sources are set here.
 */
using System;

using Xamarin.Forms;
namespace PririNia
{
    public class VAccueilPage : ContentPage
    {
        /// <summary>
        /// Every public view field is assigned inside Body or viewAbonnement, so other code holding
        /// the page can reach these views only after construction.
        /// </summary>
        public Button btnroundPlay, btnClose;
        public RelativeLayout relativeRundPlay;
        public Image imgPlay, btnimgClose;
        public Frame frameVideo;
        public WebView videoPlayer;
        public WebView webLogoutios;
        public Label labelEuroMois;
        public Label label6Mois_ans;
        public SablierLOAD sablier;

        public VAccueilPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            sablier = new SablierLOAD();
            var imgfondAccueil = new Image
            {
                Source = ImageSource.FromFile("fond_accueil.jpg"),
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };
            var gMaster = new RelativeLayout();

            // All three layers share origin (0,0) and the parent's full width and height.
            // RelativeLayout draws later children above earlier ones, so the add order sets the
            // stacking: background, then body, then sablier.
            gMaster.Children.Add(imgfondAccueil,
                                 Constraint.Constant(0),
                                 Constraint.Constant(0),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Width;
                                 }),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Height;
                                 }));

            gMaster.Children.Add(Body(),
                                 Constraint.Constant(0),
                                 Constraint.Constant(0),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Width;
                                 }),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Height;
                                 }));

            // Added last so it overlaps the whole body; moving this add earlier would put it
            // beneath the content.
            gMaster.Children.Add(sablier,
                                 Constraint.Constant(0),
                                 Constraint.Constant(0),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Width;
                                 }),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Height;
                                 }));


            Content = gMaster;

            // Forces a full garbage collection right after the page content is assigned.
            GC.Collect();

        }

        /// <summary>
        /// Assigns btnClose, btnimgClose, videoPlayer, frameVideo and webLogoutios, and also the
        /// two price labels through viewAbonnement. The order of the adds to stackGlobal is the
        /// on-screen order.
        /// </summary>
        public View Body()
        {


            // Transparent with no border so only the icon beneath shows; it receives the taps for
            // the close control, and no Clicked handler is attached in this file.
            btnClose = new Button()
            {
                CornerRadius = 0,
                BackgroundColor = Color.Transparent,
                BorderWidth = 0,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // InputTransparent lets touches fall through the icon, and btnClose is added after it
            // in the same 25 by 25 box, so the button both covers it and takes the tap.
            btnimgClose = new Image { HeightRequest = 25, WidthRequest = 25, InputTransparent = true, Source = ImageSource.FromFile("close_button.png") };
            var relativeClose = new RelativeLayout()
            {

                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand

            };

            // Only the top margin differs by platform, 45 on iOS and 20 elsewhere, with a right
            // margin of 20 in both cases.
            if (Device.RuntimePlatform == Device.iOS)
            {
                relativeClose.Margin = new Thickness(0, 45, 20, 0);

            }
            else {
                relativeClose.Margin = new Thickness(0, 20, 20, 0);

            }
            // Both children are pinned at the origin with constant 25 by 25 sizes that ignore the
            // parent, so the close area keeps that size whatever the layout gives relativeClose.
            relativeClose.Children.Add(btnimgClose,
                              Constraint.Constant(0),
                              Constraint.Constant(0),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return 25;
                              }),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return 25;
                              }));
            relativeClose.Children.Add(btnClose,
                                         Constraint.Constant(0),
                                         Constraint.Constant(0),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return 25;
                                         }),
                                         Constraint.RelativeToParent((parent) =>
                                         {
                                             return 25;
                                         }));

            Image logoPage = new Image
            {
                Source = ImageSource.FromFile("mgc_logo.png"),
                HeightRequest = 100,
                WidthRequest = 100,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand


            };
            // Height is 30 percent of App.screenHeight, for example 240 on an 800-unit screen. The
            // same factor is repeated on frameVideo, on framroundbutton and in both child height
            // constraints, so all four must change together to stay the same size.
            videoPlayer = new WebView
            {

                BackgroundColor = Color.Black,
                Margin = new Thickness(2, 3, 2, 3),
                HeightRequest = App.screenHeight * 0.30,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            // Zero padding lets the web view fill the rounded, white-bordered frame except for its
            // own margins of 2 horizontally and 3 vertically.
            frameVideo = new Frame
            {
                Padding = new Thickness(0, 0),
                CornerRadius = 5,
                HeightRequest = App.screenHeight * 0.30,
                BorderColor = codeColeur.blanc,
                Content = videoPlayer
            };

            // Starts hidden and occupies exactly the same rectangle as frameVideo. It is added
            // after frameVideo, so if made visible it is drawn over the video.
            webLogoutios = new WebView
            {

                IsVisible = false

            };
            // Margins of 40 on each side narrow the video block, and the children take this
            // container's width, so the frame's width is whatever remains after the margins.
            var framroundbutton = new RelativeLayout()
            {
                Margin = new Thickness(40, 0, 40, 0),
                HeightRequest = App.screenHeight * 0.30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            framroundbutton.Children.Add(frameVideo,
                              Constraint.Constant(0),
                              Constraint.Constant(0),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return parent.Width;
                              }),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return App.screenHeight * 0.30;
                              }));
            framroundbutton.Children.Add(webLogoutios,
                              Constraint.Constant(0),
                              Constraint.Constant(0),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return parent.Width;
                              }),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return App.screenHeight * 0.30;
                              }));



            var stackGlobal = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            stackGlobal.Children.Add(relativeClose);
            stackGlobal.Children.Add(logoPage);
            stackGlobal.Children.Add(framroundbutton);

            // The subscription tile is appended last, below the video.
            stackGlobal.Children.Add(viewAbonnement());

            return stackGlobal;


        }

        /// <summary>
        /// Builds a tile with a constant height of 75. A disabled, bordered button forms the
        /// background, and a vertical stack holding the price label and the duration label is drawn
        /// over it. The two labels are stored in labelEuroMois and label6Mois_ans.
        /// </summary>
        public View viewAbonnement()

        {
            var NameApp = new Label
            {
                FontSize = 18,
                Text = "Abonnement",
                TextColor = codeColeur.blanc,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };


            // Created disabled; it supplies the vertMenue fill, the one-unit white border and the
            // corner radius behind the labels.
            var btnAbonnement = new Button
            {
                IsEnabled = false,
                BackgroundColor = codeColeur.vertMenue,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BorderColor = codeColeur.blanc,
                CornerRadius = 5,
                BorderWidth = 1
            };


            // The price and period are fixed strings here; because the label is a public field,
            // its Text can be replaced after construction.
            labelEuroMois = new Label
            {
                Text = "19,99 € / mois",
                TextColor = codeColeur.orange,
                FontSize = 20,

                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0)
            };

            label6Mois_ans = new Label
            {
                Text = "6 mois à 1 an",
                TextColor = codeColeur.blanc,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0)
            };

            // InputTransparent passes touches on the labels through to the button underneath, and
            // Spacing 0 keeps the two lines together.
            var stackstabn = new StackLayout()
            {
                InputTransparent = true,
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };


            stackstabn.Children.Add(labelEuroMois);
            stackstabn.Children.Add(label6Mois_ans);


            var relativeAbonnement = new RelativeLayout()
            {
                Margin = new Thickness(30, 10, 30, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            // Both children fill the container's width and use a constant height of 75, so the
            // tile stays 75 high whatever the labels' font sizes are.
            relativeAbonnement.Children.Add(btnAbonnement,
                              Constraint.Constant(0),
                              Constraint.Constant(0),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return parent.Width;
                              }),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return 75;
                              }));
            relativeAbonnement.Children.Add(stackstabn,
                                 Constraint.Constant(0),
                                 Constraint.Constant(0),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Width;
                                 }),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return 75;
                                 }));
            return relativeAbonnement;

        }
    }
}
