/*
 * Builds a news screen in which a header bar sits above a scrollable list whose rows use
 * TemplateActus at a fixed height. Both the header and the list are exposed as public fields.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class VActusPage : ContentPage
    {
        public EntetehomePage headerHome;
        public ListViewT listViewActus;
        public ScrollView scrollViewpageActus;

        public VActusPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            headerHome = new EntetehomePage("");

            // Each row is 160 units high regardless of its content. The transparent background and
            // separators let the white page background show between rows.
            listViewActus = new ListViewT { ItemTemplate = new DataTemplate(typeof(TemplateActus)), RowHeight = 160, Margin = new Thickness(0, 0), BackgroundColor = Color.Transparent, SeparatorColor = Color.Transparent, VerticalOptions = LayoutOptions.StartAndExpand };

            scrollViewpageActus = new ScrollView { Margin = new Thickness(0, 0), Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Content = listViewActus };

            // The orientation is vertical, so the article list is placed beneath the header.
            var bodyStack = new StackLayout
            {
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { headerHome, scrollViewpageActus }
            };

            Content = bodyStack;
            // Forces a full garbage collection once the view tree has been built.
            GC.Collect();

        }
    }
}
