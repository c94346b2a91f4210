/*
 * Holds one payment line against an invoice, keyed by the invoice's Guid, with amounts, rate,
 * posting and invoice numbers.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzPaymentDetailInfo.
	/// </summary>
	public class TzPaymentDetailInfo: TzInfo
	{
		public TzPaymentDetailInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			// The Guid.Empty default is a boxed Guid, so GuidValue works before any import.
			AddField("invoiceFID", typeof(Guid), Guid.Empty);
			// DateTime.Today is taken once when the object is built; Reset returns to that day.
			AddField("paymentDate", typeof(DateTime), DateTime.Today);
			AddField("text", typeof(string), string.Empty);
			// The amount defaults are boxed ints; DecimalValue converts them to 0.
			AddField("payAmount", typeof(decimal), 0);
			AddField("toPay", typeof(decimal), 0);
			AddField("toPayKC", typeof(decimal), 0);
			AddField("paymentRate", typeof(decimal), 0);
			AddField("writeOff", typeof(decimal), 0);
			AddField("discount", typeof(decimal), 0);
			AddField("difference", typeof(decimal), 0);
			AddField("postingNumber", typeof(int), -1);
			AddField("partyNum", typeof(string), string.Empty);
			AddField("invoiceNum", typeof(string), string.Empty);
			AddField("invoiceStatus", typeof(int), -1);
			AddField("freePartyNum", typeof(string), string.Empty);
			AddField("freeInvoiceNum", typeof(string), string.Empty);
			AddField("payslipCode", typeof(string), string.Empty);
			SetID("invoiceFID");
        }
	}
}
