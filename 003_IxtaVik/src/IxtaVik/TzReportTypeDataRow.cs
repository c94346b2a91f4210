/*
 * Row class tied to TzTable.ReportType by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReportType)]
	public class TzReportTypeDataRow: TzDataRow
	{
		public TzReportTypeDataRow(){}	
	}
}
