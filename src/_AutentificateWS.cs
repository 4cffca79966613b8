/*
 * Shape of the web service's authentication reply, with the user's details under info_utilisateur.
 * Every field is a string except roles, which is a list of strings, and subscr_id, which is typed
 * object so any JSON value deserializes.
 */
using System.Collections.Generic;

namespace PririNia
{
    public class _AutentificateWS
    {
        public  InfoUtilisateur info_utilisateur { get; set; }
    }

    public class InfoUtilisateur
    {
        public string ID { get; set; }
        public string identifiant { get; set; }
        public string email { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string photo { get; set; }
        public string niveau_abonnement_id { get; set; }
        public string niveau_abonnement_nom { get; set; }
        public string txn_id { get; set; }
        public object subscr_id { get; set; }
        public List<string> roles { get; set; }
        public string date_inscription { get; set; }
        public string date_expiration_compte { get; set; }
        public string etat_activation_compte { get; set; }
        public string etat_connexion { get; set; }
    }

}
