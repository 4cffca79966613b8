using System;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class PayementSA
    {
        /// <summary>
        /// cette methode envoie le payement au webservice pour validation
        /// </summary>
        /// <param name="payement"></param>
        /// <returns></returns>
        public async Task<string> getPayement(_Payement payement)
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            var resul = await echanges_donnees.getValidePayement(payement);

            // A non-success status (null content), an empty body or a transport exception all give
            // null; any other body counts as "valide" whatever it says.
            if (string.IsNullOrEmpty(resul) || resul.Contains("Erreur_connexion"))
            {
                return null;
            }
            else
            {
                return "valide";
            }
        }
    }
}
