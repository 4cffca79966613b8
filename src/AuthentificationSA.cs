/*
 * Sends login details to the web service through RecupererFluxDonneesBDL, sorts its text reply
 * into three outcomes, and on success saves a connected user record through App.Database. The same
 * class forwards password reset requests and refreshes stored user details. Each method makes its
 * own RecupererFluxDonneesBDL and depends on the "Erreur_connexion" marker that the POST calls
 * return when they throw.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class AuthentificationSA
    {
        /// <summary>
        /// cette méthode envoi ver le webservice les infos de connexion et renvoi les la reponse du webservice
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public async Task<string> getLogin(_LoginWS login)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string result = await echanges_donnees.getLogin(login);

            // The failure marker becomes the four-letter text "null", not a null reference, so
            // callers must compare strings.
            if (result.Contains("Erreur_connexion"))
            {
                return "null";
            }
            // A reply containing "error" is returned unchanged, and nothing is saved locally.
            if (result.Contains("error"))
            {
                return result;
            }
            else
            {
                // Only a reply with neither marker is deserialised. The session starts empty and
                // connected is set to true.
                var infosuser = WScontroller_.DeserializeAuthen(result).info_utilisateur;

                var login_ = new _Login()
                {
                    id = infosuser.ID,
                    nom = infosuser.nom,
                    prenom = infosuser.prenom,
                    session = "",
                    connected = true
                };

                await App.Database.saveLoginAsync(login_);
            }

            return result;
        }

        /// <summary>
        /// utilisé lors de la recupèartion du mlot de passe
        /// </summary>
        /// <param name="resetPass"></param>
        /// <returns></returns>
        public async Task<string> getResetPassword(_Resetpassword resetPass)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string result = await echanges_donnees.getResetPassword(resetPass);

            if (result.Contains("Erreur_connexion"))
            {
                return "null";
            }
            else
            {
                return result;
            }

        }
        public async Task getInfosUserUpdate(string user_id)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            // The raw user-info JSON is deserialised and only its user_info part is saved. No
            // marker check is made here.
            var infosuser = WScontroller_.DeserializeInfosuser(await echanges_donnees.getInfosUserUpdate(user_id)).user_info;
            await App.Database.saveInfosUserAsync(infosuser);

        }
    }
}
