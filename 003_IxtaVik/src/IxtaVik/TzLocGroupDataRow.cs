/*
 * Row class tied to TzTable.LocGroup by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.LocGroup)]
	public class TzLocGroupDataRow: TzDataRow
	{
		public TzLocGroupDataRow(){}
	}
}
