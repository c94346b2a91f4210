/*
 * Row class tied to TzTable.PayTermDetail by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.PayTermDetail)]
	public class TzPayTermDetailDataRow: TzDataRow
	{
        public TzPayTermDetailDataRow() { }
	}
}
