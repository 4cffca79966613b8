/*
 * Builds a 40-high horizontal search bar: the finder.png icon at the left, then a customEntryRech
 * filling the rest of the width. The entry is kept in the public entryRecherche field so other
 * code can read its text. No handlers are attached here.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class ViewRecherche : StackLayout
    {
        public customEntryRech entryRecherche;

        public ViewRecherche()
        {
            // Fixed 20 by 20 icon, inset 14 from the bar's left edge and centred vertically.
            Image imgRech = new Image()
            {
                HeightRequest = 20,
                WidthRequest = 20,
                Source = ImageSource.FromFile("finder.png"),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(14, 0, 0, 0)
            };
            // The entry's background color matches the bar's, so it blends into the bar. White
            // text and a white placeholder stand out against it.
            entryRecherche = new customEntryRech()
            {
                Placeholder = "Recherche",
                TextColor = codeColeur.blanc,
                PlaceholderColor = codeColeur.blanc,
                FontSize = 17,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = codeColeur.colorRechbackgournd,
                Margin = new Thickness(4, 0,4,0)
            };

            this.HeightRequest = 40;
            this.BackgroundColor = codeColeur.colorRechbackgournd;
            this.Margin = new Thickness(0, 0, 0, 0);
            this.Padding = new Thickness(0, 0);
            this.Orientation = StackOrientation.Horizontal;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.VerticalOptions = LayoutOptions.Start;
            this.Spacing = 0;

            // The icon is added first so it stays left of the entry. The entry's FillAndExpand
            // then takes all remaining width.
            this.Children.Add(imgRech);
            this.Children.Add(entryRecherche);

            GC.Collect();
        }
    }


}
