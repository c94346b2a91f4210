/*
 * Holds one party row with address and contact columns. It also owns three child rows: a Person, a
 * Debtor and a Creditor. Setting the party ID copies the key into the owned person only. The
 * debtor's and creditor's PartyFID must be set through their own setters, and each of those
 * setters then updates that row's own person. Reset goes through the whole tree. Some read-only
 * properties read columns through TzPartyFrnFilter rather than TzPartyFilter.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM clients reach this class only through IParty.
	/// </summary>
	[ComVisible(true)]
	[Guid("1E3ED9A3-F64B-4f71-BE88-B71595E2109D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Party : TzDataRow, IParty
	{
		/// <summary>
		/// The constructor sets this person's role to PartyPerson. The debtor and creditor each own
		/// a further Person.
		/// </summary>
		internal Person	person = new Person();
		internal Debtor	debtor = new Debtor();
		internal Creditor creditor = new Creditor();

		public int ID
		{
			get	{ return PKey.IntValue; }
			// Writes the key into person.PartyFID as well. It does not reach debtor or creditor.
			set { PKey.Value=value; person.PartyFID = value;}
		}

		public int CountryFID
		{
			get {return this[TzPartyFilter.countryFID].IntValue;}
			set{this[TzPartyFilter.countryFID].Value=value;}
		}

		public int LanguageFID
		{
			get {return this[TzPartyFilter.languageFID].IntValue;}
			set{this[TzPartyFilter.languageFID].Value=value;}
		}

		public string ShortName
		{
			get {return this[TzPartyFilter.shortName].StringValue;}
			set{this[TzPartyFilter.shortName].Value=value;}
		}

		public string Name
		{
			get {return this[TzPartyFilter.name].StringValue;}
			set{this[TzPartyFilter.name].Value=value;}
		}

		public string Line1
		{
			get {return this[TzPartyFilter.line1].StringValue;}
			set{this[TzPartyFilter.line1].Value=value;}
		}

		public string Line2
		{
			get {return this[TzPartyFilter.line2].StringValue;}
			set{this[TzPartyFilter.line2].Value=value;}
		}

		public string City
		{
			get {return this[TzPartyFilter.city].StringValue;}
			set{this[TzPartyFilter.city].Value=value;}
		}

		public string Address1
		{
			get {return this[TzPartyFilter.address1].StringValue;}
			set{this[TzPartyFilter.address1].Value=value;}
		}

		public string Address2
		{
			get {return this[TzPartyFilter.address2].StringValue;}
			set{this[TzPartyFilter.address2].Value=value;}
		}

		public string AddressBlock
		{
			get {return this[TzPartyFilter.addressBlock].StringValue;}
			set{this[TzPartyFilter.addressBlock].Value=value;}
		}

		public string Email
		{
			get {return this[TzPartyFilter.email].StringValue;}
			set{this[TzPartyFilter.email].Value=value;}
		}

		public string Remarks
		{
			get {return this[TzPartyFilter.remarks].StringValue;}
			set{this[TzPartyFilter.remarks].Value=value;}
		}

		public string Telefax
		{
			get {return this[TzPartyFilter.telefax].StringValue;}
			set{this[TzPartyFilter.telefax].Value=value;}
		}

		public string Telephone
		{
			get {return this[TzPartyFilter.telephone].StringValue;}
			set{this[TzPartyFilter.telephone].Value=value;}
		}

		public string Web
		{
			get {return this[TzPartyFilter.web].StringValue;}
			set{this[TzPartyFilter.web].Value=value;}
		}	

		public bool IsPrivate
		{
			get {return this[TzPartyFilter.isPrivate].BooleanValue;}
			set{this[TzPartyFilter.isPrivate].Value=value;}
		}

		public int PartyNum
		{
			get {return this[TzPartyFilter.partyNum].IntValue;}
			set{this[TzPartyFilter.partyNum].Value=value;}
		}

		public string FreePartyNum
		{
			get {return this[TzPartyFilter.freePartyNum].StringValue;}
			set{this[TzPartyFilter.freePartyNum].Value=value;}
		}

		/// <summary>
		/// This property and IsHaveCreditor have no setter and read their columns through
		/// TzPartyFrnFilter.
		/// </summary>
		public bool IsHaveDebtor
		{
			get {return this[TzPartyFrnFilter.isHaveDebtor].BooleanValue;}
		}

		public bool IsHaveCreditor
		{
			get {return this[TzPartyFrnFilter.isHaveCreditor].BooleanValue;}
		}

		public IPerson Person
		{
			get { return person; }
		}

		/// <summary>
		/// The interface views return the same objects as DebtorRow, CreditorRow and PersonRow.
		/// </summary>
		public IDebtor Debtor
		{
			get { return debtor; }
		}

		public ICreditor Creditor
		{
			get { return creditor; }
		}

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
		/// This property and LanguageCode are read-only text columns, read through
		/// TzPartyFrnFilter. They are separate from the writable CountryFID and LanguageFID.
		/// </summary>
		public string CountryCode
		{
			get {return this[TzPartyFrnFilter.country].StringValue;}
		}

		public string LanguageCode
		{
			get {return this[TzPartyFrnFilter.language].StringValue;}
		}

		public string Zip
		{
			get {return this[TzPartyFilter.zip].StringValue;}
			set{this[TzPartyFilter.zip].Value=value;}
		}

		public Party():base(TzTable.Party)
		{
			person.PersonRole = TzPersonRole.PartyPerson;
		}

		/// <summary>
		/// Resets the row, the person, the debtor and the creditor. The debtor's and creditor's own
		/// Reset then also reset their persons and clear their pay method lists.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			person.Reset ();
			debtor.Reset ();
			creditor.Reset ();
		}

		/// <summary>
		/// With ShortName "X" and Name "Y" this returns "X - Y".
		/// </summary>
		public override string ToString()
		{
			return ShortName + " - " + Name;
		}
	}
}
