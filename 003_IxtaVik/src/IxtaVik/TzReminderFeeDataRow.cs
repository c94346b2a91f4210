/*
 * Row class tied to TzTable.ReminderFee by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReminderFee)]
	public class TzReminderFeeDataRow: TzDataRow
	{
		public TzReminderFeeDataRow(){}
	}
}
