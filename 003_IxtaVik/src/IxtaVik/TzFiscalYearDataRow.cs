/*
 * Binds TzFiscalYearDataRow to the FiscalYear table with constructors for an empty row, a
 * System.Data.DataRow or another TzDataRow, all passed straight to the base; it displays as the
 * trimmed name.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.FiscalYear)]
    public class TzFiscalYearDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzFiscalYearFilter.name].StringTrimValue;
        }

        public TzFiscalYearDataRow()
            : base()
        {
        }

        public TzFiscalYearDataRow(System.Data.DataRow dr)
            : base(dr)
        {
        }

        public TzFiscalYearDataRow(TzDataRow dr)
            : base(dr)
        {
        }
    }
}
