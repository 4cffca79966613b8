/*
 * Credentials sent to the web service: a login name and a password.
 */
namespace PririNia
{
    public class _LoginWS
    {
        public string identifiant { get; set; }
        public string mot_de_passe { get; set; }
    }
}
