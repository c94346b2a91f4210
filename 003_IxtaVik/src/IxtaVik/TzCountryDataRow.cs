/*
 * Binds TzCountryDataRow to the Country table; its text form is the trimmed code.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Country)]
    public class TzCountryDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzCountryFilter.code].StringTrimValue;
        }
    }
}
