/*
 * Shows a web page built from ControllerPage.mainPage.urlmsg in the WebView. URLs for subscription
 * or profile are cancelled and replaced with the matching native page. Other navigations call
 * sablier.Show, and Navigated closes it again. The source is reloaded on every appearance.
 */
using System;
using System.Linq;
using PririNia.Presentation.View.LoadPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
	public class CtrlQrPage : VQrPage
	{
		public CtrlQrPage()
		{
			webViewDetaillePage.Navigated += async (sender, e) =>
			{
				await sablier.Close();
			};
			webViewDetaillePage.Navigating += async (sender, e) => {
				if (e.Url.Contains("abonnement") || e.Url.Contains("subscription"))
				{
					e.Cancel = true;
					await sablier.Close();
					await ControllerPage.mainPage.changePageDetaille(new CtrlAbonnementPage());
				}
				else if (e.Url.Contains("mon-profile") || e.Url.Contains("my-profile"))
				{
					e.Cancel = true;
					await sablier.Close();
					await ControllerPage.mainPage.changePageDetaille(new CtrlProfilPage());
				}
				else
				{
					await sablier.Show();
				}
			};


		}

		protected override async void OnAppearing()
		{
			await sablier.Show();
			webViewDetaillePage.Source = UrlManager.urlRecupmsgQR(ControllerPage.mainPage.urlmsg);
			GC.Collect();
		}
	}
}
