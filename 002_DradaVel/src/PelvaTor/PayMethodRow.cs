/*
 * Typed view over one pay-method record. It links a party, an account, a bank account, a bank and
 * a pay type by their integer keys, and holds the account number, name and payslip code as text.
 */
using IxtaVik;

namespace PelvaTor
{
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

		public int PartyFID 
		{
			get { return this[ TzPayMethodFilter.partyFID ].IntValue; }
			set { this[ TzPayMethodFilter.partyFID ].Value = value; }
		}

		public int AccountFID 
		{
			get { return this[ TzPayMethodFilter.accountFID ].IntValue; }
			set { this[ TzPayMethodFilter.accountFID ].Value = value; }
		}

		public int BankAccountFID 
		{
			get { return this[ TzPayMethodFilter.bankAccountFID ].IntValue; }
			set { this[ TzPayMethodFilter.bankAccountFID ].Value = value; }
		}

		public int BankFID 
		{
			get { return this[ TzPayMethodFilter.bankFID ].IntValue; }
			set { this[ TzPayMethodFilter.bankFID ].Value = value; }
		}

		public int PayTypeFID 
		{
			get { return this[ TzPayMethodFilter.payTypeFID ].IntValue; }
			set { this[ TzPayMethodFilter.payTypeFID ].Value = value; }
		}

		public string AccountNum 
		{
			get { return this[ TzPayMethodFilter.accountNum ].StringValue; }
			set { this[ TzPayMethodFilter.accountNum ].Value = value; }
		}

		public string Name 
		{
			get { return this[ TzPayMethodFilter.name ].StringValue; }
			set { this[ TzPayMethodFilter.name ].Value = value; }
		}

		public string PayslipCode 
		{
			get { return this[ TzPayMethodFilter.payslipCode ].StringValue; }
			set { this[ TzPayMethodFilter.payslipCode ].Value = value; }
		}

		public int PersonRoleFID 
		{
			// Unlike the other key properties, this one reads and writes the filter constant named
			// personRole, not one ending in FID, so a search for personRoleFID will not find it.
			get { return this[ TzPayMethodFilter.personRole ].IntValue; }
			set { this[ TzPayMethodFilter.personRole ].Value = value; }
		}
	}
}
