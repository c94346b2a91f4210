/*
 * Binds TzCounterDetailDataRow to the CounterDetail table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.CounterDetail)]
    public class TzCounterDetailDataRow : TzDataRow
    {
    }
}
