/*
 * Plain data holder for an item with an id, image names, a title and a description.
 */
namespace PririNia
{
    public class _Artisan
    {
        public string Id { get; set; }
        public string typeImageArt { get; set; }
        public string backgroundtypeImageArt { get; set; }
        public string titre { get; set; }
        public string Description { get; set; }
    }
}
