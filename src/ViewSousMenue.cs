/*
 * Builds a 60-high sub-menu strip that scrolls horizontally. A RelativeLayout places two layers at
 * the same origin: first a layer holding btnCurrent as a 35-high highlight block, then stackMenue
 * on top of it. Both stackMenue and the 20-slot lblSousMenue array are left empty here. Filling
 * the menu and moving the highlight is left to code outside this class.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class ViewSousMenue : StackLayout
    {
        /// <summary>
        /// Fixed at 20 slots (indices 0 to 19), all null after construction.
        /// </summary>
        public labelSousmenue[] lblSousMenue = new labelSousmenue[20];
        public RelativeLayout relLayoutMenue;
        public StackLayout stackMenue;

        public btnSousMenue btnCurrent;

        public RelativeLayout relLayoutCurrent;

        public ViewSousMenue()
        {
            stackMenue = new StackLayout()
            {
                Spacing = 0,
                HeightRequest = 60,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Fill
            };

            relLayoutMenue = new RelativeLayout()
            {
                HeightRequest = 60,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(9, 0, 9, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // The highlight block is input-transparent, so taps reach the menu items drawn above
            // it.
            btnCurrent = new btnSousMenue()
            {
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = codeColeur.colorVertsousmenue,
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            relLayoutCurrent = new RelativeLayout()
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0),
                InputTransparent = true
            };
            relLayoutCurrent.Children.Add(
                btnCurrent,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent((parent) => App.langueAPP == "FR" ? 50 : 45),
                        Constraint.RelativeToParent((parent) => 35));
            // Added before stackMenue, so the highlight is drawn beneath the menu items. Both
            // layers start at (0,0) with the parent's width and a height of 60.
            relLayoutMenue.Children.Add(
                relLayoutCurrent,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent((parent) => parent.Width),
                Constraint.RelativeToParent((parent) => 60));
            relLayoutMenue.Children.Add(
                    stackMenue,
                    Constraint.Constant(0),
                    Constraint.Constant(0),
                    Constraint.RelativeToParent((parent) => parent.Width),
                    Constraint.RelativeToParent((parent) => 60));

            // Scrolls the two layers sideways. The bottom padding of 20 lies inside the strip's
            // requested 60 height.
            var scrollSousMenue = new ScrollView()
            {
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(9, 0, 9, 20),
                Orientation = ScrollOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = relLayoutMenue
            };

            this.HeightRequest = 60;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.VerticalOptions = LayoutOptions.Start;
            this.Margin = new Thickness(0, 0, 0, 0);
            this.Padding = new Thickness(0, 0, 0, 0);
            this.Spacing = 0;
            this.Orientation = StackOrientation.Vertical;
            this.Children.Add(scrollSousMenue);

            GC.Collect();
        }
    }

}
