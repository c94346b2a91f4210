/*
 * Builds one fixed-width text record per payment: a header tagged "01", then a body chosen by the
 * transaction type. TA_870 records get addressee, sender and optional message segments tagged "02"
 * to "04". TA_890 records get only the amount block from the base class. Any other type yields the
 * header alone.
 */
using System;
using System.Text;

namespace IxtaVik.Impl
{
	internal class LSVGenerator : AbstractDTALSVGenerator
	{
		public LSVGenerator()
		{
		}


		public override string generateRecord(PaymentRecord record, int index)
		{
			StringBuilder sb = new StringBuilder();
			
			TRANSACTION_TYPE type = record.TransactionType;

			sb.Append(generateHeader(record, index));

			switch (type)
			{
				case TRANSACTION_TYPE.TA_870:
					sb.Append(generateTA870Text((TA870PaymentRecord)record));
					break;
				case TRANSACTION_TYPE.TA_890:
					sb.Append(generateTA890Text((TA890PaymentRecord) record));
					break;
			}

			return sb.ToString();
		}

		private string generateHeader(PaymentRecord record, int index)
		{
			StringBuilder sb = new StringBuilder();
			
			TRANSACTION_TYPE type = record.TransactionType;
			
			sb.Append("01");
			// For TA_890, the processing date and both clearing numbers are replaced by zeros or
			// blanks of the same counts, so the header keeps its layout.
			sb.Append(type == TRANSACTION_TYPE.TA_890 ? Util.getSymbols(6, '0') : Util.formatDate(record.ProcessingDate.DateTime));
			sb.Append(type == TRANSACTION_TYPE.TA_890 ? Util.getSymbols(12, ' ') : Util.getFormattedField(record.AccountFrom.ClearingNumber, 12, ' ', true));
			sb.Append(Util.getSymbols(5, '0'));
			// The base class sets CreationDate just before this call, so every record in one run
			// shares it.
			sb.Append(Util.formatDate(record.CreationDate.DateTime));
			sb.Append(type == TRANSACTION_TYPE.TA_890 ? Util.getSymbols(7, ' ') : Util.getFormattedField(record.AccountTo.ClearingNumber, 7, ' ', true));
			sb.Append(Util.getFormattedField(record.DataFileSenderID, 5, ' ', true));
			// The 1-based sequence number passed in by the base class, in a field of 5 filled with
			// '0'.
			sb.Append(Util.getFormattedField(index.ToString(), 5, '0', false));			
			// The int cast makes this append the enum's numeric value, not its name.
			sb.Append((int)type);
			sb.Append('0');
			sb.Append('0');

			return sb.ToString();
		}
		
		private string generateTA870Text(TA870PaymentRecord record)
		{
			StringBuilder sb = new StringBuilder();

			TRANSACTION_TYPE type = record.TransactionType;
	
			sb.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', true));
			sb.Append(Util.getFormattedField(record.TransactionNumber.ToString(), 11, '0', false));
			sb.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 24, ' ', true));
			sb.Append(Util.getSymbols(6, ' '));
			sb.Append(Util.getFormattedField(record.Currency, 3, ' ', true));

			String amount = Util.formatDouble(record.Amount);
			// Util.formatDouble formats the amount, which is then put in a field of 12, narrower
			// than the 16 used for TA_890.
			sb.Append(Util.getFormattedField(amount, 12, ' ', true));

			// Reserved fields
			sb.Append(Util.getSymbols(14, ' '));

			// Сведения БПЗ
			sb.Append("02");
			sb.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 24, ' ', true));			
			sb.Append(Util.getSymbols(30, ' '));

			// Сведения ЭПЗ
			sb.Append("03");
			sb.Append("/C/");
			sb.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 21, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 24, ' ', true));
			sb.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 24, ' ', true));
			sb.Append(Util.getSymbols(6, ' '));

			// Текст платежа
			if (! record.IsMessageEmpty())
			{
				// Segment 04 is added only when at least one message line has visible text;
				// otherwise the record ends after segment 03.
				sb.Append("04");
				sb.Append(Util.getFormattedField(record.MessageLine1, 35, ' ', true));
				sb.Append(Util.getFormattedField(record.MessageLine2, 35, ' ', true));
				sb.Append(Util.getFormattedField(record.MessageLine3, 35, ' ', true));
				sb.Append(Util.getSymbols(21, ' '));
			}
			
			return sb.ToString();
		}
	}
}
