/*
 * Coaching article stored locally with no declared primary key. idCateg links each article to a
 * coaching type id, and ListArticles wraps the _Articles array from the web service.
 */
using System.Collections.Generic;

namespace PririNia
{
    public class _Article
    {
        public string title { get; set; }
        public string img { get; set; }
        public string description { get; set; }
        public string idCateg { get; set; }
        public string cat_img_url { get; set; }
        public string url { get; set; }
        public string levels { get; set; }
    }

    public class ListArticles
    {
        public List<_Article> _Articles { get; set; }
    }
}
