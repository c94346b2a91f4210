/*
 * Row class tied to TzTable.ReportString by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReportString)]
	public class TzReportStringDataRow: TzDataRow
	{
		public TzReportStringDataRow(){}
	}
}
