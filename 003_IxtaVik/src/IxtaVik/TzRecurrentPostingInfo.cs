/*
 * Holds one posting line of a recurring transaction, keyed by its own Guid and tied to its
 * transaction through recurrentTransactionFID.
 */
using System;

namespace IxtaVik
{
	public class TzRecurrentPostingInfo: TzInfo
	{
		protected override void InitFields()
		{
			base.InitFields();
			AddField("recurrentTransactionFID", typeof(Guid), Guid.Empty);
			AddField("recurrentPostingID", typeof(Guid), Guid.Empty);
			AddField("accountFID", typeof(int), -1);
			AddField("contraAccountFID", typeof(int), -1);
			AddField("accountCode", typeof(string), string.Empty);
			AddField("exchangeRate", typeof(decimal), 0);
			AddField("costCenterFID", typeof(int), -1);
			AddField("fcAmount", typeof(decimal), 0);
			AddField("amount", typeof(decimal), 0);
			AddField("isDebit", typeof(bool), false);
			AddField("postingIndex", typeof(int), -1);
			AddField("text", typeof(string), string.Empty);
			AddField("freeCode", typeof(string), string.Empty);
			// The ID is recurrentPostingID, so Import needs that column; the transaction FID
			// column is optional and defaults to Guid.Empty.
			SetID("recurrentPostingID");
		}

		public TzRecurrentPostingInfo()
		{}
	}
}
