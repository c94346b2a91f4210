/*
 * Models a party record with address and contact columns and three owned child rows: a person, a
 * debtor and a creditor. The file also declares PersonRow, which the debtor and creditor rows use
 * as well. The children are created in the constructor and never replaced. Reset clears the party
 * row and then each child, and the debtor and creditor in turn clear their own person and
 * pay-method list. The have-debtor and have-creditor flags and the country and language codes are
 * read-only values from a second filter set and are kept apart from the child objects.
 */
using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PartyRow : TzDataRow
	{
		/// <summary>
		/// Each party holds three distinct PersonRow instances: this one and the ones inside Debtor
		/// and Creditor. Nothing in PartyRow copies values between them.
		/// </summary>
		PersonRow person;
		DebtorRow debtor;
		CreditorRow creditor;

		public PartyRow() : base( TzTable.Party )
		{
			person = new PersonRow();
			debtor = new DebtorRow();
			creditor = new CreditorRow();
		}

		public override void Reset()
		{
			// Resets the base first, then the children. Debtor.Reset and Creditor.Reset also reset
			// their own person and pay methods, so one call empties the whole tree.
			base.Reset();
			person.Reset();
			debtor.Reset();
			creditor.Reset();
		}

		public override string ToString()
		{
			// With ShortName "K12" and Name "North Depot" this gives "K12 - North Depot".
			return ShortName + " - " + Name;
		}

		public int CountryFID
		{
			get { return this[ TzPartyFilter.countryFID ].IntValue; }
			set { this[ TzPartyFilter.countryFID ].Value = value; }
		}

		public int LanguageFID
		{
			get { return this[ TzPartyFilter.languageFID ].IntValue; }
			set { this[ TzPartyFilter.languageFID ].Value = value; }
		}

		public string ShortName 
		{
			get { return this[ TzPartyFilter.shortName ].StringValue; }
			set { this[ TzPartyFilter.shortName ].Value = value; }
		}

		public string Name 
		{
			get { return this[ TzPartyFilter.name ].StringValue; }
			set { this[ TzPartyFilter.name ].Value = value; }
		}

		public string Line1 
		{
			get { return this[ TzPartyFilter.line1 ].StringValue; }
			set { this[ TzPartyFilter.line1 ].Value = value; }
		}

		public string Line2 
		{
			get { return this[ TzPartyFilter.line2 ].StringValue; }
			set { this[ TzPartyFilter.line2 ].Value = value; }
		}

		public string City 
		{
			get { return this[ TzPartyFilter.city ].StringValue; }
			set { this[ TzPartyFilter.city ].Value = value; }
		}

		public string Address1 
		{
			get { return this[ TzPartyFilter.address1 ].StringValue; }
			set { this[ TzPartyFilter.address1 ].Value = value; }
		}

		public string Address2 
		{
			get { return this[ TzPartyFilter.address2 ].StringValue; }
			set { this[ TzPartyFilter.address2 ].Value = value; }
		}

		public string AddressBlock 
		{
			get { return this[ TzPartyFilter.addressBlock ].StringValue; }
			set { this[ TzPartyFilter.addressBlock ].Value = value; }
		}

		public string Email 
		{
			get { return this[ TzPartyFilter.email ].StringValue; }
			set { this[ TzPartyFilter.email ].Value = value; }
		}

		public string Remarks 
		{
			get { return this[ TzPartyFilter.remarks ].StringValue; }
			set { this[ TzPartyFilter.remarks ].Value = value; }
		}

		public string Telefax 
		{
			get { return this[ TzPartyFilter.telefax ].StringValue; }
			set { this[ TzPartyFilter.telefax ].Value = value; }
		}

		public string Telephone 
		{
			get { return this[ TzPartyFilter.telephone ].StringValue; }
			set { this[ TzPartyFilter.telephone ].Value = value; }
		}

		public string Web 
		{
			get { return this[ TzPartyFilter.web ].StringValue; }
			set { this[ TzPartyFilter.web ].Value = value; }
		}

		public bool IsPrivate
		{
			get { return this[ TzPartyFilter.isPrivate ].BooleanValue; }
			set { this[ TzPartyFilter.isPrivate ].Value = value; }
		}

		public int PartyNum
		{
			get { return this[ TzPartyFilter.partyNum ].IntValue; }
			set { this[ TzPartyFilter.partyNum ].Value = value; }
		}

		/// <summary>
		/// PartyNum is an int column and FreePartyNum is a separate text column; setting one does
		/// not touch the other.
		/// </summary>
		public string FreePartyNum 
		{
			get { return this[ TzPartyFilter.freePartyNum ].StringValue; }
			set { this[ TzPartyFilter.freePartyNum ].Value = value; }
		}

		public bool IsHaveDebtor
		{
			// Read only from TzPartyFrnFilter. It is independent of the Debtor child, and filling
			// Debtor does not change it.
			get { return this[ TzPartyFrnFilter.isHaveDebtor ].BooleanValue; }
		}

		public bool IsHaveCreditor
		{
			get { return this[ TzPartyFrnFilter.isHaveCreditor ].BooleanValue; }
		}

		public PersonRow Person
		{
			get { return person; }
		}

		public DebtorRow Debtor
		{
			get { return debtor; }
		}

		public CreditorRow Creditor
		{
			get { return creditor; }
		}

		public string CountryCode
		{
			// Only the code text is exposed; a change of country goes through CountryFID.
			get { return this[ TzPartyFrnFilter.country ].StringValue; }
		}

		public string LanguageCode
		{
			get { return this[ TzPartyFrnFilter.language ].StringValue; }
		}

		/// <summary>
		/// Comes after the read-only codes but, unlike them, is a writable TzPartyFilter column.
		/// </summary>
		public string Zip
		{
			get { return this[ TzPartyFilter.zip ].StringValue; }
			set { this[ TzPartyFilter.zip ].Value = value; }
		}
	}

	/// <summary>
	/// Person record tied to a party by PartyFID, with name, contact and role columns; the role is
	/// stored as an int and exposed both raw and as TzPersonRole.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PersonRow : TzDataRow
	{
		public PersonRow() : base( TzTable.Person )
		{
		}

		public override string ToString()
		{
			// Joins only first and last name with one space and leaves out MiddleName and Title,
			// so "Ann" and "Lee" give "Ann Lee".
			return FirstName + " " + LastName;
		}
		
		public int PartyFID
		{
			get { return this[ TzPersonFilter.partyFID ].IntValue; }
			set { this[ TzPersonFilter.partyFID ].Value = value; }
		}

		public int PersonRoleFID
		{
			get { return this[ TzPersonFilter.personRoleFID ].IntValue; }
			set { this[ TzPersonFilter.personRoleFID ].Value = value; }
		}

		public TzPersonRole PersonRole
		{
			// As with any enum cast, a stored number with no matching TzPersonRole member comes
			// back unchanged rather than failing.
			get { return (TzPersonRole) PersonRoleFID; }
			set { PersonRoleFID = (int) value; }
		}

		public string FirstName 
		{
			get { return this[ TzPersonFilter.firstName ].StringValue; }
			set { this[ TzPersonFilter.firstName ].Value = value; }
		}

		public string MiddleName 
		{
			get { return this[ TzPersonFilter.middleName ].StringValue; }
			set { this[ TzPersonFilter.middleName ].Value = value; }
		}

		public string LastName 
		{
			get { return this[ TzPersonFilter.lastName ].StringValue; }
			set { this[ TzPersonFilter.lastName ].Value = value; }
		}

		public string Email 
		{
			get { return this[ TzPersonFilter.email ].StringValue; }
			set { this[ TzPersonFilter.email ].Value = value; }
		}

		public string JobTitle 
		{
			get { return this[ TzPersonFilter.jobTitle ].StringValue; }
			set { this[ TzPersonFilter.jobTitle ].Value = value; }
		}

		public string Mobile 
		{
			get { return this[ TzPersonFilter.mobile ].StringValue; }
			set { this[ TzPersonFilter.mobile ].Value = value; }
		}

		public string Salutation 
		{
			get { return this[ TzPersonFilter.salutation ].StringValue; }
			set { this[ TzPersonFilter.salutation ].Value = value; }
		}

		public string Telephone 
		{
			get { return this[ TzPersonFilter.telephone ].StringValue; }
			set { this[ TzPersonFilter.telephone ].Value = value; }
		}

		public string Title 
		{
			get { return this[ TzPersonFilter.title ].StringValue; }
			set { this[ TzPersonFilter.title ].Value = value; }
		}

		public string TitleSuffix 
		{
			get { return this[ TzPersonFilter.titleSuffix ].StringValue; }
			set { this[ TzPersonFilter.titleSuffix ].Value = value; }
		}

		public bool IsMale
		{
			get { return this[ TzPersonFilter.isMale ].BooleanValue; }
			set { this[ TzPersonFilter.isMale ].Value = value; }
		}
	}
}
