/*
 * Row class tied to TzTable.VATRate by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.VATRate)]
	public class TzVATRateDataRow: TzDataRow
	{
        public TzVATRateDataRow() { }		
	}
	
}
