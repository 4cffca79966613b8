/*
 * Login screen controller. It scrolls the form around the focused entry, opens the reused sign-up
 * and password-reset pages, and sends the credentials through AuthentificationSA. The reply string
 * decides the outcome. On success it refreshes the stored user, sets App.connecetAndroid and the
 * Android logout web view's source, then replaces itself with the main page.
 */
using System;
using System.Linq;
using PririNia.Presentation.View.LoadPage;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace PririNia
{
	public class CtrlLogin : ViewLogin
	{
		public CtrlPasswordOublierPage oublierPwdPage;
		public CtrlInscription inscriptionPage;
        public LoadingIndicatorPage1 loadingPage;
		public CtrlLogin ()
		{
            loadingPage = new LoadingIndicatorPage1();
            DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            // Both subpages are built once and pushed again on every tap, so they keep their state
            // between visits.
            oublierPwdPage = new CtrlPasswordOublierPage ();
			inscriptionPage = new CtrlInscription ();


			entetePageLogin.btnPrec.Clicked += async (object sender, EventArgs e) => {
				await this.Navigation.PopAsync(true);

			};

			this.entryLogin.Focused += (object sender, FocusEventArgs e) => {
             this.scrollBody.ScrollToAsync(0, this.entryLogin.Y,true);
			};
			this.entryLogin.Unfocused += (object sender, FocusEventArgs e) => {
             this.scrollBody.ScrollToAsync(0, 0,true);
			};
			this.entryPassword.Focused += (object sender, FocusEventArgs e) => {
				if (Device.RuntimePlatform == Device.iOS)
				{
                this.scrollBody.ScrollToAsync(0, this.entryPassword.Y,true);
				}
				else 
				{
                // Outside iOS, the password entry is scrolled 400 units further down. Losing focus
                // returns the form to the top.
                this.scrollBody.ScrollToAsync(0, this.entryPassword.Y + 400,true);
				}
			};
			this.entryPassword.Unfocused += (object sender, FocusEventArgs e) => {
                this.scrollBody.ScrollToAsync(0, 0,true);
			};

			this.btnInscription.Clicked +=async (object sender, EventArgs e) => {
				await App.navigationPage.PushAsync(this.inscriptionPage);
			};
			var tapPass = new TapGestureRecognizer();
			tapPass.Tapped += async (object sender, EventArgs e) => {
				await App.navigationPage.PushAsync(this.oublierPwdPage);
			};
			this.btnPasswordOblier.GestureRecognizers.Add(tapPass);
			this.btnConnexion.Clicked += async (object sender, EventArgs e) =>
			{
				if (String.IsNullOrEmpty(this.entryLogin.Text) || String.IsNullOrEmpty(this.entryPassword.Text))
				{
					await DisplayAlert("PririNia", Constants.MsgremplirChampvide, "Ok");
				}
				else
				{
					DependencyService.Get<ILodingPageService>().ShowLoadingPage();

					_LoginWS connect = new _LoginWS
					{
						identifiant = this.entryLogin.Text,
						mot_de_passe = this.entryPassword.Text
					};
					AuthentificationSA authetificateSA = new AuthentificationSA();
					var resConnect = await authetificateSA.getLogin(connect);

					// Replies are tested in order:
					if (resConnect.Contains("utilisateur"))
					{



						// Reads the stored user to get its id and refreshes its infos from the
						// server. It then reads the user again, so App.userloginInfo holds the
						// updated record.
						var userLogin =  await App.Database.getUser();

						await authetificateSA.getInfosUserUpdate(userLogin.id);
						App.userloginInfo = await App.Database.getUser();

						// Read by the home page's Android Navigated handler, which opens the main
						// page once and clears the flag.
						App.connecetAndroid = true;
						  DependencyService.Get<ILodingPageService>().HideLoadingPage();  

						// Removing this page before pushing the main page keeps the login screen
						// out of the back stack.
						App.navigationPage.Navigation.RemovePage(this);


						    App.webLogoutDroid.Source = await UrlManager.urlConnectionAuto();

						
						await App.navigationPage.PushAsync(new MainPageCS());


					}
					else if (resConnect.Contains("null"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
					}
					else if (resConnect.Contains("error"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.MsgverifLoginPassword, "Ok");
					}

				}

			};
			GC.Collect();
		}
	}
}
