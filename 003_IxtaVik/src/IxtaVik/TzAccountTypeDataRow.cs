/*
 * Binds TzAccountTypeDataRow to the AccountType table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.AccountType)]
    public class TzAccountTypeDataRow : TzDataRow
    {
    }
}
