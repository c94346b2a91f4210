using System;

namespace EZAG
{
	/// <summary>
	/// Die Adressblock beinigt die Adresse des Zahlungsempfaengers.
	/// </summary>
	public class Address
	{
		private string m_name;
		/// <summary>
		/// Offizielle Firma im rein juristischem Sinn, Nach- und Vorname bei natuerlichen Personen.
		/// </summary>
		public string Name
		{
			get
			{
				// Each getter trims, then pads on the right with spaces and cuts to the fixed
				// field width. Longer text is truncated, never wrapped.
				return EZAGPaymentRecord.GetStrFixLen(m_name.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_name = value;
			}
		}
		private string m_suppDisignator;
		/// <summary>
		/// Zweite und dritte Zeile der Firma-Bezeichnung.
		/// </summary>
		public string SuppDesignator
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_suppDisignator.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_suppDisignator = value;
			}
		}
		private string m_street;
		/// <summary>
		/// Strasse und Hausnummer; falls kein Raum ist, empfiehlt sich eine separate Zeile fuer
		/// die Hausnummer.
		/// </summary>
		public string Street
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_street.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_street = value;
			}
		}
		private string m_postalCode;
		/// <summary>
		/// PLZ und Woh.
		/// </summary>
		public string PostalCode
		{
			get
			{
				// The postal code field is 10 characters wide and the city field is 25. A full
				// block is 35+35+35+10+25 = 140 characters.
				return EZAGPaymentRecord.GetStrFixLen(m_postalCode.Trim(), 10, Constants.SPACE, false);
			}
			set
			{
				m_postalCode = value;
			}
		}
		private string m_city;
		/// <summary>
		/// Wohnort/Stadt
		/// </summary>
		public string City
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_city.Trim(), 25, Constants.SPACE, false);
			}
			set
			{
				m_city = value;
			}
		}

		#region ToString
		/// <summary>
		/// Field order and widths give the fixed 140-character address block. Changing either one
		/// shifts every later field in the record.
		/// </summary>
		public override string ToString()
		{
			return this.Name + this.SuppDesignator + this.Street + this.PostalCode + this.City;
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Address()
		{
			// The fields start empty because every getter calls Trim. A null assigned through a
			// setter throws on the next read.
			m_name = string.Empty;
			m_suppDisignator = string.Empty;
			m_street = string.Empty;
			m_postalCode = string.Empty;
			m_city = string.Empty;
		}
	}
}
