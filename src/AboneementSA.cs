/*
 * Downloads the subscription feed, deserializes it with WScontroller_.DeserializeAbonnements and
 * writes entries to App.Database. The flag is cleared after the first save, so only the first list
 * entry is stored.
 */
using System;
using System.Threading.Tasks;

namespace PririNia
{
    
	public class AboneementSA
	{
		public AboneementSA()
		{

		}
		public async Task getlistAbonnement()
		{
			// Any exception, including one from a null list, is swallowed, so the returned task
			// always completes without an error.
			try
			{
				RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
				string abonnements = await getDataBdl.getAbonnement();
				Abonnements listAbonnements = WScontroller_.DeserializeAbonnements(abonnements);
				bool notfirst = true;
               
				foreach (var item in listAbonnements.liste_abonnement)
				{
					if (notfirst)
					{
						await App.Database.saveAbonnementAsync(item);
						notfirst = false;

					}
				}

			}
			catch { }
		}
	}
}
