using System;
using System.Collections;
using IxtaVik.Impl;

namespace IxtaVik
{
	/// <summary>
	/// Factory class for PaymentData. PaymentData is data archive for a payment file.
	/// </summary>
	public class PaymentDataFactory
	{
		/// <summary>
		/// Only static members exist, so no instances are created.
		/// </summary>
		private PaymentDataFactory()
		{
		}

		//---------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Generate and output LSV format file of the list of the payment record.
		///  list content: [PaymentRecord_0 ... PaymentRecord_n ]
		/// @param paymentRecords stack of payment records.
		/// @param fileName output file name.
		/// </summary>
		public static void generateLSVData(IList paymentRecords, String fileName)
		{
			// Each format pairs its own generator with its own data wrapper. Mixing an LSV
			// generator with DTA data is never done here.
			PaymentDataGenerator pdg = new LSVGenerator();
			pdg.generate(new LSVPaymentData(paymentRecords), fileName);
		}
		/// <summary>
		/// Same generation as generateLSVData, but the result comes back through retStr instead of
		/// a file.
		/// </summary>
		public static void generateLSVString(IList paymentRecords, out string retStr)
		{
			PaymentDataGenerator pdg = new LSVGenerator();
			pdg.generateString(new LSVPaymentData(paymentRecords), out retStr);
		}
		
		//---------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Generate and output DTA format file of the list of the payment record.
		/// list content: [ PaymentRecord_0 ... PaymentRecord_n ]
		/// @param paymentRecords stack of payment records.
		/// @param fileName output file name
		/// </summary>
		public static void generateDTAData(IList paymentRecords, String fileName)
		{
			PaymentDataGenerator pdg = new DTAGenerator();
			pdg.generate(new DTAPaymentData(paymentRecords), fileName);
		}
		public static void generateDTAString(IList paymentRecords, out string retString)
		{
			PaymentDataGenerator pdg = new DTAGenerator();
			pdg.generateString(new DTAPaymentData(paymentRecords), out retString);
		}
	}
}
