/*
 * Coaching category stored under its string id with its video link and cover, which
 * GetArticlesAsyncVideo turns into a "VIDEO" article. ListTypescoachings wraps the web service's
 * _Typescoachings array.
 */
using System.Collections.Generic;
using SQLite;

namespace PririNia
{
    public class _Typescoaching
    {
        [PrimaryKey]
        public string id { get; set; }
        public string name { get; set; }
        public string video_youtube { get; set; }
        public string video_couv_youtube { get; set; }
        public double leftmenue { get; set; }



    }

    public class ListTypescoachings
    {
        public List<_Typescoaching> _Typescoachings { get; set; }
    }
    



}
