/*
 * A full-screen loading overlay: a dark translucent stack holding a spinning indicator above a
 * French or English caption, chosen from App.langueAPP. It starts transparent, Show or Show_LOGIN
 * fade it in, and Close hides it again. Callers await these methods. The only state they change is
 * IsVisible, opacity, and the background colour that Show_LOGIN replaces.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PririNia
{
    public class SablierLOAD : StackLayout
    {
        /// <summary>
        /// Public so the caption can be changed after construction.
        /// </summary>
        public Label lblChargmnt;
        public SablierLOAD()
        {
            ActivityIndicator activity = new ActivityIndicator
            {
                Color = Color.White,
                Opacity = 0.4,
                IsRunning = true
            };

            lblChargmnt = new Label
            {
                Text = App.langueAPP == "FR" ? "Chargement en cours" : "Loading",
                TextColor = Color.White,
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand

            };

            // Two fixed rows, 65 for the spinner and 45 for the caption, make a 110-unit block
            // that CenterAndExpand centres vertically in the overlay.
            Grid Content = new Grid()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing=0,
                ColumnSpacing=0,

                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                RowDefinitions =
                {
                      new RowDefinition{ Height = 65 },
                      new RowDefinition{ Height = 45},


                },
                Children =
                {

                    { activity, 0, 0 },
                    { lblChargmnt, 0, 1 },


                }
            };

            InputTransparent = false;
            IsEnabled = false;
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.8);
            Orientation = StackOrientation.Vertical;
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            // A zero-length fade sets opacity to 0 at once, so the overlay starts invisible. It is
            // not awaited.
            this.FadeTo(0, 0, Easing.SinIn);
            Children.Add(Content);
        }

        public async Task Show()
        {
            IsVisible = true;
            // Fades to half opacity over 10 ms. Combined with the 0.8-alpha black background, this
            // dims the page beneath rather than hiding it.
            await this.FadeTo(0.5, 10, Easing.SinIn);
        }

        public async Task Show_LOGIN()
        {
            IsVisible = true;
            // Nothing resets this colour, so a later Show also uses dark gray instead of the
            // translucent black.
            BackgroundColor = codeColeur.darkGray;
            await this.FadeTo(1, 10, Easing.SinIn);
        }

        public async Task Close()
        {
            this.IsVisible = false;
            // Opacity goes back to 0 after hiding, so the next Show fades in from transparent.
            await this.FadeTo(0, 0, Easing.SinIn);
        }


    }
}
