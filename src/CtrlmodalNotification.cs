/*
 * Notification detail panel. show copies the model's title and description into the labels and
 * slides the panel to 0,0 in 100 ms. hide slides it 1600 units down in 200 ms.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace PririNia
{
	public class CtrlmodalNotification : ViewmodalNotification
	{
		public _Notification notificationModel;
		public CtrlmodalNotification ()
		{
			notificationModel = new _Notification();
		}
		public async Task show()
		{
			this.labelTitre.Text = notificationModel.title;
			this.descriptionNotif.Text = notificationModel.description;
			await this.TranslateTo (0, 0, 100, Easing.SinIn);
		}
		public async Task hide()
		{
			await this.TranslateTo (0, 1600, 200, Easing.SinIn);
		}
		protected  async  override void OnAppearing()
		{
			this.labelTitre.Text = notificationModel.title;
			this.descriptionNotif.Text = notificationModel.description;
		}

		}
}
