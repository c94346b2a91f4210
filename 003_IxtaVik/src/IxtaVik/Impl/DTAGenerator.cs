using System.Text;

namespace IxtaVik.Impl
{
	/// <summary>
	/// Writes DTA records: TA 826 (ESR payment), TA 827 (payment to a postal or bank account),
	/// TA 832 (bank cheque) and the TA 890 total. Every segment is 128 characters long.
	/// </summary>
	internal class DTAGenerator : AbstractDTALSVGenerator
	{
		public DTAGenerator()
		{
		}


		/// <summary>
		/// Segments are joined with no separator between them. Each segment is 128 characters, so
		/// the result length is a multiple of 128.
		/// </summary>
		public override string generateRecord(PaymentRecord record, int index)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(generateHeader(record, index));

			// TA_870 matches no case, so only the header is written. Each cast throws
			// InvalidCastException when the record's class does not fit its TransactionType.
			switch (record.TransactionType)
			{
				case TRANSACTION_TYPE.TA_826:
					sb.Append(generateTA826Text((TA826PaymentRecord)record));
					break;
				case TRANSACTION_TYPE.TA_827:
					sb.Append(generateTA827Text((TA827PaymentRecord)record));
					break;
				case TRANSACTION_TYPE.TA_832:
					sb.Append(generateTA832Text((TA832PaymentRecord)record));
					break;
				case TRANSACTION_TYPE.TA_890:
					sb.Append(generateTA890Text((TA890PaymentRecord)record));
					break;
			}

			return sb.ToString();
		}

		/// <summary>
		/// Builds the 53 characters that open segment 01: 2+6+12+5+6+7+5+5+3+1+1. Together with the
		/// 75 from generateSegment1 this gives 128.
		/// </summary>
		private string generateHeader(PaymentRecord record, int index)
		{
			StringBuilder sb = new StringBuilder();

			TRANSACTION_TYPE type = record.TransactionType;
			bool isTotal = type == TRANSACTION_TYPE.TA_890;

			sb.Append("01");
			// Only TA 826 and TA 827 carry a processing date; the others get zeros.
			sb.Append(type == TRANSACTION_TYPE.TA_826 || type == TRANSACTION_TYPE.TA_827 ? Util.formatDate(record.ProcessingDate.DateTime) : Util.getSymbols(6, '0'));
			// Clearing number of the beneficiary's bank, left blank for the total and where the
			// record hides it.
			sb.Append(isTotal || !record.ShowHeaderClearing ? Util.getSymbols(12, ' ') : Util.getFormattedField(record.AccountTo.ClearingNumber, 12, ' ', true));
			// Fixed at five characters, zero-filled. A longer number does not fit the field.
			sb.Append(Util.getFormattedField(record.OutputSequenceNumber.ToString(), 5, '0', false));
			sb.Append(Util.formatDate(record.CreationDate.DateTime));
			// Clearing number of the ordering party's bank
			sb.Append(isTotal ? Util.getSymbols(7, ' ') : Util.getFormattedField(record.AccountFrom.ClearingNumber, 7, ' ', true));
			sb.Append(Util.getFormattedField(record.DataFileSenderID, 5, ' ', true));
			// index is the caller's record number, zero-filled to five characters; above 99999 it
			// does not fit.
			sb.Append(Util.getFormattedField(index.ToString(), 5, '0', false));
			// The enum value is the TA number itself, so this writes three digits, for example
			// 827.
			sb.Append((int)type);
			// TA 827 takes its payment type from its own record, and the cast requires a
			// TA827PaymentRecord. All other types use PaymentType.
			sb.Append(type == TRANSACTION_TYPE.TA_827 ? (int)((TA827PaymentRecord)record).InternalPaymentType : record.PaymentType);
			sb.Append(record.ProcessingFlag);

			return sb.ToString();
		}

		/// <summary>
		/// Reference number, account to be debited, value date (blank), currency and amount.
		/// </summary>
		private string generateSegment1(PaymentRecord record, int amountLength, int reserveLength)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', true));
			sb.Append(Util.getFormattedField(record.TransactionNumber, 11, '0', false));
			sb.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', true));
			sb.Append(Util.getSymbols(6, ' '));
			sb.Append(Util.getFormattedField(record.Currency, 3, ' ', true));
			// amountLength plus reserveLength is always 26 (12+14 or 15+11), which keeps this part
			// at 5+11+24+6+3+26 = 75.
			sb.Append(Util.getFormattedField(Util.formatDouble(record.Amount), amountLength, ' ', true));
			sb.Append(Util.getSymbols(reserveLength, ' '));

