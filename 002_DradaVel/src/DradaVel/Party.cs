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
	/// Business-partner row that owns a contact person, a debtor account and a creditor account,
	/// each created with the party and reset with it.
	/// </summary>
	[ComVisible(true)]
	[Guid("1E3ED9A3-F64B-4f71-BE88-B71595E2109D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Party : TzDataRow, IParty
	{
		/// <summary>
		/// The three child rows are created once and live as long as the party; the properties
		/// below return these same instances, never copies.
		/// </summary>
		internal Person	person = new Person();
		internal Debtor	debtor = new Debtor();
		internal Creditor creditor = new Creditor();

		public int ID
		{
			get	{ return PKey.IntValue; }
			// Setting the ID also sets the contact person's PartyFID, so the person stays linked
			// to this party. The debtor and creditor rows are not relinked here.
			set { PKey.Value=value; person.PartyFID = value;}
		}

		public int CountryFID
		{
			get {return this[TzPartyFilter.CountryFID].IntValue;}
			set{this[TzPartyFilter.CountryFID].Value=value;}
		}

		public int LanguageFID
		{
			get {return this[TzPartyFilter.LangFID].IntValue;}
			set{this[TzPartyFilter.LangFID].Value=value;}
		}

		public string ShortName
		{
			get {return this[TzPartyFilter.ShortName].StringValue;}
			set{this[TzPartyFilter.ShortName].Value=value;}
		}

		public string Name
		{
			get {return this[TzPartyFilter.Name].StringValue;}
			set{this[TzPartyFilter.Name].Value=value;}
		}

		public string Line1
		{
			get {return this[TzPartyFilter.Line1].StringValue;}
			set{this[TzPartyFilter.Line1].Value=value;}
		}

		public string Line2
		{
			get {return this[TzPartyFilter.Line2].StringValue;}
			set{this[TzPartyFilter.Line2].Value=value;}
		}

		public string City
		{
			get {return this[TzPartyFilter.City].StringValue;}
			set{this[TzPartyFilter.City].Value=value;}
		}

		public string Address1
		{
			get {return this[TzPartyFilter.Address1].StringValue;}
			set{this[TzPartyFilter.Address1].Value=value;}
		}

		public string Address2
		{
			get {return this[TzPartyFilter.Address2].StringValue;}
			set{this[TzPartyFilter.Address2].Value=value;}
		}

		public string AddressBlock
		{
			get {return this[TzPartyFilter.AddressBlock].StringValue;}
			set{this[TzPartyFilter.AddressBlock].Value=value;}
		}

		public string Email
		{
			get {return this[TzPartyFilter.Email].StringValue;}
			set{this[TzPartyFilter.Email].Value=value;}
		}

		public string Remarks
		{
			get {return this[TzPartyFilter.Remarks].StringValue;}
			set{this[TzPartyFilter.Remarks].Value=value;}
		}

		public string Telefax
		{
			get {return this[TzPartyFilter.Telefax].StringValue;}
			set{this[TzPartyFilter.Telefax].Value=value;}
		}

		public string Telephone
		{
			get {return this[TzPartyFilter.Telephone].StringValue;}
			set{this[TzPartyFilter.Telephone].Value=value;}
		}

		public string Web
		{
			get {return this[TzPartyFilter.Web].StringValue;}
			set{this[TzPartyFilter.Web].Value=value;}
		}	

		public bool IsPrivate
		{
			get {return this[TzPartyFilter.IsPrivate].BooleanValue;}
			set{this[TzPartyFilter.IsPrivate].Value=value;}
		}

		public int PartyNum
		{
			get {return this[TzPartyFilter.Num].IntValue;}
			set{this[TzPartyFilter.Num].Value=value;}
		}

		public string FreePartyNum
		{
			get {return this[TzPartyFilter.FreePartyNum].StringValue;}
			set{this[TzPartyFilter.FreePartyNum].Value=value;}
		}

		/// <summary>
		/// IsHaveDebtor and IsHaveCreditor are read-only flags from TzPartyFrnFilter; they do not
		/// come from the debtor and creditor rows held in this object.
		/// </summary>
		public bool IsHaveDebtor
		{
			get {return this[TzPartyFrnFilter.IsDebtor].BooleanValue;}
		}

		public bool IsHaveCreditor
		{
			get {return this[TzPartyFrnFilter.IsCreditor].BooleanValue;}
		}

		public IPerson Person
		{
			get { return person; }
		}

		public IDebtor Debtor
		{
			get { return debtor; }
		}

		public ICreditor Creditor
		{
			get { return creditor; }
		}

		/// <summary>
		/// DebtorRow, CreditorRow and PersonRow return the concrete types for .NET callers; COM
		/// callers go through the interface properties above.
		/// </summary>
		public Debtor DebtorRow
		{
			get { return debtor; }
		}

		public Creditor CreditorRow
		{
			get { return creditor; }
		}

		public Person PersonRow
		{
			get { return person; }
		}

		/// <summary>
		/// CountryCode and LanguageCode are read-only; to change them, set CountryFID or
		/// LanguageFID.
		/// </summary>
		public string CountryCode
		{
			get {return this[TzPartyFrnFilter.CountryCode].StringValue;}
		}

		public string LanguageCode
		{
			get {return this[TzPartyFrnFilter.LanguageCode].StringValue;}
		}

		public string Zip
		{
			get {return this[TzPartyFilter.Zip].StringValue;}
			set{this[TzPartyFilter.Zip].Value=value;}
		}

		public Party():base(TzTable.Party)
		{
			// The party's own contact person gets the Agent role; the debtor and creditor persons
			// get their roles in their own constructors.
			person.PersonRole = TzPersonRole.Agent;
		}

		/// <summary>
		/// Resets the party row and all three child rows, so a reused Party carries no person or
		/// account data from before.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			person.Reset ();
			debtor.Reset ();
			creditor.Reset ();
		}

		/// <summary>
		/// Text form is ShortName and Name, for example "ACME - Acme Trading".
		/// </summary>
		public override string ToString()
		{
			return ShortName + " - " + Name;
		}
	}
}
