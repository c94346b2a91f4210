/*
 * Declares recurrent posting values that come from other tables, under
 * TzSetupTable(TzTable.RecurrentPosting, true). Each TzReference gives the result name, the
 * TzRecurrentPostingFilter link to follow and the member read at the far end. It may also give an
 * expression wrapping the result. Links can chain: userName follows recurrentTransactionFID to
 * TzRecurrentTransactionFrnFilter.userName. That member in turn follows userFID to
 * TzUserAccountFilter.name.
 */
namespace IxtaVik
{
	[TzSetupTable(TzTable.RecurrentPosting, true)]
	public enum TzRecurrentPostingFrnFilter
	{
		[TzReference("clientFID", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.clientFID)]
		clientFID,
		[TzReference("valueDate", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.valueDate)]
		valueDate,
		[TzReference("beginDate", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.beginDate)]
		beginDate,
		[TzReference("endDate", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.endDate)]
		endDate,
		[TzReference("docType", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.docType)]
		[TzLocalization(34600, "Doc. type")]
		docType,
		[TzReference("modifyDate", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFilter.modifyDate)]
		modifyDate,
		[TzDescription("Name of linked user", TzRequieredState.optional)]
		[TzLocalization(34620, "user name")]
		[TzReference("userName", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFrnFilter.userName)]
		userName,
		[TzReference("costCenterCode", TzRecurrentPostingFilter.costCenterFID, TzCostCenterFilter.code)]
		costCenterCode,
		/// <summary>
		/// currencyFID and currencyCode both follow accountFID, so a posting's currency comes from
		/// its account. TzRecurrentPostingFilter has no currency field of its own.
		/// </summary>
		[TzReference("currencyFID", TzRecurrentPostingFilter.accountFID, TzAccountFilter.currencyFID)]
		currencyFID,
		[TzReference("currencyCode", TzRecurrentPostingFilter.accountFID, TzAccountFrnFilter.currencyCode)]
		currencyCode,
		[TzValidationField]
		[TzReference("accountCode", TzRecurrentPostingFilter.accountFID, TzAccountFrnFilter.code)]
		[TzDescription("Code of linked account", TzRequieredState.optional)]
		accountCode,
		[TzReference("accountName", TzRecurrentPostingFilter.accountFID, TzAccountFrnFilter.name)]
		accountName,
		/// <summary>
		/// IsNull(&lt;?&gt;, 'Div.') wraps the contra account code, so a null code comes out as
		/// 'Div.'.
		/// </summary>
		[TzReference("contraAccount", "IsNull(<?>, 'Div.')", TzRecurrentPostingFilter.contraAccountFID, TzAccountFrnFilter.code)]
		contraAccount,
		[TzReference("currencyUnit", TzRecurrentPostingFilter.accountFID, TzAccountFrnFilter.currencyUnit)]
		currencyUnit,
		/// <summary>
		/// debitAmount and creditAmount are TzField entries tied to TzCriteriaFilter members rather
		/// than TzReference lookups.
		/// </summary>
		[TzField("debitAmount", TzFieldType.Decimal1, TzCriteriaFilter.recurrentDebitAmount)]
		debitAmount,
		[TzField("creditAmount", TzFieldType.Decimal1, TzCriteriaFilter.recurrentCreditAmount)]
		creditAmount,
		/// <summary>
		/// deferralAccountCode and accrualAccountCode take two hops: first to the transaction, then
		/// through its deferral or accrual account link to the account code.
		/// </summary>
		[TzReference("deferralAccountCode", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFrnFilter.deferralAccountCode)]
		deferralAccountCode,
		[TzReference("accrualAccountCode", TzRecurrentPostingFilter.recurrentTransactionFID, TzRecurrentTransactionFrnFilter.accrualAccountCode)]
		accrualAccountCode
	}
}
