/*
 * Holds one pay method row. It links a party, an account, a bank, a bank account, a pay type and a
 * person role, and stores an account number, a name and a payslip code. Each property reads or
 * writes one column. The only logic is that the constructor sets a starting pay type.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM clients reach this class only through IPayMethod.
	/// </summary>
	[ComVisible(true)]
	[Guid("0DB43942-EF86-4de9-A1D2-391771A64C22")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PayMethod : TzDataRow, IPayMethod
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int PartyFID
		{
			get {return this[TzPayMethodFilter.partyFID].IntValue;}
			set{this[TzPayMethodFilter.partyFID].Value=value;}
		}

		public int AccountFID
		{
			get {return this[TzPayMethodFilter.accountFID].IntValue;}
			set{this[TzPayMethodFilter.accountFID].Value=value;}
		}

		public int BankAccountFID
		{
			get {return this[TzPayMethodFilter.bankAccountFID].IntValue;}
			set{this[TzPayMethodFilter.bankAccountFID].Value=value;}
		}
		public int BankFID
		{
			get {return this[TzPayMethodFilter.bankFID].IntValue;}
			set{this[TzPayMethodFilter.bankFID].Value=value;}
		}

		public int PayTypeFID
		{
			get {return this[TzPayMethodFilter.payTypeFID].IntValue;}
			set{this[TzPayMethodFilter.payTypeFID].Value=value;}
		}

		public string AccountNum
		{
			get {return this[TzPayMethodFilter.accountNum].StringValue;}
			set{this[TzPayMethodFilter.accountNum].Value=value;}
		}

		public string Name
		{
			get {return this[TzPayMethodFilter.name].StringValue;}
			set{this[TzPayMethodFilter.name].Value=value;}
		}

		public string PayslipCode
		{
			get {return this[TzPayMethodFilter.payslipCode].StringValue;}
			set{this[TzPayMethodFilter.payslipCode].Value=value;}
		}

		/// <summary>
		/// The value is stored in the column indexed by TzPayMethodFilter.personRole.
		/// </summary>
		public int PersonRoleFID
		{
			get {return this[TzPayMethodFilter.personRole].IntValue;}
			set{this[TzPayMethodFilter.personRole].Value=value;}
		}


		/// <summary>
		/// Every new PayMethod starts with a PayTypeFID of 6 until the caller sets another value.
		/// </summary>
		public PayMethod():base(TzTable.PayMethod)
		{
			PayTypeFID = 6;
		}

		/// <summary>
		/// Returns Name unchanged.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	};
}
