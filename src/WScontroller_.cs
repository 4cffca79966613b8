/*
 * Static helpers for talking to the web service. GetJson downloads a URL's body as text, Connected
 * probes the service's connection URL, and the Deserialize methods turn JSON text into the wrapper
 * types with Json.NET. Callers fetch with GetJson, check the result, then pass the text to the
 * matching Deserialize method.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PririNia
{
    public static class WScontroller_
    {
        static HttpClient client;

        public static async Task<string> GetJson(string url)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Awaits the request, so the calling thread stays free; a fresh HttpClient is
                    // made and disposed for each call.
                    var reponse = await httpClient.GetAsync(new Uri(url));
                    // There are three outcomes: the body on a success status, null on any other
                    // status, and "Erreur_connexion" when the request throws, including on a
                    // malformed URL.
                    string json = null;
                    if (reponse.IsSuccessStatusCode)
                    {
                        json = await reponse.Content.ReadAsStringAsync();


                    }
                    return json;

                }
            }
            catch (Exception ex)
            {
                return "Erreur_connexion";
            }

        } //END GetJSon

        public static async Task<bool> Connected()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var reponse = await httpClient.GetAsync(new Uri(UrlManager.urlConnected()));

                    if (reponse.IsSuccessStatusCode)
                    {

                        var json = await reponse.Content.ReadAsStringAsync();
                    }
                    // Returns true once any response arrives, whatever its status code; only a
                    // thrown exception, such as having no network, gives false.
                    return true;

                }
            }
            catch
            {
                return false;
            }

        }


        public static ListArticles DeserializeArticles(String jsonString)
        {

            // JSON property names must match the wrapper's, for example a top-level _Articles
            // array for ListArticles, and a null input throws.
            return JsonConvert.DeserializeObject<ListArticles>(jsonString);
        }

        public static ListTypescoachings DeserializeTypeCoash(String jsonString)
        {

            return JsonConvert.DeserializeObject<ListTypescoachings>(jsonString);
        }

        public static ListNotifications DeserializeNotifications(String jsonString)
        {

            return JsonConvert.DeserializeObject<ListNotifications>(jsonString);
        }

        public static ListActualites DeserializeActus(String jsonString)
        {

            return JsonConvert.DeserializeObject<ListActualites>(jsonString);
        }

        public static _Video DeserializeVideo(String jsonString)
        {

            return JsonConvert.DeserializeObject<_Video>(jsonString);
        }


        public static _AutentificateWS DeserializeAuthen(String jsonString)
        {

            return JsonConvert.DeserializeObject<_AutentificateWS>(jsonString);
        }

        public static _InfouserWS DeserializeInfosuser(String jsonString)
        {

            return JsonConvert.DeserializeObject<_InfouserWS>(jsonString);
        }

        public static Abonnements DeserializeAbonnements(String jsonString)
        {

            return JsonConvert.DeserializeObject<Abonnements>(jsonString);
        }
    } //END class controler



} //END class NameSpace
