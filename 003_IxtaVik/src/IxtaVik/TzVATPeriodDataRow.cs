/*
 * Row class for TzTable.VATPeriod; ToString shows dateFrom as a short date in the current culture.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.VATPeriod)]
	public class TzVATPeriodDataRow: TzDataRow
	{
        public override string ToString()
        {
            return this[TzVATPeriodFilter.dateFrom].DateValue.ToShortDateString();
        }

        public TzVATPeriodDataRow() { }
	}
}
