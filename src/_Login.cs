/*
 * Local login row keyed by a string id. userConnect treats any stored row as a signed-in user, and
 * saveInfosUserAsync copies profile data into it, with ids and counts kept as text.
 */
using SQLite;

namespace PririNia
{
    public class _Login
    {
        [PrimaryKey]
        public string id { get; set; }
        public string iduser { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string email { get; set; }
        public string img { get; set; }
        public string session { get; set; }
        public string etat_activation_compte { get; set; }
        public string message_id { get; set; }
        public string nbrmsg { get; set; }
        public string nbrnotif { get; set; }
        public bool connected { get; set; }


    }
}
