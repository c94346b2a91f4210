/*
 * Holds a transaction header keyed by a Guid, with number range, type, user, document data and a
 * confirmation flag.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzTransactionInfo.
	/// </summary>
	public class TzTransactionInfo: TzInfo
	{
		public TzTransactionInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("transactionID", typeof(Guid), Guid.Empty);
			AddField("numRangeFID", typeof(int), -1);
			AddField("transactionTypeFID", typeof(int), -1);
			AddField("userFID", typeof(int), -1);
			AddField("docType", typeof(string), string.Empty);
			AddField("docNum", typeof(int), -1);
			// Both dates default to the construction time, and isConfirmed defaults to true.
			AddField("docDate", typeof(DateTime), DateTime.Now);
			AddField("modifyDate", typeof(DateTime), DateTime.Now);
			AddField("isConfirmed", typeof(bool), true);
			AddField("userName", typeof(string), string.Empty);
			SetID("transactionID");
		}
	}
}
