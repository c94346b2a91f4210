/*
 * Binds TzAccountAreaDataRow to the AccountArea table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.AccountArea)]
    public class TzAccountAreaDataRow : TzDataRow
    {
    }
}
