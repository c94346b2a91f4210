/*
 * Turns each record of a PaymentData into text through the subclass's generateRecord, and either
 * joins the results into one string or writes them to a file. Both paths read DateTime.Now once
 * and stamp every record with that same CreationDate before formatting it. Both also number the
 * records from 1. The file is created or overwritten, then flushed and closed after the last
 * record.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace IxtaVik.Impl
{
	internal abstract class AbstractDTALSVGenerator : PaymentDataGenerator
	{
		private FileStream outStream;

		protected AbstractDTALSVGenerator()
		{
		}


		public abstract string generateRecord(PaymentRecord record, int index);

		protected string generateTA890Text(TA890PaymentRecord record)
		{
			StringBuilder sb = new StringBuilder();

			// The TA_890 body is the formatted amount in a field of 16 with space fill, followed
			// by 59 blanks.
			sb.Append(Util.getFormattedField(Util.formatDouble(record.Amount), 16, ' ', true));
			sb.Append(Util.getSymbols(59, ' '));
			
			return sb.ToString();
		}

		public void generateString(PaymentData data, out string paymentString)
		{
			IList records = data.Records;
			DateTime now = DateTime.Now;
			paymentString = string.Empty;

			for (int i = 0; i < records.Count; i++)
			{
				PaymentRecord record = (PaymentRecord)records[i];
				record.CreationDate = new NullableDateTime(now);
				string recordText = generateRecord(record, i + 1);
				paymentString = paymentString + recordText;
			}
		}

		public void generate(PaymentData data, string fileName)
		{
			outStream = new FileStream(new FileInfo(fileName).FullName, FileMode.Create);
			DateTime now = DateTime.Now;
			IList records = data.Records;

			for (int i = 0; i < records.Count; i++)
			{
				PaymentRecord record = (PaymentRecord)records[i];
				record.CreationDate = new NullableDateTime(now);
				string recordText = generateRecord(record, i + 1);
				writeString(recordText, outStream);
			}

			outStream.Flush();
			outStream.Close();
		}

		private void writeString(string s, FileStream stream)
		{
			char[] chars = s.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				// Each char is cast to a byte, so only its low eight bits reach the file.
				stream.WriteByte((byte)chars[i]);
			}
		}
	}
}
