/*
 * Row class tied to TzTable.ReminderMessage by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ReminderMessage)]
	public class TzReminderMessageDataRow: TzDataRow
	{
		public TzReminderMessageDataRow(){}
	}
}
