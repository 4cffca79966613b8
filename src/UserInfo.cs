/*
 * Local row for the signed-in user's profile, filled from the web service's user_info object.
 * user_id is the primary key, and saveInfosUserAsync keeps a single row by recreating the table
 * before each insert.
 */
using SQLite;

namespace PririNia
{
    public class UserInfo
    {
        [PrimaryKey]
        public int user_id { get; set; }
        public string user_prenom { get; set; }
        public string user_nom { get; set; }
        public string user_mail { get; set; }
        public int message_id { get; set; }
        public int messages_unread { get; set; }
        public int notifications_unread { get; set; }
        public string photo_url { get; set; }
        public string nonce { get; set; }
        public string niveau_abonnement_id { get; set; }
        public string niveau_abonnement_nom { get; set; }
        public string txn_id { get; set; }
        public string date_inscription { get; set; }
        public string date_expiration_compte { get; set; }
        public string etat_activation_compte { get; set; }

    }
}
