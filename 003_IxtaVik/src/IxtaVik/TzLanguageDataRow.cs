/*
 * Binds TzLanguageDataRow to the Language table; its text form is the trimmed code.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Language)]
    public class TzLanguageDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzLanguageFilter.code].StringTrimValue;
        }
    }
}
