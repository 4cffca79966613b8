/*
 * Declares one method, Get, that returns a string.
 */
namespace PririNia
{
    public interface IBaseUrl
    {
        string Get();
    }
}
