/*
 * Binds TzCreditorDataRow to the Creditor table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Creditor)]
    public class TzCreditorDataRow : TzDataRow
    {
    }
}
