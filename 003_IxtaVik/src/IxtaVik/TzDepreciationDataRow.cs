/*
 * Binds TzDepreciationDataRow to the Depreciation table; its text form is the trimmed name column.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Depreciation)]
    public class TzDepreciationDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzDepreciationFilter.name].StringTrimValue;
        }

    }
}
