/*
 * Shows the profile web page in a WebView built in code and added to webStackLayout. The
 * Navigating handler sends subscription URLs to a native CtrlAbonnementPage, marks a logout, and
 * opens paypal.com links outside the app. For any other URL it refreshes the stored user and the
 * menu avatar. Navigated closes sablier and, after a logout, disconnects the user and pops the
 * page. OnAppearing loads the online or offline URL only once.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
	public class CtrlProfilPage : VProfilPage
	{
		public bool chargementPageProfil;

		AuthentificationSA authetificateSA;
		public CtrlProfilPage()
		{
			authetificateSA = new AuthentificationSA();
			chargementPageProfil = false;
			webViewDetaillePage = new WebView()
			{
				WidthRequest = App.screenWidth,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// This local is shared by both handlers. It is set once on the logout URL and never
			// cleared, which stops later refreshes of the user.
			var logoutUser = false;

			webViewDetaillePage.Navigated += async (sender, e) =>
			{
				if (logoutUser)
				{
					await App.Database.userDeconnect();
					await App.navigationPage.PopAsync(true);
				}
				await sablier.Close();
				GC.Collect();
			};
			webViewDetaillePage.Navigating += async (sender, e) => {

				string urlNavigation = e.Url;
				if (urlNavigation.Contains("abonnement") || urlNavigation.Contains("subscription"))
				{
					e.Cancel = true;
					await sablier.Close();
					await ControllerPage.mainPage.changePageDetaille(new CtrlAbonnementPage());
				}
				else if (urlNavigation.Contains("action=logout") && (!logoutUser))
				{
					logoutUser = true;
					await sablier.Show_LOGIN();
				}else if(urlNavigation.Contains("paypal.com"))
				{
					await sablier.Show_LOGIN();
					// The WebView navigation is not cancelled here, so it goes on as well as the
					// external open.
					Device.OpenUri(new Uri(e.Url));
				}
				else
				{
					if (!logoutUser)
					{
						var userUnique = await App.Database.getUser();

						await authetificateSA.getInfosUserUpdate(userUnique.id);
						App.userloginInfo = await App.Database.getUser();
						// If the image URL is null or malformed, the exception is swallowed and
						// the menu keeps its previous image.
						try
						{
							ControllerPage.mainPage.MenuPage.imageProfil.Source = ImageSource.FromUri(
							new Uri(App.userloginInfo.img));
						}catch{}
						await sablier.Show();
					}
				}
				GC.Collect();
			};
			webStackLayout.Children.Add(webViewDetaillePage);
			GC.Collect();
		}


		protected override async void OnAppearing()
		{
			headerHome.labelPage.Text = App.langueAPP == "FR" ? "Mon profil" : "My profile";
			// This flag makes the WebView source be set on the first appearance only. Later
			// appearances keep whatever page is loaded.
			if (chargementPageProfil == false)
			{
				await sablier.Show();

				if (await WScontroller_.Connected())
				{
					webViewDetaillePage.Source = UrlManager.UrlMonProfil();
				}
				else
				{
					webViewDetaillePage.Source = UrlManager.urlOffline();
				}
				chargementPageProfil = true;
			}
			GC.Collect();
		}
	}
}
