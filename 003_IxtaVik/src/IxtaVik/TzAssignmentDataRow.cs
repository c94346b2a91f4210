/*
 * Binds TzAssignmentDataRow to the Assignment table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Assignment)]
    public class TzAssignmentDataRow : TzDataRow
    {
    }
}
