/*
 * Wraps one bank-account record of the shared row base in typed properties. Each property reads or
 * writes one column, keyed by a filter constant, through the matching typed accessor. Most columns
 * are read-write, while the three code properties at the end come from a second filter set and
 * expose only getters.
 */
using IxtaVik;
using DradaVel;

namespace PelvaTor
{
	/// <summary>
	/// Also implements IBankAccount, so the properties here are what that interface is satisfied
	/// with.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BankAccountRow : TzDataRow, IBankAccount
	{
		public BankAccountRow() : base( TzTable.BankAccount )
		{
		}

		public override string ToString()
		{
			return Name;
		}

		public string Name 
		{
			get { return this[ TzBankAccountFilter.name ].StringValue; }
			set { this[ TzBankAccountFilter.name ].Value = value; }
		}

		public string Iban 
		{
			get { return this[ TzBankAccountFilter.iban ].StringValue; }
			set { this[ TzBankAccountFilter.iban ].Value = value; }
		}

		public string AccountNum 
		{
			get { return this[ TzBankAccountFilter.accountNum ].StringValue; }
			set { this[ TzBankAccountFilter.accountNum ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzBankAccountFilter.creditLine ].DecimalValue; }
			set { this[ TzBankAccountFilter.creditLine ].Value = value; }
		}

		public int AccountFID 
		{
			get { return this[ TzBankAccountFilter.accountFID ].IntValue; }
			set { this[ TzBankAccountFilter.accountFID ].Value = value; }
		}

		public int BankFID 
		{
			get { return this[ TzBankAccountFilter.bankFID ].IntValue; }
			set { this[ TzBankAccountFilter.bankFID ].Value = value; }
		}

		public int BankAccountTypeFID 
		{
			get { return this[ TzBankAccountFilter.bankAccountTypeFID ].IntValue; }
			set { this[ TzBankAccountFilter.bankAccountTypeFID ].Value = value; }
		}

		public TzBankAccountType BankAccountType 
		{
			// The cast from the stored int does not check that the number is a defined
			// TzBankAccountType member, so an unknown stored value comes back as an unnamed enum
			// value rather than an error.
			get { return (TzBankAccountType) BankAccountTypeFID; }
			set { BankAccountTypeFID = (int) value; }
		}

		public string AccountCode 
		{
			get { return this[ TzBankAccountFrnFilter.accountCode ].StringValue; }
		}

		public string BankCode 
		{
			get { return this[ TzBankAccountFrnFilter.bankCode ].StringValue; }
		}

		public string CurrencyCode 
		{
			get { return this[ TzBankAccountFrnFilter.currencyCode ].StringValue; }
		}
	}
}
