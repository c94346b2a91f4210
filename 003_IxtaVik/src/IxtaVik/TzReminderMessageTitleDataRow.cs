/*
 * Row class tied to TzTable.ReminderMessageTitle by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReminderMessageTitle)]
	public class TzReminderMessageTitleDataRow: TzDataRow
	{
		public TzReminderMessageTitleDataRow(){}
	}
}
