using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Typed view of a bank account record; each property reads or writes one column of the shared
	/// row base, keyed by a filter constant.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BankAccountRow : TzDataRow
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
			get { return this[ TzBankAccountFilter.Name ].StringValue; }
			set { this[ TzBankAccountFilter.Name ].Value = value; }
		}

		public string Iban 
		{
			get { return this[ TzBankAccountFilter.Iban ].StringValue; }
			set { this[ TzBankAccountFilter.Iban ].Value = value; }
		}

		public string AccountNum 
		{
			get { return this[ TzBankAccountFilter.AccountNum ].StringValue; }
			set { this[ TzBankAccountFilter.AccountNum ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzBankAccountFilter.CreditLine ].DecimalValue; }
			set { this[ TzBankAccountFilter.CreditLine ].Value = value; }
		}

		public int AccountFID 
		{
			get { return this[ TzBankAccountFilter.AccountFID ].IntValue; }
			set { this[ TzBankAccountFilter.AccountFID ].Value = value; }
		}

		public int BankFID 
		{
			get { return this[ TzBankAccountFilter.BankFID ].IntValue; }
			set { this[ TzBankAccountFilter.BankFID ].Value = value; }
		}

		public int BankAccountTypeFID 
		{
			get { return this[ TzBankAccountFilter.BankAccountTypeFID ].IntValue; }
			set { this[ TzBankAccountFilter.BankAccountTypeFID ].Value = value; }
		}

		/// <summary>
		/// Enum view over BankAccountTypeFID; the cast does no range check, so an unknown stored id
		/// comes back as an undefined enum value.
		/// </summary>
		public TzBankAccountType BankAccountType 
		{
			get { return (TzBankAccountType) BankAccountTypeFID; }
			set { BankAccountTypeFID = (int) value; }
		}

		/// <summary>
		/// Read-only: these values come from the TzBankAccountFrnFilter columns, not from this
		/// record's own columns, so there is no setter.
		/// </summary>
		public string AccountCode 
		{
			get { return this[ TzBankAccountFrnFilter.AccountCode ].StringValue; }
		}

		public string BankCode 
		{
			get { return this[ TzBankAccountFrnFilter.BankCode ].StringValue; }
		}

		public string CurrencyCode 
		{
			get { return this[ TzBankAccountFrnFilter.CurrencyCode ].StringValue; }
		}
	}
}
