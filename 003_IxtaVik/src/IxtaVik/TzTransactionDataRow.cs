/*
 * Row class tied to TzTable.Transaction by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.Transaction)]
	public class TzTransactionDataRow: TzDataRow
	{
        public TzTransactionDataRow() { }		
	}
}
