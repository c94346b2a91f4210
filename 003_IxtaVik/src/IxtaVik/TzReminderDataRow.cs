/*
 * Row class for TzTable.Reminder, constructible empty, from a DataRow or from a TzDataRow.
 */
using System.Data;

namespace IxtaVik
{
    [TzTableName(TzTable.Reminder)]
    public class TzReminderDataRow : TzDataRow
    {
        public TzReminderDataRow() { }
        public TzReminderDataRow(DataRow dr) : base(dr) { }
        public TzReminderDataRow(TzDataRow dr) : base(dr) { }
    }
}
