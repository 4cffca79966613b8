/*
 * Shapes for the subscription list read from the web service. Abonnements wraps a liste_abonnement
 * array, and each ListeAbonnement entry carries one subscription level's names, descriptions and
 * the btn_ fields of its payment button. ListeAbonnement is also a table in the local store, where
 * it declares no primary key.
 */
using System.Collections.Generic;

namespace PririNia
{
    public class ListeAbonnement
    {
        public string abonnement_niveau { get; set; }
        public string abonnement_nom { get; set; }
        public string abonnement_courte_description { get; set; }
        public string abonnement_description_longue { get; set; }
        public string abonnement_bouton_id { get; set; }
        public string btn_cmd { get; set; }
        public string btn_charset { get; set; }
        public string btn_bn { get; set; }
        public string btn_business { get; set; }
        public string btn_amount { get; set; }
        public string btn_currency { get; set; }
        public string btn_item_number { get; set; }
        public string btn_item_name { get; set; }
        public string btn__url_pay { get; set; }
        public string btn_trial_billing_amount__a1 { get; set; }
        public string btn_trial_billing_cycle__p1 { get; set; }
        public string btn_trial_billing_cycle_term__t1 { get; set; }
        /// <summary>
        /// btn_billing_cycle_amount__a3 is the only field that is not a string, so its JSON value
        /// must convert to a double.
        /// </summary>
        public double btn_billing_cycle_amount__a3 { get; set; }
        public string btn_billing_cycle__p3 { get; set; }
        public string btn_billing_cycle__t3 { get; set; }
        public string btn_billing_reattempt1__sra { get; set; }
        public string btn_billing_reattempt1__src { get; set; }
        public string btn_billing_reattempt1__srt { get; set; }
        public string btn_no_shipping { get; set; }
        public string btn_notify_url { get; set; }
        public string btn_return { get; set; }
        public string btn_cancel_return { get; set; }
        public string btn_custom { get; set; }
        public string btn_image_url { get; set; }
    }

    public class Abonnements
    {
        public List<ListeAbonnement> liste_abonnement { get; set; }
    }

}
