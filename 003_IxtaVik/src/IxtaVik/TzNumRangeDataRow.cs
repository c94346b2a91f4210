/*
 * Row class tied to TzTable.NumRange by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.NumRange)]
	public class TzNumRangeDataRow: TzDataRow
	{
		public TzNumRangeDataRow(){}
	}
}
