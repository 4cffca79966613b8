using System;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class ContactSA
    {
        /// <summary>
        /// cette methode est la métier pour envoyer une demande de contact
        /// </summary>
        /// <returns></returns>
        public async Task<string> getContact(_ContactWS contact)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string listsinformations = await echanges_donnees.getContact(contact);
            // A transport exception comes back as "Erreur_connexion" and is reported as the string
            // "null"; any other response text is returned unchanged.
            if (listsinformations.Contains("Erreur_connexion"))
            {
                return "null";
            }
            else
            {
                return listsinformations;
            }
        }
    }
}
