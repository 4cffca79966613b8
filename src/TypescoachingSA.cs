/*
 * Fetches the coaching types as a raw list, wraps it in an object with a _Typescoachings property,
 * deserialises it, saves it locally and returns the list. It returns null when the reply carries
 * the connection-failure marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class TypescoachingSa
    {
        /// <summary>
        /// cette méthode es tmétier pour récuperepérer la liste des offfres en categorie de séance
        /// </summary>
        /// <returns></returns>
        public async Task<List<_Typescoaching>> getlistCoachType()
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string listCoachType = await echanges_donnees.getCoachType();
            listCoachType = "{'_Typescoachings':" + listCoachType + "}";
            // Wrapping keeps any marker inside the string, so this check still matches after the
            // concatenation.
            if (listCoachType.Contains("Erreur_connexion"))
            {
                return null;
            }
            else
            {
                var listscoachtype = WScontroller_.DeserializeTypeCoash(listCoachType);
                // The whole wrapped object is saved before its list is returned to the caller.
                await App.Database.saveAllTypescoachingAsync(listscoachtype);
                return listscoachtype._Typescoachings;
            }

        }
    }
}
