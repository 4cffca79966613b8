/*
 * Notification list controller. When it appears, it marks each stored notification as read. It
 * shows one notification's details in a CtrlmodalNotification registered with the loading page
 * service. The page stores itself in ControllerPage.notificationPage so other code can open the
 * modal. The modal closes from its button or from a tap on its background panel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace PririNia
{
	public class CtrlNotificationPage : VNotificationPage
	{
		public CtrlmodalNotification notifmodalPage;
		public CtrlNotificationPage ()
		{
			notifmodalPage = new CtrlmodalNotification ();
			DependencyService.Get<ILodingPageService> ().InitLoadingPage (notifmodalPage);
			this.listViewNotif.ItemSelected += (sender, e) => ((ListView)sender).SelectedItem = null; 
			this.notifmodalPage.btnFermer.Clicked += async (object sender, EventArgs e) => {
				await this.hideModalNotification();
			};
			var notifPanelTapped = new TapGestureRecognizer ();
			notifPanelTapped.Tapped += async (object sender, EventArgs e) => {
				await this.hideModalNotification();
			};
			this.notifmodalPage.fondmodalPanelstack.GestureRecognizers.Add(notifPanelTapped);

			ControllerPage.notificationPage = this;



			GC.Collect ();
		}
		/// <summary>
		/// Sets the model before show() runs, since show copies its title and description into the
		/// labels.
		/// </summary>
		public async Task showModalNotification(_Notification notif)
		{
			notifmodalPage.notificationModel = notif;
			DependencyService.Get<ILodingPageService> ().ShowLoadingPage ();
			await notifmodalPage.show ();
		}
		public async Task hideModalNotification()
		{
			DependencyService.Get<ILodingPageService>().HideLoadingPage();
			await notifmodalPage.hide ();

		}
		public async Task notifLue()
		{
			var listnotif = await  App.Database.listeNotifAsync();
			// Each notification is marked read and saved with its own update call.
			foreach(var notif in listnotif)
			{
				notif.status = true;
				await App.Database.updateNotifAsync (notif);
			}


		}
		protected async override void OnAppearing()
		{
			await notifLue ();


		}
	}
}
