/*
 * Builds a full-screen subscription offer: a header bar, a banner image with a title laid over its
 * top quarter, and a card below it showing the plan, its price and an action button. The
 * constructor calls bodyView, which creates the card and assigns most of the public label and
 * button fields. Those fields are left without text here, so their content has to be set through
 * the fields afterwards. The header stays fixed while the banner and the card scroll together
 * beneath it.
 */
using System;
using Xamarin.Forms;
namespace PririNia
{
    public class VAbonnementPage : ContentPage
    {
        public Label titrePage;
        public EntetehomePage headerHome;
        public ListViewT listViewAbonnement;
        public ScrollView scrollBody;
        public StackLayout stackTypeAbonne;
        public Label typeAbonnement, descrType, prixAbonnement, libelle;
        public btnAbonnement btnAbonne;
        public Label moislabel, labelAbonne, labelinfosAbonnees;
        public RelativeLayout relativebtnAbonne;

        public VAbonnementPage()
        {
            // Hides the NavigationPage bar when this page is shown inside a navigation stack, so
            // the page draws its own header at the very top.
            NavigationPage.SetHasNavigationBar(this, false);
            headerHome = new EntetehomePage("");

            Image bg = new Image
            {
                Source = ImageSource.FromFile("image_fondlogin.jpg"),
                Aspect = Aspect.AspectFill,
            };
            // The title has no text yet and is styled to sit centred and in white over the banner
            // photo.
            titrePage = new Label { FontSize = 25, FontAttributes = FontAttributes.Bold, TextColor = codeColeur.blanc, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };

            RelativeLayout relativeHeader = new RelativeLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start };
            // The image and the title get identical constraints: origin 0,0, the parent's full
            // width, and a height of a quarter of the screen (for example 200 on an 800-high
            // screen). Because the title is added second, it is drawn on top of the photo.
            relativeHeader.Children.Add(bg, Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => App.screenHeight * 0.25));
            relativeHeader.Children.Add(titrePage, Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => App.screenHeight * 0.25));

            // bodyView() runs inside this initializer, so the label and button fields it assigns
            // are only non-null once this statement has executed.
            StackLayout headerStackbis = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(0, 0),
                Children = { relativeHeader, bodyView() }
            };


            // Only the banner and the card sit inside the ScrollView. The header is placed outside
            // it, so the header keeps its place while the body scrolls.
            scrollBody = new ScrollView { Orientation = ScrollOrientation.Vertical, BackgroundColor = codeColeur.blanc, VerticalOptions = LayoutOptions.Start, Content = headerStackbis };
            StackLayout headerStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                VerticalOptions = LayoutOptions.Start,
                Children = { headerHome, scrollBody }
            };
            Content = headerStack;

            // Forces a full garbage collection once the whole view tree has been built.
            GC.Collect();
        }

        /// <summary>
        /// Builds the card as a one-column grid of three stacked rows and assigns the fields it
        /// creates along the way. Calling it a second time creates new views and overwrites those
        /// fields.
        /// </summary>
        public View bodyView()
        {
            // Row 0 is star-sized for the plan band, row 1 is a fixed 50 units for the price, and
            // row 2 uses the default RowDefinition for the details.
            Grid grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0, 0),
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = codeColeur.blanc,
                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
                RowDefinitions = {
                  new RowDefinition { Height = new GridLength(1, GridUnitType.Star)},
                  new RowDefinition { Height = 50}, 
                  new RowDefinition() },

                HorizontalOptions = LayoutOptions.FillAndExpand,

            };
            typeAbonnement = new Label { TextColor = codeColeur.blanc, FontSize = 28, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.Center };
            descrType = new Label { FontSize = 18, TextColor = codeColeur.blanc, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center };

            // The orange band with a 1-unit margin leaves a thin edge of the grid's white
            // background showing around the plan name and description.
            stackTypeAbonne = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(1, 1, 1, 1),
                BackgroundColor = codeColeur.orangeAbonnement,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { typeAbonnement, descrType }
            };


            // The euro sign, the amount and the period label sit side by side as one centred
            // horizontal row.
            Label monnaielabel = new Label { Text = "€", FontSize = 18, TextColor = codeColeur.darkGray, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center };
            prixAbonnement = new Label { TextColor = codeColeur.colorVertfont, FontSize = 27, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(7, 0, 7, 0) };

            moislabel = new Label { FontSize = 18, TextColor = codeColeur.darkGray, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };

            var stackPrix = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { monnaielabel, prixAbonnement, moislabel }
            };
            // This full-width white stack fills the fixed 50-unit row while the price row inside
            // it stays centred.
            var stackPrixbidon = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(1, 0, 1, 1),
                Children = { stackPrix }
            };

            libelle = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 14,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = codeColeur.colorfontGris,
            };

            // btnAbonne and labelAbonne share the same rectangle, so the green label text appears
            // over the button.
            btnAbonne = new btnAbonnement
            {
                TextColor = codeColeur.blanc,
                FontSize = 17,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)
            };
            // InputTransparent lets taps on the overlaid label pass through to btnAbonne beneath
            // it.
            labelAbonne = new Label { TextColor = codeColeur.colorVertfont, FontSize = 17, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, InputTransparent = true };

            relativebtnAbonne = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 0),
            };
            // Both children are 60% of the screen width by 40 units; on a 360-wide screen that is
            // 216 by 40.
            relativebtnAbonne.Children.Add(btnAbonne, Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(parent => App.screenWidth * 0.6), Constraint.RelativeToParent(parent => 40));
            relativebtnAbonne.Children.Add(labelAbonne, Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(p => 0), Constraint.RelativeToParent(parent => App.screenWidth * 0.6), Constraint.RelativeToParent(parent => 40));

            // Starts empty, yet its 10-unit top and bottom margins still reserve space between
            // libelle and the button.
            labelinfosAbonnees = new Label { Text = "", FontSize = 18, TextColor = codeColeur.orangeAbonnement, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center, Margin = new Thickness(0, 10, 0, 10) };
            var bodyStackinfos = new StackLayout
            {
                BackgroundColor = codeColeur.blanc,
                Spacing = 0,
                Margin = new Thickness(1, 0, 1, 1),
                Padding = new Thickness(20, 10, 0, 10),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Children = { libelle, labelinfosAbonnees, relativebtnAbonne }
            };

            // The row indices fix the order: plan band, then price, then details with the button.
            grid.Children.Add(stackTypeAbonne, 0, 0);
            grid.Children.Add(stackPrixbidon, 0, 1);
            grid.Children.Add(bodyStackinfos, 0, 2);

            return grid;
        }


    }
}
