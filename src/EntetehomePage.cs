/*
 * Builds the top header shared by pages. It is a vertical stack with an optional iOS cacheBarre
 * above a 44-high row. The row holds the logo and title, two badge icons and a menu button. Both
 * constructors build the same tree; only the title text differs. The title must be stored before
 * logoTitreView runs, because the label reads it then. The menu button opens the flyout of
 * ControllerPage.mainPage. The notification badge loads notifications from App.Database and
 * navigates to them, and the message badge opens a CtrlQrPage.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
    public class EntetehomePage : StackLayout
    {
		/// <summary>
		/// Assigned by notificationView; it holds the message count text.
		/// </summary>
		public Label labelnbrActus;
		public Label labelnbrNotif;

		public Button btnMenue;
		public Label labelPage;
		public RelativeLayout BtnActus;
		public RelativeLayout BtnNotification;
		public RelativeLayout relativeBtnMenue;
		public CtrlNotificationPage notificationPage;
		/// <summary>
		/// Read once by logoTitreView when labelPage is built. Changing it after construction does
		/// not change the shown title.
		/// </summary>
		public string titrePage="";
		public EntetehomePage()
		{
			// Set before logoTitreView is called below, so the label shows this text.
			titrePage = "Bienvenue";

			// This transparent button is laid over the menu icon to make the icon tappable.
			btnMenue = new Button { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent };

			Image Icone_Menue = new Image() { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
			Icone_Menue.Source = ImageSource.FromFile("menu.png");
			Icone_Menue.WidthRequest = 26;
			// The width of 26 matches the width constraint of both children, so the icon and
			// button fill exactly this area.
			relativeBtnMenue = new RelativeLayout { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, WidthRequest = 26 };
			relativeBtnMenue.Children.Add(Icone_Menue,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 26;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));
			// Added after the icon, so the button is on top. It is 26 wide and as tall as the
			// parent.
			relativeBtnMenue.Children.Add(this.btnMenue,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 26;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));

			// Children order sets the row from left to right: logo and title, then the badge block
			// (EndAndExpand pushes it right), then the menu button. The right padding of 9 keeps
			// the menu icon off the edge.
			StackLayout bloqActu = new StackLayout {Orientation=StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HeightRequest = 44,Padding=new Thickness(0,0,9,0) };
			bloqActu.Children.Add(logoTitreView());
			bloqActu.Children.Add(notificationView());
			bloqActu.Children.Add(relativeBtnMenue);
		
		

			// Because this stack is vertical, the iOS cacheBarre ends up above the header row.
			if (Device.RuntimePlatform == Device.iOS)
			{
				this.Children.Add(new cacheBarre());
			}
			this.Orientation = StackOrientation.Vertical;
			this.Spacing = 0;
			this.Padding = new Thickness(0,0);
			this.BackgroundColor = codeColeur.backgroundColorHeader;
			this.Children.Add(bloqActu);

			// Setting IsPresented to true shows the master pane of mainPage.
			btnMenue.Clicked += (sender, e) =>
			{
				ControllerPage.mainPage.IsPresented = true;
			};

			// Forces a full garbage collection each time a header is built.
			GC.Collect();
		}

		/// <summary>
		/// Same build steps as the parameterless constructor, except the title comes from the
		/// caller. Any change to one constructor must be repeated in the other.
		/// </summary>
		public EntetehomePage(string titrePage)
		{
			// Must be assigned before logoTitreView runs below.
			this.titrePage = titrePage;

			btnMenue = new Button { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent };

			Image Icone_Menue = new Image() { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
			Icone_Menue.Source = ImageSource.FromFile("menu.png");
			Icone_Menue.WidthRequest = 26;
			relativeBtnMenue = new RelativeLayout { Margin = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, WidthRequest = 26 };
			relativeBtnMenue.Children.Add(Icone_Menue,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 26;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));
			relativeBtnMenue.Children.Add(this.btnMenue,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 26;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));

			StackLayout bloqActu = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HeightRequest = 44, Padding = new Thickness(0, 0, 9, 0) };
			bloqActu.Children.Add(logoTitreView());
			bloqActu.Children.Add(notificationView());
			bloqActu.Children.Add(relativeBtnMenue);



			if (Device.RuntimePlatform == Device.iOS)
			{
				this.Children.Add(new cacheBarre());
			}
			this.Orientation = StackOrientation.Vertical;
			this.Spacing = 0;
			this.Padding = new Thickness(0, 0);
			this.BackgroundColor = codeColeur.backgroundColorHeader;
			this.Children.Add(bloqActu);

			btnMenue.Clicked += (sender, e) =>
			{
				ControllerPage.mainPage.IsPresented = true;
			};

			GC.Collect();
		}

		/// <summary>
		/// Returns a horizontal pair: a 44x44 logo on the menu green, then the bold white title. As
		/// a side effect it replaces the labelPage field, so calling it again makes labelPage point
		/// to the new label.
		/// </summary>
		public View logoTitreView()
		{
			customLogoImg logoImage = new customLogoImg
			{
				BackgroundColor = codeColeur.vertMenue,
				Source = ImageSource.FromFile("mgc_logo.png"),
				HeightRequest = 44,
				WidthRequest = 44


			};

			// The text is taken from titrePage at this moment.
			labelPage = new Label
			{
				BackgroundColor = codeColeur.backgroundColorHeader,
				Text = titrePage,
				FontSize = 18,
				TextColor = codeColeur.blanc,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(3, 0, 0, 0)
			};
	
			StackLayout layoutHeader = new StackLayout {
				BackgroundColor = codeColeur.backgroundColorHeader,
				VerticalOptions = LayoutOptions.CenterAndExpand, 
				HorizontalOptions = LayoutOptions.Start, 
				Spacing = 0, 
				Margin = new Thickness(5, 0, 0, 0), 
				Orientation = StackOrientation.Horizontal };
			

			layoutHeader.Children.Add(logoImage);
			layoutHeader.Children.Add(labelPage);

		


			return layoutHeader;
		}
		/// <summary>
		/// Builds two 40-wide badge icons, messages then notifications, each in its own
		/// RelativeLayout. Each layout stacks three layers: the full-size icon, a yellow 16x16
		/// disc, and a count label drawn on top of the disc. Both labels are stored in public
		/// fields, and both tap handlers are attached here.
		/// </summary>
		public View notificationView()
		{
			 // The messages badge label shows App.userloginInfo.nbrmsg, like the notification
			 // badge; the button under it carries no text.
			 labelnbrActus = new Label { Text=App.userloginInfo.nbrmsg,FontSize=10,HeightRequest=16,WidthRequest=16,FontAttributes=FontAttributes.Bold,
				TextColor=codeColeur.red,VerticalOptions=LayoutOptions.StartAndExpand,HorizontalOptions=LayoutOptions.CenterAndExpand
			};
			// A CornerRadius of 8 on a 16x16 button gives a round disc. It has no text and only
			// serves as the backdrop for the count label.
			Button btnCount = new Button { BackgroundColor = codeColeur.jaune,CornerRadius=8, BorderWidth=0, Text = "", FontSize = 5, HeightRequest = 16, WidthRequest = 16, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };
			Image Icone_Comment = new Image { Source = ImageSource.FromFile("ic_comment.png"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };

			BtnActus = new RelativeLayout {VerticalOptions = LayoutOptions.CenterAndExpand,HorizontalOptions=LayoutOptions.End,WidthRequest=40,Margin=new Thickness(0,5,0,0) };
			BtnActus.Children.Add(Icone_Comment,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 40;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));
			// The disc sits at x=3, y=1. The label is added afterwards, so it draws over the disc.
			BtnActus.Children.Add(btnCount,
				Constraint.Constant(3),
				Constraint.Constant(1),
				Constraint.RelativeToParent((parent) =>
				{
					return 16;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return 16;
				}));

			// The label sits at x=8, y=2, which is 5 to the right and 1 below the disc, so the
			// digits land inside it.
			BtnActus.Children.Add(labelnbrActus,
				 Constraint.Constant(8),
				 Constraint.Constant(2),
				 Constraint.RelativeToParent((parent) =>
				 {
					 return 16;
				 }),
				 Constraint.RelativeToParent((parent) =>
				 {
					 return 16;
				 }));

			 // The notification count is read from App.userloginInfo only at build time.
			 labelnbrNotif = new Label { Text = App.userloginInfo.nbrnotif, FontSize = 10, HeightRequest = 16, WidthRequest = 16, FontAttributes = FontAttributes.Bold,
				 TextColor = codeColeur.red, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };
			Button btnCountNotif = new Button {BackgroundColor=codeColeur.jaune,CornerRadius=8,BorderWidth=0,Text="",FontSize=5,HeightRequest=16,WidthRequest=16,TextColor=codeColeur.red, VerticalOptions = LayoutOptions.StartAndExpand };
			Image Icone_Notif = new Image { Source = ImageSource.FromFile("ic_notifications.png"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };

			BtnNotification = new RelativeLayout { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, WidthRequest = 40, Margin = new Thickness(0,5,0,0) };
			BtnNotification.Children.Add(Icone_Notif,
				Constraint.Constant(0),
				Constraint.Constant(0),
				Constraint.RelativeToParent((parent) =>
				{
					return 40;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return parent.Height;
				}));
			// The disc is at x=7, y=1 and the label at x=12, y=2, the same 5/1 offset as the
			// message badge.
			BtnNotification.Children.Add(btnCountNotif,
				Constraint.Constant(7),
				Constraint.Constant(1),
				Constraint.RelativeToParent((parent) =>
				{
					return 16;
				}),
				Constraint.RelativeToParent((parent) =>
				{
					return 16;
				}));

			BtnNotification.Children.Add(labelnbrNotif,
				 Constraint.Constant(12),
				 Constraint.Constant(2),
				 Constraint.RelativeToParent((parent) =>
				 {
					 return 16;
				 }),
				 Constraint.RelativeToParent((parent) =>
				 {
					 return 16;
				 }));
			TapGestureRecognizer TapGestureRecognizerNotif= new TapGestureRecognizer();
			TapGestureRecognizerNotif.Tapped += async (sender, e) =>
			{
				// A new page is created on every tap. Its list source is awaited from App.Database
				// before navigation, so the list is filled when the page appears.
				CtrlNotificationPage notifPage = new CtrlNotificationPage();
				notifPage.listViewNotif.ItemsSource = await App.Database.listeNotifAsync();
				await ControllerPage.mainPage.changePageDetaille(notifPage);
			};
			BtnNotification.GestureRecognizers.Add(TapGestureRecognizerNotif);

			TapGestureRecognizer TapGestureRecognizerActus = new TapGestureRecognizer();
			// Tapping the message badge opens a new CtrlQrPage.
			TapGestureRecognizerActus.Tapped += async (sender, e) =>
			{
				CtrlQrPage qrPage = new CtrlQrPage();
				await ControllerPage.mainPage.changePageDetaille(qrPage);
			};
			BtnActus.GestureRecognizers.Add(TapGestureRecognizerActus);			

			// EndAndExpand pushes this block to the right of the row. With Spacing 0 the two
			// 40-wide badges touch, taking 80 in total.
			StackLayout bloc = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 0, 0, 0), Padding = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.EndAndExpand,Spacing=0};
			
			bloc.Children.Add(BtnActus);
			bloc.Children.Add(BtnNotification);
			
			return bloc;
		}
    }
}
