/*
 * Builds a full-screen article page in code: a custom header strip sits over a white area that
 * holds a WebView. The constructor calls headerArticle and then bodyArticle. headerArticle calls
 * EnteteHeaderArticle, which creates the back button, the comment and notification badges and the
 * profile image, and stores them in the public fields. bodyArticle stores the WebView and its
 * container in the public fields. The page attaches no event handlers, loads no web content and
 * never updates the badge counters, so those fields are read only after the constructor has
 * finished.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    /// <summary>
    /// A content page whose controls are exposed as public fields. All of them are null until the
    /// constructor runs.
    /// </summary>
    public class VDetaillePageArticle : ContentPage
    {

        /// <summary>
        /// Counter label drawn on the comment badge inside BtnMsgQr. It is set to "0" and is not
        /// changed by the page.
        /// </summary>
        public Label labelnbrActus;
        /// <summary>
        /// Counter label drawn on the notification badge inside BtnNotif. It is set to "0" and is
        /// not changed by the page.
        /// </summary>
        public Label labelnbrNotif;
        /// <summary>
        /// Transparent button laid over the back-arrow icon. No Clicked handler is attached here.
        /// </summary>
        public Button btnPrec;
        public RelativeLayout BtnMsgQr;
        public StackLayout webStackLayout;
        public WebView webViewDetaillePage;
        public RelativeLayout BtnNotif;
        public ImgProfilCircle profilImg;

        public VDetaillePageArticle()
        {
            // Hides the platform navigation bar, so the header built by headerArticle is the only
            // top bar.
            NavigationPage.SetHasNavigationBar(this, false);

            //colombne principale
            StackLayout MainStack = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical
            };

            // The header is added first so it sits at the top. The body's FillAndExpand options
            // then give it the remaining height.
            MainStack.Children.Add(headerArticle());
            MainStack.Children.Add(bodyArticle());

            this.Content = MainStack;

            // Requests a garbage collection once the whole view tree has been built and assigned.
            GC.Collect();
        }



        /// <summary>
        /// Returns the 44-high header row: the back control on the left, then a right-aligned group
        /// holding the comment badge, the notification badge and the profile image. It assigns
        /// btnPrec, profilImg, labelnbrNotif, BtnNotif, labelnbrActus and BtnMsgQr as it goes.
        /// </summary>
        public View EnteteHeaderArticle()
        {
            // The icon is input-transparent so taps on it do not stop at the image.
            var iconeBtnBack = new Image()
            {
                Source = ImageSource.FromFile("fleche_prec.png"),
                HeightRequest = 20,
                WidthRequest = 20,
                Margin = new Thickness(4, 0, 0, 0),
                InputTransparent = true,
                VerticalOptions = LayoutOptions.Center
            };

            btnPrec = new Button()
            {
                BackgroundColor = Color.Transparent,
                BorderWidth = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };


            // Children are drawn in the order they are added, so btnPrec lies on top of the icon.
            // The icon is 20 wide at x 0 and the button is 40 wide from x 0. The tappable area
            // therefore covers the whole icon and extends 20 past it, even though the layout
            // requests a width of 20.
            RelativeLayout relBtnBack = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 40,
                WidthRequest = 20,
                Margin = new Thickness(0, 0, 0, 0),
                Children ={
                        {
                            iconeBtnBack,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) => 20),
                            Constraint.RelativeToParent((parent) => parent.Height)
                        },
                        {
                            btnPrec,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) =>  40),
                                    Constraint.RelativeToParent((parent) => parent.Height)
                        }
                    }
            };

            // Fixed 44 by 44, which matches the 44-high header row.
            profilImg = new ImgProfilCircle()
            {
                WidthRequest = 44,
                HeightRequest = 44,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            labelnbrNotif = new Label()
            {
                Text = "0",
                FontSize = 10,
                HeightRequest = 16,
                WidthRequest = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            // A 16 by 16 button with corner radius 8 (half its side) renders as a yellow circle.
            // It has no text and serves only as the badge background behind labelnbrNotif. Unlike
            // the comment badge, neither it nor the label is input-transparent.
            var backNotif = new Button()
            {
                BackgroundColor = codeColeur.jaune,
                Text = "",
                FontSize = 5,
                HeightRequest = 16,
                WidthRequest = 16,
                CornerRadius = 8,
                BorderWidth = 0,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var iconeNotif = new Image()
            {
                Source = ImageSource.FromFile("ic_notifications.png"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            // The 40-wide cell stacks three children in this order: the icon filling the cell, the
            // circle at (7,3), then the counter at (12,4). The label starts 5 right of and 1 below
            // the circle's corner, so a single digit lands inside the 16-pixel dot.
            BtnNotif = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 44,
                WidthRequest = 40,
                Margin = new Thickness(0, 5, 0, 0),
                Children =
                {
                        {
                            iconeNotif,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) =>  40),
                                    Constraint.RelativeToParent((parent) => parent.Height)
                        },
                        {
                            backNotif,
                            Constraint.Constant(7),
                            Constraint.Constant(3),
                            Constraint.RelativeToParent((parent) => 16),
                            Constraint.RelativeToParent((parent) => 16)
                        },
                        {
                            labelnbrNotif,
                            Constraint.Constant(12),
                            Constraint.Constant(4),
                            Constraint.RelativeToParent((parent) => 16),
                            Constraint.RelativeToParent((parent) => 16)
                        }
                    }
            };

            // The same counter style as labelnbrNotif, but input-transparent so taps go through
            // the badge.
            labelnbrActus = new Label()
            {
                Text = "0",
                FontSize = 10,
                HeightRequest = 16,
                WidthRequest = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = codeColeur.red,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true
            };

            // Yellow 16-pixel circle (radius 8) behind labelnbrActus. It is input-transparent like
            // the rest of this badge.
            var backMsgQr = new Button()
            {
                BackgroundColor = codeColeur.jaune,
                Text = "",
                FontSize = 5,
                HeightRequest = 16,
                WidthRequest = 16,
                CornerRadius = 8,
                BorderWidth = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true
            };

            var iconemsgqr = new Image()
            {
                Source = ImageSource.FromFile("ic_comment.png"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true
            };

            // Same layering as BtnNotif, shifted left: the circle is at (3,3) and the counter at
            // (8,4), again 5 right of the circle's edge. Because the icon, circle and label are
            // all input-transparent, taps reach the RelativeLayout itself.
            BtnMsgQr = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 44,
                WidthRequest = 40,
                Margin = new Thickness(0, 5, 0, 0),
                Children =
                {
                        {
                            iconemsgqr,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) =>  40),
                                    Constraint.RelativeToParent((parent) => parent.Height)
                        },
                        {
                            backMsgQr,
                            Constraint.Constant(3),
                            Constraint.Constant(3),
                            Constraint.RelativeToParent((parent) => 16),
                            Constraint.RelativeToParent((parent) => 16)
                        },
                        {
                            labelnbrActus,
                            Constraint.Constant(8),
                            Constraint.Constant(4),
                            Constraint.RelativeToParent((parent) => 16),
                            Constraint.RelativeToParent((parent) => 16)
                        }
                    }
            };



            // Left to right the group shows the comment badge, the notification badge, then the
            // profile image. EndAndExpand pushes the group to the right end of the row.
            var stackbtnRight = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Children =
                {
                    BtnMsgQr,
                    BtnNotif,
                    profilImg
                },
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            //cadre actu en header
            StackLayout stackMenuActu = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    relBtnBack,
                    stackbtnRight
                }
            };

            // Wraps the horizontal row in a 44-high RelativeLayout whose child is constrained to
            // its full width and height. This fixes the row height regardless of the children's
            // own sizes.
            RelativeLayout relStackMenuActu = new RelativeLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 44,
                Children =
                {
                    {
                            stackMenuActu,
                            Constraint.Constant(0),
                            Constraint.Constant(0),
                            Constraint.RelativeToParent((parent) => parent.Width),
                            Constraint.RelativeToParent((parent) => parent.Height)
                    }
                }};

            return relStackMenuActu;
        }

        public View headerArticle()
        {
            // The 9-unit right padding keeps the profile image off the screen edge, and the
            // background color spans the full header width.
            var stackHeader = new StackLayout()
            {
                Padding = new Thickness(0, 0, 9, 0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = codeColeur.backgroundColorHeader,
                Orientation = StackOrientation.Vertical
            };

            // Only on iOS, a cacheBarre view is inserted above the header row, making the header
            // taller on that platform.
            if (Device.RuntimePlatform == Device.iOS)
            {
                stackHeader.Children.Add(new cacheBarre());
            }

            stackHeader.Children.Add(EnteteHeaderArticle());

            return stackHeader;
        }

        /// <summary>
        /// Creates the page body: a white StackLayout holding a WebView, both filling the space
        /// left below the header.
        /// </summary>
        public View bodyArticle()
        {
            // No Source is set here, so the page stays blank until content is given to
            // webViewDetaillePage.
            webViewDetaillePage = new WebView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };


            webStackLayout = new StackLayout()
            {
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(0, 0),
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            webStackLayout.Children.Add(webViewDetaillePage);

            return webStackLayout;
        }

    }
}
