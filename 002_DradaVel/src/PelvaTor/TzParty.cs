using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Business partner record that owns one contact person, one debtor and one creditor row.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PartyRow : TzDataRow
	{
		/// <summary>
		/// The three child rows are created once in the constructor and never replaced, so the
		/// getters below always return the same non-null instances.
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

		/// <summary>
		/// Resets this row and every owned child row, so reusing a PartyRow clears the whole
		/// partner.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			person.Reset();
			debtor.Reset();
			creditor.Reset();
		}

		public override string ToString()
		{
			// Shown as "ShortName - Name", for example "ACME - Acme Trading".
			return ShortName + " - " + Name;
		}

		public int CountryFID
		{
			get { return this[ TzPartyFilter.CountryFID ].IntValue; }
			set { this[ TzPartyFilter.CountryFID ].Value = value; }
		}

		public int LanguageFID
		{
			get { return this[ TzPartyFilter.LanguageFID ].IntValue; }
			set { this[ TzPartyFilter.LanguageFID ].Value = value; }
		}

		public string ShortName 
		{
			get { return this[ TzPartyFilter.ShortName ].StringValue; }
			set { this[ TzPartyFilter.ShortName ].Value = value; }
		}

		public string Name 
		{
			get { return this[ TzPartyFilter.Name ].StringValue; }
			set { this[ TzPartyFilter.Name ].Value = value; }
		}

		public string Line1 
		{
			get { return this[ TzPartyFilter.Line1 ].StringValue; }
			set { this[ TzPartyFilter.Line1 ].Value = value; }
		}

		public string Line2 
		{
			get { return this[ TzPartyFilter.Line2 ].StringValue; }
			set { this[ TzPartyFilter.Line2 ].Value = value; }
		}

		public string City 
		{
			get { return this[ TzPartyFilter.City ].StringValue; }
			set { this[ TzPartyFilter.City ].Value = value; }
		}

		public string Address1 
		{
			get { return this[ TzPartyFilter.Address1 ].StringValue; }
			set { this[ TzPartyFilter.Address1 ].Value = value; }
		}

		public string Address2 
		{
			get { return this[ TzPartyFilter.Address2 ].StringValue; }
			set { this[ TzPartyFilter.Address2 ].Value = value; }
		}

		public string AddressBlock 
		{
			get { return this[ TzPartyFilter.AddressBlock ].StringValue; }
			set { this[ TzPartyFilter.AddressBlock ].Value = value; }
		}

		public string Email 
		{
			get { return this[ TzPartyFilter.Email ].StringValue; }
			set { this[ TzPartyFilter.Email ].Value = value; }
		}

		public string Remarks 
		{
			get { return this[ TzPartyFilter.Remarks ].StringValue; }
			set { this[ TzPartyFilter.Remarks ].Value = value; }
		}

		public string Telefax 
		{
			get { return this[ TzPartyFilter.Telefax ].StringValue; }
			set { this[ TzPartyFilter.Telefax ].Value = value; }
		}

		public string Telephone 
		{
			get { return this[ TzPartyFilter.Telephone ].StringValue; }
			set { this[ TzPartyFilter.Telephone ].Value = value; }
		}

		public string Web 
		{
			get { return this[ TzPartyFilter.Web ].StringValue; }
			set { this[ TzPartyFilter.Web ].Value = value; }
		}

		public bool IsPrivate
		{
			get { return this[ TzPartyFilter.IsPrivate ].BooleanValue; }
			set { this[ TzPartyFilter.IsPrivate ].Value = value; }
		}

		/// <summary>
		/// PartyNum is the numeric partner number; FreePartyNum holds a free-text one alongside it.
		/// </summary>
		public int PartyNum
		{
			get { return this[ TzPartyFilter.PartyNum ].IntValue; }
			set { this[ TzPartyFilter.PartyNum ].Value = value; }
		}

		public string FreePartyNum 
		{
			get { return this[ TzPartyFilter.FreePartyNum ].StringValue; }
			set { this[ TzPartyFilter.FreePartyNum ].Value = value; }
		}

		/// <summary>
		/// Read-only flags from TzPartyFrnFilter columns; setting Debtor or Creditor fields does
		/// not change them.
		/// </summary>
		public bool IsHaveDebtor
		{
			get { return this[ TzPartyFrnFilter.IsHaveDebtor ].BooleanValue; }
		}

		public bool IsHaveCreditor
		{
			get { return this[ TzPartyFrnFilter.IsHaveCreditor ].BooleanValue; }
		}

		/// <summary>
		/// The Person, Debtor and Creditor rows are not given this party's key here; the caller
		/// sets their PartyFID.
		/// </summary>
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

		/// <summary>
		/// Read-only codes from TzPartyFrnFilter columns; change them through CountryFID and
		/// LanguageFID.
		/// </summary>
		public string CountryCode
		{
			get { return this[ TzPartyFrnFilter.CountryCode ].StringValue; }
		}

		public string LanguageCode
		{
			get { return this[ TzPartyFrnFilter.LanguageCode ].StringValue; }
		}

		public string Zip
		{
			get { return this[ TzPartyFilter.Zip ].StringValue; }
			set { this[ TzPartyFilter.Zip ].Value = value; }
		}
	}

	/// <summary>
	/// Contact person record linked to a party by PartyFID.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PersonRow : TzDataRow
	{
		public PersonRow() : base( TzTable.Person )
		{
		}

		/// <summary>
		/// Shown as "FirstName LastName"; MiddleName, Title and TitleSuffix are left out.
		/// </summary>
		public override string ToString()
		{
			return FirstName + " " + LastName;
		}
		
		public int PartyFID
		{
			get { return this[ TzPersonFilter.PartyFID ].IntValue; }
			set { this[ TzPersonFilter.PartyFID ].Value = value; }
		}

		public int PersonRoleFID
		{
			get { return this[ TzPersonFilter.PersonRoleFID ].IntValue; }
			set { this[ TzPersonFilter.PersonRoleFID ].Value = value; }
		}

		/// <summary>
		/// Enum view over PersonRoleFID; the cast does no range check on the stored id.
		/// </summary>
		public TzPersonRole PersonRole
		{
			get { return (TzPersonRole) PersonRoleFID; }
			set { PersonRoleFID = (int) value; }
		}

		public string FirstName 
		{
			get { return this[ TzPersonFilter.FirstName ].StringValue; }
			set { this[ TzPersonFilter.FirstName ].Value = value; }
		}

		public string MiddleName 
		{
			get { return this[ TzPersonFilter.MiddleName ].StringValue; }
			set { this[ TzPersonFilter.MiddleName ].Value = value; }
		}

		public string LastName 
		{
			get { return this[ TzPersonFilter.LastName ].StringValue; }
			set { this[ TzPersonFilter.LastName ].Value = value; }
		}

		public string Email 
		{
			get { return this[ TzPersonFilter.Email ].StringValue; }
			set { this[ TzPersonFilter.Email ].Value = value; }
		}

		public string JobTitle 
		{
			get { return this[ TzPersonFilter.JobTitle ].StringValue; }
			set { this[ TzPersonFilter.JobTitle ].Value = value; }
		}

		public string Mobile 
		{
			get { return this[ TzPersonFilter.Mobile ].StringValue; }
			set { this[ TzPersonFilter.Mobile ].Value = value; }
		}

		public string Salutation 
		{
			get { return this[ TzPersonFilter.Salutation ].StringValue; }
			set { this[ TzPersonFilter.Salutation ].Value = value; }
		}

		public string Telephone 
		{
			get { return this[ TzPersonFilter.Telephone ].StringValue; }
			set { this[ TzPersonFilter.Telephone ].Value = value; }
		}

		public string Title 
		{
			get { return this[ TzPersonFilter.Title ].StringValue; }
			set { this[ TzPersonFilter.Title ].Value = value; }
		}

		public string TitleSuffix 
		{
			get { return this[ TzPersonFilter.TitleSuffix ].StringValue; }
			set { this[ TzPersonFilter.TitleSuffix ].Value = value; }
		}

		public bool IsMale
		{
			get { return this[ TzPersonFilter.IsMale ].BooleanValue; }
			set { this[ TzPersonFilter.IsMale ].Value = value; }
		}
	}
}
