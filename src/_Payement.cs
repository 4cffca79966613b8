/*
 * Payment record with the buyer's details, IP address, subscription level, transaction and
 * subscription ids, reference, amount, status and method, all held as strings.
 */
namespace PririNia
{
    public class _Payement
    {
        public string mail { get; set; }
        public string prenom { get; set; }
        public string nom { get; set; }
        public string adresse_ip { get; set; }
        public string wp_user_ID { get; set; }
        public string membership_level { get; set; }
        public string txn_id { get; set; }
        public string subscr_id { get; set; }
        public string reference { get; set; }
        public string payment_amount { get; set; }
        public string status { get; set; }
        public string phone_method { get; set; }
    }
}
