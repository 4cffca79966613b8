/*
 * Stored language choice; GetLanguegAsync reads the row whose Id is 1.
 */
using SQLite;

namespace PririNia
{
    public class _Langue
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Langue { get; set; }
    }
}
