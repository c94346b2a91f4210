/*
 * Row class tied to TzTable.LocType by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.LocType)]
	public class TzLocTypeDataRow: TzDataRow
	{
		public TzLocTypeDataRow(){}
	}
}
