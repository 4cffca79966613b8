/*
 * Data loading screen. Behind the hourglass overlay it stores the article list on the main page,
 * syncs the local database, then pops itself off the home navigation stack.
 */
using System;

using Xamarin.Forms;

namespace PririNia
{
	public class CtrlChargementDonneesPage : VChargementDonneesPage
	{
		public ArticlesSa articlesSa;
		public CtrlChargementDonneesPage ()
		{
            articlesSa = new ArticlesSa();
           
        }

		protected async override void OnAppearing()
		{
			await sablier.Show ();

			
			ControllerPage.mainPage.liste_modelArtlcles = await articlesSa.getlistArticles();

				await IncludeSyncroBDD.UpdateBDD();
				await App.navigationPageHome.PopAsync (true);
		

			GC.Collect ();
		}
	}
}
