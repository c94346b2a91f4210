/*
 * Row class for TzTable.Report; ToString returns the trimmed name from TzReportFrnFilter.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.Report)]
	public class TzReportDataRow: TzDataRow
	{
        public override string ToString()
        {
            return (this[TzReportFrnFilter.name].StringTrimValue);
        }

        public TzReportDataRow() { }
	}
}
