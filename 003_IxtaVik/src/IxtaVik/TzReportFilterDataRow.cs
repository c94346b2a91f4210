/*
 * Row class tied to TzTable.ReportFilter by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReportFilter)]
	public class TzReportFilterDataRow: TzDataRow
	{
		public TzReportFilterDataRow(){}
	}
}
