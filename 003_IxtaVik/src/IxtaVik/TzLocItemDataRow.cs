/*
 * Row class tied to TzTable.LocItem by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.LocItem)]
	public class TzLocItemDataRow: TzDataRow
	{
		public TzLocItemDataRow(){}
	}
}
