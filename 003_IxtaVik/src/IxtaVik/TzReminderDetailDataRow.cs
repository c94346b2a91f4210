/*
 * Row class tied to TzTable.ReminderDetail by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.ReminderDetail)]
    public class TzReminderDetailDataRow : TzDataRow
    {
        public TzReminderDetailDataRow() { }
    }
}
