/*
 * News page controller that sets the header title in the app language.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
    public class CtrlActusPage : VActusPage
    {

		public CtrlActusPage()
		{
			// Clearing the selection right away keeps rows unhighlighted and lets the same row be
			// tapped again.
			this.listViewActus.ItemSelected += (sender, e) => ((ListView)sender).SelectedItem = null; 

			GC.Collect();
		}

   
        protected override void OnAppearing()
		{
			this.headerHome.labelPage.Text = App.langueAPP == "FR" ? "Actualités" :  "New";
			GC.Collect();
  		}

	}
}
