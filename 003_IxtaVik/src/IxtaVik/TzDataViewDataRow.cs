/*
 * Binds the DataView and DataViewReport tables; a data view displays as its trimmed name.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.DataView)]
    public class TzDataViewDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzDataViewFilter.name].StringTrimValue;
        }
    }

    [TzTableName(TzTable.DataViewReport)]
    public class TzDataViewReportDataRow : TzDataRow
    {
    }
}
