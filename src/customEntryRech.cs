/*
 * Entry subclass with only an empty constructor and no settings of its own.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class customEntryRech : Entry
    {
       
        public customEntryRech()
        {
        }
    }
}
