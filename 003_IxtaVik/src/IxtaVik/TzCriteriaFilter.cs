/*
 * Names a set of computed values, each backed by a SQL Server expression fragment held in a
 * TzSQLQuery attribute on an enum member. The fragments are correlated subqueries or arithmetic
 * over an outer row written as [%Table%] tokens, so those tokens must be replaced before the text
 * is valid SQL. Where a fragment contains ? placeholders, the attribute lists one TzFieldParam per
 * ?, in the same order as the ? marks. The members cover localized names, account balances,
 * default and in-use flags, posting amounts, party and person details, invoice balances and
 * reminders, and id lists for filtering.
 */
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.CodeDom.Compiler;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Windows.Forms;

using Microsoft.Win32;

namespace IxtaVik
{
	#region Miscellaneous

	/// <summary>
	/// Members have no explicit values, so inserting one in the middle shifts the numeric value of
	/// every member after it; the attribute text is the only behaviour each member carries.
	/// </summary>
	public enum TzCriteriaFilter
	{
		/// <summary>
		/// The CASE maps each bankAccountTypeID to a fixed Localization stringID and looks up the
		/// text for the language passed as the single ?; an ID outside 1 to 3 gives a NULL
		/// stringID, no row matches, and IsNull falls back to the row's own name column.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID = (CASE WHEN [%BankAccountType%].bankAccountTypeID = 1 THEN 531807 WHEN [%BankAccountType%].bankAccountTypeID = 2 THEN 531809 WHEN [%BankAccountType%].bankAccountTypeID = 3 THEN 531808 END)" +
						    "AND [Localization].locLanguageFID = ?), [%BankAccountType%].name)",
			TzFieldParam.locLanguageFID)]
		bankAccountTypeName,

		/// <summary>
		/// Same pattern for account types 1 to 4: the localized text when a row exists for the
		/// requested language, otherwise [%AccountType%].name.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID = (CASE WHEN [%AccountType%].accTypeID = 1 THEN 531800 WHEN [%AccountType%].accTypeID = 2 THEN 531801 WHEN [%AccountType%].accTypeID = 3 THEN 531802 " +
									   "WHEN [%AccountType%].accTypeID = 4 THEN 531803 END) AND [Localization].locLanguageFID = ?), [%AccountType%].name)", 
			TzFieldParam.locLanguageFID)]
		accountTypeName,

		/// <summary>
		/// Pay types 1 to 9 each map to their own stringID; any other payTypeID, or a missing
		/// translation, falls back to the stored name.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID = (CASE WHEN [%PayType%].payTypeID = 1 THEN 532950 WHEN [%PayType%].payTypeID = 2 THEN 532951 WHEN [%PayType%].payTypeID = 3 THEN 532952 " +
									   "WHEN [%PayType%].payTypeID = 4 THEN 532953 WHEN [%PayType%].payTypeID = 5 THEN 532954 WHEN [%PayType%].payTypeID = 6 THEN 532955 WHEN [%PayType%].payTypeID = 7 THEN 532956 WHEN [%PayType%].payTypeID = 8 THEN 532957 " +
									    "WHEN [%PayType%].payTypeID = 9 THEN 532958 END) AND [Localization].locLanguageFID = ?), [%PayType%].name)",
			TzFieldParam.locLanguageFID)]
		payTypeName,	

		/// <summary>
		/// The \r\n and \t sequences are only whitespace inside the SQL. Here the language ? comes
		/// first, xmlBackupState 0 and 1 get their own string ids and every other value takes the
		/// ELSE id, so a lookup is always attempted; with no translation the result is an empty
		/// string rather than a column value.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].[text]\r\n" +
					"\t\t              FROM [Localization]\r\n" +
					"\t\t              WHERE [Localization].[locLanguageFID] = ? AND [Localization].stringID = \t (CASE [%Client%].xmlBackupState\r\n" +
					"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t         WHEN 0 THEN 3441 \r\n" +
					"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t         WHEN 1 THEN 3442\t\r\n" +
					"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t         ELSE 3443 END)),'')",
		TzFieldParam.locLanguageFID)]
		clientXMLBackupState,	

		/// <summary>
		/// Localized description for user groups 1 to 3, falling back to the stored description
		/// column rather than a name.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID = (CASE WHEN [%UserGroup%].userGroupID = 1 THEN 534200 WHEN [%UserGroup%].userGroupID = 2 THEN 534201 WHEN [%UserGroup%].userGroupID = 3 THEN 534202 END) " +
									"AND [Localization].locLanguageFID = ?), [%UserGroup%].description)",TzFieldParam.locLanguageFID)]
		userGroupDescription,

		/// <summary>
		/// Keyed on the pay type's personRoleFID, not its id; roles 1 to 3 select a string, and
		/// anything untranslated yields '' because there is no column to fall back to.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID = (CASE WHEN [%PayType%].personRoleFID = 1 THEN 531804 WHEN [%PayType%].personRoleFID = 2 THEN 531806 " +
									"WHEN [%PayType%].personRoleFID = 3 THEN 531805 END) AND [Localization].locLanguageFID = ?), '')",TzFieldParam.locLanguageFID)]
		payTypeUsedIn,

		/// <summary>
		/// locLanguageFID is unqualified here; Localization is the only table in the subquery's
		/// FROM, so it binds to that table.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [Localization].text FROM [Localization] WHERE [Localization].stringID =  (CASE WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 1 THEN 532900 WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 2 THEN 532901 " +
									"WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 3 THEN 532902 WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 4 THEN 532903 END) AND locLanguageFID = ?), [%LiquidityGroupType%].name)",
			TzFieldParam.locLanguageFID)]
		liquidityGroupTypeName,

		/// <summary>
		/// Picks a sign convention by account type for the fiscal year given as ?. Types 1 and 4
		/// are debit minus credit, types 2 and 3 credit minus debit; types 1 and 2 add
		/// startingBalance and type 2 also folds in the resultCF amounts. Example: type 1 with
		/// debit 500, credit 200 and starting balance 100 gives 500 - 200 + 100 = 400. Any other
		/// type, or no Balance row for that year, yields NULL; more than one Balance row per
		/// account and year makes SQL Server reject the scalar subquery.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Account%].accTypeFID = 1 THEN [Balance].amountDebit - [Balance].amountCredit  + [%Account%].startingBalance WHEN [%Account%].accTypeFID = 2 THEN ([Balance].amountCredit + [Balance].resultCFCreditAmount) - ([Balance].amountDebit + [Balance].resultCFDebitAmount) + [%Account%].startingBalance WHEN [%Account%].accTypeFID = 3 THEN [Balance].amountCredit - [Balance].amountDebit WHEN [%Account%].accTypeFID = 4 THEN [Balance].amountDebit - [Balance].amountCredit END FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )",
			 TzFieldParam.fiscalYearFID)]
		accountBalance,

		/// <summary>
		/// Foreign-currency twin of accountBalance using the FC columns and startingBalanceFC; the
		/// resultCF amounts added for type 2 are the same columns used there.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Account%].accTypeFID = 1 THEN [Balance].amountDebitFC - [Balance].amountCreditFC + [%Account%].startingBalanceFC WHEN [%Account%].accTypeFID = 2 THEN ([Balance].amountCreditFC + [Balance].resultCFCreditAmount)  - ([Balance].amountDebitFC + [Balance].resultCFDebitAmount) + [%Account%].startingBalanceFC WHEN [%Account%].accTypeFID = 3 THEN [Balance].amountCreditFC - [Balance].amountDebitFC WHEN [%Account%].accTypeFID = 4 THEN [Balance].amountDebitFC - [Balance].amountCreditFC END FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )",
			TzFieldParam.fiscalYearFID)]
		accountBalanceFC,

		/// <summary>
		/// Raw debit total for the account in the ? fiscal year, NULL when the year has no Balance
		/// row.
		/// </summary>
		[TzSQLQuery( "(SELECT [Balance].amountDebit FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )",
			TzFieldParam.fiscalYearFID)]
		accountDebitAmount,

		/// <summary>
		/// 1 when at least one PayMethod points at this account; the CAST makes the result a bit
		/// rather than an int.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID FROM [PayMethod]  " +
									   "WHERE [PayMethod].accountFID = [%Account%].accountID) THEN 1 ELSE 0 END) AS bit)")]
		isPaymentAccount,

		/// <summary>
		/// Credit counterpart of accountDebitAmount, with the same NULL case.
		/// </summary>
		[TzSQLQuery( "(SELECT [Balance].amountCredit FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )",
			TzFieldParam.fiscalYearFID)]
		accountCreditAmount,

		/// <summary>
		/// Reads through the tree node's accountFID to the account's type; a node with no linked
		/// account yields -1 instead of NULL.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [Account].accTypeFID FROM [Account] WHERE [Account].accountID = [%CoaTreeView%].accountFID), -1)")]
		accTypeFID,

		/// <summary>
		/// Same lookup for the account currency, -1 when the node has no account.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [Account].currencyFID FROM [Account] WHERE [Account].accountID = [%CoaTreeView%].accountFID), -1)")]
		currencyFID,

		/// <summary>
		/// Only nodes of type 1 can report 1; for them it checks whether another node for the same
		/// accountFID has type 4, and every other node type returns 0.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN [%COATreeView%].type = 1 THEN (CASE WHEN EXISTS(SELECT [CTV].coaTreeViewID FROM [COATreeView] [CTV] " +
									   "WHERE [CTV].accountFID = [%COATreeView%].accountFID AND [CTV].type = 4) THEN 1 ELSE 0 END) ELSE 0 END) AS bit)")]
		coaItemHasMirror,

		/// <summary>
		/// Counts state rows that belong to this tree node within the coaView passed as ?; zero
		/// when there are none.
		/// </summary>
		[TzSQLQuery( "(SELECT count(*) FROM [COATreeViewState] [CTVS] LEFT JOIN [COATreeView] [CTV] ON [CTVS].coaTreeViewFID = [CTV].coaTreeViewID WHERE [CTV].coaTreeViewID = [%COATreeView%].coaTreeViewID AND [CTVS].coaViewFID = ?)",
			TzFieldParam.coaViewFID)]
		countCoaTreeViewStatesByAccArea,

		/// <summary>
		/// accArea of the node referenced by groupID, or -1 when groupID matches no node.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [CTV].accAreaFID FROM [COATreeView] [CTV] WHERE [CTV].coaTreeViewID = [%CoaTreeView%].groupID), -1)")]
		groupAccAreaFID,

		/// <summary>
		/// Same for parentID; a node whose parentID matches no node gives -1.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [CTV].accAreaFID FROM [COATreeView] [CTV] WHERE [CTV].coaTreeViewID = [%CoaTreeView%].parentID), -1)")]
		parentAccAreaFID,
	
		/// <summary>
		/// 1 when this year's dateFrom equals the earliest dateFrom among the same client's fiscal
		/// years; two years sharing that earliest date would both report 1.
		/// </summary>
		[TzSQLQuery( "CAST ((CASE WHEN [%FiscalYear%].dateFrom = (SELECT MIN([FY].dateFrom) FROM [FiscalYear] [FY] WHERE [FY].clientFID = [%FiscalYear%].clientFID) THEN 1 ELSE 0 END) AS bit)")]
		fyIsFirst,

		/// <summary>
		/// Default bank account id from the client's IsDefault row, -1 when the client has none;
		/// more than one IsDefault row for a client makes the scalar subquery fail.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [IsDef].defBankAccountFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%BankAccount%].clientFID), -1)")]
		defBankAccountFID,

		/// <summary>
		/// CAST of a count to bit turns 0 into 0 and any positive count into 1, so this is 1 when
		/// any IsDefault row names this bank account, with no filter on client.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defBankAccountFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defBankAccountFID = [%BankAccount%].bankAccountID) AS bit)")]
		isDefaultBankAccount,

		/// <summary>
		/// Country default, same -1 fallback as the bank account form.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [IsDef].defCountryFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Country%].clientFID), -1)")]
		defCountryFID,

		/// <summary>
		/// Same count-to-bit test against defCountryFID.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defCountryFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCountryFID = [%Country%].countryID) AS bit)")]
		isDefaultCountry,

		/// <summary>
		/// Currency default for the currency's client, -1 when absent.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [IsDef].defCurrencyFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Currency%].clientFID), -1)")]
		defCurrencyFID,

		/// <summary>
		/// 1 when any IsDefault row names this currency.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defCurrencyFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCurrencyFID = [%Currency%].currencyID) as bit)")]
		isDefaultCurrency,

		/// <summary>
		/// Looks only at postings on the single account returned by TOP 1 among accounts in this
		/// currency; postings on other accounts in that currency are not examined.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN EXISTS (SELECT [PST].accountFID FROM [Posting] [PST] WHERE [PST].accountFID = (SELECT TOP 1 [Acc].accountID FROM [Account] [Acc] WHERE [Acc].currencyFID = [%Currency%].currencyID)) THEN 1 ELSE 0 END) as bit)")]
		isUsedCurrency,
	
		/// <summary>
		/// 1 when any account uses the currency, whether or not it has postings.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN EXISTS (SELECT [Acc].accountID FROM [Account] [Acc] WHERE [Acc].currencyFID = [%Currency%].currencyID) THEN 1 ELSE 0 END) as bit)")]
		isUsedCurrencyInAccount,

		/// <summary>
		/// 1 when the VAT code appears in a VAT group detail or on any posting; either EXISTS alone
		/// is enough.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN EXISTS(SELECT [VATGrp].vatFID FROM [VATGroupDetail] [VATGrp] WHERE [VATGrp].vatFID =[%VAT%].vatID) OR EXISTS(SELECT [VATPst].vatFID FROM [Posting] [VATPst] WHERE [VATPst].vatFID = [%VAT%].vatID) THEN 1 ELSE 0 END) as bit)")]
		isUsedVAT,

		/// <summary>
		/// Language and pay-term defaults below follow the same -1 fallback and count-to-bit
		/// patterns.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [IsDef].defLanguageFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Language%].clientFID), -1)")]
		defLanguageFID,

		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defLanguageFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defLanguageFID = [%Language%].languageID) as bit)")]
		isDefaultLanguage,

		[TzSQLQuery( "ISNULL((SELECT [IsDef].defPaymentTermFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%PayTerm%].clientFID), -1)")]
		defPayTermFID,

		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defPaymentTermFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defPaymentTermFID = [%PayTerm%].payTermID) as bit)")]
		isDefaultPayTerm,

		/// <summary>
		/// Unlike the other isDefault flags, the count is limited to the client passed as ?, so a
		/// pay type that is the default debit type only for another client reports 0.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defDebitPaymentTypeFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defDebitPaymentTypeFID = [%PayType%].payTypeID AND [IsDef].clientFID = ?) as bit)",
			TzFieldParam.clientFID)]
		isDefaultDebitPaymentTypeFID,

		/// <summary>
		/// Credit counterpart, with the same client filter.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([IsDef].defCreditPaymentTypeFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCreditPaymentTypeFID = [%PayType%].payTypeID AND [IsDef].clientFID = ?) as bit)",
			TzFieldParam.clientFID)]
		isDefaultCreditPaymentTypeFID,

		/// <summary>
		/// The default document number range comes from the fiscal year the range belongs to, not
		/// from IsDefault; -1 when that year is not found.
		/// </summary>
		[TzSQLQuery( "ISNULL((SELECT [FY].defDocumentNumberFID FROM [FiscalYear] [FY] WHERE [FY].fiscalYearID = [%NumRange%].fiscalYearFID), -1)")]
		defDocumentNumberFID,

		/// <summary>
		/// 1 when any fiscal year names this range as its default.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([FY].defDocumentNumberFID) FROM [FiscalYear] [FY] WHERE [FY].defDocumentNumberFID = [%NumRange%].numRangeID) as bit)")]
		isDefaultDocumentNumber,

		/// <summary>
		/// Same pattern for budgets against FiscalYear.defBudgetFID.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT([FY].defBudgetFID) FROM [FiscalYear] [FY] WHERE [FY].defBudgetFID = [%Budget%].budgetID) as bit)")]
		isDefaultBudget,

		/// <summary>
		/// 1 when the cost center is the master of at least one CostCenterMethod row.
		/// </summary>
		[TzSQLQuery( "CAST((CASE WHEN EXISTS (SELECT [CCM].costCenterMethodID FROM [CostCenterMethod] [CCM] WHERE [CCM].costCenterMasterFID = [%CostCenter%].costCenterID) THEN 1 ELSE 0 END) as bit)")]
		costCenterIsMethod,
	         
		/// <summary>
		/// Relies on isDebit being 0 or 1: amount 50 with isDebit 1 gives 50, with isDebit 0 gives
		/// 0.
		/// </summary>
		[TzSQLQuery( "[%Posting%].amount*[%Posting%].isDebit")]
		recurrentDebitAmount,
	          
		/// <summary>
		/// 1 - isDebit is 1 for credits, so amount 50 with isDebit 0 gives 50 and a debit gives 0.
		/// </summary>
		[TzSQLQuery( "[%Posting%].amount*(1 - [%Posting%].isDebit)")]
		recurrentCreditAmount,
	          
		/// <summary>
		/// When the posting is on the account given as ? it reports the net amount, otherwise its
		/// vatAmount, each zeroed unless the posting is a debit. Example: a posting on another
		/// account with amount 100, vatAmount 20 and isDebit 1 gives 20.
		/// </summary>
		[TzSQLQuery( "CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].amount*[%Posting%].isDebit ELSE [%Posting%].vatAmount*[%Posting%].isDebit END",
			TzFieldParam.accountFID)]
		debitAmount,
	          
		/// <summary>
		/// Credit side of debitAmount: same account test, weighted by 1 - isDebit.
		/// </summary>
		[TzSQLQuery( "CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].amount*(1 - [%Posting%].isDebit) ELSE [%Posting%].vatAmount*(1 - [%Posting%].isDebit) END",
			TzFieldParam.accountFID)]
		creditAmount,
	          
		/// <summary>
		/// Foreign-currency debit form, choosing between fcAmount and vatFcAmount by the same
		/// account test.
		/// </summary>
		[TzSQLQuery( "CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].fcAmount*[%Posting%].isDebit ELSE  [%Posting%].vatFcAmount*[%Posting%].isDebit END",
			TzFieldParam.accountFID)]
		debitFcAmount,
	         
		/// <summary>
		/// Foreign-currency credit form of the same choice.
		/// </summary>
		[TzSQLQuery( "CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].fcAmount*(1 - [%Posting%].isDebit) ELSE  [%Posting%].vatFcAmount*(1 - [%Posting%].isDebit) END",
			TzFieldParam.accountFID)]
		creditFcAmount,

		/// <summary>
		/// For debits, gross is amount alone when vatPercent is exactly 100, otherwise amount plus
		/// vatAmount; credits give 0. Example: amount 100, vatAmount 20, vatPercent 20 gives 120.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].isDebit = 1 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END) ELSE 0 END)")]
		debitGrossAmount,

		/// <summary>
		/// Credit counterpart: nonzero only when isDebit is 0.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].isDebit = 0 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END) ELSE 0 END)")]
		creditGrossAmount,

		/// <summary>
		/// Debit gross in foreign currency, with the same vatPercent 100 exception.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].isDebit = 1 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END) ELSE 0 END)")]
		debitGrossFcAmount,

		/// <summary>
		/// Credit gross in foreign currency.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].isDebit = 0 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END) ELSE 0 END)")]
		creditGrossFcAmount,

		/// <summary>
		/// Gross with no debit or credit split: amount 100 with vatAmount 20 gives 120, while a
		/// vatPercent of 100 gives just 100.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END)")]
		grossAmount,

		/// <summary>
		/// Foreign-currency form of grossAmount.
		/// </summary>
		[TzSQLQuery( "(SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END)")]
		grossFcAmount,

		/// <summary>
		/// The three ? are, in order, transaction type, user and fiscal year; returns the newest
		/// modifyDate among matching transactions, NULL when none match.
		/// </summary>
		[TzSQLQuery( "(SELECT MAX([LastTrn].modifyDate) FROM [Transaction] [LastTrn] " +
		"WHERE [LastTrn].transactionTypeFID = ? AND [LastTrn].userFID = ? AND [LastTrn].fiscalYearFID = ?)",
		TzFieldParam.transactionType, TzFieldParam.userFID, TzFieldParam.fiscalYearFID )]
		lastTransbyType,

		/// <summary>
		/// 1 when the party has at least one Debtor row; the bit cast collapses any count above
		/// zero to 1.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Debtor] [Deb] WHERE [Deb].partyFID = [%Party%].partyID) AS bit)")]
		partyIsHaveDebtor,
		/// <summary>
		/// Same test against Creditor rows.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Creditor] [Cre] WHERE [Cre].partyFID = [%Party%].partyID) AS bit)")]
		partyIsHaveCreditor,
		/// <summary>
		/// Party-level person checks use personRoleFID 1.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1) AS bit)")]
		partyIsHavePerson,

		/// <summary>
		/// Debtors check persons of role 2 on their party, and creditors role 3 below.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Person] [Per] WHERE [Per].partyFID = [%Debtor%].partyFID AND [Per].personRoleFID = 2) AS bit)")]
		debtorIsHavePerson,

		/// <summary>
		/// Role 3 persons on the creditor's party.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Person] [Per] WHERE [Per].partyFID = [%Creditor%].partyFID AND [Per].personRoleFID = 3) AS bit)")]
		creditorIsHavePerson,

		/// <summary>
		/// 1 when the person's partyFID matches an existing Party.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Party] [CParty] WHERE [CParty].partyID = [%Person%].partyFID) AS bit)")]
		personIsHaveParty,
		/// <summary>
		/// Debtor rows on the person's party, regardless of the person's role.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Debtor] [CDebtor] WHERE [CDebtor].partyFID = [%Person%].partyFID) AS bit)")]
		personIsHaveDebtor,
		/// <summary>
		/// Creditor rows on the person's party, regardless of role.
		/// </summary>
		[TzSQLQuery( "CAST((SELECT COUNT(*) FROM [Creditor] [CCreditor] WHERE [CCreditor].partyFID = [%Person%].partyFID) AS bit)")]
		personIsHaveCreditor,

		/// <summary>
		/// Each person field takes the role-1 person of the party; with none the value is NULL, and
		/// with two or more role-1 persons SQL Server rejects the scalar subquery at run time.
		/// </summary>
		[TzSQLQuery( "(SELECT [Per].[title] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personTitle,
		[TzSQLQuery( "(SELECT [Per].[firstName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personFirstName,
		[TzSQLQuery( "(SELECT [Per].[middleName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personMiddleName,
		[TzSQLQuery( "(SELECT [Per].[lastName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personLastName,
		[TzSQLQuery( "(SELECT [Per].[titleSuffix] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personTitleSuffix,
		[TzSQLQuery( "(SELECT [Per].[jobTitle] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personJobTitle,
		[TzSQLQuery( "(SELECT [Per].[telephone] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personTelephone,
		[TzSQLQuery( "(SELECT [Per].[mobile] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personMobile,
		[TzSQLQuery( "(SELECT [Per].[email] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personEmail,
		[TzSQLQuery( "(SELECT [Per].[salutation] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)")]
		personSalutation,

		/// <summary>
		/// Returns 1 or 0 as an int with no CAST, unlike the bit flags above; true when any invoice
		/// exists for the debtor's party with personRoleFID 2.
		/// </summary>
		[TzSQLQuery( "CASE WHEN EXISTS(SELECT [Inv].invoiceID FROM [Invoice] [Inv] WHERE [Inv].partyFID =  [%Debtor%].partyFID AND [Inv].personRoleFID =  2) THEN 1 ELSE 0 END")] 
		isUsed_Debtor,

		/// <summary>
		/// Creditor form, matching invoices with personRoleFID 3.
		/// </summary>
		[TzSQLQuery( "CASE WHEN EXISTS(SELECT [Inv].invoiceID FROM [Invoice] [Inv]WHERE [Inv].partyFID = [%Creditor%].partyFID AND [Inv].personRoleFID =  3) THEN 1 ELSE 0 END")] 
		isUsed_Creditor,

		//Invoice row
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post]WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1) ),0) - " +
						"([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))")]		
		invoice_ConfirmedBalance,
		
		/// <summary>
		/// Sums confirmed payment postings on the invoice, each debit as +fcAmount and each credit
		/// as -fcAmount via isDebit * 2 - 1, with posting types 4, 5 and 7 counted as 0 and
		/// postings whose transactionFID equals the invoice id left out. With s = (3 -
		/// personRoleFID) * 2 - 1, which is +1 for role 2 and -1 for role 3, the result (sum -
		/// total * -s) * s reduces to sum * s + total. Example: role 2, total 100, one confirmed
		/// credit of 100 gives (-100 + 100) * 1 = 0. Other roles give an s other than ±1.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1) ),0) - " +
						"([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))")]		
		invoice_ConfirmedBalanceFC,

		/// <summary>
		/// Same balance without the isConfirmed test, so unconfirmed transactions count too. Role 3
		/// example: total 100 and a debit of 100 give s = -1 and (100 - 100 * 1) * -1 = 0.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"),0) - " +
						"([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))")]
		invoice_NotConfirmedBalance,
		
		/// <summary>
		/// Foreign-currency form of the balance that ignores confirmation.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"),0) - " +
						"([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))")]		
		invoice_NotConfirmedBalanceFC,

		/// <summary>
		/// Restricts to confirmed transactions with docDate on or before the date given as ?, so
		/// the balance can be taken as of an earlier day.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].docDate <= ?) ),0) - " +
						"([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", 
		TzFieldParam.discountDate)]		
		invoice_CustomBalance,
		
		/// <summary>
		/// Foreign-currency form of the dated confirmed balance.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM  [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].docDate <= ?) ),0) - " +
						"([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))",
		TzFieldParam.discountDate)]		
		invoice_CustomBalanceFC,

		/// <summary>
		/// Keeps the docDate cut-off but drops isConfirmed; the EXISTS still requires a matching
		/// Transaction row.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID  AND [Tran].docDate <= ?) ),0) - " +
						"([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))",
		TzFieldParam.discountDate)]
		invoice_CustomNotConfirmedBalance,
		
		/// <summary>
		/// Foreign-currency form of the dated balance that ignores confirmation.
		/// </summary>
		[TzSQLQuery( "((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tran].isConfirmed  FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID  AND [Tran].docDate <= ?) ),0) - " +
						"([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))",
		TzFieldParam.discountDate)]
		invoice_CustomNotConfirmedBalanceFC,

		/// <summary>
		/// Wraps the confirmed amount balance in a test: 0 when it is exactly 0, otherwise 1, so a
		/// balance of either sign counts as open.
		/// </summary>
		[TzSQLQuery( "CAST ((CASE WHEN((IsNull((SELECT SUM(CASE [Post].postingTypeFID " +
						"WHEN 4  THEN 0 " +
						"WHEN 5  THEN 0 " +
						"WHEN 7  THEN 0 " +
						"ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID  " +
						"AND EXISTS(SELECT [Tr].isConfirmed  FROM [Transaction] [Tr] WHERE [Tr].transactionID = [Post].transactionFID AND [Tr].isConfirmed = 1) ),0) - " +
						"([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2-1)) * ((3-[%Invoice%].personRoleFID)*2-1)) = 0 THEN 0 ELSE 1 END) AS bit)")]
		invoice_isOpen,
			
		/// <summary>
		/// Starts from the invoice's stored reminderLevel and adds one for each reminder detail
		/// whose reminder is due by its fee rule: the fee row for that reminder level gives a day
		/// count, added to the latest valueDate of any lower-level reminder on the invoice, or to
		/// the due date if there is none. DATEADD(minute, 60 * 24 - 1) extends the reminder's
		/// valueDate by 1439 minutes, to the last minute of that day. Example: days 10 and an
		/// earlier reminder at day D count once the reminder's valueDate reaches D + 10. With no
		/// fee row, days is NULL and the detail is not counted.
		/// </summary>
		[TzSQLQuery( "(SELECT COUNT(*) \r\n" +
						"\t                    FROM [ReminderDetail] [RemDet] \r\n" +
						"\t                    LEFT JOIN [Reminder] [Rem] ON RemDet.reminderFID = [Rem].reminderID\r\n" +
						"\t                    LEFT JOIN [ReminderFee] [RemFee] ON [RemFee].dayOrder = [Rem].reminderLevel AND [RemFee].clientFID = [%Invoice%].clientFID\r\n" +
						"\t                    WHERE\t[RemDet].invoiceFID = [%Invoice%].invoiceID AND \r\n" +
						"\t\t\t                DATEADD(d,[RemFee].days,IsNull((\r\n" +
						"                                    SELECT Max(R.valueDate) \r\n" +
						"\t\t                            FROM ReminderDetail RD \r\n" +
						"\t\t                            LEFT JOIN Reminder R ON R.reminderID = RD.reminderFID\r\n" +
						"\t\t                            WHERE R.reminderLevel < [Rem].reminderLevel AND RD.invoiceFID = [RemDet].invoiceFID ), [Invoice].dueDate))\r\n" +
						"                                    <= DATEADD(minute, 60 * 24 - 1,[Rem].valueDate ) ) + [%Invoice%].reminderLevel \r\n" +
						"                     ")]
		invoice_ReminderLevel,

		/// <summary>
		/// Takes the discount of the shortest PayTermDetail tier whose withinDays still covers the
		/// days from invoiceDate to the date given as ?; if none covers it, it falls back to the
		/// shortest tier overall, and to 0 when the term has no tiers. Example: tiers of 10 days at
		/// 3 and 30 days at 2; 12 days elapsed gives 2, 5 days gives 3, 40 days falls back to 3.
		/// Two tiers with the same withinDays would make the scalar subquery fail.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [PTD1].discount " +
						"FROM [PayTermDetail] [PTD1] " +
						"WHERE [PTD1].payTermFID = [%Invoice%].payTermFID AND [PTD1].withinDays = (  " +
						"SELECT Min([PayDet1].withinDays)  " +
						"FROM [PayTermDetail] [PayDet1] WHERE [PayDet1].payTermFID = [%Invoice%].payTermFID  " +
						"AND DateDiff(d, [%Invoice%].invoiceDate, ?) <= [PayDet1].withinDays )),IsNull((SELECT [PTD2].discount " +
						"FROM [PayTermDetail] [PTD2]" +
						"WHERE [PTD2].payTermFID = [%Invoice%].payTermFID AND [PTD2].withinDays = (  " +
						"SELECT Min([PayDet2].withinDays)  " +
						"FROM [PayTermDetail] [PayDet2] WHERE [PayDet2].payTermFID = [%Invoice%].payTermFID )),0))", 
		TzFieldParam.discountDate)]
		invoice_DiscountPrecent,

		/// <summary>
		/// Follows the invoice's pay method to its bank account and returns that bank account's
		/// accountFID; -1 when any link is missing.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT [BA].accountFID FROM [BankAccount] [BA] WHERE [BA].bankAccountID = (SELECT [PM].bankAccountFID FROM [PayMethod] [PM] WHERE [PM].payMethodID = [%Invoice%].payMethodFID)), -1)")]
		invoice_PaymentAccount,

		/// <summary>
		/// Latest docDate among other transactions that carry a posting for this invoice, leaving
		/// out the transaction whose id equals the invoice id; 0 when there are none.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT Max([Tran].docDate) FROM [Transaction] [Tran] WHERE NOT([Tran].transactionID = [%Invoice%].invoiceID) AND EXISTS( SELECT [Post].postingID  FROM [Posting] [Post] WHERE [Post].transactionFID = [Tran].transactionID AND [Post].invoiceFID = [%Invoice%].invoiceID) ),0)")]
		invoice_inPaymentDate,

		/// <summary>
		/// Same filter, returning the highest docNum.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT Max([Tran].docNum) FROM [Transaction] [Tran] WHERE NOT([Tran].transactionID = [%Invoice%].invoiceID) AND EXISTS( SELECT [Post].postingID FROM [Posting] [Post] WHERE [Post].transactionFID = [Tran].transactionID AND [Post].invoiceFID = [%Invoice%].invoiceID) ),0)")]
		invoice_inPaymentNum,

		/// <summary>
		/// Shortest withinDays of the invoice's pay term, NULL when the term has no detail rows.
		/// </summary>
		[TzSQLQuery( "(SELECT MIN([PTD].withinDays) FROM [PayTermDetail] [PTD] WHERE [PTD].payTermFID = [%Invoice%].payTermFID)")]
		invoice_WithinDays,

		/// <summary>
		/// Longest withinDays, with the same NULL case.
		/// </summary>
		[TzSQLQuery( "(SELECT MAX([PTD].withinDays) FROM [PayTermDetail] [PTD] WHERE [PTD].payTermFID = [%Invoice%].payTermFID)")]
		invoice_MaxWithinDays,

		/// <summary>
		/// 1 when any posting for the invoice belongs to a transaction other than the one whose id
		/// equals the invoice id.
		/// </summary>
		[TzSQLQuery( "(SELECT (CASE WHEN EXISTS (SELECT [Post].postingID FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID !=  [Post].invoiceFID) THEN 1 ELSE 0 END ))")]
		invoice_IsUsedInPayments,

		/// <summary>
		/// Latest reminderDate across all reminders that include the invoice, falling back to the
		/// invoice date when none do.
		/// </summary>
		[TzSQLQuery( "IsNull((SELECT MAX([Rem].reminderDate) FROM [Reminder] [Rem] WHERE [Rem].reminderID IN (SELECT [RemDet].reminderFID FROM [ReminderDetail] [RemDet] WHERE [RemDet].invoiceFID = [%Invoice%].invoiceID)), [%Invoice%].invoiceDate)")]
		invoice_LastReminderDate,
	
		/// <summary>
		/// Counts distinct invoices touched by the payment's postings, with the ids converted to
		/// varchar(36) before COUNT DISTINCT.
		/// </summary>
		[TzSQLQuery( "(SELECT COUNT( DISTINCT CONVERT(varchar(36), [Post].invoiceFID)) FROM [Posting] [Post] WHERE NOT([Post].invoiceFID = '00000000-0000-0000-0000-000000000000') AND [Post].transactionFID = [%Payment%].paymentID)")]
		payment_InvoiceCount,
		
		/// <summary>
		/// Uses the salutation of the party's role-2 person unless it is blank after RTRIM, then
		/// the role-1 person's; TOP 1 picks one role-2 row when there are several, while the inner
		/// role-1 lookup must still return at most one row.
		/// </summary>
		[TzSQLQuery( "(SELECT TOP 1 (CASE WHEN RTRIM([Rem_Per].salutation) = '' THEN (SELECT [Per].salutation FROM [Person] [Per] WHERE [Per].partyFID = [%Reminder%].partyFID AND [Per].personRoleFID = 1) ELSE [Rem_Per].salutation END) FROM [Person] [Rem_Per] WHERE [Rem_Per].partyFID = [%Reminder%].partyFID AND [Rem_Per].personRoleFID = 2)")] 
		reminderSalutation,

		/// <summary>
		/// Can yield several rows, so it fits only where a row set is accepted, for example after
		/// IN; the two ? are the node type and then the accArea id.
		/// </summary>
		[TzSQLQuery( "(SELECT [CTV].coaTreeViewID FROM [CoaTreeView] [CTV] WHERE [CTV].type = ? AND [CTV].accAreaFID = ?)",
			TzFieldParam.type, TzFieldParam.accAreaFID)]
		ctvIDs_byTypeAndAccAreaID,

		/// <summary>
		/// Account ids of type-1 nodes in the given accArea, limited to the client's master COA;
		/// the ? order is accArea then client, and more than one master COA per client makes the
		/// inner = subquery fail.
		/// </summary>
		[TzSQLQuery( "(SELECT [CTV].accountFID FROM [CoaTreeView] [CTV] WHERE [CTV].type = 1 AND [CTV].accAreaFID = ? AND [CTV].coaFID = (SELECT [CTV_COA].coaID FROM [COA] [CTV_COA] WHERE [CTV_COA].isMaster = 1 AND [CTV_COA].clientFID = ?))",
			TzFieldParam.accAreaFID, TzFieldParam.clientFID)]
		accountIDs_byAccAreaIDandClientID,

		/// <summary>
		/// All client ids linked to the user given as ?.
		/// </summary>
		[TzSQLQuery( "(SELECT [UC].clientFID FROM [UserClient] [UC] WHERE [UC].userFID = ?)",
			TzFieldParam.userFID)]
		clientIDs_byUserFID,
		
		/// <summary>
		/// User ids in the group given as ?.
		/// </summary>
		[TzSQLQuery( "(SELECT [UA].userID FROM [UserAccount] [UA] WHERE [UA].userGroupFID = ?)",
			TzFieldParam.userGroupFID)]
		userIDs_byUserGroupFID,

		/// <summary>
		/// Default currency for the client given as ?, with no -1 fallback, unlike defCurrencyFID
		/// above.
		/// </summary>
		[TzSQLQuery( "(SELECT [IsDef].defCurrencyFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = ?)",
			TzFieldParam.clientFID)]
		defCurrencyID_byClientID
	}
	#endregion
}
