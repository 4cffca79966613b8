/*
 * Subscription screen controller. When it appears, it sets its labels in the app language, loads
 * the first stored subscription offer and the user's infos, and shows a status message based on
 * the user's level and account state. The subscribe button charges the offer's amount through the
 * PayPal plugin. On success it reports the payment to the server through PayementSA, with a
 * loading overlay shown during the call. abonnementFirst links the two paths: OnAppearing replaces
 * it and the click handler reads it.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using PririNia.Presentation.View.LoadPage;

using PayPal.Forms;
using PayPal.Forms.Abstractions;

namespace PririNia
{
    public class CtrlAbonnementPage : VAbonnementPage
    {
        public int paypalShow;
        public PayementSA payementSA;
        public LoadingIndicatorPage1 loadingPage;
        /// <summary>
        /// Starts as an empty offer and is replaced from the database each time the page appears.
        /// </summary>
        public ListeAbonnement abonnementFirst;
        public CtrlAbonnementPage()
        {
            payementSA = new PayementSA();
            abonnementFirst = new ListeAbonnement();
            loadingPage = new LoadingIndicatorPage1();
            DependencyService.Get<ILodingPageService>().InitLoadingPage(loadingPage);
            this.btnAbonne.Clicked += async (object sender, EventArgs e) =>
            {
                // decimal.Parse follows the device's current culture. btn_amount must use that
                // culture's decimal separator, or the handler throws.
                await abonnementPaypal(decimal.Parse(abonnementFirst.btn_amount));
            };
            GC.Collect();
        }
        protected async override void OnAppearing()
        {
            this.headerHome.labelPage.Text = App.langueAPP == "FR" ? "Abonnement" : "Subscription";
                this.titrePage.Text = App.langueAPP == "FR" ? "Abonnement" : "Subscription";
                this.labelAbonne.Text = App.langueAPP == "FR" ? "S'abonner" : "Subscribe";
                 this.moislabel.Text = App.langueAPP == "FR" ? "/mois" : "/month";

            abonnementFirst = await App.Database.getAbonnementFirstAsync();
            var userIndivuel = await App.Database.getUserInfos();

            // Platinium with an active account shows the already-subscribed message and hides the
            // subscribe button. Platinium expired and Gratuit only change the message. Any other
            // level leaves the label unchanged.
            if (userIndivuel.niveau_abonnement_nom.Contains("Platinium") && userIndivuel.etat_activation_compte.Contains("active"))
            {
                labelinfosAbonnees.Text = Constants.Msginfos_abonnesdeja;
                this.relativebtnAbonne.IsVisible = false;
            }
            else if (userIndivuel.niveau_abonnement_nom.Contains("Platinium") && userIndivuel.etat_activation_compte.Contains("expired"))
            {
                labelinfosAbonnees.Text = Constants.Msginfos_expirerCompte;
            }
            else if (userIndivuel.niveau_abonnement_nom.Contains("Gratuit") )
            {
                labelinfosAbonnees.Text = Constants.Msginfos_abonnesGratuit;
            }

                typeAbonnement.Text = abonnementFirst.abonnement_nom;
                prixAbonnement.Text = abonnementFirst.btn_amount;
                libelle.Text = abonnementFirst.abonnement_description_longue;
                descrType.Text = abonnementFirst.abonnement_courte_description;
            GC.Collect();
        }

        public async System.Threading.Tasks.Task abonnementPaypal(decimal prix)
        {
            // Filled with the buyer's identity from ControllerPage.mainPage. Level, amount and
            // reference are added only after a successful payment.
            _Payement payementPrix = new _Payement
            {
                wp_user_ID = ControllerPage.mainPage.iduser,
                nom = ControllerPage.mainPage.nom,
                prenom = ControllerPage.mainPage.prenom,
                mail = ControllerPage.mainPage.email,
                adresse_ip = "192.168.1.100",
                txn_id = "du texte",
                phone_method = "1",
                subscr_id = "du texte aussi",
                status = "Completed"
            };
           
                    // Buys a single item at prix in euros, passing 0m as the tax, no shipping
                    // address and the Order intent.
                    var result = await CrossPayPalManager.Current.Buy(new PayPalItem("S'abonner", prix, "EUR"), 0m, null, PaymentIntent.Order);

            // A cancelled purchase ends silently, as does any status other than Error or
            // Successful.
            if(result.Status != PayPalStatus.Cancelled)
            {
               if (result.Status == PayPalStatus.Error)
                    {
                    await this.DisplayAlert("PririNia", Constants.MsgErrorAbonnement, "Ok");
               }
                   else
                   {
                 if (result.Status == PayPalStatus.Successful)
                       {
                DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                payementPrix.membership_level = abonnementFirst.abonnement_niveau;
                // The amount recorded is the stored btn_amount string, not the prix argument. The
                // reference is the id from the PayPal server response.
                payementPrix.payment_amount = abonnementFirst.btn_amount;
                payementPrix.reference = result.ServerResponse.Response.Id.ToString();
                await payementSA.getPayement(payementPrix);
                DependencyService.Get<ILodingPageService>().HideLoadingPage();
                await this.DisplayAlert("PririNia", Constants.MsgSucceAbonnement, "Ok");
                        }
        
                   }
            }
        



            }

    }

}
