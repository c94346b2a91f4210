/*
 * Row class tied to TzTable.PayTerm by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.PayTerm)]
	public class TzPayTermDataRow: TzDataRow
	{
		public TzPayTermDataRow(){}
	}
}
