/*
 * Declares recurrent transaction values read from other tables: the editing user's name through
 * userFID, and the deferral and accrual account codes through their account links.
 */
namespace IxtaVik
{
	[TzSetupTable(TzTable.RecurrentTransaction, true)]
	public enum TzRecurrentTransactionFrnFilter
	{
		[TzReference("userName", TzRecurrentTransactionFilter.userFID, TzUserAccountFilter.name)]
		[TzDescription("Name of linked user", TzRequieredState.optional)]
		[TzValidationField]
		[TzLocalization(510135, "user name")]
		userName,
		/// <summary>
		/// IsNull(&lt;?&gt;, '') makes a null account code come out as an empty string instead of
		/// null.
		/// </summary>
		[TzReference("deferralAccountCode", "IsNull(<?>, '')", TzRecurrentTransactionFilter.deferralAccountFID, TzAccountFrnFilter.code)]
		[TzValidationField]
		[TzDescription("Code of linked deferral account", TzRequieredState.optional)]
		deferralAccountCode,
		[TzReference("accrualAccountCode", "IsNull(<?>, '')", TzRecurrentTransactionFilter.accrualAccountFID, TzAccountFrnFilter.code)]
		[TzDescription("Code of linked accrual account", TzRequieredState.optional)]
		[TzValidationField]
		accrualAccountCode
	}
}
