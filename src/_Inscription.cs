/*
 * Sign-up payload with a login name, email, first and last name, a password and its confirmation,
 * all as strings.
 */
namespace PririNia
{
    public class _Inscription
    {
        public string identifiant { get; set; }
        public string adresse_email { get; set; }
        public string prenom { get; set; }
        public string nom { get; set; }
        public string mot_de_passe { get; set; }
        public string confirme_mot_de_passe { get; set; }
    }

}
