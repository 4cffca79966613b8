/*
 * Builds the notification screen with the navigation bar hidden. A header created with the text
 * "Notification" sits above a yellow scroll area, which holds a list whose rows are built from
 * TemplateNotification. The header, list and scroll view are public fields, assigned once by the
 * constructor.
 */
using System;

using Xamarin.Forms;

namespace PririNia
{
    public class VNotificationPage : ContentPage
    {
        public viewProfil profil;

        public ListViewT listViewNotif;

        //Header
        public EntetehomePage headerHome;

        public ScrollView scrollBody;

        public VNotificationPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            headerHome = new EntetehomePage("Notification");

            // Each row is fixed at 130 units tall. Separators are transparent, so no visible line
            // is drawn between rows.
            listViewNotif = new ListViewT
            {
                RowHeight = 130,
                Margin = new Thickness(0, 0, 0, 0),
                ItemTemplate = new DataTemplate(typeof(TemplateNotification)),
                BackgroundColor = Color.Transparent,
                SeparatorColor = Color.Transparent,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            // The list is nested in a ScrollView that fills the space under the header. The yellow
            // background shows through the list's transparent background wherever rows leave gaps.
            scrollBody = new ScrollView
            {
                Margin = new Thickness(0, 0),
                Orientation = ScrollOrientation.Vertical,
                Content = listViewNotif,
                BackgroundColor = codeColeur.btnJaune,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var source = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = codeColeur.blanc,
               
                Children =
                {
                     headerHome,
                     scrollBody
                }
            };


            Content = source;
            GC.Collect();
            GC.Collect();

        }


    }
}
