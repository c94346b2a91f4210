/*
 * Holds a recurring transaction header keyed by a Guid, with document type, client, user, date
 * range and accrual and deferral accounts.
 */
using System;

namespace IxtaVik
{
	public class TzRecurrentTransactionInfo:TzInfo
	{
		protected override void InitFields()
		{
			base.InitFields();
			AddField("recurrentTransactionID", typeof(Guid), Guid.Empty);
			AddField("docType", typeof(string), string.Empty);
			AddField("clientFID", typeof(int), -1);
			AddField("userFID", typeof(int), -1);
			// These three dates are stored as text from ToShortDateString, so their format follows
			// the current culture at construction.
			AddField("valueDate", typeof(string), DateTime.Today.ToShortDateString());
			AddField("modifyDate", typeof(DateTime), DateTime.Now);
			AddField("beginDate", typeof(string), DateTime.Today.ToShortDateString());
			AddField("endDate", typeof(string), DateTime.Today.ToShortDateString());
			AddField("accrualAccountFID", typeof(int), -1);
			AddField("deferralAccountFID", typeof(int), -1);
			SetID("recurrentTransactionID");
		}

		public TzRecurrentTransactionInfo()
		{}
		
	}
}
