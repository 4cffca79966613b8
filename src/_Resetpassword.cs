/*
 * Password reset request that carries only the account's email address.
 */
namespace PririNia
{
    public class _Resetpassword
    {
        public string adresse_email { get; set; }
    }
}
