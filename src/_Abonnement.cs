/*
 * Subscription record stored under a string id as its SQLite primary key, with the amount kept as
 * text.
 */
using SQLite;

namespace PririNia
{
    public class _Abonnement
    {
        [PrimaryKey]
        public string id { get; set; }
        public string typeAbonnement { get; set; }
        public string descr { get; set; }
        public string libelle { get; set; }
        public string montant { get; set; }

    }
}
