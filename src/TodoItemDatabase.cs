/*
 * Wraps one SQLite-net async connection that holds every locally cached table, and gives save,
 * read, count and clear helpers for each stored type. The constructor must run before any helper
 * because it creates the tables. Clearing drops a table and creates it again, so the next save
 * finds it empty. Reads through FirstAsync throw when no row matches, while
 * getAbonnementFirstAsync and userConnect catch failures and return null or 0. UpdateBDD clears
 * and refills these tables in a set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Xamarin.Forms;

namespace PririNia
{
    public class TodoItemDatabase
    {
        /// <summary>
        /// Public, so code outside this class can run its own queries on the same connection.
        /// </summary>
        public readonly SQLiteAsyncConnection database;

        /// <summary>
        /// Each .Wait() blocks the caller until that table exists, so construction is synchronous
        /// and every helper can rely on its table being there.
        /// </summary>
        public TodoItemDatabase(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath);
            database.CreateTableAsync<_Article>().Wait();
            database.CreateTableAsync<_Typescoaching>().Wait();
            database.CreateTableAsync<_Notification>().Wait();
            database.CreateTableAsync<_Actualite>().Wait();
            database.CreateTableAsync<UserInfo>().Wait();
            database.CreateTableAsync<_Login>().Wait();
            database.CreateTableAsync<_Langue>().Wait();
            database.CreateTableAsync<ListeAbonnement>().Wait();

        }



        #region Class ListeAbonnement


        /// <summary>
        /// The save methods try an insert first and fall back to an update by primary key when the
        /// insert throws, for example on a duplicate key; the category, notification and news
        /// list saves fall back to an insert that replaces the stored rows, so the new ones are
        /// kept too.
        /// </summary>
        public async Task<int> saveAbonnementAsync(ListeAbonnement newAbonnement)
        {
            try
            {
                return await database.InsertAsync(newAbonnement);
            }
            catch
            {
                return await database.UpdateAsync(newAbonnement);
            }
        }
        public async Task<ListeAbonnement> getAbonnementFirstAsync()
        {
            try
            {
                // FirstAsync throws on an empty table, and the catch turns that or any other
                // failure into null, so callers must test for null.
                return await database.Table<ListeAbonnement>().FirstAsync();
            }
            catch
            {
                return null;
            }
        }

        #endregion

        public async Task<int> saveLangueCoachAsync(_Langue langue)
        {
            try
            {
                return await database.InsertAsync(langue);
            }
            catch
            {
                return await database.UpdateAsync(langue);
            }
        }

        public async Task<bool> existeLangueCoachAsync()
        {

            // True as soon as one language row is stored, whatever its Id.
            if (await database.Table<_Langue>().CountAsync() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Task<_Langue> GetLanguegAsync()
        {
            // Reads only the row whose Id is 1, and throws when that row is missing.
            return database.Table<_Langue>().Where(N => N.Id.Equals(1)).FirstAsync();
        }

        public async Task<int> saveArticleCoachAsync(_Article articlecoach)
        {
            try
            {
                return await database.InsertAsync(articlecoach);
            }
            catch
            {
                return await database.UpdateAsync(articlecoach);
            }
        }
        public async Task<int> saveArticleALlCoachAsync(ListArticles articlesLists)
        {
            try
            {
                return await database.InsertAllAsync(articlesLists._Articles);
            }
            catch
            {
                return await database.UpdateAllAsync(articlesLists._Articles);
            }
        }

        public Task<List<_Article>> listeArticlesCoachingAsync()
        {
            // Leaves out the "VIDEO" rows that GetArticlesAsyncVideo builds and UpdateBDD saves,
            // so only real articles are listed.
            return database.Table<_Article>().Where(N => N.title != "VIDEO").ToListAsync();
        }

        public Task<List<_Article>> listeArticlesTypeCoachingAsync(string idCateg)
        {
            // Unlike the list above, this keeps the category's "VIDEO" row along with its
            // articles.
            return database.Table<_Article>().Where(N => N.idCateg.Equals(idCateg)).ToListAsync();
        }


        public async Task<int> saveLoginAsync(_Login login)
        {
            try
            {
                return await database.InsertAsync(login);
            }
            catch
            {
                return await database.UpdateAsync(login);
            }
        }

        #region Class UserInfo (Table users_info sauv in BDD)

        public async Task<int> saveInfosUserAsync(UserInfo userinfos)
        {
            // getUser throws when no _Login row is stored, so this method needs a logged-in user
            // first.
            var users = await getUser();


            users.nom = userinfos.user_nom;
            users.prenom = userinfos.user_prenom;
            users.email = userinfos.user_mail;
            // Ids and counts are kept as text in _Login; for example, messages_unread 3 becomes
            // "3".
            users.message_id = Convert.ToString(userinfos.message_id);
            users.img = userinfos.photo_url;
            users.nbrnotif = Convert.ToString(userinfos.notifications_unread);
            users.nbrmsg = Convert.ToString(userinfos.messages_unread);
            users.etat_activation_compte = userinfos.etat_activation_compte;

            // The login row already exists with this id, so the insert fails and saveLoginAsync
            // updates that row instead.
            await saveLoginAsync(users);


            // Dropping and recreating the table leaves it empty, so after the insert it holds only
            // this user's row, which getUserInfos reads.
            await database.DropTableAsync<UserInfo>();
            database.CreateTableAsync<UserInfo>().Wait();



            try
            {
                return await database.InsertAsync(userinfos);
            }
            catch
            {
                return await database.UpdateAsync(userinfos);
            }


        }

        public async Task<UserInfo> getUserInfos()
        {
            // Throws when the table is empty, for example before saveInfosUserAsync has run.
            return await database.Table<UserInfo>().FirstAsync();
        }

        //Test si un utilisateur est connecter sur cette appareille
        public async Task<int> userConnect()
        {
            try
            {
                // Number of stored login rows. Callers treat any non-zero value as a connected
                // user, and any failure counts as 0.
                return await database.Table<_Login>().CountAsync();
            }
            catch
            {
                return 0;
            }
        }
        public async Task<_Login> getUser()
        {
            // Takes the first login row and throws when none is stored, so check userConnect
            // first.
            return await database.Table<_Login>().FirstAsync();
        }

        public async Task<int> userDeconnect()
        {
            // Logging out clears every login row, and the method always returns 1.
            await database.DropTableAsync<_Login>();
            database.CreateTableAsync<_Login>().Wait();
            return 1;
        }

        #endregion


        #region Class ARTICLE VIDEO
        public async Task<_Article> GetArticlesAsyncVideo(string idcat)
        {
            // Throws when no coaching type with this id is stored, so the types must be saved
            // before this is called.
            _Typescoaching type = await GetTypeCoashingAsync(idcat);

            // This method does not save the article. The "VIDEO" title is what
            // listeArticlesCoachingAsync filters out, and the type's video link and cover become
            // its url and img.
            return new _Article
            { 
                title="VIDEO",
            url= type.video_youtube,
            description="",
            img= type.video_couv_youtube,
            idCateg=idcat

            };

        }

        #endregion

        #region Class TYPE COACHING

        public Task<_Typescoaching> GetTypeCoashingAsync(string idcat)
        {
            return database.Table<_Typescoaching>().Where(N => N.id.Equals(idcat)).FirstAsync();
        }
        public async Task<int> saveTypescoachingAsync(_Typescoaching typecoach)
        {
            try
            {
                return await database.InsertAsync(typecoach);
            }
            catch
            {
               // A failed insert, such as one on an id already stored, becomes an update, and
               // updateTypescoachingAsync returns 0 instead of throwing.
               return await updateTypescoachingAsync(typecoach);
            }
        }
        public async Task<int> saveAllTypescoachingAsync(ListTypescoachings listTypecoach)
        {
            try
            {
                return await database.InsertAllAsync(listTypecoach._Typescoachings);
            }
            catch
            {
                return await database.InsertAllAsync(listTypecoach._Typescoachings, "OR REPLACE");
            }
        }
        public async Task<int> updateTypescoachingAsync(_Typescoaching typecoach)
        {
            try
            {
                return await database.UpdateAsync(typecoach);
            }
            catch
            {
                return 0;
            }
        }

        public Task<List<_Typescoaching>> listetypeCoachingAsync()
        {
            return database.Table<_Typescoaching>().ToListAsync();
        }
        public async Task<int> deleteAllTypeCoaching()
        {

            // Drop then create empties the table; the recreate blocks on Wait, and the method
            // always returns 1, as do the other delete helpers below.
            await database.DropTableAsync<_Typescoaching>();
            database.CreateTableAsync<_Typescoaching>().Wait();
            return 1;
        }

        #endregion

        #region Class Article

        public async Task<int> deleteAllArticleCoaching()
        {

            await database.DropTableAsync<_Article>();
            database.CreateTableAsync<_Article>().Wait();
            return 1;
        }
        #endregion


        #region Class Abonnement
        public async Task<int> deleteAbonnement()
        {
            await database.DropTableAsync<ListeAbonnement>();
            database.CreateTableAsync<ListeAbonnement>().Wait();
            return 1;
        }


        #endregion

        #region Class Notifications
        public async Task<int> saveNotifAsync(_Notification notif)
        {


            try
            {
                // There is no update fallback here: a failed insert, such as one on an id already
                // stored, returns 0 and leaves the stored row unchanged.
                return await database.InsertAsync(notif);
            }
            catch
            {
                return 0;
            }
        }
        public async Task<int> saveAllNotificationAsync(ListNotifications listNotifs)
        {
            try
            {
                return await database.InsertAllAsync(listNotifs._Notifications);
            }
            catch
            {
                return await database.InsertAllAsync(listNotifs._Notifications, "OR REPLACE");
            }
        }
        public async Task<int> updateNotifAsync(_Notification notif)
        {
            try
            {
                return await database.UpdateAsync(notif);
            }
            catch
            {
                return 0;
            }
        }

        public Task<List<_Notification>> listeNotifAsync()
        {
            return database.Table<_Notification>().ToListAsync();
        }

        public Task<int> nbrNotificaiton()
        {
            // Counts notifications whose status is false, which is the value UpdateBDD gives every
            // fetched one.
            return database.Table<_Notification>().Where(N => N.status.Equals(false)).CountAsync();
        }

        public async Task<int> deleteAllNotif()
        {
            await database.DropTableAsync<_Notification>();
            database.CreateTableAsync<_Notification>().Wait();
            return 1;
        }

        #endregion

        #region Class Actualites
        public async Task<int> saveActusAsync(_Actualite actus)
        {
            try
            {
                return await database.InsertAsync(actus);
            }
            catch
            {
                // A failed insert becomes an update, and updateActusAsync returns 0 if that fails
                // too.
                return await updateActusAsync(actus);
            }
        }
        public async Task<int> saveinsertAllActusAsync(ListActualites actuslist)
        {
            try
            {
                return await database.InsertAllAsync(actuslist._Actualites);
            }
            catch
            {
                return await database.InsertAllAsync(actuslist._Actualites, "OR REPLACE");
            }
        }

        public async Task<int> updateActusAsync(_Actualite actus)
        {
            try
            {
                return await database.UpdateAsync(actus);
            }
            catch
            {
                return 0;
            }
        }

        public Task<List<_Actualite>> listeActusAsync()
        {
            return database.Table<_Actualite>().ToListAsync();
        }

        public Task<int> nbrActus()
        {
            return database.Table<_Actualite>().CountAsync();
        }

        public async Task<int> deleteAllActus()
        {
            await database.DropTableAsync<_Actualite>();
            database.CreateTableAsync<_Actualite>().Wait();
            return 1;
        }

        #endregion

        /// <summary>
        /// Resets only the login and language tables, dropping both before recreating them, and
        /// leaves the cached content tables as they are.
        /// </summary>
        public async Task<int> deletteAllTableRaldaTro()
        {
            await database.DropTableAsync<_Login>();
            await database.DropTableAsync<_Langue>();
            database.CreateTableAsync<_Login>().Wait();
            database.CreateTableAsync<_Langue>().Wait();
            return 1;
        }
    }
}
