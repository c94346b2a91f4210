/*
 * Binds TzLiquidityGroupTypeDataRow to the LiquidityGroupType table; it displays the trimmed
 * locName column read through TzLiquidityGroupTypeFrnFilter.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.LiquidityGroupType)]
    public class TzLiquidityGroupTypeDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzLiquidityGroupTypeFrnFilter.locName].StringTrimValue;
        }
    }
}
