using System;
using System.Linq;
using System.Threading.Tasks;

namespace PririNia
{
    public class IntroSA
    {

        /// <summary>
        /// pm recupere la video à voir sur l'originaliré de l'application
        /// </summary>
        /// <returns></returns>
        public async Task<_Video> getVideoYoutube()
        {
            var echanges_donnees = new RecupererFluxDonneesBDL();
            string video = await echanges_donnees.getVideo();
            // On "Erreur_connexion" this returns a null reference, not the string "null" that the
            // login, contact and signup services return.
            if (video.Contains("Erreur_connexion"))
            {
                return null;
            }
            else
            {
                return WScontroller_.DeserializeVideo(video);
            }

        }
    }
}
