/*
 * Fetches news and articles through RecupererFluxDonneesBDL and wraps each raw response in an
 * object under a fixed key so the WScontroller_ deserializers can read it. The result is then
 * stored with App.Database or returned to the caller. No method here catches exceptions, so a
 * failed fetch, parse or save makes the returned task fail.
 */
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
            // For example, a response "[{...}]" becomes "{'_Actualites':[{...}]}", with the key in
            // single quotes.
            actus = "{'_Actualites':" + actus + "}";
            ListActualites listActus = WScontroller_.DeserializeActus(actus);
            await App.Database.saveinsertAllActusAsync(listActus);
		}
       
           
    }
}

namespace PririNia
{
    public class ArticlesSa
    {
		/// <summary>
		/// Each call fetches the feed again; nothing is cached between calls.
		/// </summary>
		public async Task<List<_Article>> getlistArticles()
		{
                RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
                string articles = await getDataBdl.getArticles();
                articles = "{'_Articles':" + articles + "}";
                return WScontroller_.DeserializeArticles(articles)._Articles;

		}
		public async Task getlistInsertArticles()
		{

            RecupererFluxDonneesBDL getDataBdl = new RecupererFluxDonneesBDL();
            string articles = await getDataBdl.getArticles();
            articles = "{'_Articles':" + articles + "}";
            ListArticles listArticles = WScontroller_.DeserializeArticles(articles);
            await App.Database.saveArticleALlCoachAsync(listArticles);
		}
    }
}
