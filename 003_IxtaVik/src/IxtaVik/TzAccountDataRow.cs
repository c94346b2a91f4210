/*
 * Binds TzAccountDataRow to the Account table; its text form is the trimmed code column.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Account)]
    public class TzAccountDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzAccountFrnFilter.code].StringTrimValue;
        }
    }
}
