/*
 * Binds TzIsDefaultDataRow to the IsDefault table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.IsDefault)]
    public class TzIsDefaultDataRow : TzDataRow
    {
    }
}
