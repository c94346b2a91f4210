/*
 * Binds the CostCenter and CostCenterMethod tables; a cost center displays its code column
 * untrimmed.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.CostCenter)]
    public class TzCostCenterDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzCostCenterFilter.code].StringValue;
        }
    }

    [TzTableName(TzTable.CostCenterMethod)]
    public class TzCostCenterMethodDataRow : TzDataRow
    {
    }
}
