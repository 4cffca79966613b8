/*
 * Builds a view whose content is an empty vertical stack with no spacing, padding or margin. The
 * stack is pinned at the origin of a RelativeLayout and sized to the layout's full width and
 * height, and a garbage collection is then forced.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class VMsgPage : ContentView
    {
        public VMsgPage()
        {
            var source = new StackLayout{
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical
            };

            RelativeLayout relative = new RelativeLayout();
            relative.Children.Add(source,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => { return parent.Width; }),
                Constraint.RelativeToParent(parent => { return parent.Height; }));

            
            Content = relative;
            GC.Collect();
        }



    }
}
