/*
 * Forwards a registration to the web service. It turns the connection-failure marker into the text
 * "null" and passes any other reply through unchanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class InscriptionSA
    {
        public async Task<string> getInscrption(_Inscription inscription)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string result = await echanges_donnees.getInscription(inscription);

            if (result.Contains("Erreur_connexion"))
            {
                return "null";
            }
            else
            {
                return result;
            }


        }
    }
}
