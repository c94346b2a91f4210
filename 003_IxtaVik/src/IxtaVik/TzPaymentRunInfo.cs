/*
 * Holds a payment run summary keyed by a Guid, with currency, amounts, invoice count, confirmed,
 * sent and printed flags, and document and value dates.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzPaymentRunInfo.
	/// </summary>
	public class TzPaymentRunInfo: TzInfo
	{
		public TzPaymentRunInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			// Import throws unless the source table has a paymentID column.
			AddField("paymentID", typeof(Guid), Guid.Empty);
			AddField("currencyFID", typeof(int), -1);
			AddField("amount", typeof(decimal), 0);
			AddField("paymentNum", typeof(int), -1);
			AddField("invoiceCount", typeof(int), -1);
			AddField("accountCode", typeof(string), string.Empty);
			AddField("currencyCode", typeof(string), string.Empty);
			AddField("isConfirmed", typeof(bool), false);
			AddField("isSent", typeof(bool), false);
			AddField("isPrinted", typeof(bool), false);
			AddField("fcAmount", typeof(decimal), 0);
			// Unlike TzPaymentInfo, paymentRate here defaults to 0.
			AddField("paymentRate", typeof(decimal), 0);
			AddField("docDate", typeof(DateTime), DateTime.MinValue);
			AddField("valueDate", typeof(DateTime), DateTime.MinValue);
			AddField("userName", typeof(string), string.Empty);
			AddField("modifyDate", typeof(DateTime), DateTime.MinValue);
			// The flags default to false except isKCAccount, which starts true.
			AddField("isKCAccount", typeof(bool), true);
			AddField("freePartyNum", typeof(string), string.Empty);
			SetID("paymentID");
		}
	}
}
