using System;
using System.Runtime.InteropServices;
using IxtaVik;
using PelvaTor;

namespace DradaVel
{
	#region API Interfaces

	#region IManager

	/// <summary>
	/// The COM interface of Manager: session, global client, reference lists, parties,
	/// transactions and invoices.
	/// </summary>
	[Guid("7BBBD861-16CC-5FCF-801B-A7D7A286E2FD"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IManager
	{
		/// <summary>
		/// Dispatch ids are fixed for late-bound callers. New members take unused ids and never
		/// renumber existing ones.
		/// </summary>
		[DispId(0)]	bool	AllowNonCompatibleLogin	{get; set;}
		[DispId(1)]	int	CompatibleResult	{get; set;}
		[DispId(2)]	bool	IsLogined	{get;}
		[DispId(3)]	bool	UseDefaults	{get; set;}
		[DispId(4)]	IData	Clients	{get;}
		[DispId(5)]	IData	Accounts	{get;}
		[DispId(6)]	IData	CostCenters	{get;}
		[DispId(7)]	IData	Currencies	{get;}
		[DispId(8)]	IData	Countries	{get;}
		[DispId(9)]	IData	Languages	{get;}
		[DispId(10)]	IData	Banks	{get;}
		[DispId(11)]	IData	BankAccounts	{get;}
		[DispId(12)]	IData	NumRanges	{get;}
		[DispId(13)]	IData	PayTerms	{get;}
		[DispId(14)]	IData	PayTypes	{get;}
		[DispId(15)]	IData	VATCodes	{get;}
		[DispId(16)]	IData	Parties	{get;}
		[DispId(17)]	IData	Transactions	{get;}
		[DispId(18)]	IData	Invoices	{get;}
		[DispId(19)]	IClient	Client	{get;}
		[DispId(20)]	IFiscalYear	FiscalYear	{get;}
		[DispId(21)]	IVATPeriod	VatPeriod	{get;}
		[DispId(22)]	bool	IsDropUser	{get; set;}
		[DispId(23)]	bool	UseWaitCursor	{get; set;}
		[DispId(24)]	bool	UseAppDoEvents	{get; set;}
		[DispId(25)]	bool	AutoSetContraAccount	{get; set;}

		/// <summary>
		/// COM has no overloading. This Login and the one at id 168 are told apart by their
		/// dispatch ids, not by name.
		/// </summary>
		[DispId(100)]	bool Login(string ip, string userName, string password, out string msg);
		[DispId(101)]	int Logout();
		[DispId(102)]	int LoadGlobalClients();
		/// <summary>
		/// Turns an int error code into text. GetLastError hands back caption, message and
		/// description as out values.
		/// </summary>
		[DispId(103)]	string GetErrorMessage(int errorCode);
		[DispId(104)]	int GetLastError(out string caption, out string message, out string description);
		/// <summary>
		/// Client, FiscalYear and VatPeriod have no setter in this interface; only these methods
		/// take a replacement object.
		/// </summary>
		[DispId(105)]	int SetGlobalClient(IClient client);
		[DispId(106)]	int SetGlobalFiscalYear(IFiscalYear fiscalYear);
		[DispId(107)]	int SetGlobalVATPeriod(IVATPeriod vatPeriod);
		[DispId(108)]	int LoadAccountsByDates(DateTime dateFrom, DateTime dateUntil);
		[DispId(109)]	int LoadAccounts();
		[DispId(110)]	int LoadCostCenters();
		[DispId(111)]	int LoadCurrencies();
		[DispId(112)]	int LoadCountries();
		[DispId(113)]	int LoadLanguages();
		[DispId(114)]	int LoadBanks();
		[DispId(115)]	int LoadBankAccounts();
		[DispId(116)]	int LoadNumRanges();
		[DispId(117)]	int LoadPayTerms();
		[DispId(118)]	int LoadPayTypes();
		[DispId(119)]	int LoadVATCodes();
		/// <summary>
		/// Each lookup comes in pairs: one form returns the object, and the *ID form returns only
		/// its int id.
		/// </summary>
		[DispId(120)]	IAccount FindAccount(string accountCode);
		[DispId(121)]	int FindAccountID(string accountCode);
		[DispId(122)]	ICostCenter FindCostCenter(string ccCode);
		[DispId(123)]	int FindCostCenterID(string ccCode);
		[DispId(124)]	ICurrency FindCurrency(string isoCode);
		[DispId(125)]	int FindCurrencyID(string isoCode);
		[DispId(126)]	ICountry FindCountry(string countryCode);
		[DispId(127)]	int FindCountryID(string countryCode);
		[DispId(128)]	ILanguage FindLanguage(string languageCode);
		[DispId(129)]	int FindLanguageID(string languageCode);
		[DispId(130)]	IBank FindBank(string bankCode);
		[DispId(131)]	int FindBankID(string bankCode);
		[DispId(132)]	IBankAccount FindBankAccount(string bankAccountName);
		[DispId(133)]	int FindBankAccountID(string bankAccountName);
		[DispId(134)]	INumRange FindNumRange(string numRangeCode);
		[DispId(135)]	int FindNumRangeID(string numRangeCode);
		[DispId(136)]	IVAT FindVAT(string vatCode);
		[DispId(137)]	int FindVATID(string vatCode);
		[DispId(138)]	IPayType FindPayType(string payTypeName);
		[DispId(139)]	int FindPayTypeID(string payTypeName);
		[DispId(140)]	IPayTerm FindPayTerm(string payTermCode);
		[DispId(141)]	int FindPayTermID(string payTermCode);
		/// <summary>
		/// The same fill is offered with the VAT as an object or by its code.
		/// </summary>
		[DispId(142)]	bool FillVATPosting(IPosting posting, IVAT vat);
		[DispId(143)]	bool FillVATPostingByCode(IPosting posting, string vatCode);
		/// <summary>
		/// Four variants: by object or by code, each with or without a date. Both balances come
		/// back as out values, and the int is the call's result.
		/// </summary>
		[DispId(144)]	int GetAccountBalance(IAccount account, out decimal balance, out decimal balanceFC);
		[DispId(145)]	int GetAccountBalanceByDate(IAccount account, DateTime date, out decimal balance, out decimal balanceFC);
		[DispId(146)]	int GetAccountBalanceByCode(string code, out decimal balance, out decimal balanceFC);
		[DispId(147)]	int GetAccountBalanceByCodeAndDate(string code, DateTime date, out decimal balance, out decimal balanceFC);
		[DispId(148)]	int LoadParties();
		[DispId(149)]	int LoadParty(IParty party);
		[DispId(150)]	int SaveParty(IParty party);
		[DispId(151)]	int DeleteParty(IParty party);
		/// <summary>
		/// The party comes back through the out parameter, which COM clients pass by reference. The
		/// int is the call's result.
		/// </summary>
		[DispId(152)]	int FindParty(int partyNum, out IParty party);
		/// <summary>
		/// Debtor and creditor have their own save and delete calls, apart from SaveParty and
		/// DeleteParty.
		/// </summary>
		[DispId(153)]	int SaveDebtor(IDebtor debtor);
		[DispId(154)]	int DeleteDebtor(IDebtor debtor);
		[DispId(155)]	int SaveCreditor(ICreditor creditor);
		[DispId(156)]	int DeleteCreditor(ICreditor creditor);
		[DispId(157)]	int LoadTransactions();
		[DispId(158)]	int LoadTransaction(ITransaction transaction);
		[DispId(159)]	int SaveTransaction(ITransaction transaction);
		[DispId(160)]	int DeleteTransaction(ITransaction transaction);
		[DispId(161)]	int FindTransaction(int docNum, out ITransaction transaction);
		[DispId(162)]	int LoadInvoices();
		[DispId(163)]	int LoadInvoice(IInvoice invoice);
		[DispId(164)]	int SaveInvoice(IInvoice invoice);
		[DispId(165)]	int DeleteInvoice(IInvoice invoice);
		[DispId(166)]	int FindInvoice(int invoiceNum, bool debtorOrCreditor, out IInvoice invoice);
		[DispId(167)]	void Close();
		/// <summary>
		/// A second Login that takes the password as bytes. It has its own id, 168, because COM
		/// cannot overload by name.
		/// </summary>
		[DispId(168)]	bool Login(string ip, string userName, byte[] cryptedPassword, out string msg);
		[DispId(169)]	TzQuery ProcessQuery(TzQuery sendQuery);
	}
	#endregion

	#endregion
}
