using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using ObbenixSqlPlus;
using ObbenixTools;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// Payment-method row for a party, naming the account, bank, payment type and role it is meant
	/// for.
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
			get {return this[TzPayMethodFilter.PartyFID].IntValue;}
			set{this[TzPayMethodFilter.PartyFID].Value=value;}
		}

		public int AccountFID
		{
			get {return this[TzPayMethodFilter.AccountFID].IntValue;}
			set{this[TzPayMethodFilter.AccountFID].Value=value;}
		}

		/// <summary>
		/// BankAccountFID and BankFID are separate keys; nothing here keeps them consistent with
		/// each other or with AccountNum.
		/// </summary>
		public int BankAccountFID
		{
			get {return this[TzPayMethodFilter.BankAccountFID].IntValue;}
			set{this[TzPayMethodFilter.BankAccountFID].Value=value;}
		}
		public int BankFID
		{
			get {return this[TzPayMethodFilter.BankFID].IntValue;}
			set{this[TzPayMethodFilter.BankFID].Value=value;}
		}

		public int PayTypeFID
		{
			get {return this[TzPayMethodFilter.PayTypeFID].IntValue;}
			set{this[TzPayMethodFilter.PayTypeFID].Value=value;}
		}

		public string AccountNum
		{
			get {return this[TzPayMethodFilter.AccountNum].StringValue;}
			set{this[TzPayMethodFilter.AccountNum].Value=value;}
		}

		public string Name
		{
			get {return this[TzPayMethodFilter.Name].StringValue;}
			set{this[TzPayMethodFilter.Name].Value=value;}
		}

		public string PayslipCode
		{
			get {return this[TzPayMethodFilter.PayslipCode].StringValue;}
			set{this[TzPayMethodFilter.PayslipCode].Value=value;}
		}

		/// <summary>
		/// The role number is stored as a raw int; unlike PayType, no typed TzPersonRole view is
		/// offered.
		/// </summary>
		public int PersonRoleFID
		{
			get {return this[TzPayMethodFilter.ForRoleFID].IntValue;}
			set{this[TzPayMethodFilter.ForRoleFID].Value=value;}
		}


		public PayMethod():base(TzTable.PayMethod)
		{
			// A new method starts with PayTypeFID 6; change PayTypeFID after construction to use
			// another type.
			PayTypeFID = 6;
		}

		/// <summary>
		/// Text form is the name alone.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	};
}
