using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    /// <summary>
    /// Typed row for the Interest table.
    /// </summary>
    [TzTableName(TzTable.Interest)]
    public class TzInterestDataRow : TzDataRow
    {
    }
}
