/*
 * Shows only a SablierLOAD as the whole content of a transparent page without a navigation bar,
 * then forces a garbage collection.
 */
using System;
using Xamarin.Forms;

namespace PririNia
{
    public class VChargementDonneesPage : ContentPage
    {

        public SablierLOAD sablier;


        public VChargementDonneesPage()
        {

            NavigationPage.SetHasNavigationBar(this, false);


            sablier = new SablierLOAD();

        
            BackgroundColor = Color.Transparent;
            Content = sablier;

            GC.Collect();
        }




    }
}
