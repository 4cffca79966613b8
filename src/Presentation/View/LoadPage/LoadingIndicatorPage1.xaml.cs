/*
 * Shows a loading page whose label is set to French or English text each time the page appears,
 * based on the app's language string.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia.Presentation.View.LoadPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingIndicatorPage1 : ContentPage
    {
        public LoadingIndicatorPage1()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The check is case-sensitive, so only an uppercase "FR" anywhere in the string
            // selects French; anything else gets English.
            if(App.langueAPP.Contains("FR"))
            {
                labelChargement.Text = "Chargement en cours...";
            }
            else
            {
                labelChargement.Text = "Loading...";
            }
        }
    }
}
