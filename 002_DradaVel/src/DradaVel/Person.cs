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
	/// Contact-person row tied to a party through PartyFID and to a role through PersonRoleFID.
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

		public int PartyFID
		{
			get {return this[TzPersonFilter.PartyFID].IntValue;}
			set{this[TzPersonFilter.PartyFID].Value=value;}
		}

		public int PersonRoleFID
		{
			get {return this[TzPersonFilter.RoleFID].IntValue;}
			set{this[TzPersonFilter.RoleFID].Value=value;}
		}

		/// <summary>
		/// Typed view of PersonRoleFID; the cast does no range check either way, so the stored
		/// number is what counts.
		/// </summary>
		public TzPersonRole PersonRole
		{
			get {return (TzPersonRole)PersonRoleFID;}
			set{PersonRoleFID = (int)value;}
		}

		public string FirstName
		{
			get {return this[TzPersonFilter.FirstName].StringValue;}
			set{this[TzPersonFilter.FirstName].Value=value;}
		}

		public string MiddleName
		{
			get {return this[TzPersonFilter.MiddleName].StringValue;}
			set{this[TzPersonFilter.MiddleName].Value=value;}
		}

		public string LastName
		{
			get {return this[TzPersonFilter.LastName].StringValue;}
			set{this[TzPersonFilter.LastName].Value=value;}
		}

		public string Email
		{
			get {return this[TzPersonFilter.Email].StringValue;}
			set{this[TzPersonFilter.Email].Value=value;}
		}

		public string JobTitle
		{
			get {return this[TzPersonFilter.JobTitle].StringValue;}
			set{this[TzPersonFilter.JobTitle].Value=value;}
		}

		public string Mobile
		{
			get {return this[TzPersonFilter.Mobile].StringValue;}
			set{this[TzPersonFilter.Mobile].Value=value;}
		}

		public string Salutation
		{
			get {return this[TzPersonFilter.Salutation].StringValue;}
			set{this[TzPersonFilter.Salutation].Value=value;}
		}

		public string Telephone
		{
			get {return this[TzPersonFilter.Telephone].StringValue;}
			set{this[TzPersonFilter.Telephone].Value=value;}
		}

		public string Title
		{
			get {return this[TzPersonFilter.Title].StringValue;}
			set{this[TzPersonFilter.Title].Value=value;}
		}

		public string TitleSuffix
		{
			get {return this[TzPersonFilter.TitleSuffix].StringValue;}
			set{this[TzPersonFilter.TitleSuffix].Value=value;}
		}

		/// <summary>
		/// IsMale is stored as a flag; a row that never set it reads as whatever BooleanValue
		/// returns for an empty column.
		/// </summary>
		public bool IsMale
		{
			get {return this[TzPersonFilter.IsMale].BooleanValue;}
			set{this[TzPersonFilter.IsMale].Value=value;}
		}

		public Person():base(TzTable.Person)
		{
		}

		/// <summary>
		/// Text form is first and last name joined by one space; the middle name and titles are
		/// left out, for example "Anna Berg".
		/// </summary>
		public override string ToString()
		{
			return FirstName + " " + LastName;
		}
	}
}
