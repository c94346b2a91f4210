/*
 * Describes a receivables manual payment view as twenty enum members with values 0 through 19.
 * Each member is tied by TzItem to TzPaymentFilter or TzPaymentFrnFilter and tagged with the same
 * select, order and criteria attributes as the invoice view. The numbered TzSelectField members
 * run 0 through 11 in declaration order, from paymentNum to userName. paymentID, currencyFID,
 * partyName, isKCAccount and freePartyNum take no number.
 */
namespace IxtaVik
{
	public enum TzReceivablesManualPaymentDataView
	{
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true)]
		[TzItem(TzPaymentFilter.paymentID)]
		paymentID = 0,
		[TzItem(TzPaymentFrnFilter.currencyFID)]
		[TzSelectField(true)]
		currencyFID = 1,
		/// <summary>
		/// personRoleFID and paymentTransactionTypeFID have a criteria attribute but no
		/// TzSelectField or TzOrderField. Their extra TzCriteriaField numbers are 2 and 1.
		/// </summary>
		[TzCriteriaField(TzFilterDependentType.Client, 2)]
		[TzItem(TzPaymentFilter.personRoleFID)]
		personRoleFID = 2,
		[TzItem(TzPaymentFilter.paymentTransactionTypeFID)]
		[TzCriteriaField(TzFilterDependentType.Client, 1)]
		paymentTransactionTypeFID = 3,
		/// <summary>
		/// paymentNum is the only member whose criteria depends on TzFilterDependentType.FiscalYear
		/// instead of Client.
		/// </summary>
		[TzItem(TzPaymentFrnFilter.paymentNum)]
		[TzSelectField(true, 0)]
		[TzCriteriaField(TzFilterDependentType.FiscalYear)]
		[TzOrderField]
		paymentNum = 4,
		[TzSelectField(true, 1)]
		[TzItem(TzPaymentFrnFilter.partyNum)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		partyNum = 5,
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzSelectField(true, 2)]
		[TzItem(TzPaymentFrnFilter.partyShortName)]
		[TzOrderField]
		partyShortName = 6,
		[TzItem(TzPaymentFrnFilter.docDate)]
		[TzSelectField(true, 3)]
		[TzDateTimeJockerCriteria]
		[TzOrderField]
		docDate = 7,
		[TzItem(TzPaymentFilter.text)]
		[TzSelectField(true, 4)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		text = 8,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 5)]
		[TzItem(TzPaymentFrnFilter.accountCode)]
		[TzOrderField]
		accountCode = 9,
		[TzItem(TzPaymentFilter.amount)]
		[TzSelectField(true, 6)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		amount = 10,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzPaymentFrnFilter.currencyCode)]
		[TzSelectField(false, 7)]
		[TzOrderField]
		currencyCode = 11,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(false, 8)]
		[TzItem(TzPaymentFilter.fcAmount)]
		[TzOrderField]
		fcAmount = 12,
		[TzItem(TzPaymentFilter.paymentRate)]
		[TzSelectField(false, 9)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		paymentRate = 13,
		[TzItem(TzPaymentFrnFilter.partyName)]
		[TzSelectField(false)]
		partyName = 14,
		[TzSelectField(false, 10)]
		[TzItem(TzPaymentFrnFilter.modifyDate)]
		[TzDateTimeJockerCriteria]
		[TzOrderField]
		modifyDate = 15,
		/// <summary>
		/// isConfirmed passes true as the extra TzCriteriaField argument and has no TzSelectField.
		/// The payment run view declares the same column with false and gives it
		/// TzSelectField(true, 10).
		/// </summary>
		[TzItem(TzPaymentFrnFilter.isConfirmed)]
		[TzCriteriaField(TzFilterDependentType.Client, true)]
		isConfirmed = 16,
		[TzSelectField(false, 11)]
		[TzItem(TzPaymentFrnFilter.userName)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		userName = 17,
		[TzItem(TzPaymentFrnFilter.isKCAccount)]
		[TzSelectField(true)]
		isKCAccount = 18,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzPaymentFrnFilter.freePartyNum)]
		[TzSelectField(false)]
		[TzOrderField]
		freePartyNum = 19
	}
}
