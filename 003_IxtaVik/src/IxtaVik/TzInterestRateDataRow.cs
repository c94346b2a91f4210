using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    /// <summary>
    /// Typed row for the InterestRate table.
    /// </summary>
    [TzTableName(TzTable.InterestRate)]
    public class TzInterestRateDataRow : TzDataRow
    {
    }
}
