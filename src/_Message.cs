/*
 * One message entry with the sender type, its date, its text and a profile photo.
 */
namespace PririNia
{
    public class _Message
    {
        public string typeUser { get; set; }
        public string dateMsg { get; set; }
        public string message { get; set; }
        public string photoProfil { get; set; }
    }
}
