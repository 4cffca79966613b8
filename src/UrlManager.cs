/*
 * Builds every URL the app opens or posts to. The paths start from one base address, and
 * App.langueAPP chooses between French and English versions. Bundled HTML pages for login and
 * offline mode load from android_asset on Android. On other platforms they load from a folder
 * returned by the IBaseUrl dependency service. Some methods await the stored user from
 * App.Database to add its session or id to the URL. Other URLs expect the caller to add a value,
 * or they clean up URLs received from the server.
 */
using System;
using Xamarin.Forms;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
namespace PririNia
{
    public static class UrlManager
    {
        /// <summary>
        /// Every remote URL is built from this value, so changing it changes all of them.
        /// </summary>
        public static String baseUrl = @"https://portal.example";
        public static String getUrlLogin()
        {
            // Contains("FR") means any language value containing "FR" selects French, and every
            // other value selects English.
            if(App.langueAPP.Contains("FR"))
            {
                // Non-Android platforms need an IBaseUrl implementation registered with
                // DependencyService. Path.Combine joins its folder with the page's relative path.
                if (Device.RuntimePlatform != Device.Android)
                {
                    string basePath = DependencyService.Get<IBaseUrl>().Get();

                    return Path.Combine(basePath, "Content/loginfr.htm");
                }
                return "file:///android_asset/Content/loginfr.htm";
            }
            else
            {
                if (Device.RuntimePlatform != Device.Android)
                {
                    string basePath = DependencyService.Get<IBaseUrl>().Get();

                    return Path.Combine(basePath, "Content/Loginen.htm");
                }
                return "file:///android_asset/Content/Loginen.htm";
            }
        }
        public static string getUrlResetPassword()
        {
            return baseUrl + "/ws/ws-reset-password/";
        }

        public static String getUrlCoachingType()
        {
            if (App.langueAPP.Contains("FR"))
            {
            return baseUrl + "/les-types-de-coaching/";
            }
            else
            {
                return baseUrl + "/en/coaching-type-for-mobile/";
            }
        }

