/*
 * ListView subclass with only an empty constructor and no members of its own.
 */
using Xamarin.Forms;
namespace PririNia
{
    public class ListViewTCoach : ListView
    {
        public ListViewTCoach()
        {
        }
    }
}
