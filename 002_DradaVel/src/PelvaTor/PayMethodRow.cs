using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Payment method record of a party: the bank, account and payment type used for payments.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PayMethodRow : TzDataRow
	{
		public PayMethodRow() : base( TzTable.PayMethod )
		{
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// PartyFID, AccountFID, BankAccountFID, BankFID and PayTypeFID are plain ids; nothing here
		/// checks that they match each other.
		/// </summary>
		public int PartyFID 
		{
			get { return this[ TzPayMethodFilter.PartyFID ].IntValue; }
			set { this[ TzPayMethodFilter.PartyFID ].Value = value; }
		}

		public int AccountFID 
		{
			get { return this[ TzPayMethodFilter.AccountFID ].IntValue; }
			set { this[ TzPayMethodFilter.AccountFID ].Value = value; }
		}

		public int BankAccountFID 
		{
			get { return this[ TzPayMethodFilter.BankAccountFID ].IntValue; }
			set { this[ TzPayMethodFilter.BankAccountFID ].Value = value; }
		}

		public int BankFID 
		{
			get { return this[ TzPayMethodFilter.BankFID ].IntValue; }
			set { this[ TzPayMethodFilter.BankFID ].Value = value; }
		}

		public int PayTypeFID 
		{
			get { return this[ TzPayMethodFilter.PayTypeFID ].IntValue; }
			set { this[ TzPayMethodFilter.PayTypeFID ].Value = value; }
		}

		public string AccountNum 
		{
			get { return this[ TzPayMethodFilter.AccountNum ].StringValue; }
			set { this[ TzPayMethodFilter.AccountNum ].Value = value; }
		}

		public string Name 
		{
			get { return this[ TzPayMethodFilter.Name ].StringValue; }
			set { this[ TzPayMethodFilter.Name ].Value = value; }
		}

		public string PayslipCode 
		{
			get { return this[ TzPayMethodFilter.PayslipCode ].StringValue; }
			set { this[ TzPayMethodFilter.PayslipCode ].Value = value; }
		}

		/// <summary>
		/// Raw role id; unlike PayTypeRow there is no enum view for it here.
		/// </summary>
		public int PersonRoleFID 
		{
			get { return this[ TzPayMethodFilter.PersonRoleFID ].IntValue; }
			set { this[ TzPayMethodFilter.PersonRoleFID ].Value = value; }
		}
	}
}
