/*
 * Binds TzDBInfoDataRow to the DBInfo table and adds nothing to TzDataRow.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.DBInfo)]
    public class TzDBInfoDataRow : TzDataRow
    {
    }
}
