/*
 * Binds TzESRDetailDataRow to the ESRDetail table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.ESRDetail)]
    public class TzESRDetailDataRow : TzDataRow
    {
    }
}
