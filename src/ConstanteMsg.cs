/*
 * Holds the user-facing message strings in French or English, plus a mapping from a category id to
 * an icon file name. Each message is picked from App.langueAPP when the Constants type is
 * initialized. A message therefore keeps the language that was set then, and changing
 * App.langueAPP later does not update it.
 */
using System;
using Newtonsoft.Json;
namespace PririNia
{
    public static class Constants
    {
        /// <summary>
        /// Static field initializers run once, when the type is initialized, not on every read.
        /// This comparison is exact, so only the value "FR" gives French. UrlManager uses
        /// Contains("FR"), which is looser.
        /// </summary>
        public static string MsgverifLoginPassword = App.langueAPP == "FR"? "Veuillez verifier votre login et password" : "Please check your login and password" ;
        public static string Paypal_ID = "YOUR_PAYPAL_MERCHANT_ID";
        public static string MsgremplirChampvide = App.langueAPP == "FR"? "Veuillez remplir les champs vides" : "Please fill in the empty fields" ;
        public static string MsgadresseEmailExiste = App.langueAPP == "FR"? "L'adresse  email que vous avez entrée existe déjà" : "The email address you have entered already exists" ;
        public static string MsgnoidentiquePass = App.langueAPP == "FR"? "Le mot de passe que vous avez entrée n'est pas identique" : "The password you entered is not the same" ;
        public static string MsgadresseEmailinvalid = App.langueAPP == "FR"? "Veuillez entrer une adresse email valide" : "Please enter a valid email address" ;
        public static string MsgAlertLogout = App.langueAPP == "FR"? "Êtes-vous sûr(e) de vouloir vous déconnecter ?" : "Are you sure you want to disconnect" ;
        public static string MsgsuccessInscr = App.langueAPP == "FR" ? "Félicitation, votre inscription est enregistrée, vous aurez accès au service PririNia aussitôt celle ci validée par votre email" : "Congratulations, your registration is registered, you will have access to the service PririNia as soon as it validated by your email";
        public static string Msg_Aucunresultat = App.langueAPP == "FR"? "Aucun résultat" : "No result" ;
        public static string Msgoffline = App.langueAPP == "FR"? "Vous êtes en mode offline, vous ne pouvez pas effectuer cette action" : "You are in offline mode, you can not perform this action" ;
        public static string MsgContactsuccess = App.langueAPP == "FR"? "Message envoyé" : "Message sent" ;
        public static string MsgResetPasswordSuccee = App.langueAPP == "FR"? "Félicitations ! Vous venez de réinitialiser avec succès le mot de passe" : "Congratulations! You have successfully reset the password" ;
        public static string MsguserEmailno_associer = App.langueAPP == "FR"? "Aucun utilisateur associé à l’adresse email" : "No user associated with the email address"; 
        public static string MsgSucceAbonnement = App.langueAPP == "FR"? "Paiement réussi" : "Payment successful"; 
        public static string MsgErrorAbonnement = App.langueAPP == "FR"? "Erreur de paiement" : "Payment error"; 
        public static string Msginfos_abonnesdeja = App.langueAPP == "FR"? "Vous êtes déjà abonné" : "Already subscribed"; 
        public static string Msginfos_abonnesGratuit = App.langueAPP == "FR"? "Veuillez cliquer sur S'abonner" : "Please click Subscribe"; 
        public static string Msginfos_expirerCompte = App.langueAPP == "FR" ? "Votre compte a expiré . SVP renouveler votre compte en cliquant sur S'abonner" : "Your account has expired. Please renew your account by clicking Subscribe";

    }
    /// <summary>
    /// Maps a coaching category id string to the image file name used for that category.
    /// </summary>
    public static class ConstatcatCosh
    {
        /// <summary>
        /// Checks run in order and match substrings, so the first id fragment found wins. For
        /// example, "117" matches "17" and gives the bodycare icon, and "1718" also gives bodycare
        /// because "17" is tested before "18". Any id containing none of 17, 18, 19 or 20,
        /// including an empty string, falls through to the materiels icon.
        /// </summary>
        public static String choixCat(String idCat)
        {
            if (idCat.Contains("17"))
            {
                return "type_bodycare.png";
            }
            if (idCat.Contains("18"))
            {
                return "type_conseil_voyage.png";
            }
            if (idCat.Contains("19"))
            {
                return "type_preparation.png";
            }
            if (idCat.Contains("20"))
            {
                return "type_stat.png";
            }
            else
            {
                return "type_materiels.png";
            }
        }
    }
}
