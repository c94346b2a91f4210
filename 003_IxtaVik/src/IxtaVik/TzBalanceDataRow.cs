/*
 * Binds TzBalanceDataRow to the Balance table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Balance)]
    public class TzBalanceDataRow : TzDataRow
    {
    }
}
