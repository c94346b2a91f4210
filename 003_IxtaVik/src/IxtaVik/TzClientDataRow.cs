/*
 * Binds TzClientDataRow to the Client table; both ToString and the static NameStringMethod return
 * the trimmed name.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Client)]
    public class TzClientDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzClientFilter.name].StringTrimValue;
        }

        public static string NameStringMethod(TzDataRow row)
        {
            return row[TzClientFilter.name].StringTrimValue;
        }
    }
}
