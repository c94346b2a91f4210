/*
 * Row class tied to TzTable.PayMethod by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.PayMethod)]
	public class TzPayMethodDataRow: TzDataRow
	{
        public TzPayMethodDataRow() { }
	}
}
