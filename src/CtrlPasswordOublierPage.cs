/*
 * Password reset screen. The email field scrolls into view while focused. The reset button sends
 * the address through AuthentificationSA and responds according to markers in the reply string,
 * with the loading overlay shown during the call.
 */
using System;
using PririNia.Presentation.View.LoadPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
	public class CtrlPasswordOublierPage : VPasswordOublierPage
	{
        public LoadingIndicatorPage1 loadingPage;
		public CtrlPasswordOublierPage ()
		{
                loadingPage = new LoadingIndicatorPage1();
                DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            this.entetePageLogin.btnPrec.Clicked += async (object sender, System.EventArgs e) => {
				await this.Navigation.PopAsync (true);

			};

			this.entryEmail.Focused += (object sender, FocusEventArgs e) => {
             // Scrolls to 100 units above the entry's top so the field sits below the top edge.
             this.scrollBody.ScrollToAsync (0, this.entryEmail.Y-100 , true);
			};
			this.entryEmail.Unfocused += (object sender, FocusEventArgs e) => {
             this.scrollBody.ScrollToAsync (0, 0 , true);
			};
			this.btnReinitialiser.Clicked += async (object sender, System.EventArgs e) => {

				// Only an empty field is rejected here; the server's reply judges the address
				// format.
				if (string.IsNullOrEmpty(this.entryEmail.Text))
				{
					
					await this.DisplayAlert("PririNia", Constants.MsgremplirChampvide, "Ok");
				}
				else
				{
                DependencyService.Get<ILodingPageService>().ShowLoadingPage();

					AuthentificationSA authentificationSA = new AuthentificationSA();

					_Resetpassword pwd = new _Resetpassword
					{
						
						adresse_email = this.entryEmail.Text

					};
					string rpsAuthen = await authentificationSA.getResetPassword(pwd);

					if (rpsAuthen.Contains("invalide-format"))
					{
                       DependencyService.Get<ILodingPageService>().HideLoadingPage();
                       await DisplayAlert("PririNia", Constants.MsgadresseEmailinvalid, "Ok");
					}
                // This test is independent of the one above. A reply without the no-user marker
                // falls to the else branch. There, only a "success" reply hides the overlay, shows
                // the alert and pops this page.
                if (rpsAuthen.Contains("no-user-associated-with-this-emai"))
                    {
                       DependencyService.Get<ILodingPageService>().HideLoadingPage();
                       await DisplayAlert("PririNia", Constants.MsguserEmailno_associer, "Ok");
                    }
					else
					{
					if (rpsAuthen.Contains("success"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
                         await DisplayAlert("PririNia", Constants.MsgResetPasswordSuccee, "Ok");
                            await this.Navigation.PopAsync(true);
					}
						
					}
				}


			};

			GC.Collect();
		}
		protected async override void OnAppearing()
		{
            GC.Collect();
		}
	}
}
