/*
 * Binds TzCriteriaFieldDataRow to the CriteriaField table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.CriteriaField)]
    public class TzCriteriaFieldDataRow : TzDataRow
    {
    }
}
