/*
 * Row class tied to TzTable.SelectField by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.SelectField)]
	public class TzSelectFieldDataRow: TzDataRow
	{
		public TzSelectFieldDataRow(){}
	}
}
