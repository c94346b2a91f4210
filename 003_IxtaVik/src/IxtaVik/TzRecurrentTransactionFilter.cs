/*
 * Declares the fields of the recurrent transaction table, which recurrent postings reach through
 * recurrentTransactionFID. Members count from 0 in declaration order. Each pairs a TzField with a
 * TzDescription.
 */
namespace IxtaVik
{
	[TzSetupTable(TzTable.RecurrentTransaction)]
	public enum TzRecurrentTransactionFilter
	{
		[TzField("recurrentTransactionID", TzFieldType.Guid)]
		[TzDescription("Recurrent transaction unique identifier", TzRequieredState.requiered)]
		recurrentTransactionID,
		[TzDescription("Link to client", TzRequieredState.requiered)]
		[TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		[TzField("clientFID", TzFieldType.Integer1m)]
		clientFID,
		/// <summary>
		/// userFID joins TzUserAccountFilter.userID with TzRemoveConstraint.Resolve, where
		/// clientFID uses Auto.
		/// </summary>
		[TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
		[TzDescription("Link to user which edit recurrent transaction last time", TzRequieredState.optional)]
		[TzField("userFID", TzFieldType.Integer1m)]
		userFID,
		[TzField("docType", TzFieldType.String, 0, 2)]
		[TzDescription("Recurrent transaction document type", TzRequieredState.optional)]
		docType,
		/// <summary>
		/// beginDate, endDate and valueDate are String fields, unlike modifyDate, which is
		/// DateTime.
		/// </summary>
		[TzDescription("Begin Date of recurrent transaction", TzRequieredState.requiered)]
		[TzField("beginDate", TzFieldType.String, 0, 64)]
		beginDate,
		[TzField("endDate", TzFieldType.String, 0, 64)]
		[TzDescription("End Date of recurrent transaction", TzRequieredState.requiered)]
		endDate,
		[TzDescription("Value Date of recurrent transaction", TzRequieredState.requiered)]
		[TzField("valueDate", TzFieldType.String, 0, 64)]
		[TzLocalization(35702, "value date")]
		valueDate,
		[TzDescription("Date of last recurrent transaction modifying", TzRequieredState.optional)]
		[TzField("modifyDate", TzFieldType.DateTime)]
		modifyDate,
		/// <summary>
		/// deferralAccountFID and accrualAccountFID both join TzAccountFilter.accountID and carry
		/// the distinct "Deferral" and "Accrual" arguments.
		/// </summary>
		[TzJoin(TzAccountFilter.accountID, "Deferral")]
		[TzDescription("Link to deferral account which will used in posting", TzRequieredState.optional)]
		[TzField("deferralAccountFID", TzFieldType.Integer1m)]
		deferralAccountFID,
		[TzJoin(TzAccountFilter.accountID, "Accrual")]
		[TzDescription("Link to accrual account which will used in posting", TzRequieredState.optional)]
		[TzField("accrualAccountFID", TzFieldType.Integer1m)]
		accrualAccountFID
	}
}
