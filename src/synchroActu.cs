using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PririNia
{
    public class ActusSA
    {
		public async Task getlistActus()
		{
            RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
            string actus = await getDataBdl.getActus();
            // Wraps the raw array under "_Actualites" so it deserializes into ListActualites.
            // Json.NET accepts the single quotes.
            actus = "{'_Actualites':" + actus + "}";
            ListActualites aa = WScontroller_.DeserializeActus(actus);
            await App.Database.saveinsertAllActusAsync(aa);
		}
       
           
    }
}

namespace PririNia
{
    public class ArticlesSa
    {
		public async Task<List<_Article>> getlistArticles()
		{
                RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
                string actus = await getDataBdl.getArticles();
                // Same wrapping, under "_Articles", to fit ListArticles.
                actus = "{'_Articles':" + actus + "}";
                return WScontroller_.DeserializeArticles(actus)._Articles;

		}
		/// <summary>
		/// Fetches articles and saves them all. Exceptions reach the caller.
		/// </summary>
		public async Task getlistInsertArticles()
		{

            RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
            string actus = await getDataBdl.getArticles();
            actus = "{'_Articles':" + actus + "}";
            ListArticles aa = WScontroller_.DeserializeArticles(actus);
            await App.Database.saveArticleALlCoachAsync(aa);
		}
    }
}
