/*
 * List cell for one news item: a full-width picture with a half-transparent black layer over it,
 * carrying the title and a shortened description at its bottom. The constructor builds the layers
 * once. OnAppearing reads BindingContext as an _Actualite and loads the picture from the URL that
 * UrlManager.UrlImage builds from its img field. It then fills the texts and attaches a tap
 * handler that opens the item's article through ControllerPage.mainPage.
 */
using System;

using Xamarin.Forms;

namespace PririNia
{
    public class TemplateActus : customViewCell
    {
        public Image imgActus;
        public Label titreActus, description;
        bool tapAjoute;
        public TemplateActus()
        {
            titreActus = new Label
            {
                Margin = new Thickness(0, 0),
                FontSize = 20,
                TextColor = codeColeur.blanc,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
            };

            description = new Label
            {
                Margin = new Thickness(0, 0),
                FontSize = 12,
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
            };

            // EndAndExpand pushes the title and description to the bottom of the overlay, just
            // above its 9-unit bottom padding.
            var stackTitreActus = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Children = { titreActus, description }
            };

            var stackBackground = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(10, 0, 10, 9),
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.5),
                Spacing = 0,
                Children = { stackTitreActus },
            };

            imgActus = new Image()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
           
            RelativeLayout layout = new RelativeLayout()
            {
                Margin = new Thickness(9, 0, 9, 9),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Both children start at 0,0 and take the parent's full width and height. The overlay
            // is added second, so it is drawn over the image.
            layout.Children.Add(
        imgActus,
        Constraint.Constant(0),
        Constraint.Constant(0),
        Constraint.RelativeToParent((parent) => { return parent.Width; }),
        Constraint.RelativeToParent((parent) => { return parent.Height; }));

            layout.Children.Add(
        stackBackground,
        Constraint.Constant(0),
        Constraint.Constant(0),
        Constraint.RelativeToParent((parent) => { return parent.Width; }),
        Constraint.RelativeToParent((parent) => { return parent.Height; }));
           

            View = layout;
            GC.Collect();
        }
        protected override void OnAppearing()
        {
            try 
            {
                // If building the Uri throws, for instance for a null or malformed string, the
                // exception is dropped and the image keeps whatever source it had before.
                var url = UrlManager.UrlImage(((_Actualite)BindingContext).img);
                imgActus.Source = ImageSource.FromUri(
            new Uri(url));

            } catch {}

            // The handler is added on the first appearance only, so a cell that appears again
            // still opens the article once per tap.
            if (!tapAjoute)
            this.Tapped += async (sender, e) =>
            {
                // BindingContext is read when the tap happens, not when the handler is attached,
                // so the article matches the item the cell shows at that moment.
                _Article article = new _Article();
                article.url = ((_Actualite)BindingContext).url;
                await ControllerPage.mainPage.changePagePopModalPririNia(article);


            };
            tapAjoute = true;


            titreActus.Text = ((_Actualite)BindingContext).title;
            // The description passes through Stringfonc.Stringlimit with 100 as its second
            // argument before it is displayed.
            description.Text = Stringfonc.Stringlimit(((_Actualite)BindingContext).description, 100);
            GC.Collect();
        }
    }
}
