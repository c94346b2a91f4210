/*
 * Binds TzCurrencyDataRow to the Currency table; its text form is the trimmed isoCode.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Currency)]
    public class TzCurrencyDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzCurrencyFilter.isoCode].StringTrimValue;
        }
    }
}
