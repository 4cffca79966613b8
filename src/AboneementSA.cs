using System;
using System.Threading.Tasks;

namespace PririNia
{
    
	public class AboneementSA
	{
		public AboneementSA()
		{

		}
		/// <summary>
		/// Saves only the first subscription in the list. Any fetch, parse or save failure is
		/// swallowed.
		/// </summary>
		public async Task getlistAbonnement()
		{
			try
			{
				RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
				string actus = await getDataBdl.getAbonnement();
				Abonnements aa = WScontroller_.DeserializeAbonnements(actus);
				bool notfirst = true;
               
				foreach (var item in aa.liste_abonnement)
				{
					// notfirst becomes false after the first save, so later items are skipped.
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
