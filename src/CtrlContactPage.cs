/*
 * Builds a contact form page on top of VContactPage. It keeps the focused field in view by
 * scrolling, validates the five inputs, and sends them through ContactSA while the loading page is
 * shown. The loading page is registered with the platform service in the constructor, before the
 * submit handler calls ShowLoadingPage and HideLoadingPage on it. OnAppearing sets the French or
 * English labels each time the page is shown.
 */
using System;
using System.Linq;
using PririNia.Presentation.View.LoadPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
	public class CtrlContactPage:VContactPage
	{
		public LoadingIndicatorPage1
			loadingPage;
		public CtrlContactPage()
		{
			loadingPage = new LoadingIndicatorPage1();
			// The page has to be registered here, or the submit handler would show and hide a
			// loading page the service was never given.
			DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
			entrynomUser.Focused += (sender, e) => {

				// Each field scrolls the body down to its own Y. The scroll is started without an
				// await, so the handler returns at once.
				scrollBody.ScrollToAsync(0, entrynomUser.Y, true);
			};
			entrynomUser.Unfocused += (sender, e) => {

				scrollBody.ScrollToAsync(0, 0, true);
			};
			entryPrenomUser.Focused += (sender, e) => {

				scrollBody.ScrollToAsync(0, entryPrenomUser.Y, true);
			};
			entryPrenomUser.Unfocused += (sender, e) => {

				scrollBody.ScrollToAsync(0, 0, true);
			};
			entryTelUser.Focused += (sender, e) => {

				scrollBody.ScrollToAsync(0, entryTelUser.Y, true);
			};
			entryTelUser.Unfocused += (sender, e) => {

				scrollBody.ScrollToAsync(0, 0, true);
			};
			entryEmailUser.Focused += (sender, e) => {

				scrollBody.ScrollToAsync(0, entryEmailUser.Y, true);
			};
			entryEmailUser.Unfocused += (sender, e) => {

				scrollBody.ScrollToAsync(0, 0, true);
			};
			editoMsg.Focused += (sender, e) => {

				// Unlike the other fields, the editor has no Unfocused handler, so the body keeps
				// its scroll position when the editor loses focus.
				scrollBody.ScrollToAsync(0, editoMsg.Y + 20, true);
			};
			btnContact.Clicked += async (sender, e) =>
			{
				// Empty fields are checked first, so an empty email reaches the empty-field alert
				// and never reaches IsValidEmail.
				if (String.IsNullOrEmpty(entrynomUser.Text) || String.IsNullOrEmpty(entryPrenomUser.Text) || String.IsNullOrEmpty(entryTelUser.Text) || String.IsNullOrEmpty(entryEmailUser.Text) || String.IsNullOrEmpty(editoMsg.Text))
				{
					await DisplayAlert("PririNia", Constants.MsgremplirChampvide, "Ok");
				}
				else if(!IsValidEmail(entryEmailUser.Text))
				{
					await DisplayAlert("PririNia", Constants.MsgadresseEmailinvalid, "Ok");
					entryEmailUser.Focus();
				}
				else
				{
					DependencyService.Get<ILodingPageService>().ShowLoadingPage();
					// The language code is "fr" only when App.langueAPP is exactly "FR". Any other
					// value sends "en".
					_ContactWS contactrender = new _ContactWS()
					{
						nom = entrynomUser.Text,
						prenom = entryPrenomUser.Text,
						telephone = entryTelUser.Text,
						email = entryEmailUser.Text,
						message = editoMsg.Text,
						langue = App.langueAPP == "FR" ? "fr" : "en"
					};

					ContactSA contactSA = new ContactSA();
					// Any reply that contains the text "null" anywhere is treated as a failure and
					// gets the offline message.
					if ((await contactSA.getContact(contactrender)).Contains("null"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
					}
					else
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.MsgContactsuccess, "Ok");
					}
				}
			};
			GC.Collect();
		}

		public bool IsValidEmail(string email)
		{
			string trimmedEmail = email.Trim();

			if (string.IsNullOrEmpty(trimmedEmail))
				return false;



			if (trimmedEmail.Contains(" "))
				return false; 



			int idxAt = trimmedEmail.LastIndexOf('@');
			if (idxAt <= 0)
				return false;

			string afterAt = trimmedEmail.Substring(idxAt + 1);
			int idxDot = afterAt.LastIndexOf('.');
			if (idxDot <= 0 || afterAt.Substring(idxDot).Length <= 1)
				return false;
			return true;
		}
		protected override void OnAppearing()
		{
			// The texts are set again on every appearance, so a change to App.langueAPP shows the
			// next time the page opens.
			headerHome.labelPage.Text = App.langueAPP == "FR" ? "Contact": "Contact Us";
			entrynomUser.Placeholder = App.langueAPP == "FR" ? "Nom":"Name";
			entryPrenomUser.Placeholder = App.langueAPP == "FR" ? "Prénoms":"Firt Name";
			entryEmailUser.Placeholder = App.langueAPP == "FR" ? "Adresse e-mail":"E-mail Address";
			labelEnvoyer.Text = App.langueAPP == "FR" ? "Envoyer" : "Submit";
			GC.Collect();
		}
	}
}
