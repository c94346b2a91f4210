/*
 * Describes a recurrent posting view as twenty-five enum members with values 0 through 24. TzItem
 * maps each member either to a TzRecurrentPostingFilter member declared with TzField, or to a
 * TzRecurrentPostingFrnFilter member reached through a link. For example, docType here maps to
 * TzRecurrentPostingFrnFilter.docType, which follows recurrentTransactionFID to
 * TzRecurrentTransactionFilter.docType. That target is a String field with arguments 0 and 2. The
 * numbered TzSelectField members use each of 0 through 17 once.
 */
namespace IxtaVik
{
	public enum TzRecurrentPostingDataView
	{
		/// <summary>
		/// recurrentPostingID, recurrentTransactionFID, currencyFID, isDebit and postingIndex pass
		/// TzSelectField(true) with no number.
		/// </summary>
		[TzItem(TzRecurrentPostingFilter.recurrentPostingID)]
		[TzSelectField(true)]
		recurrentPostingID = 0,
		[TzOrderField]
		[TzItem(TzRecurrentPostingFilter.recurrentTransactionFID)]
		[TzSelectField(true)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		recurrentTransactionFID = 1,
		/// <summary>
		/// costCenterFID is the only member using TzLinkCriteria. The cost center code is a
		/// separate member, costCenterCode, which reads TzCostCenterFilter.code through this link.
		/// </summary>
		[TzItem(TzRecurrentPostingFilter.costCenterFID)]
		[TzLinkCriteria(TzFilterDependentType.Client)]
		costCenterFID = 2,
		[TzSelectField(true)]
		[TzItem(TzRecurrentPostingFrnFilter.currencyFID)]
		currencyFID = 3,
		/// <summary>
		/// amount carries only TzItem and TzCriteriaField, with no TzSelectField or TzOrderField.
		/// </summary>
		[TzItem(TzRecurrentPostingFilter.amount)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		amount = 4,
		[TzSelectField(true)]
		[TzItem(TzRecurrentPostingFilter.isDebit)]
		isDebit = 5,
		[TzOrderField]
		[TzItem(TzRecurrentPostingFilter.postingIndex)]
		[TzSelectField(true)]
		postingIndex = 6,
		/// <summary>
		/// beginDate, endDate and valueDate have no criteria attribute. Their
		/// TzRecurrentTransactionFilter sources are String fields, whereas modifyDate is DateTime
		/// and carries TzDateTimeJockerCriteria here. Their TzOrderField arrays name
		/// TzRecurrentPostingFilter.recurrentTransactionFID and this enum's postingIndex. Because
		/// the array is typed object[], members of either enum fit.
		/// </summary>
		[TzSelectField(true, 0)]
		[TzItem(TzRecurrentPostingFrnFilter.beginDate)]
		[TzOrderField(new object[]
		{
			TzRecurrentPostingFilter.recurrentTransactionFID,
			TzRecurrentPostingDataView.postingIndex
		})]
		beginDate = 7,
		[TzItem(TzRecurrentPostingFrnFilter.endDate)]
		[TzSelectField(true, 1)]
		[TzOrderField(new object[]
		{
			TzRecurrentPostingFilter.recurrentTransactionFID,
			TzRecurrentPostingDataView.postingIndex
		})]
		endDate = 8,
		[TzOrderField(new object[]
		{
			TzRecurrentPostingFilter.recurrentTransactionFID,
			TzRecurrentPostingDataView.postingIndex
		})]
		[TzItem(TzRecurrentPostingFrnFilter.valueDate)]
		[TzSelectField(true, 2)]
		valueDate = 9,
		/// <summary>
		/// docType is the only member that passes true as an extra TzTextCriteria argument.
		/// </summary>
		[TzOrderField]
		[TzItem(TzRecurrentPostingFrnFilter.docType)]
		[TzSelectField(true, 5)]
		[TzTextCriteria(TzFilterDependentType.Client, true)]
		docType = 10,
		[TzOrderField]
		[TzItem(TzRecurrentPostingFrnFilter.accountCode)]
		[TzSelectField(true, 6)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		accountCode = 11,
		/// <summary>
		/// contraAccount maps to a TzRecurrentPostingFrnFilter reference whose expression yields
		/// 'Div.' when the contra account code is null.
		/// </summary>
		[TzSelectField(true, 7)]
		[TzItem(TzRecurrentPostingFrnFilter.contraAccount)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		contraAccount = 12,
		[TzSelectField(false, 8)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzItem(TzRecurrentPostingFrnFilter.costCenterCode)]
		costCenterCode = 13,
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzSelectField(true, 9)]
		[TzOrderField]
		[TzItem(TzRecurrentPostingFilter.text)]
		text = 14,
		[TzSelectField(false, 10)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzItem(TzRecurrentPostingFrnFilter.currencyCode)]
		currencyCode = 15,
		[TzItem(TzRecurrentPostingFrnFilter.debitAmount)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 11)]
		debitAmount = 16,
		[TzItem(TzRecurrentPostingFrnFilter.creditAmount)]
		[TzSelectField(true, 12)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		creditAmount = 17,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzItem(TzRecurrentPostingFilter.exchangeRate)]
		[TzSelectField(false, 13)]
		exchangeRate = 18,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(false, 14)]
		[TzOrderField]
		[TzItem(TzRecurrentPostingFilter.fcAmount)]
		fcAmount = 19,
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzRecurrentPostingFilter.freeCode)]
		[TzSelectField(false, 15)]
		freeCode = 20,
		/// <summary>
		/// userName, modifyDate, deferralAccountCode and accrualAccountCode pass false, false and
		/// an array of this enum's recurrentTransactionFID and
		/// TzRecurrentPostingFilter.postingIndex. Through TzItem, this pair names the same two
		/// columns as the beginDate array, because each view member maps to the filter member of
		/// the same name.
		/// </summary>
		[TzItem(TzRecurrentPostingFrnFilter.userName)]
		[TzOrderField(false, false, new object[]
		{
			TzRecurrentPostingDataView.recurrentTransactionFID,
			TzRecurrentPostingFilter.postingIndex
		})]
		[TzSelectField(false, 16)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		userName = 21,
		[TzSelectField(false, 17)]
		[TzOrderField(false, false, new object[]
		{
			TzRecurrentPostingDataView.recurrentTransactionFID,
			TzRecurrentPostingFilter.postingIndex
		})]
		[TzItem(TzRecurrentPostingFrnFilter.modifyDate)]
		[TzDateTimeJockerCriteria]
		modifyDate = 22,
		/// <summary>
		/// deferralAccountCode and accrualAccountCode are declared last but take select numbers 3
		/// and 4, between valueDate's 2 and docType's 5.
		/// </summary>
		[TzOrderField(false, false, new object[]
		{
			TzRecurrentPostingDataView.recurrentTransactionFID,
			TzRecurrentPostingFilter.postingIndex
		})]
		[TzItem(TzRecurrentPostingFrnFilter.deferralAccountCode)]
		[TzSelectField(true, 3)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		deferralAccountCode = 23,
		[TzOrderField(false, false, new object[]
		{
			TzRecurrentPostingDataView.recurrentTransactionFID,
			TzRecurrentPostingFilter.postingIndex
		})]
		[TzSelectField(true, 4)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzRecurrentPostingFrnFilter.accrualAccountCode)]
		accrualAccountCode = 24
	}
}
