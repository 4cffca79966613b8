/*
 * Wrapper matching the user_info object that DeserializeInfosuser reads.
 */
namespace PririNia
{
    public class _InfouserWS
    {
        public UserInfo user_info { get; set; }
    }
}
