/*
 * Builds fixed-width text lines for payment records. Each class returns its own transaction type
 * and appends its fields to the text from its base class's ToString, sizing or blanking every
 * field to a set width with GetStrFixLen. Records 24, 27 and 37 end with the same tail: payee and
 * end-beneficiary addresses, information block, a three-character slot, one space, order issuer
 * and 14 blanks. Record 28 fills the rest of its line with blanks. Record 97 joins a list of
 * currency units into one zero-filled block.
 */
using System;
using System.Collections;
using IxtaVik;

namespace EZAG
{
	#region PaymentRecord24 Class 
	public class PaymentRecord24: PaymentRecord
	{
		bool m_personToPerson;
		/// <summary>
		/// When personToPerson is true, NOTE writes "1" into its one-character slot; otherwise it
		/// writes a space.
		/// </summary>
		public PaymentRecord24(bool personToPerson)
		{
			m_personToPerson = personToPerson;
		}

		public string NOTE
		{
			get
			{
				if(m_personToPerson)
					return "1";
				else
					return Constants.SPACE;
			}
		}

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.T24;
			}
		}

		/// <summary>
		/// The 15 and 34 blanks plus the one-character NOTE take 50 characters, the same as record
		/// 27's 15-character clearing number and 35-character account number, so the address and
		/// issuer fields start at the same offsets in records 24, 27 and 37.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,15) +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,34) +
				NOTE +
				PayeeAddress + 
				EndBeneficiaryAddress +
				InformationBlock +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,3) +
				Constants.SPACE +
				OrderIssuer +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,14);
		}


	}
	#endregion
	#region PaymentRecord27 Class 
	public class PaymentRecord27 : PaymentRecord
	{
		string m_clearNum;
		string m_endBeneficiaryAccountNum;
		AccountType m_accountType;

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.T27;
			}
		}

		public string ClearingNumber
		{
			get
			{
				// The clearing number is trimmed and then sized to 15 characters with spaces. When
				// it has not been set, the field is written as spaces only.
				return EZAGPaymentRecord.GetStrFixLen(m_clearNum == null ? string.Empty : m_clearNum.Trim(),15,Constants.SPACE,false);
			}
			set
			{
				m_clearNum = value;
			}
		}

		public AccountType AccountType
		{
			get
			{
				return m_accountType;
			}
			set
			{
				m_accountType = value;
			}
		}

		public string EndBeneficiaryAccountNum
		{
			get
			{
				// For a yellow account, each read passes the stored number through
				// ExtractAccountNum and writes the result back into the field, so the field holds
				// the extracted form from then on; IPI_IBAN and other types keep the text as set.
				// The value must have been set before reading, because Trim is called on it
				// without a null check.
				switch(m_accountType)
				{
					case AccountType.yellowAccount:
						m_endBeneficiaryAccountNum = ExtractAccountNum(m_endBeneficiaryAccountNum.Trim());
						break;
					case AccountType.IPI_IBAN:
						break;
				}
				return EZAGPaymentRecord.GetStrFixLen(m_endBeneficiaryAccountNum.Trim(),35,Constants.SPACE,false);
			}
			set
			{
				m_endBeneficiaryAccountNum = value;
			}
		}

		public void SetClearingNum(string swift, string clearingNum)
		{
			// The ClearingNumber setter stores its argument unchanged, while this method stores
			// what GetClearingNum derives from the SWIFT code and clearing number.
			m_clearNum = GetClearingNum(swift,clearingNum);
		}

		public override string ToString()
		{
			return base.ToString() +
				ClearingNumber +
				EndBeneficiaryAccountNum +
				PayeeAddress +
				EndBeneficiaryAddress+
				InformationBlock +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,3) +
				Constants.SPACE +
				OrderIssuer +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,14);
		}


	}
	#endregion

	#region PaymentRecord28 Class 
	///Beleg-inland (extern).
	public class PaymentRecord28 : PaymentRecord// payment types with esr reference number
	{
		string m_esrCustomerNum;
		string m_refernceNum;

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.T28;
			}
		}

		public string ESRCustomerNumber
		{
			get
			{
				// The setter already stored the extracted form, and the getter trims and extracts
				// again on every read.
				return ExtractAccountNum(m_esrCustomerNum.Trim());
			}
			set
			{
				m_esrCustomerNum = ExtractAccountNum(value.Trim());
			}
		}

		public string ESRReferenceNumber
		{
			get
			{
				// The reference number is trimmed and sized to 27 characters with the zero
				// constant as filler; it must be set before reading, since Trim is called on it.
				return EZAGPaymentRecord.GetStrFixLen(m_refernceNum.Trim(),27,Constants.ZERO,true);
			}
			set
			{
				m_refernceNum = value;
			}
		}

		public override string ToString()
		{
			// Two blanks precede the customer number, and 35 plus 555 blanks follow the reference
			// number.
			return base.ToString() +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,2) +
				ESRCustomerNumber +
				this.ESRReferenceNumber +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,35) +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,555);
		}

	}
	#endregion

	#region PaymentRecord37 Class 
	///A payment IPI_IBAN account number.
	public class PaymentRecord37 : PaymentRecord
	{
		string m_clearNum;
		string m_endBeneficiaryAccountNum;

		public string ClearingNumber
		{
			get
			{
				// Unlike record 27 there is no null check here, so the clearing number and account
				// number must be set, directly or through SetClearingNum, before ToString runs.
				return EZAGPaymentRecord.GetStrFixLen(m_clearNum.Trim(),15,Constants.SPACE,false);
			}
			set
			{
				m_clearNum = value;
			}
		}

		public string EnBeneficiaryAccountNum
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_endBeneficiaryAccountNum.Trim(),35,Constants.SPACE,false);
			}
			set
			{
				m_endBeneficiaryAccountNum = value;
			}
		}

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.T37;
			}
		}

		/// <summary>
		/// Defaults to Payee; in ToString its text from TzAttributProvider fills the
		/// three-character slot that records 24 and 27 leave blank.
		/// </summary>
		TzEZAGFeeChargeType m_feeChargeType=TzEZAGFeeChargeType.Payee;
		public TzEZAGFeeChargeType FeeChargeType
		{
			get{return m_feeChargeType;}
			set{m_feeChargeType=value;}
		}
		
		public void SetClearingNum(string swift, string clearingNum)
		{
			m_clearNum = GetClearingNum(swift,clearingNum);
		}

		public override string ToString()
		{
			return base.ToString() +
				ClearingNumber +
				EnBeneficiaryAccountNum +
				PayeeAddress +
				EndBeneficiaryAddress +
				InformationBlock +
				EZAGPaymentRecord.GetStrFixLen(TzAttributProvider.ToText(m_feeChargeType),3,Constants.SPACE,true) +
				Constants.SPACE +
				OrderIssuer +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,14);
		}
	}
	#endregion 

	#region PaymentRecord97 Class 
	internal class PaymentRecord97: EZAGPaymentRecord
	{
		/// <summary>
		/// Elements are read as CurrencyUnit in ToString; an element of any other type makes that
		/// foreach throw InvalidCastException.
		/// </summary>
		internal ArrayList CurrencyList = new ArrayList();
		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.T97;
			}
		}

		public override string ToString()
		{
			// Each unit's text is appended in list order; the joined text is then sized to 330
			// characters with the zero constant, and 320 blanks follow.
			string tmp = string.Empty;
			foreach(CurrencyUnit cu in CurrencyList)
				tmp += cu.ToString();

			return base.ToString() +
				EZAGPaymentRecord.GetStrFixLen(tmp,330,Constants.ZERO,false) +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE,320);
		}

	}
	#endregion 

}
