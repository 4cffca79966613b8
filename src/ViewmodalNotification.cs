/*
 * Builds a transparent modal page with three layers placed at the origin of a RelativeLayout
 * inside a ScrollView. The bottom layer is a dark overlay at 0.8 alpha that fills the parent. Over
 * it sits a white, rounded Button used as a card, and on top a stack holding the title, the
 * description and a "Fermer" button. The card and the content stack share the same size,
 * App.screenWidth / 1.2 by App.screenHeight * 0.65, so the text sits over the card. The layers are
 * sized to App.screenHeight, not to the parent height.
 */
using Xamarin.Forms;

namespace PririNia
{
	public class ViewmodalNotification:ContentPage
	{
		#region Les components
		public btnAbonnement btnFermer;
		public Label labelTitre, descriptionNotif;
		#endregion

		#region Les Views
		public ScrollView scrllviewBodyModal;
		public StackLayout fondmodalPanelstack;
		#endregion
		public ViewmodalNotification()
		{
			this.scrllviewBodyModal = new ScrollView
			{
				Margin = new Thickness(0, 0, 0, 0),
				Orientation = ScrollOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Content = new RelativeLayout
				{
					Children =
					{
						{ viewScrennfond(), Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>  { return parent.Width;}),Constraint.RelativeToParent((parent) =>  {return parent.Height;}) },
						{ new Button{
							// For example, a screen 360 wide and 800 high gives a card of 300 by
							// 520.
							BackgroundColor = Color.White,
							WidthRequest = App.screenWidth  / 1.2 ,
							HeightRequest = App.screenHeight * 0.65,
							CornerRadius=20,
							VerticalOptions=LayoutOptions.Center,
							HorizontalOptions=LayoutOptions.Center 
						}, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>  { return parent.Width;}),Constraint.RelativeToParent((parent) =>  {return App.screenHeight;}) },
						{ viewPopScroll(), Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>  { return parent.Width;}),Constraint.RelativeToParent((parent) =>  {return App.screenHeight;}) },
					}
				},
				BackgroundColor = Color.Transparent
			};


			this.Content = scrllviewBodyModal;
			this.BackgroundColor = Color.Transparent;
			// With a duration of 0, the page jumps 1600 units down at once with no animation.
			this.TranslateTo(0, 1600, 0, Easing.SinIn);
		}

		#region views 
		public View viewPopScroll()
		{
			// Its size matches the white card button, so the form lines up over it.
			var mm = new StackLayout
			{
				WidthRequest = App.screenWidth / 1.2,
				HeightRequest = App.screenHeight * 0.65,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.Center,
				Children =
					{
						formualaireModalNotif(),

					}
			};

			return mm;
		}
		public View viewScrennfond()
		{
			// The builder also stores the overlay in fondmodalPanelstack, so other code can reach
			// it after construction.
			this.fondmodalPanelstack = new StackLayout
			{
				BackgroundColor = Color.FromRgba(0, 0, 0, 0.8),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
			};
			return fondmodalPanelstack;
		}
		public View formualaireModalNotif()
		{
			var form = new StackLayout
			{
				Margin = new Thickness(10, 10, 10, 10),
				Spacing = 0,
				Padding = new Thickness(0, 0, 0, 0),
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					(this.labelTitre = new Label
					{
						Margin = new Thickness(0, 0, 0, 0),
						Text = "",
						FontSize = 18,
						FontAttributes = FontAttributes.Bold,
						TextColor = codeColeur.colorVertfont,
						HorizontalTextAlignment = TextAlignment.Center,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						VerticalOptions = LayoutOptions.Start,
					}),
					(this.descriptionNotif = new Label
					{
						TextColor = codeColeur.darkGray,
						FontSize = 14,
						HorizontalTextAlignment = TextAlignment.Center,
						VerticalOptions = LayoutOptions.Start,
						Margin = new Thickness(5, 5, 5, 5)
					}),
					viewBtnAjouter(),
				}
			};
			return form;
		}

		public View viewBtnAjouter()
		{
			// Each call creates a new btnFermer and replaces the field, so only the last button
			// built is reachable from it.
			this.btnFermer = new btnAbonnement
			{
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			// InputTransparent lets taps on the text pass through to btnFermer underneath.
			Label labelFermer = new Label
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				Text = "Fermer",
				FontSize = 18,
				TextColor = codeColeur.blanc,
				InputTransparent = true,
			};
			RelativeLayout relative = new RelativeLayout
			{
				Margin = new Thickness(0, 5, 0, 8),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.EndAndExpand,
				Children = {
					{ this.btnFermer, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>  { return App.screenWidth * 0.5;}),Constraint.RelativeToParent((parent) =>  {return 40;}) },
					{ labelFermer,Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) => { return App.screenWidth * 0.5;}),Constraint.RelativeToParent((parent) =>{return 40;}) }
				}
			};

			return relative;
		}

		#endregion
	}
}