			return sb.ToString();
		}

		/// <summary>
		/// Each of the four lines is formatted to lineLength, giving 4x20 = 80 or 4x24 = 96
		/// characters.
		/// </summary>
		private string getAddress(Account account, int lineLength)
		{
			return Util.getFormattedField(account.AddressLine1, lineLength, ' ', true) +
				Util.getFormattedField(account.AddressLine2, lineLength, ' ', true) +
				Util.getFormattedField(account.AddressLine3, lineLength, ' ', true) +
				Util.getFormattedField(account.AddressLine4, lineLength, ' ', true);
		}

		private string generateTA826Text(TA826PaymentRecord record)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(generateSegment1(record, 12, 14));

			// Ordering party: 2 + 4x20 + 46
			sb.Append("02");
			sb.Append(getAddress(record.AccountFrom, 20));
			sb.Append(Util.getSymbols(46, ' '));

			// ESR participant, beneficiary, reference number and check digit: 2 + 12 + 4x20 + 27 + 2 + 5
			sb.Append("03");
			// "/C/" plus the 9-character account number make up the 12 in the layout above.
			sb.Append("/C/");
			sb.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 9, ' ', true));
			sb.Append(getAddress(record.AccountTo, 20));
			// 27 characters, the length of the longest ESR reference kind, ESRNumberType.ESR27.
			sb.Append(Util.getFormattedField(record.ESRReferenceNumber, 27, ' ', false));
			sb.Append(Util.getFormattedField(record.ESRCheckDigit, 2, ' ', true));
			sb.Append(Util.getSymbols(5, ' '));

			return sb.ToString();
		}

		private string generateTA827Text(TA827PaymentRecord record)
		{
			StringBuilder sb = new StringBuilder();

			// Segments 01, 02 and 03 are always written, and 04 and 05 only when they hold data. A
			// TA 827 is therefore 3 to 5 segments, 384 to 640 characters.
			sb.Append(generateSegment1(record, 12, 14));

			// Ordering party: 2 + 4x24 + 30
			sb.Append("02");
			sb.Append(getAddress(record.AccountFrom, 24));
			sb.Append(Util.getSymbols(30, ' '));

			// Beneficiary: 2 + 3 + 27 + 4x24
			sb.Append("03");
			sb.Append("/C/");
			sb.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 27, ' ', true));
			sb.Append(getAddress(record.AccountTo, 24));

			// Reason for payment: 2 + 4x28 + 14
			if (!record.isReasonForPaymentEmpty())
			{
				sb.Append("04");
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine1, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine2, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine3, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine4, 28, ' ', true));
				sb.Append(Util.getSymbols(14, ' '));
			}

			// End beneficiary: 2 + 3 + 27 + 4x24
			Account endBeneficiary = record.EndBeneficiary;
			// A null part counts as empty because string concatenation treats null as "".
			// AddressLine2 to AddressLine4 alone do not cause the segment to be written.
			if ((endBeneficiary.AccountNumber + endBeneficiary.AddressLine1).Trim().Length > 0)
			{
				sb.Append("05");
				sb.Append("/C/");
				sb.Append(Util.getFormattedField(endBeneficiary.AccountNumber, 27, ' ', true));
				sb.Append(getAddress(endBeneficiary, 24));
			}

			return sb.ToString();
		}

		private string generateTA832Text(TA832PaymentRecord record)
		{
			StringBuilder sb = new StringBuilder();

			// A TA 832 uses a 15-character amount and an 11-character reserve, so segment 01 still
			// sums to 128.
			sb.Append(generateSegment1(record, 15, 11));

			// Conversion rate (blank when none is agreed) and ordering party: 2 + 12 + 4x24 + 18
			sb.Append("02");
			// A rate of 0 means none agreed. Otherwise the rate keeps at most six decimals and
			// drops trailing zeros, so 1.5 keeps one decimal and 2 has none.
			sb.Append(record.ConversionRate == 0 ? Util.getSymbols(12, ' ') : Util.getFormattedField(Util.formatDouble(record.ConversionRate, "0.######"), 12, ' ', true));
			sb.Append(getAddress(record.AccountFrom, 24));
			sb.Append(Util.getSymbols(18, ' '));

			// Beneficiary of the cheque: 2 + 4x24 + 30
			sb.Append("03");
			sb.Append(getAddress(record.AccountTo, 24));
			sb.Append(Util.getSymbols(30, ' '));

			// Reason for payment: 2 + 4x28 + 14
			if (!record.isReasonForPaymentEmpty())
			{
				sb.Append("04");
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine1, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine2, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine3, 28, ' ', true));
				sb.Append(Util.getFormattedField(record.ReasonForPaymentLine4, 28, ' ', true));
				sb.Append(Util.getSymbols(14, ' '));
			}

			// Bank payment instructions: 2 + 4x30 + 6
			if (!record.isBankPaymentInstructionEmpty())
			{
				sb.Append("05");
				sb.Append(Util.getFormattedField(record.BankPaymentInstructionLine1, 30, ' ', true));
				sb.Append(Util.getFormattedField(record.BankPaymentInstructionLine2, 30, ' ', true));
				sb.Append(Util.getFormattedField(record.BankPaymentInstructionLine3, 30, ' ', true));
				sb.Append(Util.getFormattedField(record.BankPaymentInstructionLine4, 30, ' ', true));
				sb.Append(Util.getSymbols(6, ' '));
			}

			return sb.ToString();
		}
	}
}
