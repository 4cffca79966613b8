/*
 * Registration form controller. Each field scrolls into view when focused, and the fields are
 * cleared whenever the page appears. The sign-up button validates the input before sending it
 * through InscriptionSA. The server's reply is a string classified by substring tests, and the
 * loading overlay is hidden in each branch before the matching alert.
 */
using System;
using System.Linq;
using PririNia.Presentation.View.LoadPage;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace PririNia
{
	public class CtrlInscription : ViewInscription
	{
        public LoadingIndicatorPage1 loadingPage;
		public CtrlInscription ()
		{
            loadingPage = new LoadingIndicatorPage1();
            DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            this.entetePageLogin.btnPrec.Clicked += async (object sender, EventArgs e) => {
				await this.Navigation.PopAsync (true);

			};

			// Each focus handler scrolls the form so the focused entry's top edge sits at the top
			// of the view. The scroll task is not awaited.
			this.entryNomlUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryNomlUser.Y , true);
			};
			this.entryLoginUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryLoginUser.Y , true);
			};
			this.entryEmaillUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryEmaillUser.Y , true);
			};
			this.entryPassworUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryPassworUser.Y , true);
			};
			this.entryPasswordRepetUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryPasswordRepetUser.Y , true);
			};
			this.entryPrenomlUser.Focused += (object sender, FocusEventArgs e) => {
				this.srollBodyPage.ScrollToAsync (0, this.entryPrenomlUser.Y , true);
			};

			this.btnInscription.Clicked += async (object sender, EventArgs e) => {
				// Rejects the submission if the name, first name, login, email or password field
				// is empty. The repeated password is checked only by the comparison further down.
				if(String.IsNullOrEmpty(this.entryNomlUser.Text) || String.IsNullOrEmpty(this.entryPrenomlUser.Text) || String.IsNullOrEmpty(this.entryLoginUser.Text) ||
					String.IsNullOrEmpty(this.entryEmaillUser.Text) || String.IsNullOrEmpty(this.entryPassworUser.Text) || String.IsNullOrEmpty(this.entryPassworUser.Text) ||
					String.IsNullOrEmpty(this.entryEmaillUser.Text)) 
				{
					await DisplayAlert("PririNia", Constants.MsgremplirChampvide, "Ok");

				}
				else if (!(this.IsValidEmail(this.entryEmaillUser.Text)))
				{
					await DisplayAlert("PririNia", Constants.MsgadresseEmailinvalid, "Ok");
					this.entryEmaillUser.Focus();
				}
				else if (this.entryPassworUser.Text != this.entryPasswordRepetUser.Text)
				{
					await DisplayAlert("PririNia", Constants.MsgnoidentiquePass, "Ok");
					this.entryPassworUser.Focus();
				}
				else
				{
					DependencyService.Get<ILodingPageService>().ShowLoadingPage();

					InscriptionSA inscriptionSA = new InscriptionSA();
					_Inscription inscription = new _Inscription
					{

						identifiant = this.entryLoginUser.Text,
						nom = this.entryNomlUser.Text,
						prenom = this.entryPrenomlUser.Text,
						adresse_email = this.entryEmaillUser.Text,
						mot_de_passe = this.entryPassworUser.Text,
						confirme_mot_de_passe = this.entryPasswordRepetUser.Text,
					};

					string resultatInscript = await inscriptionSA.getInscrption(inscription);

					// The tests run in this order:
					if (resultatInscript.Contains("null"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await this.DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
					}
					else if (resultatInscript.Contains("adresse_email") && resultatInscript.Contains("invalide-format"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.MsgadresseEmailinvalid, "Ok");
						this.entryEmaillUser.Focus();
					}
					else if (resultatInscript.Contains("ok"))
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.MsgsuccessInscr, "Ok");
						await this.Navigation.PopAsync(true);

					}
					else
					{
						DependencyService.Get<ILodingPageService>().HideLoadingPage();
						await DisplayAlert("PririNia", Constants.MsgadresseEmailExiste, "Ok");
						this.entryEmaillUser.Focus();
					}


				}
				
				GC.Collect();
			};
		}
		/// <summary>
		/// The login page reuses this instance, so clearing the fields here shows an empty form on
		/// every visit.
		/// </summary>
		protected override void OnAppearing()
		{
			this.entryLoginUser.Text = "";
			this.entryNomlUser.Text = "";
			this.entryPrenomlUser.Text = "";
			this.entryEmaillUser.Text = "";
			this.entryPassworUser.Text = "";
			this.entryPasswordRepetUser.Text = "";
		}


		public bool IsValidEmail(string email)
		{

			string toEmail = email.Trim();

			if (!string.IsNullOrEmpty(toEmail))
			{
				bool containsSpace = toEmail.Contains(" ");

				int atPos = toEmail.LastIndexOf('@');
				if (atPos > 0 && !containsSpace)
				{
					var pointStrChar = toEmail.Substring(atPos + 1);
					int dotPos = pointStrChar.LastIndexOf('.');

					if (dotPos > 0 && pointStrChar.Substring(dotPos).Length > 1)
						return true;
				}
			}
			return false;
		}



	}
}
