/*
 * Content page whose only content is a stack layout holding one greeting label.
 */
using Xamarin.Forms;

namespace PririNia.Presentation.View.LoadPage
{
    public class MyPage : ContentPage
    {
        public MyPage()
        {
            var stackLayout = new StackLayout();
            stackLayout.Children.Add(new Label { Text = "Hello ContentPage" });
            Content = stackLayout;
        }
    }
}
