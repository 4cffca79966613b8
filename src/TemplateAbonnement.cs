/*
 * List cell that presents one subscription offer as a three-row card: a colored header with the
 * offer type and an optional description, a price line, and a body with the offer text and a
 * subscribe button. The constructor only builds the controls. Each time the cell appears,
 * OnAppearing reads the cell's BindingContext as an _Abonnement and copies its fields into the
 * labels, so the same cell can later show a different offer.
 */
using Xamarin.Forms;


namespace PririNia
{
    public class TemplateAbonnement : customViewCell
    {
        public StackLayout stackTypeAbonne;
        public Label typeAbonnement, descrType, prixAbonnement;
        public Label libelle;
        public btnAbonnement btnAbonne;
        public TemplateAbonnement()
        {
            // The grid has one Auto column. Its rows are Auto for the header, a fixed 50 for the
            // price, and a star share for the body, which is the default RowDefinition height. The
            // dark gray background shows through the 1-unit margins of the three child stacks and
            // draws a thin frame and separators between them.
            var template = new Grid()
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0, 0),
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = codeColeur.darkGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition{ Height = (50)},
                    new RowDefinition(),
                }
            };

            typeAbonnement = new Label
            {
                TextColor = codeColeur.blanc,
                FontSize = 28,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // This label is not placed in any layout here. OnAppearing adds it under the type
            // label only when the offer has a description.
            descrType = new Label()
            {
                FontSize = 18,
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            stackTypeAbonne = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(1,1,1,1),
                BackgroundColor = codeColeur.orangeAbonnement,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { typeAbonnement }
            };

            var euro = new Label { Text = "€", FontSize = 18,TextColor = codeColeur.darkGray, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center};
            prixAbonnement = new Label
            {
                TextColor = codeColeur.colorVertfont,
                FontSize = 30,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(7,0,7,0)
            };
            // With montant "19" the row reads "€ 19 /mois". The euro sign sits at the top of the
            // larger price figure.
            var mois = new Label { Text = "/mois",FontSize = 18, TextColor = codeColeur.darkGray, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center};


            var stackEuro = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { euro, prixAbonnement, mois }
            };
            var stackPrix = new StackLayout()
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = codeColeur.blanc,
                Margin = new Thickness(1, 0, 1, 1),
                Children = { stackEuro }
            };

           
            libelle = new Label()
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 15,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = codeColeur.colorfontGris
            };
     
            // The width is 40% of App.screenWidth, so a 400-unit screen gives a 160-unit button.
            btnAbonne = new btnAbonnement()
            {
                TextColor = codeColeur.blanc,
                FontSize = 17,
                Text = "S'abonner",
                WidthRequest = App.screenWidth * 0.40,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 25, 0, 0)

            };

            StackLayout stackView = new StackLayout()
            {
                BackgroundColor = codeColeur.blanc,
                Spacing = 0,
                Margin = new Thickness(1, 0, 1, 1),
                Padding = new Thickness(20, 20),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { libelle, btnAbonne }
            };

            template.Children.Add(stackTypeAbonne, 0, 0);
            template.Children.Add(stackPrix, 0, 1);
            template.Children.Add(stackView, 0, 2);
            View = template;
        }

        protected override void OnAppearing()
        {
            // BindingContext must be an _Abonnement when the cell appears. Any other type makes
            // these casts throw InvalidCastException, and a null context fails on the member
            // access.
            typeAbonnement.Text = ((_Abonnement)BindingContext).typeAbonnement;
            prixAbonnement.Text = ((_Abonnement)BindingContext).montant;
            libelle.Text = Stringfonc.Stringlimit(((_Abonnement)BindingContext).libelle, 380);
            // A null descr is not equal to the empty string, so it also takes this branch and the
            // label is shown with no text.
            if (((_Abonnement)BindingContext).descr != "")
            {
                descrType.Text = ((_Abonnement)BindingContext).descr;
                // Children ignores a second Add of descrType, so a cell that appears again keeps
                // one copy; an offer without description takes it out.
                stackTypeAbonne.Children.Add(descrType);
            }
            else
                stackTypeAbonne.Children.Remove(descrType);
        }
    }
}
