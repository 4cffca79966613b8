/*
 * Rebuilds the local SQLite cache: it empties the news, notification, coaching type, article and
 * subscription tables, then calls the web service wrappers in order and stores notification and
 * video rows itself. Steps run strictly one after another. Any exception outside the user-info
 * step ends the run with false, and the tables keep only what was refilled before that point.
 */
using System.Collections.Generic;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace PririNia
{
    public static class IncludeSyncroBDD
    {


        /// <summary>
        /// Refreshes the local store from the web service. It returns false when a step fails.
        /// </summary>
        public static async Task<bool> UpdateBDD()
        {

            try
            {
                //VARIABLE
                var authetificateSA = new AuthentificationSA();
                var notificationsSA = new NotificationsSA();
                var actusSA = new ActusSA();
                var typeCoachSA = new TypescoachingSa();
                var articlesSa = new ArticlesSa();
                var abonnementSA = new AboneementSA();


                //INITIALISATION
                await App.Database.deleteAllActus();
                await App.Database.deleteAllNotif();
                await App.Database.deleteAllTypeCoaching();
                await App.Database.deleteAllArticleCoaching();
                await App.Database.deleteAbonnement();


                //1er=mise a jour liste des infos users
                try
                {
                    // Runs only when a login row is stored, and its empty catch lets the sync go
                    // on if this refresh fails.
                    if (await App.Database.userConnect() != 0)
                    {
                        var user = await App.Database.getUser();
                        await authetificateSA.getInfosUserUpdate(user.id);
                    }
                }
                catch
                {
                }

                //2ieme mise a jour list actualite
               await abonnementSA.getlistAbonnement();
                await actusSA.getlistActus();
                var listCoachType = await typeCoachSA.getlistCoachType();
                // The shared list is read back from the local table, not taken from the returned
                // list.
                App.listCoachTypePlle = await App.Database.listetypeCoachingAsync();

                //4ieme=mise a jour liste notificaiton
                List<_Notification> listNotifications = await notificationsSA.getlistNotifications();

                foreach (var notif in listNotifications)
                {
                    // Every fetched notification is stored as unread, which is the status
                    // nbrNotificaiton counts; a failed save returns 0 and the loop moves on.
                    notif.status = false;
                    await App.Database.saveNotifAsync(notif);
                }


                //4 coach MAJ Background
                foreach (var coa in listCoachType)
                {
                    // Needs the coaching type row with this id to be stored already; otherwise
                    // FirstAsync throws and the run returns false.
                    var article = await App.Database.GetArticlesAsyncVideo(coa.id);
                    await App.Database.saveArticleCoachAsync(article);
                }

                //5 coach
                await articlesSa.getlistInsertArticles();


                GC.Collect();
            }
            catch
            {
                return false;
            }





            return true;
        }
    }
}
