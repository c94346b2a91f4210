/*
 * Binds TzDebtorDataRow to the Debtor table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Debtor)]
    public class TzDebtorDataRow : TzDataRow
    {
    }
}
