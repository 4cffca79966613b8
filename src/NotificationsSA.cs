/*
 * Fetches the notification list as raw text, wraps it in an object with a _Notifications property,
 * deserialises that object and returns its list.
 */
using PririNia.Presentation.View;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PririNia
{
    public class NotificationsSA
    {
        /// <summary>
        /// recupere la liste des notifications
        /// </summary>
        /// <returns></returns>
        public async Task<List<_Notification>> getlistNotifications()
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string listnotifications = await echanges_donnees.getNotifications();
            // Example: the reply [{...},{...}] becomes {'_Notifications':[{...},{...}]}, which is
            // the shape the deserialiser reads.
            listnotifications = "{'_Notifications':" + listnotifications + "}";
            return WScontroller_.DeserializeNotifications(listnotifications)._Notifications;
        }
    }
}
