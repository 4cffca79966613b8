/*
 * Builds a reusable view listing results in TemplateTous rows of 160 units. The constructor also
 * creates an empty-result message and a previous/page/next bar, exposing them through public
 * fields. However, only the list is added to bodyStack here, and no Content is assigned within
 * this constructor.
 */
using System;
using Xamarin.Forms;
namespace PririNia
{
    public class VTousPage : ContentView
    {
        public ListViewT listTous;
        public Label labelAucuncoash;
        public StackLayout bodyStack, paginationBody;
        public ScrollView scrollviewPage;

        public Button btnPrecedant, btnSuivant;
        public Label labelpag;

        public VTousPage()
        {
            // Fills half the screen height, for example 400 on an 800-high screen, with its text
            // centred both ways.
            labelAucuncoash = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, Text = Constants.Msg_Aucunresultat, FontSize = 16, TextColor = codeColeur.darkGray, HeightRequest = App.screenHeight * 0.5 };


            listTous = new ListViewT { ItemTemplate = new DataTemplate(typeof(TemplateTous)), RowHeight = 160, Margin = new Thickness(0, 0), BackgroundColor = Color.Transparent, SeparatorColor = Color.Transparent, VerticalOptions = LayoutOptions.Start };

            btnPrecedant = new Button { VerticalOptions = LayoutOptions.CenterAndExpand, Text = " < ", FontSize = 15, TextColor = codeColeur.darkGray, WidthRequest = 55 };
            btnSuivant = new Button { VerticalOptions = LayoutOptions.CenterAndExpand, Text = " > ", FontSize = 15, TextColor = codeColeur.darkGray, WidthRequest = 55 };
            // Starts with a placeholder page indicator that sits between the two 55-wide arrow
            // buttons.
            labelpag = new Label { Text = "Page 1/2", FontSize = 15, TextColor = codeColeur.darkGray, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };

            // Fixed at 40 units high with 15 units below it, and centred horizontally.
            paginationBody = new StackLayout
            {
                HeightRequest = 40,
                Margin = new Thickness(0, 0, 0, 15),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = { btnPrecedant, labelpag, btnSuivant }
            };

            bodyStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { listTous }
            };
            // Forces a full garbage collection after construction.
            GC.Collect();
        }

    }
}
