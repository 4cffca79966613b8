/*
 * Sets up a logout loading screen without a navigation bar. An empty, full-width StackLayout from
 * bodyDeconnexion lies under a SablierLOAD in one RelativeLayout. The stack is stored in
 * webStackLayout and holds no children here, so any content must be added to it from other code.
 */
using System;

using Xamarin.Forms;

namespace PririNia
{
    public class VChargementDeconnexionPage : ContentPage
    {

        public WebView webviewDeconnexion;
        public StackLayout webStackLayout;
        public SablierLOAD sablier;
        public Image btnRetour;
        public VChargementDeconnexionPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            btnRetour = new Image();
            sablier = new SablierLOAD();

            var layout = new RelativeLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Width follows the parent, but the height of both layers is tied to App.screenHeight
            // rather than to the parent's height. The sablier is added second, so it is drawn
            // above the stack.
            layout.Children.Add(bodyDeconnexion(),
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


        public View bodyDeconnexion()
        {
            webStackLayout = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            return webStackLayout;
        }


    }
}
