using System;
using System.Collections;
using System.IO;

namespace IxtaVik.Impl
{
	/// <summary>
	/// abstract parser class of DTA and LSV payment data.
	/// This is the super class of DTAParser and LSVParser
	/// </summary>
	internal abstract class AbstractDTALSVParser: PaymentDataParser
	{
		//---------------------------------------------------------
		/// <summary>
		/// Read and parse the payment data.
		/// @param fileName input file name
		/// @return data archive of the payment data.
		/// @ see PaymentData
		/// </summary>
		public PaymentData parse(String fileName)
		{
			// Only IOException and FormatException are translated. PaymentDataParsingException
			// from the checks passes through unchanged.
			try
			{
				FileInfo fileInfo = new FileInfo(fileName); //the payment data file
				int recordIndex = 0;                        //the record index
				IList records = new ArrayList(10);           //the internal payment data record list

				//design note: data file must contain the payment data records only
				DataFileReader reader = new DataFileReader(fileInfo);
				while (reader.hasNext())
				{                                     //if at least one record is left over  
					// Each call consumes a record, so it is read once per loop and kept in record.
					String record = reader.nextPaymentRecord();//next record in the file (read once !)
					StringWorker sw = new StringWorker(record);//next record wrapped for parsing 

					//get and check transaction type: 827, 830 or 836 
					TRANSACTION_TYPE transactionType = getTransactionType(record);
					// Unsupported types are rejected before any field parsing starts.
					checkTransactionType(transactionType);

					//create the internal payment record from this record
					//which could be a 827, 830 or 836 record respectively
					PaymentRecord paymentRecord = createPaymentRecord(sw, transactionType, recordIndex);

					//and add it to the internal record list
					records.Add(paymentRecord);
					// Record indexes are zero-based.
					recordIndex++;
				}
				// Both checks need the complete list, so they run only after every record is
				// parsed.
				validateTransactionNumbers(records);	//raise error if number duplication found
				// With no records, records[0] in validateDataFileSender throws
				// ArgumentOutOfRangeException, so no empty PaymentData is ever returned.
				validateDataFileSender(records);		//raise error if we have mixture of data file sender

				//create the result data
				PaymentRecord[] arr = new PaymentRecord[records.Count];	//target array
				for (int i = 0; i < arr.Length; i++)
				{
					arr[i] = (PaymentRecord) records[i];
				}
				return createPaymentData(arr);			//now create the final result
			}
			catch (IOException e)
			{
				throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.IO, e);
			}
			catch (FormatException e)
			{
				throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_TRANSACTION_TYPE,
					"invalid transaction type format", e);
			}
		}

		//---------------------------------------------------------
		/// <summary>
		/// create the instance of the payment record class ;which depens on the concrete implementaion
		/// @param record the record in string
		/// @param transactionType 827, 830 or 836
		/// @param index the record index
		/// @return a DTALSVPaymentRecord instance
		/// @see DTALSVPaymentRecord
		/// </summary>
		protected abstract internal PaymentRecord createPaymentRecord(StringWorker sw, 
			TRANSACTION_TYPE transactionType, int index);

		//---------------------------------------------------------
		/// <summary>
		/// factory method for DTALSVPaymentData instance
		/// @param paymentRecords the payment records
		/// @return a DTALSVPaymentData instance.
		/// </summary>
		protected abstract internal PaymentData createPaymentData(PaymentRecord[] paymentRecords);

		//---------------------------------------------------------
		/// <summary>
		/// check the transaction type depends on the concrete class
		/// @param transactionType {@link TRANSACTION_TYPE}
		/// @throws PaymentDataParsingException if the transaction type is invalid
		/// </summary>
		protected abstract internal void checkTransactionType(TRANSACTION_TYPE transactionType);

		//---------------------------------------------------------
		/// <summary>
		/// read the 2 leading characters of the internal record and check
		/// that they are "0" followed by the record index
		/// @throw PaymentDataParsingException if the format is invalid.
		/// </summary>
		protected virtual void checkRecordType(StringWorker sw, int recordIndex)
		{
			// Record index 2, for example, requires the prefix "02".
			if (!sw.getN(2, true).StartsWith("0" + recordIndex))
			{
				throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_RECORD_FORMAT,
					"internal record " + recordIndex + " has invalid prefix");
			}
		}

		//---------------------------------------------------------
		/// <summary>
		/// return the next record type, read as a 2 digit number
		/// @return the next record type
		/// </summary>
		protected virtual int getNextRecordType(StringWorker sw)
		{
			return sw.getInt(2);
		}

		//---------------------------------------------------------
		/// <summary>
		/// check if the current record is the last record
		/// @throws PaymentDataParsingException if this record is not the last.
		/// </summary>
		protected virtual void checkPaymentRecordEnd(StringWorker sw, int recordIndex)
		{
			// Any characters left after the last field mean a length error. The message uses a
			// one-based record number.
			if (sw.hasNext())
			{
				throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE,
					"record " + (recordIndex + 1) + " has invalid length");
			}
		}
	
		//---------------------------------------------------------
		/// <summary>
		/// check the validity of the account prefix, which must be "/C/"
		/// @param sw
		/// @param recordIndex
		/// @throws PaymentDataParsingException
		/// </summary>
		protected virtual void validateAccountPrefix(StringWorker sw, int recordIndex)
		{
			// The comparison is exact and case-sensitive.
			if (!sw.getX(3, true).Equals("/C/"))
				throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT,
					"invalid account prefix, must be \"/C/\"");
		}
		
		//---------------------------------------------------------
		/// <summary>
		/// validate the transaction numbers of the records
		/// @param records a list of records to validate (PaymentRecords)
		/// </summary>
		protected virtual void validateTransactionNumbers(IList records)
		{
			// ArrayList.Contains compares with Equals, which makes this quadratic in the record
			// count. The second record carrying a repeated number is the one reported.
			IList transactionNumbers = new ArrayList();
			for (int i = 0; i < records.Count; i++)
			{
				PaymentRecord pr = (PaymentRecord) records[i];
				if (transactionNumbers.Contains(pr.TransactionNumber))
				{
					throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE,
						"record [" + pr.EntrySequenceNumber + "] has non-unique transaction number");
				}
				transactionNumbers.Add(pr.TransactionNumber);
			}
		}
		
		//---------------------------------------------------------
		/// <summary>
		/// validate if the data file contains records which is sent from the same sender
		/// @param records a list of records to validate (PaymentRecords)
		/// </summary>
		protected virtual void validateDataFileSender(IList records)
		{
			IList transactionNumbers = new ArrayList();
			// Every later record must carry exactly the first record's sender ID. The comparison
			// is case-sensitive.
			String originTransactionSendeID = ((PaymentRecord) records[0]).DataFileSenderID;

			for (int i = 1; i < records.Count; i++)
			{
				PaymentRecord pr = (PaymentRecord) records[i];
				String transactionSendeID = pr.DataFileSenderID;
				if (!transactionSendeID.Equals(originTransactionSendeID))
				{
					throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE,
						"data file sender of the record " + pr.EntrySequenceNumber + " must be identical with the first record");
				}
				transactionNumbers.Add(pr.TransactionNumber);
			}
		}

		//---------------------------------------------------------
		/// <summary>
		/// Get 827, 830 or 836 from the record
		/// @param record record wrapped with String
		/// @return transaction type {@link TRANSACTION_TYPE}
		/// @throws FormatException if the transaction type is not a number
		/// </summary>
		public static TRANSACTION_TYPE getTransactionType(String record)
		{
			// The cast accepts any integer, even one not defined in the enum. checkTransactionType
			// rejects unsupported values. A non-numeric field throws FormatException.
			TRANSACTION_TYPE transactionType =
				(TRANSACTION_TYPE) int.Parse(record.Substring(48, 3));
			return transactionType;
		}
	}
}
