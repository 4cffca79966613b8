/*
 * Makes the app's calls to the web service. GET requests go through WScontroller_.GetJson with
 * addresses from UrlManager, and JSON POST requests are built here with HttpClient. Each method
 * returns the reply body as a string and swallows exceptions: GET methods then return null, and
 * POST methods return the marker "Erreur_connexion", which callers search for. POST methods also
 * return null when the status code is not a success. No state is shared between calls.
 */
using System;
using System.Text;
using System.Threading.Tasks;

namespace PririNia
{
    public class RecupererFluxDonneesBDL
    {
        /// <summary>
        /// récuperer la video d'intro
        /// </summary>
        /// <returns></returns>
        public async Task<string> getVideo()
        {
            // Null here means the request threw. The caller receives no exception and no cause.
            try
            {
                return await WScontroller_.GetJson(UrlManager.urlVideo_intro());

            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// recuperer les articles/blogs
        /// </summary>
        /// <returns></returns>
        public async Task<string> getArticles()
        {
            try
            {
                // Same pattern as getVideo, using the articles address.
                return await WScontroller_.GetJson(UrlManager.getUrlArticles());

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// recupere les type de séances
        /// </summary>
        /// <returns></returns>
        public async Task<string> getCoachType()
        {
            try
            {
                // The raw list text returned here is wrapped into an object by TypescoachingSa
                // before it is deserialised.
                return await WScontroller_.GetJson(UrlManager.getUrlCoachingType());

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// recupere les notifications
        /// </summary>
        /// <returns></returns>
        public async Task<string> getNotifications()
        {
            try
            {
                // NotificationsSA wraps this text in braces before deserialising it, so the reply
                // must be a bare list.
                return await WScontroller_.GetJson(UrlManager.getUrlNotifications());

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// cette methode permet de recupperer les actualités
        /// </summary>
        /// <returns></returns>
        public async Task<string> getActus()
        {
            try
            {
                // The news text is returned as received, or null if the call threw.
                return await WScontroller_.GetJson(UrlManager.getUrlActuslist());

            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// cette methode verifiie si le payement est effectuer
        /// </summary>
        /// <param name="payement"></param>
        /// <returns></returns>
        public async Task<string> getValidePayement(_Payement payement)
        {
            try
            {
                // Each call creates its own HttpClient, which is disposed when the using block
                // ends.
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // string.Format with an empty argument fills any {0} placeholder in the
                    // configured address with nothing. An address without placeholders is used
                    // unchanged.
                    var url = new Uri(string.Format(UrlManager.urlAbonnementPayement(), string.Empty));

                    // The payment object is serialised with Newtonsoft.Json into a UTF-8 body with
                    // content type application/json.
                    var prospectContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(payement), Encoding.UTF8, "application/json");
                    string contents = null;
                    var result = await httpClient.PostAsync(url, prospectContent);
                    // A non-success status leaves contents null. PayementSA treats that the same
                    // as a connection failure.
                    if (result.IsSuccessStatusCode)
                    {
                        var req = result.Content;

                        // The body is read by blocking on .Result after PostAsync has already
                        // completed.
                        contents = req.ReadAsStringAsync().Result;
                    }
                    return contents;

                }
            }
            catch (Exception ex)
            {
                // The marker string is returned in place of the exception, and callers test for it
                // with Contains.
                return "Erreur_connexion";
            }

        }


        /// <summary>
        /// Cette methode permet de faire l'inscription de l'utilartur
        /// </summary>
        /// <param name="inscription"></param>
        /// <returns></returns>
        public async Task<string> getInscription(_Inscription inscription)
        {
            try
            {
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    var url = new Uri(string.Format(UrlManager.urlInscription(), string.Empty));

                    // The body is built as in the payment call, but from the registration object.
                    var prospectContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(inscription), Encoding.UTF8, "application/json");
                    string contents = null;
                    var result = await httpClient.PostAsync(url, prospectContent);
                    if (result.IsSuccessStatusCode)
                    {
                        var req = result.Content;

                        contents = req.ReadAsStringAsync().Result;
                    }
                    return contents;

                }
            }
            catch (Exception ex)
            {
                // InscriptionSA maps this marker to the text "null".
                return "Erreur_connexion";
            }
        }

        /// <summary>
        /// cette methode fait la connexio nde l'utilisateur
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public async Task<string> getLogin(_LoginWS login)
        {
            try
            {
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // AuthentificationSA checks the body returned from this address for "error"
                    // and, if the word is absent, deserialises it as the user's details.
                    var url = new Uri(string.Format(UrlManager.urlLoginApp(), string.Empty));

                    var prospectContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(login), Encoding.UTF8, "application/json");
                    string contents = null;
                    var result = await httpClient.PostAsync(url, prospectContent);
                    if (result.IsSuccessStatusCode)
                    {
                        var req = result.Content;

                        contents = req.ReadAsStringAsync().Result;
                    }
                    return contents;
                }

            }
            catch (Exception ex)
            {
                // On any exception, the caller sees this marker instead of a body.
                return "Erreur_connexion";
            }

        }

        public async Task<string> getInfosUserUpdate(string userId)
        {
            try
            {
                // The id is appended straight onto the address with no separator, so an address B
                // and id 42 give B42.
                return await WScontroller_.GetJson(UrlManager.urlInfosuser() + userId);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        public async Task<string> getResetPassword(_Resetpassword reset)
        {
            try
            {
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // The reset request is posted like the login, to its own address.
                    var url = new Uri(string.Format(UrlManager.getUrlResetPassword(), string.Empty));

                    var prospectContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(reset), Encoding.UTF8, "application/json");
                    string contents = null;
                    var result = await httpClient.PostAsync(url, prospectContent);
                    if (result.IsSuccessStatusCode)
                    {
                        var req = result.Content;

                        contents = req.ReadAsStringAsync().Result;
                    }
                    return contents;
                }

            }
            catch (Exception ex)
            {
                // AuthentificationSA.getResetPassword maps this marker to the text "null".
                return "Erreur_connexion";
            }
        }

        public async Task<string> getContact(_ContactWS contact)
        {
            try
            {
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // The contact request is serialised and posted the same way as the other POST
                    // calls.
                    var url = new Uri(string.Format(UrlManager.UrlContact(), string.Empty));

                    var prospectContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(contact), Encoding.UTF8, "application/json");
                    string contents = null;
                    var result = await httpClient.PostAsync(url, prospectContent);
                    if (result.IsSuccessStatusCode)
                    {
                        var req = result.Content;

                        contents = req.ReadAsStringAsync().Result;
                    }
                    return contents;

                }
            }
            catch (Exception ex)
            {
                // ContactSA maps this marker to the text "null".
                return "Erreur_connexion";
            }
        }

        public async Task<string> getAbonnement()
        {
            try
            {
                // Subscriptions use the GET helper, so a failure yields null rather than the
                // marker.
                return await WScontroller_.GetJson(UrlManager.UrlAbonnement());
            }
            catch (Exception e)
            {
                return null;
            }
        }


    }
}
