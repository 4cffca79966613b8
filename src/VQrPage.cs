/*
 * Builds a Q/R screen: a header created with the text "Q/R" sits above a WebView that fills the
 * rest. Both live in the stack returned by bodyQR, with a SablierLOAD layered over them in a
 * RelativeLayout. The header, web view and stack are stored in public fields, and the web view
 * gets no source here.
 */
using System;

using Xamarin.Forms;

namespace PririNia
{
    public class VQrPage : ContentPage
    {
        public StackLayout webStackLayout;
        public WebView webViewDetaillePage;
        public SablierLOAD sablier;
        public EntetehomePage headerHome;
        public viewProfil profil;
        public Editor editMessage;
        public VQrPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // headerHome must be created before bodyQR is called, because bodyQR adds this
            // instance to the stack; reordering these lines would pass a null child.
            headerHome = new EntetehomePage("Q/R");
            sablier = new SablierLOAD();

            var layout = new RelativeLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            layout.Children.Add(bodyQR(),
                              Constraint.Constant(0),
                              Constraint.Constant(0),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return parent.Width;
                              }),
                              Constraint.RelativeToParent((parent) =>
                              {
                                  return App.screenHeight;
                              }));

            // Added after the body so it is drawn on top, and like the body it takes
            // App.screenHeight as its height.
            layout.Children.Add(sablier,
                                 Constraint.Constant(0),
                                 Constraint.Constant(0),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return parent.Width;
                                 }),
                                 Constraint.RelativeToParent((parent) =>
                                 {
                                     return App.screenHeight;
                                 }));

            Content = layout;
            GC.Collect();
        }

        public View bodyQR()
        {
            // WidthRequest is App.screenWidth, while FillAndExpand lets the view take the vertical
            // space left under the header.
            webViewDetaillePage = new WebView
            {
                WidthRequest = App.screenWidth,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            webStackLayout = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            webStackLayout.Children.Add(headerHome);
            webStackLayout.Children.Add(webViewDetaillePage);

            return webStackLayout;
        }
    }
}
