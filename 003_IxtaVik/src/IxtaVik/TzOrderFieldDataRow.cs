/*
 * Row class tied to TzTable.OrderField by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.OrderField)]
	public class TzOrderFieldDataRow: TzDataRow
	{
		public TzOrderFieldDataRow(){}
	}
}
