/*
 * News item stored locally under its string id; ListActualites wraps the _Actualites array read
 * from the web service.
 */
using SQLite;
using System.Collections.Generic;

namespace PririNia
{
    public class _Actualite
    {
        [PrimaryKey]
        public string id { get; set; }
        public string url { get; set; }
        public string title { get; set; }
        public string img { get; set; }
        public string description { get; set; }
    }

    public class ListActualites
    {
        public List<_Actualite> _Actualites { get; set; }
    }
}
