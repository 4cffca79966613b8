/*
 * List cell for one notification: a 66-unit round logo on the left, then the title with its date
 * at the right end, a description below, and a thin gray line under the row. The constructor
 * builds the controls once. OnAppearing reads BindingContext as a _Notification and fills in the
 * shortened title, the abbreviated date and the shortened description. It also attaches a tap
 * handler that asks ControllerPage.notificationPage to show that notification in a popup.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class TemplateNotification : customViewCell
    {
        public Image imgNotif;
        public Label titreNotif, dateNotif, description;
        bool tapAjoute;

        public TemplateNotification()
        {
            // Every notification shows the same mgc_logo.png image, because OnAppearing never
            // changes the source.
            imgNotif = new ImgNotifCircle()
            {
                Aspect = Aspect.Fill,
                Source = ImageSource.FromFile("mgc_logo.png"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 66,
                WidthRequest = 66,
            };

            var imgNotifAnimate = new RelativeLayout()
            {
                Padding = new Thickness(0, 0),
                Margin = new Thickness(0, 0),
                HeightRequest = 66,
                WidthRequest = 66,
                HorizontalOptions = LayoutOptions.Start
            };

            // Both size constraints return the constant 66 and ignore the parent, so the image
            // stays 66 by 66 and matches the container's size request.
            imgNotifAnimate.Children.Add(
        imgNotif,
        Constraint.Constant(0),
        Constraint.Constant(0),
        Constraint.RelativeToParent((parent) => { return 66; }),
         Constraint.RelativeToParent((parent) => { return 66; }));
           

            titreNotif = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                TextColor = codeColeur.colorVertfont,
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
            };

            // A fixed 45-unit width with right-aligned text keeps the date against the right end
            // of the title row.
            dateNotif = new Label
            {
                WidthRequest = 45,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.EndAndExpand,
                TextColor = codeColeur.darkGray,
                FontSize = 10,
                HorizontalTextAlignment = TextAlignment.End
            };
            var stackTitreDate = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { titreNotif, dateNotif }
            };
            description = new Label
            {
                TextColor = codeColeur.darkGray,
                FontSize = 12,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 15, 0),
            };
            var stackTitreDescription = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(10, 15, 0, 0),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { stackTitreDate, description }
            };


            var stackImgDescription = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0,10,0,0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 100,
                Children =
                {
                   imgNotifAnimate,
                    stackTitreDescription
                }
            };
            // An empty Label with a 1-unit height and a gray background draws the separator line,
            // 15 units below the content.
            Label BarSeparation = new Label()
            {
                Margin = new Thickness(0, 15, 0, 0),
                BackgroundColor = codeColeur.darkGray,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            var stackBackground = new StackLayout()
            {
                Spacing = 0,
                Margin = new Thickness(9, 0, 9, 0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { stackImgDescription, BarSeparation }
            };
            View = stackBackground;
            GC.Collect();
        }
        protected override void OnAppearing()
        {

            // BindingContext must be a _Notification. The title and description pass through
            // Stringfonc.Stringlimit with 40 and 160 as their second arguments.
            titreNotif.Text = Stringfonc.Stringlimit(((_Notification)BindingContext).title,40);
            dateNotif.Text =  Datetime_.DateTimeABREVIATION(((_Notification)BindingContext).date);
            description.Text = Stringfonc.Stringlimit(((_Notification)BindingContext).description,160);

            // The handler is added on the first appearance only, so one tap opens the popup once.
            if (!tapAjoute)
            this.Tapped += async (sender, e) =>
            {
          // The cast runs at tap time, so the popup gets the notification the cell shows when it
          // is tapped.
          await ControllerPage.notificationPage.showModalNotification((_Notification) BindingContext);
            };
            tapAjoute = true;
            GC.Collect();
        }
    }
}
