/*
 * Lists the columns of a receivables invoice view as thirty-three enum members with explicit
 * values 0 through 32, each value matching its declaration position. Every member names its source
 * through TzItem, which points at a member of either TzInvoiceFilter or TzInvoiceFrnFilter. Most
 * members also carry TzSelectField, TzOrderField and one criteria attribute. No member has more
 * than one of TzCriteriaField, TzTextCriteria or TzDateTimeJockerCriteria.
 */
namespace IxtaVik
{
	public enum TzReceivablesInvoiceDataView
	{
		/// <summary>
		/// invoiceID, currencyFID and partyFID pass TzSelectField(true) with no second number. Of
		/// the three, only invoiceID has a criteria attribute, and none of them has TzOrderField.
		/// </summary>
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzInvoiceFilter.invoiceID)]
		[TzSelectField(true)]
		invoiceID = 0,
		/// <summary>
		/// personRoleFID and isOpen are the only members without TzSelectField. personRoleFID is
		/// also the only member whose TzCriteriaField takes an extra number, 2.
		/// </summary>
		[TzCriteriaField(TzFilterDependentType.Client, 2)]
		[TzItem(TzInvoiceFilter.personRoleFID)]
		personRoleFID = 1,
		/// <summary>
		/// Across this enum the second TzSelectField argument uses each of 0 through 18 exactly
		/// once, but not in declaration order. inPaymentNum is declared third and takes 15, and
		/// docNum, declared near the end, takes 16, ahead of modifyDate's 17.
		/// </summary>
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 15)]
		[TzOrderField]
		[TzItem(TzInvoiceFrnFilter.inPaymentNum)]
		inPaymentNum = 2,
		[TzItem(TzInvoiceFilter.reminderLevel)]
		[TzSelectField(false)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		reminderLevel = 3,
		[TzSelectField(false)]
		[TzItem(TzInvoiceFilter.payslipCode)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		payslipCode = 4,
		[TzOrderField]
		[TzSelectField(false)]
		[TzItem(TzInvoiceFilter.noReminders)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		noReminders = 5,
		[TzItem(TzInvoiceFilter.isAuthorized)]
		[TzSelectField(false)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		isAuthorized = 6,
		[TzItem(TzInvoiceFrnFilter.currencyFID)]
		[TzSelectField(true)]
		currencyFID = 7,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(false)]
		[TzOrderField]
		[TzItem(TzInvoiceFrnFilter.notConfirmedBalance)]
		notConfirmedBalance = 8,
		[TzItem(TzInvoiceFrnFilter.notConfirmedBalanceFC)]
		[TzSelectField(false)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		notConfirmedBalanceFC = 9,
		[TzSelectField(false)]
		[TzItem(TzInvoiceFrnFilter.currentReminder)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		currentReminder = 10,
		/// <summary>
		/// bankName uses TzTextCriteria while its neighbour bankAccountName uses TzCriteriaField,
		/// so the two bank columns have different criteria kinds. The other TzTextCriteria members
		/// are freeInvoiceNum, partyShortName and text.
		/// </summary>
		[TzOrderField]
		[TzSelectField(false)]
		[TzItem(TzInvoiceFrnFilter.bankName)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		bankName = 11,
		[TzItem(TzInvoiceFrnFilter.bankAccountName)]
		[TzSelectField(false)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		bankAccountName = 12,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzInvoiceFrnFilter.isOpen)]
		isOpen = 13,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(true, 0)]
		[TzOrderField]
		[TzItem(TzInvoiceFilter.invoiceNum)]
		invoiceNum = 14,
		[TzItem(TzInvoiceFilter.freeInvoiceNum)]
		[TzSelectField(true, 1)]
		[TzOrderField]
		[TzTextCriteria(TzFilterDependentType.Client)]
		freeInvoiceNum = 15,
		/// <summary>
		/// partyShortName and partyNum both list currencyCode then invoiceNum in their TzOrderField
		/// array, but only partyShortName passes the two leading true flags. The array is typed
		/// object[], so a member of any enum fits in it. Here both entries come from this same
		/// enum.
		/// </summary>
		[TzSelectField(true, 2)]
		[TzItem(TzInvoiceFrnFilter.partyShortName)]
		[TzOrderField(true, true, new object[]
		{
			TzReceivablesInvoiceDataView.currencyCode,
			TzReceivablesInvoiceDataView.invoiceNum
		})]
		[TzTextCriteria(TzFilterDependentType.Client)]
		partyShortName = 16,
		[TzOrderField(new object[]
		{
			TzReceivablesInvoiceDataView.currencyCode,
			TzReceivablesInvoiceDataView.invoiceNum
		})]
		[TzSelectField(true, 3)]
		[TzItem(TzInvoiceFrnFilter.partyNum)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		partyNum = 17,
		/// <summary>
		/// invoiceDate and dueDate are the only members here that use TzDateTimeJockerCriteria
		/// instead of TzCriteriaField.
		/// </summary>
		[TzItem(TzInvoiceFilter.invoiceDate)]
		[TzSelectField(true, 4)]
		[TzOrderField]
		[TzDateTimeJockerCriteria]
		invoiceDate = 18,
		[TzSelectField(true, 5)]
		[TzItem(TzInvoiceFilter.dueDate)]
		[TzOrderField]
		[TzDateTimeJockerCriteria]
		dueDate = 19,
		[TzOrderField]
		[TzSelectField(true, 6)]
		[TzItem(TzInvoiceFrnFilter.payTermCode)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		payTermCode = 20,
		[TzItem(TzInvoiceFrnFilter.accountCode)]
		[TzSelectField(true, 7)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		accountCode = 21,
		[TzItem(TzInvoiceFilter.text)]
		[TzSelectField(true, 8)]
		[TzOrderField]
		[TzTextCriteria(TzFilterDependentType.Client)]
		text = 22,
		[TzOrderField]
		[TzSelectField(true, 9)]
		[TzItem(TzInvoiceFilter.totalAmount)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		totalAmount = 23,
		[TzItem(TzInvoiceFrnFilter.balance)]
		[TzSelectField(true, 10)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		balance = 24,
		/// <summary>
		/// currencyCode through exchangeRate, plus modifyDate and userName, pass false as the first
		/// TzSelectField argument alongside a number. The members numbered 0 to 10, 15 and 16 pass
		/// true.
		/// </summary>
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzInvoiceFrnFilter.currencyCode)]
		[TzSelectField(false, 11)]
		[TzOrderField]
		currencyCode = 25,
		[TzItem(TzInvoiceFilter.totalAmountFC)]
		[TzSelectField(false, 12)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		totalAmountFC = 26,
		[TzOrderField]
		[TzSelectField(false, 13)]
		[TzItem(TzInvoiceFrnFilter.balanceFC)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		balanceFC = 27,
		[TzOrderField]
		[TzSelectField(false, 14)]
		[TzItem(TzInvoiceFilter.exchangeRate)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		exchangeRate = 28,
		[TzItem(TzInvoiceFilter.modifyDate)]
		[TzSelectField(false, 17)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		modifyDate = 29,
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzSelectField(false, 18)]
		[TzOrderField]
		[TzItem(TzInvoiceFrnFilter.userName)]
		userName = 30,
		[TzOrderField]
		[TzSelectField(true, 16)]
		[TzItem(TzInvoiceFrnFilter.docNum)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		docNum = 31,
		/// <summary>
		/// partyFID, the last member at 32, carries only TzItem and TzSelectField(true), with no
		/// order or criteria attribute.
		/// </summary>
		[TzItem(TzInvoiceFilter.partyFID)]
		[TzSelectField(true)]
		partyFID = 32
	}
}
