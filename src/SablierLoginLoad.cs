/*
 * Full-screen overlay that shows a spinning indicator above a "loading" caption. The constructor
 * builds it faded out and input-transparent, so it neither shows nor blocks touches. Show or
 * Show_LOGIN make it capture touches and fade it in over 10 ms. Close makes it transparent to
 * touches again and hides it at once.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PririNia
{
    public class SablierLoginLoad : StackLayout
    {
        /// <summary>
        /// Public, so the caption can be changed after construction. It starts as French text when
        /// App.langueAPP is "FR" and as English for any other value.
        /// </summary>
        public Label lblChargmnt;
        public SablierLoginLoad()
        {
            var SablierLoginLoad = new ActivityIndicator { Color = Color.White, Opacity = 0.4, IsRunning = true };
            lblChargmnt = new Label()
            {
                Text = App.langueAPP == "FR" ? "Chargement en cours" : "Loading",
                TextColor = Color.White,
                FontSize =  18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            var GridLogo = new Grid()
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                },
                RowDefinitions =
                {
                    new RowDefinition(){ Height = 65},
                    new RowDefinition(){ Height = 45}
                }
            };
            GridLogo.Children.Add(SablierLoginLoad, 0, 0);
            GridLogo.Children.Add(lblChargmnt, 0, 1);
            
            this.FadeTo(0, 0, Easing.SinIn);
            // While this is true, touches go to the views underneath, so the hidden overlay does
            // not block the page.
            InputTransparent = true;
            BackgroundColor = Color.Black;
            Opacity = 0.5;
            Orientation = StackOrientation.Vertical;
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Children.Add(GridLogo);
        }

        public async Task Show()
        {
            InputTransparent = false;
            await this.FadeTo(0.5, 10, Easing.SinIn);
        }

        public async Task Show_LOGIN()
        {
            // Neither Show nor Close sets the background back to black, so a Show after this call
            // keeps the dark gray.
            BackgroundColor = codeColeur.darkGray;
            InputTransparent = false;
            await this.FadeTo(1, 10, Easing.SinIn);
        }

        public async Task Close()
        {
            InputTransparent = true;
            await this.FadeTo(0, 0, Easing.SinIn);
        }
    }
}
