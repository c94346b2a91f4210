/*
 * Holds a payment keyed by a Guid, with account, currency, party and transaction-type references,
 * local and foreign amounts, rates, fees, numbering and display texts such as account and currency
 * codes.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzPaymentInfo.
	/// </summary>
	public class TzPaymentInfo: TzInfo
	{
		public TzPaymentInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("paymentID", typeof(Guid), Guid.Empty);
			AddField("accountFID", typeof(int), -1);
			AddField("currencyFID", typeof(int), -1);
			AddField("personRoleFID", typeof(int), -1);
			AddField("partyFID", typeof(int), -1);
			AddField("paymentTransactionTypeFID", typeof(int), -1);
			AddField("amount", typeof(decimal), 0);
			AddField("fcAmount", typeof(decimal), 0);
			// Both rates default to 1, unlike the amounts and fees, which default to 0.
			AddField("paymentRate", typeof(decimal), 1);
			AddField("invoiceRate", typeof(decimal), 1);
			AddField("paymentNum", typeof(int), -1);
			AddField("partyNum", typeof(int), -1);
			// docDate and modifyDate default to DateTime.MinValue until they are imported or set.
			AddField("docDate", typeof(DateTime), DateTime.MinValue);
			AddField("text", typeof(string), string.Empty);
			AddField("accountCode", typeof(string), string.Empty);
			AddField("currencyCode", typeof(string), string.Empty);
			AddField("partyShortName", typeof(string), string.Empty);
			AddField("userName", typeof(string), string.Empty);
			AddField("modifyDate", typeof(DateTime), DateTime.MinValue);
			AddField("fee", typeof(decimal), 0);
			AddField("feeKC", typeof(decimal), 0);
			AddField("isKCAccount", typeof(bool), true);
			AddField("freePartyNum", typeof(string), string.Empty);
			// Because an ID is set, Import throws unless the source table has a paymentID column.
			SetID("paymentID");
		}
	}
}
