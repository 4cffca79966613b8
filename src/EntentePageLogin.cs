/*
 * Builds a horizontal header bar with a back control on its left. The back control is an arrow
 * image with a transparent button laid over it. On iOS a cacheBarre is placed before the back
 * control. The bar's height is App.screeHeadHeight on iOS and 44 on other platforms.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class EntentePageLogin : StackLayout 
    {
		public Button btnPrec;
		public ImgProfilCircle profilImg;
		public Label labelnbrNotif;
		public Label labelnbrActus;
		public RelativeLayout BtnNotif;
		public EntentePageLogin()
		{

			// InputTransparent keeps the arrow from taking touches, so taps over it reach btnPrec.
			Image iconPrec = new Image()
			{
				Source = ImageSource.FromFile("fleche_prec.png"),
				HeightRequest=20,
				WidthRequest=20,
				Margin=new Thickness(4, 0, 0, 0),
				InputTransparent=true
			};

			btnPrec = new Button() { BackgroundColor=Color.Transparent,BorderWidth=0,HorizontalOptions=LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.FillAndExpand};
								

			RelativeLayout relativeBtnPrec = new RelativeLayout { VerticalOptions = LayoutOptions.CenterAndExpand,HorizontalOptions=LayoutOptions.StartAndExpand,HeightRequest=20,WidthRequest=40,Margin=new Thickness(0,0,0,0) };
			relativeBtnPrec.Children.Add(iconPrec,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 20;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return 20;
				}));

			// btnPrec is added after the icon, so it sits on top and fills the whole 40x20 area.
			// Its transparent background keeps the arrow visible while the full area responds to
			// taps.
			relativeBtnPrec.Children.Add(btnPrec,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Width;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));
			// The iOS cacheBarre goes in first, so in this horizontal stack it sits left of the
			// back control.
			if (Device.RuntimePlatform == Device.iOS)
			{
				this.Children.Add(new cacheBarre());
			
			}

			this.Children.Add(relativeBtnPrec);
			this.Orientation = StackOrientation.Horizontal;
			this.HorizontalOptions = LayoutOptions.FillAndExpand;
			this.HeightRequest = Device.RuntimePlatform == Device.iOS ? App.screeHeadHeight : 44;
			this.BackgroundColor = codeColeur.backgroundColorHeader;
			this.Spacing = 0;

			this.Margin = new Thickness(0, 0, 0, 0);

		}
    }
}
