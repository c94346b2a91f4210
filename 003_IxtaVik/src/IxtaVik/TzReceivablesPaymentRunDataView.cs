/*
 * Describes a receivables payment run view as twenty-two enum members with values 0 through 21. It
 * draws on the same TzPaymentFilter and TzPaymentFrnFilter sources as the manual payment view.
 * Compared with that view, it drops partyNum and partyShortName and adds valueDate, invoiceCount,
 * isPrinted and isSent. Its numbered TzSelectField members use each of 0 through 14 once.
 * modifyDate is declared before isPrinted and isSent, yet it takes 13, after their 11 and 12.
 */
namespace IxtaVik
{
	public enum TzReceivablesPaymentRunDataView
	{
		[TzSelectField(true)]
		[TzItem(TzPaymentFilter.paymentID)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		paymentID = 0,
		[TzSelectField(true)]
		[TzItem(TzPaymentFrnFilter.currencyFID)]
		currencyFID = 1,
		[TzCriteriaField(TzFilterDependentType.Client, 2)]
		[TzItem(TzPaymentFilter.personRoleFID)]
		personRoleFID = 2,
		/// <summary>
		/// paymentTransactionTypeFID passes 3 as its extra TzCriteriaField number here, where the
		/// manual payment view passes 1.
		/// </summary>
		[TzItem(TzPaymentFilter.paymentTransactionTypeFID)]
		[TzCriteriaField(TzFilterDependentType.Client, 3)]
		paymentTransactionTypeFID = 3,
		/// <summary>
		/// As in the manual payment view, paymentNum is the only criteria here that depends on
		/// FiscalYear rather than Client.
		/// </summary>
		[TzSelectField(true, 0)]
		[TzItem(TzPaymentFrnFilter.paymentNum)]
		[TzCriteriaField(TzFilterDependentType.FiscalYear)]
		[TzOrderField]
		paymentNum = 4,
		[TzDateTimeJockerCriteria]
		[TzSelectField(true, 1)]
		[TzItem(TzPaymentFrnFilter.docDate)]
		[TzOrderField]
		docDate = 5,
		[TzItem(TzPaymentFrnFilter.valueDate)]
		[TzSelectField(true, 2)]
		[TzDateTimeJockerCriteria]
		[TzOrderField]
		valueDate = 6,
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzItem(TzPaymentFilter.text)]
		[TzSelectField(true, 3)]
		[TzOrderField]
		text = 7,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 4)]
		[TzItem(TzPaymentFrnFilter.accountCode)]
		[TzOrderField]
		accountCode = 8,
		[TzItem(TzPaymentFilter.amount)]
		[TzSelectField(true, 5)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		amount = 9,
		[TzSelectField(false, 6)]
		[TzItem(TzPaymentFrnFilter.currencyCode)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		currencyCode = 10,
		[TzOrderField]
		[TzItem(TzPaymentFilter.fcAmount)]
		[TzSelectField(false, 7)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		fcAmount = 11,
		[TzSelectField(false, 8)]
		[TzItem(TzPaymentFilter.paymentRate)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		paymentRate = 12,
		[TzItem(TzPaymentFrnFilter.invoiceCount)]
		[TzOrderField]
		[TzSelectField(true, 9)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		invoiceCount = 13,
		/// <summary>
		/// isConfirmed passes false as the extra TzCriteriaField argument, the opposite of the
		/// manual payment view's true. Here it also carries a numbered TzSelectField.
		/// </summary>
		[TzItem(TzPaymentFrnFilter.isConfirmed)]
		[TzCriteriaField(TzFilterDependentType.Client, false)]
		[TzSelectField(true, 10)]
		isConfirmed = 14,
		[TzItem(TzPaymentFrnFilter.partyName)]
		[TzSelectField(false)]
		partyName = 15,
		[TzOrderField]
		[TzItem(TzPaymentFrnFilter.modifyDate)]
		[TzSelectField(false, 13)]
		[TzDateTimeJockerCriteria]
		modifyDate = 16,
		/// <summary>
		/// isPrinted and isSent carry a criteria attribute and a numbered TzSelectField but no
		/// TzOrderField, like isConfirmed above them.
		/// </summary>
		[TzItem(TzPaymentFrnFilter.isPrinted)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 11)]
		isPrinted = 17,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzPaymentFrnFilter.isSent)]
		[TzSelectField(true, 12)]
		isSent = 18,
		[TzItem(TzPaymentFrnFilter.userName)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzSelectField(false, 14)]
		userName = 19,
		[TzSelectField(true)]
		[TzItem(TzPaymentFrnFilter.isKCAccount)]
		isKCAccount = 20,
		[TzSelectField(false)]
		[TzItem(TzPaymentFrnFilter.freePartyNum)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		freePartyNum = 21
	}
}
