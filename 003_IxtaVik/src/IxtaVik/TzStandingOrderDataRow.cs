/*
 * Row class tied to TzTable.StandingOrder by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.StandingOrder)]
	public class TzStandingOrderDataRow: TzDataRow
	{
		public TzStandingOrderDataRow() { }
	}
}
