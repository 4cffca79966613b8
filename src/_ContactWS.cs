/*
 * Contact form payload with the sender's language, name, phone, email and message, all as strings.
 */
namespace PririNia
{
    public class _ContactWS
    {
        public string langue { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string telephone { get; set; }
        public string email { get; set; }
        public string message { get; set; }
    
    }
}
