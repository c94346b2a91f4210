/*
 * Checks the payment file builders. Records of each transaction type are filled, written by
 * PaymentDataFactory to a temporary file, then read back record by record with DataFileReader and
 * inspected at fixed character offsets. The EZAG order is checked on its ToString text, made of
 * 700-character records, and against one record saved alone. The last tests check IBAN calculation
 * and validation, and how free text is adapted for DTA fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EZAG;
using IxtaVik;
using IxtaVik.IBAN;
using IxtaVik.Impl;
using Xunit;

namespace Suite.Tests
{
    public class PaymentTests
    {
        static string TempFile()
        {
            // A Guid file name keeps repeated runs from writing to the same file.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
        }

        /// <summary>
        /// Reads until hasNext is false and drops empty records, so only real records enter the
        /// length checks.
        /// </summary>
        static List<string> ReadRecords(string file)
        {
            var records = new List<string>();
            var reader = new DataFileReader(new FileInfo(file));
            while (reader.hasNext())
            {
                string record = reader.nextPaymentRecord();
                if (record.Length > 0) records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// Sets the fields common to every record, so each test adds only its type-specific ones.
        /// txn becomes the transaction number, which is written zero-padded, e.g. 2 as 00002.
        /// </summary>
        static void Fill(IxtaVik.Impl.PaymentRecord r, string txn, double amount)
        {
            r.ProcessingDate = new NullableDateTime(new DateTime(2024, 3, 15));
            r.DataFileSenderID = "ABC12";
            r.DataFileCreatorID = "ABC12";
            r.Currency = "CHF";
            r.Amount = amount;
            r.SetTransactionNumber(txn, "1");
            r.AccountFrom.ClearingNumber = "762";
            r.AccountFrom.AccountNumber = "CH9300762011623852957";
            r.AccountFrom.AddressLine1 = "Muster AG";
            r.AccountTo.ClearingNumber = "230";
            r.AccountTo.AccountNumber = "123456789";
            r.AccountTo.AddressLine1 = "Hans Meier";
        }

        [Fact]
        public void LsvFileHoldsTwoDebitsAndTotal()
        {
            // Only the first debit carries a message line, and the lengths below show it making
            // that record longer.
            var first = new TA870PaymentRecord { MessageLine1 = "Invoice 42" };
            var second = new TA870PaymentRecord();
            Fill(first, "1", 100);
            Fill(second, "2", 5.5);
            var total = new TA890PaymentRecord { DataFileSenderID = "ABC12", Amount = 105.5 };
            string file = TempFile();

            // Records are written in list order with the TA890 total last; its amount, 105.5 = 100
            // + 5.5, is set by hand.
            PaymentDataFactory.generateLSVData(new ArrayList { first, second, total }, file);

            List<string> records = ReadRecords(file);
            // The debit with a message line is 512 characters, the one without it 384, and the
            // total 128.
            Assert.Equal(new[] { 512, 384, 128 }, records.ConvertAll(r => r.Length).ToArray());
            Assert.Equal("870", records[0].Substring(48, 3));
            Assert.Equal("00002", records[1].Substring(43, 5));
            // Amounts use a comma as the decimal separator, so 5.5 is written as 05,50.
            Assert.Equal("05,50", records[1].Substring(102, 12).Trim());
            Assert.Equal("/C/CH9300762011623852957", records[1].Substring(258, 24));
            Assert.Equal("04Invoice 42", records[0].Substring(384, 12));
            Assert.Equal("890", records[2].Substring(48, 3));
            Assert.Equal("105,50", records[2].Substring(53, 16).Trim());
        }

        [Fact]
        public void DtaFileHoldsEachTransactionTypeAndTotal()
        {
            var esr = new TA826PaymentRecord { ESRReferenceNumber = "210000000003139471430009017", ESRCheckDigit = "" };
            Fill(esr, "1", 12.35);
            esr.AccountTo.AccountNumber = "010023456";
            var domestic = new TA827PaymentRecord { ShowHeaderClearing = false, ReasonForPaymentLine1 = "Rent March" };
            Fill(domestic, "2", 1500);
            var cheque = new TA832PaymentRecord { ConversionRate = 1.05, ReasonForPaymentLine1 = "Fee" };
            Fill(cheque, "3", 250.75);
            cheque.Currency = "EUR";
            var total = new TA890PaymentRecord { DataFileSenderID = "ABC12", Amount = 1763.1 };
            string file = TempFile();

            // The total of 1763.1 equals 12.35 + 1500 + 250.75.
            PaymentDataFactory.generateDTAData(new ArrayList { esr, domestic, cheque, total }, file);

            List<string> records = ReadRecords(file);
            Assert.Equal(new[] { 384, 512, 512, 128 }, records.ConvertAll(r => r.Length).ToArray());
            Assert.Equal(new[] { "826", "827", "832", "890" }, records.ConvertAll(r => r.Substring(48, 3)).ToArray());
            // From offset 2 the header holds the processing date as yyMMdd, followed by the
            // payee's clearing number.
            Assert.Equal("240315230         ", records[0].Substring(2, 18));
            // With ShowHeaderClearing off, the clearing part of the header is blank.
            Assert.Equal("240315" + new string(' ', 12), records[1].Substring(2, 18));
            Assert.Equal("000000", records[2].Substring(2, 6));
            Assert.Equal("/C/010023456", records[0].Substring(258, 12));
            Assert.Equal("210000000003139471430009017", records[0].Substring(350, 27));
            Assert.Equal("04Rent March", records[1].Substring(384, 12));
            // In the TA832 record the currency code comes right before the amount.
            Assert.Equal("EUR250,75", records[2].Substring(99, 18).TrimEnd());
            Assert.Equal("021,05", records[2].Substring(128, 6));
            Assert.Equal("1763,10", records[3].Substring(53, 16).Trim());
        }

        [Fact]
        public void EzagOrderHasHeaderRecordsAndTotal()
        {
            var order = new EZAGPaymentOrder(new DateTime(2024, 3, 15), "1");
            var records = new[] { new PaymentRecord22(), new PaymentRecord22() };
            decimal[] amounts = { 1234.56m, 10m };
            for (int i = 0; i < 2; i++)
            {
                records[i].DebitAccountNum = "01-2345-6";
                records[i].ChargeAccountNum = "01-2345-6";
                records[i].PayeeAccountNum = "30-789-1";
                records[i].EndBeneficiaryAccountNum = "";
                records[i].Currency = "CHF";
                records[i].Amount = amounts[i];
                records[i].PayeeAddress.Name = "Hans Meier";
                order.Add(records[i]);
            }

            string text = order.ToString();
            // Four blocks of 700 characters each: the header, two payments and the total.
            Assert.Equal(4 * 700, text.Length);
            Assert.Equal("03624031500000101002345601002345601000000000000000", text.Substring(0, 50));
            Assert.Equal("22000001", text.Substring(700 + 35, 8));
            // Amounts are written in cents without a separator, so 1234.56 becomes 0000000123456.
            Assert.Equal("CHF0000000123456 CHFCH300007891", text.Substring(700 + 50, 31));
            Assert.Equal("CHF0000000001000", text.Substring(1400 + 50, 16));
            Assert.Equal("97000003", text.Substring(2100 + 35, 8));
            // The total block carries the count 000002 and the sum 1234.56 + 10 = 1244.56, in
            // cents.
            Assert.Equal("CHF0000020000000124456", text.Substring(2100 + 50, 22));

            string file = TempFile();
            records[1].SaveToFile(file);
            // A record saved alone is written as UTF-16 and must equal the third 700-character
            // block once its line end is trimmed.
            Assert.Equal(text.Substring(1400, 700), File.ReadAllText(file, Encoding.Unicode).TrimEnd('\r', '\n'));
        }

        [Fact]
        public void SwissIbanIsCalculatedFromClearingAndAccount()
        {
            var account = new Account { ClearingNumber = "762", AccountNumber = "11623852957" };

            // The clearing number is padded to five digits and the account to twelve, giving CH,
            // two check digits, 00762 and 011623852957.
            string iban = Util.calculateIBAN(account);

            Assert.Equal("CH9300762011623852957", iban);
            Assert.Equal(TzCommandError.OK, IBANNumber.CheckIBAN(iban));
            Assert.True(Util.isIBAN(iban));
            // An account number in dashed form is not taken as an IBAN.
            Assert.False(Util.isIBAN("01-2345-6"));
        }

        [Fact]
        public void DtaFieldsConvertCharactersOutsideTheDtaSet()
        {
            // & becomes +, ; becomes a comma and é becomes e, while ü is kept; the 20-character
            // result is padded with spaces to a width of 22.
            Assert.Equal("M\u00fcller + Fils, Renee  ", Util.getFormattedField("M\u00fcller & Fils; Ren\u00e9e", 22, ' ', true));
        }
    }
}
