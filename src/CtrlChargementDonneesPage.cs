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

			
				var resarticle = await articlesSa.getlistArticles();
			ControllerPage.mainPage.liste_modelArtlcles = resarticle;

				await IncludeSyncroBDD.UpdateBDD();
				await App.navigationPageHome.PopAsync (true);
		

			GC.Collect ();
		}
	}
}