        public static String getUrlArticles()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/list-coaching/";
            }
            else
            {
                return baseUrl + "/en/coaching-list-for-mobile/";
            }
        }
        public static String getUrlActuslist()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/actualites-pour-le-mobile/";
            }
            else
            {
                return baseUrl + "/en/news-for-mobile/";
            }
        }
        public static String UrlAbonnement()
        {
            if (App.langueAPP.Contains("FR"))
            {
                // The query string is fixed text, so only the langue value differs between the two
                // branches.
                return baseUrl + "/ws/ws-liste-des-abonnements/?langue=fr&ip_user=192.168.1.1";
            }
            else
            {
                return baseUrl + "/ws/ws-liste-des-abonnements/?langue=en&ip_user=192.168.1.1";
            }
        }
        public static String UrlMonProfil()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/mon-profile/?mob";
            }
            else
            {
                return baseUrl + "/en/my-profile/?mob";
            }
        }
        public static String UrlContact()
        {
            return baseUrl + "/ws/ws-contact/";
        }
        public static String UrlQRMessage()
        {
            return baseUrl + "/messages/?mob";
        }
        public static string getUrlNotifications()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/notification-mobile/";
            }
            else
            {
                return baseUrl + "/en/mobile-notification/";
            }
        }

        public static String UrlImage(String url)
        {
            return url.Replace("\\", "");
        }
        public static String UrlCoashArticle(String url)
        {
            return url.Replace("\\", "").Replace("http://","https://");
        }

        public static String UrlVideo(String url)
        {
            // Any exception, including the one Replace throws for a null url, makes the method
            // return an empty string.
            try
            {
                return url.Replace("\\", "");
            }
            catch(Exception ex)
            {
                return "";
            }
        }
        public static string urlVideo_intro()
        {
            return baseUrl+"/mgc-options/";
        }
        public static String urlRecuperartionDonne()
        {
            return baseUrl + "/get-notifications-number/";
        }
        public static String urlRecupmsgQR(string idmsg)
        {
            // idmsg must be an integer string or int.Parse throws. "0" gives the new-message page.
            // Any other number gives a view-message URL with that value as fep_id.
            if(int.Parse(idmsg)==0)
            {
                if (App.langueAPP.Contains("FR"))
                {
                    return baseUrl + "/messages/?fepaction=newmessage&mob";
                }
                else
                {
                    return baseUrl + "/en/message/?fepaction=newmessage&mob";
                }
            }
            else
            {
                if (App.langueAPP.Contains("FR"))
                {
                    return baseUrl + "/messages/?fepaction=viewmessage&fep_id="+idmsg+"&mob";
                }
                else
                {
                    return baseUrl + "/en/message/?fepaction=viewmessage&fep_id=" + idmsg + "&mob";
                }
            }
        }
        public static String urlConnected()
        {
            // Returns the same address as getUrlCoachingType, so the two change together.
            return getUrlCoachingType();
        }
        public static String urlLogout(string idSesssion)
        {
            return baseUrl + "/wp-login.php?action=logout&_wpnonce="+idSesssion;
        }
        public static String urlResultatLogout()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/";
            }
            else
            {
                return baseUrl + "/en/home-en/";
            }
        }
        /// <summary>
        /// Unlike the overload above, this reads the nonce from the session field of the stored
        /// user. It therefore depends on a user having been saved in the local database first.
        /// </summary>
        public static async Task<string> urlLogout()
        {
            _Login udata = await App.Database.getUser();
            return baseUrl + "/wp-login.php?action=logout&_wpnonce=" + udata.session;
        }
        public static string urLogin()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/connexion/?mob";
            }
            else
            {
                return baseUrl + "/en/log-in/?mob";
            }
        }
        public static string urlLoginApp()
        {
            return baseUrl + "/ws/ws-connexion-fo-by-post/";
        }
        /// <summary>
        /// modifier mon mdp ou email ou photo de profile 
        /// </summary>
        /// <returns>The info.</returns>
        public static string urlInfosuser()
        {
            // Ends with "user_id=", so the caller must add the user id.
            return baseUrl + "/ws/ws-update-info-user/?user_id=";
        }
        public static string urlPassoublier()
        {
            if (App.langueAPP.Contains("FR"))
            {
                return baseUrl + "/connexion/password-reset/?mob";

            }
            else
            {
                return baseUrl + "/en/log-in/forgot-your-password/?mob";
            }
        }
        public static string urlInscription()
        {
            return baseUrl + "/ws/ws-inscription/";
        }
        /// <summary>
        /// Uses the Lang argument instead of App.langueAPP, so the page for the target language can
        /// be built before the app language changes.
        /// </summary>
        public static string urlChangeLangue(string Lang)
        {
            if (Lang.Contains("FR"))
            {
                return baseUrl+"?mob";
            }
            else
            {
                return baseUrl+"/en/home-en/?mob";
            }
        }
        public static string urlOffline()
        {
            if (App.langueAPP.Contains("FR"))
            {
                if (Device.RuntimePlatform != Device.Android)
                {
                    string basePath = DependencyService.Get<IBaseUrl>().Get();

                    return Path.Combine(basePath, "Content/mode_offline_fr.html");
                }
                return "file:///android_asset/Content/mode_offline_fr.html";
            }
            else
            {
                if (Device.RuntimePlatform != Device.Android)
                {
                    string basePath = DependencyService.Get<IBaseUrl>().Get();

                    return Path.Combine(basePath, "Content/mode_offline_ang.html");
                }
                return "file:///android_asset/Content/mode_offline_ang.html";
            }

        }
        public static string urlAbonnementPayement()
        {
            return baseUrl + "/ws-mobile-sauvegarde-paiement-paypal/";
        }
        public static string urlDeconnectionAuto()
        {
            return baseUrl + "/ws-deconnexion";
        }
        /// <summary>
        /// Builds the address from the stored user's id, so a user must already be saved in the
        /// local database.
        /// </summary>
        public static async Task<string> urlConnectionAuto()
        {
            _Login udata = await App.Database.getUser();
            return baseUrl + "/ws-connexion-by-get/?id_user="+ udata.id;
        }
    }
}
