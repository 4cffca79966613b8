/*
 * Intro video link and cover, the shape DeserializeVideo reads, plus a list wrapper.
 */
using System.Collections.Generic;
using SQLite;

namespace PririNia
{
    public class _Video
    {
        public string intro_video { get; set; }
        public string couv_video { get; set; }
    }

    public class ListVideo
    {
        public List<_Video> _Videos { get; set; }
    }
}
