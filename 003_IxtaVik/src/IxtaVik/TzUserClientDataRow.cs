/*
 * Row class tied to TzTable.UserClient by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.UserClient)]
	public class TzUserClientDataRow: TzDataRow
	{
        public TzUserClientDataRow() { }
	}
}
