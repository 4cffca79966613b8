/*
 * Base page layout: the header, the search view, the submenu and an empty body are stacked
 * vertically inside a RelativeLayout that fills the page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
	public class DetaillePage:ContentPage
	{
		public EntetehomePage headerHome;
		public StackLayout bodyViewPage;
		public ViewRecherche viewRech;
		public ViewSousMenue viewSousMenue;
		public RelativeLayout relLayoutBodyhome;

		public DetaillePage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			headerHome = new EntetehomePage();
			viewRech = new ViewRecherche();
			viewSousMenue = new ViewSousMenue();
			this.BackgroundColor = codeColeur.blanc;

			StackLayout bodyhome = new StackLayout
			{
				Spacing = 0,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0, 0, 0, 0),
				Orientation = StackOrientation.Vertical,
				Children =
				{
					headerHome,
					viewRech,			
					viewSousMenue,
					bodyAccueil()
				},
				VerticalOptions = LayoutOptions.Start,
			};
			relLayoutBodyhome = new RelativeLayout
			{
				Children =
				{
					{ bodyhome, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((parent) =>  { return parent.Width;}),Constraint.RelativeToParent((parent) =>  {return parent.Height;}) },
				}

				};
			


			this.Content = relLayoutBodyhome;
			GC.Collect();
		}

		#region Body viewPager
		/// <summary>
		/// Each call replaces bodyViewPage with a new, empty stack. Calling it again leaves the
		/// field pointing at a stack that is not on screen.
		/// </summary>
		public View bodyAccueil()
		{
			bodyViewPage = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				Spacing = 0,
				Padding = new Thickness(0, 0, 0, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};


			return bodyViewPage;
		}
		#endregion
	
	}
}
