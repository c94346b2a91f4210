/*
 * Holds one person row. Each property maps to one column. PersonRole converts the stored role key
 * to an enum and back. Creditor, Debtor and Party each own a Person, set its role in their
 * constructors, and keep its PartyFID linked to their party key through their setters.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM clients reach this class only through IPerson.
	/// </summary>
	[ComVisible(true)]
	[Guid("D734382E-3F4C-430a-B639-E0DC17254910")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Person : TzDataRow, IPerson
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		/// <summary>
		/// Creditor.PartyFID, Debtor.PartyFID and Party.ID set this from outside.
		/// </summary>
		public int PartyFID
		{
			get {return this[TzPersonFilter.partyFID].IntValue;}
			set{this[TzPersonFilter.partyFID].Value=value;}
		}

		public int PersonRoleFID
		{
			get {return this[TzPersonFilter.personRoleFID].IntValue;}
			set{this[TzPersonFilter.personRoleFID].Value=value;}
		}

		/// <summary>
		/// Casts in both directions without checking. An unnamed integer comes back as an undefined
		/// TzPersonRole value.
		/// </summary>
		public TzPersonRole PersonRole
		{
			get {return (TzPersonRole)PersonRoleFID;}
			set{PersonRoleFID = (int)value;}
		}

		public string FirstName
		{
			get {return this[TzPersonFilter.firstName].StringValue;}
			set{this[TzPersonFilter.firstName].Value=value;}
		}

		public string MiddleName
		{
			get {return this[TzPersonFilter.middleName].StringValue;}
			set{this[TzPersonFilter.middleName].Value=value;}
		}

		public string LastName
		{
			get {return this[TzPersonFilter.lastName].StringValue;}
			set{this[TzPersonFilter.lastName].Value=value;}
		}

		public string Email
		{
			get {return this[TzPersonFilter.email].StringValue;}
			set{this[TzPersonFilter.email].Value=value;}
		}

		public string JobTitle
		{
			get {return this[TzPersonFilter.jobTitle].StringValue;}
			set{this[TzPersonFilter.jobTitle].Value=value;}
		}

		public string Mobile
		{
			get {return this[TzPersonFilter.mobile].StringValue;}
			set{this[TzPersonFilter.mobile].Value=value;}
		}

		public string Salutation
		{
			get {return this[TzPersonFilter.salutation].StringValue;}
			set{this[TzPersonFilter.salutation].Value=value;}
		}

		public string Telephone
		{
			get {return this[TzPersonFilter.telephone].StringValue;}
			set{this[TzPersonFilter.telephone].Value=value;}
		}

		public string Title
		{
			get {return this[TzPersonFilter.title].StringValue;}
			set{this[TzPersonFilter.title].Value=value;}
		}

		public string TitleSuffix
		{
			get {return this[TzPersonFilter.titleSuffix].StringValue;}
			set{this[TzPersonFilter.titleSuffix].Value=value;}
		}

		/// <summary>
		/// This is a single boolean column, so the row holds no third state beyond true and false.
		/// </summary>
		public bool IsMale
		{
			get {return this[TzPersonFilter.isMale].BooleanValue;}
			set{this[TzPersonFilter.isMale].Value=value;}
		}

		public Person():base(TzTable.Person)
		{
		}

		/// <summary>
		/// Joins the two names with one space. If only LastName is set, the result starts with a
		/// space.
		/// </summary>
		public override string ToString()
		{
			return FirstName + " " + LastName;
		}
	}
}
