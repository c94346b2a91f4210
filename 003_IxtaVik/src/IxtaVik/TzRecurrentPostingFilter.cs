/*
 * Declares the fields of the recurrent posting table, bound to TzTable.RecurrentPosting. Each
 * member carries a TzField name and type and a TzDescription. The members have no explicit values,
 * so they count from 0 in declaration order, and inserting one shifts every later value. Links to
 * other tables are TzJoin attributes naming the target's key member.
 */
namespace IxtaVik
{
	[TzSetupTable(TzTable.RecurrentPosting)]
	public enum TzRecurrentPostingFilter
	{
		[TzDescription("Recurrent posting unique identifier", TzRequieredState.optional)]
		[TzField("recurrentPostingID", TzFieldType.Guid)]
		recurrentPostingID,
		[TzJoin(TzRecurrentTransactionFilter.recurrentTransactionID, TzRemoveConstraint.Auto)]
		[TzField("recurrentTransactionFID", TzFieldType.Guid)]
		[TzDescription("Link to transaction", TzRequieredState.requiered)]
		[TzExportField(TzExportFieldKind.AlwaysExportable)]
		recurrentTransactionFID,
		[TzDescription("Link to account", TzRequieredState.requiered)]
		[TzField("accountFID", TzFieldType.Integer1m)]
		[TzJoin(TzAccountFilter.accountID)]
		accountFID,
		/// <summary>
		/// accountFID and contraAccountFID both join TzAccountFilter.accountID, and only this one
		/// adds the "Contra" argument. The 'Div.' in its description matches the fallback text of
		/// the contraAccount reference.
		/// </summary>
		[TzJoin(TzAccountFilter.accountID, "Contra")]
		[TzField("contraAccountFID", TzFieldType.Integer1m)]
		[TzDescription("Link to contra account if  = -1 then 'Div.'", TzRequieredState.both)]
		contraAccountFID,
		[TzDescription("Link to cost center", TzRequieredState.both)]
		[TzField("costCenterFID", TzFieldType.Integer1m)]
		[TzJoin(TzCostCenterFilter.costcenterID)]
		costCenterFID,
		[TzField("amount", TzFieldType.Decimal0)]
		[TzDescription("Amount of posting", TzRequieredState.requiered)]
		amount,
		[TzDescription("Amount of recurrent posting in foreign currency", TzRequieredState.requiered)]
		[TzField("fcAmount", TzFieldType.Decimal0)]
		fcAmount,
		[TzDescription("Exchange rate of recurrent posting (If posting in foreign currency)", TzRequieredState.both)]
		[TzField("exchangeRate", TzFieldType.Decimal1)]
		exchangeRate,
		[TzDescription("Recurrent posting text", TzRequieredState.optional)]
		[TzField("text", TzFieldType.String, 0, 64)]
		text,
		[TzField("freeCode", TzFieldType.String, 0, 13)]
		[TzDescription("Free code of posting", TzRequieredState.optional)]
		[TzLocalization(34619, "free code")]
		freeCode,
		[TzDescription("Shows is posting debit (true = 1) or credit (false = 0)", TzRequieredState.requiered)]
		[TzField("isDebit", TzFieldType.False)]
		isDebit,
		/// <summary>
		/// postingIndex is the second key, after recurrentTransactionFID, in the ordering arrays of
		/// TzRecurrentPostingDataView.
		/// </summary>
		[TzDescription("Index of recurrent posting within recurrent transaction", TzRequieredState.both)]
		[TzField("postingIndex", TzFieldType.Integer0)]
		postingIndex
	}
}
