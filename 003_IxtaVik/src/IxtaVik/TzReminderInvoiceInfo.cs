/*
 * Holds an invoice awaiting reminders, keyed by its Guid, with party, due date, totals, balances
 * and reminder level, and sorts by party number.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzReminderInvoiceInfo.
	/// </summary>
	public class TzReminderInvoiceInfo: TzInfo
	{
		public TzReminderInvoiceInfo()
		{}


		protected override void InitFields()
		{
			base.InitFields();
			AddField("invoiceID", typeof(Guid), Guid.Empty);
			AddField("text", typeof(string), string.Empty);
			AddField("partyShortName", typeof(string), string.Empty);
			AddField("invoiceNum", typeof(int), -1);
			AddField("freeInvoiceNum", typeof(string), string.Empty);
			AddField("partyNum", typeof(int), -1);
			AddField("partyFID", typeof(int), -1);
			AddField("dueDate", typeof(DateTime), DateTime.Now);
			AddField("currencyCode", typeof(string), string.Empty);
			AddField("totalAmount", typeof(decimal), 0);
			AddField("totalAmountFC", typeof(decimal), 0);
			AddField("balance", typeof(decimal), 0);
			AddField("balanceFC", typeof(decimal), 0);
			AddField("noReminders", typeof(bool), false);
			AddField("reminderDate", typeof(DateTime), DateTime.Now);
			AddField("reminderLevel", typeof(int), -1);
			AddField("currentReminder", typeof(int), -1);
			// lastReminderDate is declared as an int with default -1, not as a DateTime.
			AddField("lastReminderDate", typeof(int), -1);
			SetID("invoiceID");
		}

		public override int CompareTo(object obj)
		{
			// For another type the base comparison runs, and it throws because the types differ.
			if(obj.GetType()!=GetType())
				return base.CompareTo (obj);
			// Ascending by party number, e.g. 12 against 7 gives 5, so 7 sorts first.
			return this["partyNum"].IntValue - ((TzReminderInvoiceInfo)obj)["partyNum"].IntValue;
		}
	}
}
