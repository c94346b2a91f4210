/*
 * Binds TzDefaultTextDataRow to the DefaultText table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.DefaultText)]
    public class TzDefaultTextDataRow : TzDataRow
    {
    }
}
