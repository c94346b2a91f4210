/*
 * Row class tied to TzTable.ReportBody by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReportBody)]
	public class TzReportBodyDataRow: TzDataRow
	{
		public TzReportBodyDataRow(){}
	}
}
