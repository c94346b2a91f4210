using System;
using System.IO;
using System.Threading;
using DradaVel;
using IxtaVik;
using ObbenixCom300;
using ObbenixSLIB;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The jobs of 004 (Mandant) and 002 (Manager) against the server replacement, started on a
    /// free loopback port over a copy of its seed data.
    /// </summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own copy of the seed data, so saves by one test never reach another.
        /// </summary>
        private readonly string dataFile = Path.GetTempFileName();
        private readonly TzServerListener server;
        private readonly string address;

        public ServerTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbenixData.xml"), dataFile, true);
            // Port 0 lets the system pick a free port. The address is built from server.Port after
            // Start.
            server = new TzServerListener(new TzCommandProcessor(new TzServerData(dataFile)), 0);
            server.Start();
            address = "127.0.0.1:" + server.Port;
        }

        /// <summary>
        /// xUnit calls this after every test, so each test starts again from the seed data.
        /// </summary>
        public void Dispose()
        {
            server.Stop();
            File.Delete(dataFile);
        }

        private Mandant Open()
        {
            Mandant mandant = new Mandant();
            // Company "100", fiscal year 2024, VAT period 3.
            Assert.True(mandant.Open(false, address, "admin", "admin", "100", 2024, 3));
            return mandant;
        }

        private Manager Login()
        {
            Manager manager = new Manager();
            string msg;
            Assert.True(manager.Login(address, "admin", "admin", out msg), msg);
            // Manager calls return 0 on success.
            Assert.Equal(0, manager.LoadGlobalClients());
            return manager;
        }

        /// <summary>
        /// Debit postings use index 1 and credit postings use index 2. Account IDs 2 and 7 are 1020
        /// and 3200 in the seed data.
        /// </summary>
        private static IBuchung Posting(int account, bool debit, double amount)
        {
            IBuchung buchung = new Buchung();
            buchung.AccountFID = account;
            buchung.IsDebit = debit;
            buchung.Amount = amount;
            buchung.Text = debit ? "Soll" : "Haben";
            buchung.PostingIndex = debit ? 1 : 2;
            return buchung;
        }

        /// <summary>Books 1020 Bank to 3200 Warenertrag on 15.3.2024 and returns the voucher number</summary>
        private static int Book(Mandant mandant, double amount, string kreis = "Buchungen")
        {
            Assert.True(mandant.Beleg_Neu(new DateTime(2024, 3, 15), kreis));
            Assert.True(mandant.Buchung_Neu(Posting(2, true, amount)));
            Assert.True(mandant.Buchung_Neu(Posting(7, false, amount)));
            return mandant.Beleg_Speichern();
        }

        [Fact]
        public void OpenFindsCompanyYearAndVatPeriod()
        {
            Mandant mandant = Open();
            mandant.Close();

            // no fiscal year covers 2025, the unknown company is not found
            mandant = new Mandant();
            Assert.False(mandant.Open(false, address, "admin", "admin", "100", 2025, 3));
            mandant.Close();
            mandant = new Mandant();
            Assert.False(mandant.Open(false, address, "admin", "admin", "999", 2024, 3));
            mandant.Close();
        }

        [Fact]
        public void ListsCompaniesAccountsCostCentresVatCodesAndNumberRanges()
        {
            Mandant mandant = Open();
            IFirma firma = mandant.Firma_LesenRel(0);
            Assert.True(firma.Valid);
            Assert.Equal("100", firma.ID);
            Assert.Equal("Muster AG", firma.Name);
            // An index past the last company returns an invalid row rather than throwing.
            Assert.False(mandant.Firma_LesenRel(3).Valid);

            IKonto konto = mandant.Konto_LesenRel(1);
            Assert.Equal("6000", konto.KontoNr);
            Assert.Equal("Raumaufwand", konto.Bezeichnung);
            Assert.Equal("1000", mandant.Konto_LesenRel(0).KontoNr);
            Assert.False(mandant.Konto_LesenRel(2).Valid);

            IKst kst = mandant.Kst_LesenRel(3);
            Assert.Equal("200", kst.KstNr);
            Assert.Equal("Sales", kst.Bemerkung);

            ISteuer steuer = mandant.Steuer_LesenRel(0);
            Assert.Equal("UN81", steuer.SteuerID);
            Assert.Equal(8.1, steuer.Prozent, 3);

            IKreis kreis = mandant.Kreis_LesenRel(1);
            Assert.Equal("Dokumente", kreis.KreisID);
            Assert.Equal(5000, kreis.BelegNr);
            mandant.Close();
        }

        [Fact]
        public void NextNumberOfARangeAdvancesWithEachNewVoucher()
        {
            Mandant mandant = Open();
            Assert.Equal(1, mandant.Kreis_NextNumber("Buchungen"));
            // The int overload counts ranges from 1, so 2 is Dokumente, which Kreis_LesenRel reads
            // at index 0-based 1. An unknown range name gives 1.
            Assert.Equal(5000, mandant.Kreis_NextNumber(2));
            Assert.Equal(1, mandant.Kreis_NextNumber("unknown"));

            // Each saved voucher takes its range's next number, and the range advances by one.
            Assert.Equal(1, Book(mandant, 10));
            Assert.Equal(2, Book(mandant, 20));
            Assert.Equal(5000, Book(mandant, 30, "Dokumente"));
            Assert.Equal(5001, mandant.Kreis_NextNumber("Dokumente"));
            Assert.Equal(3, mandant.Kreis_NextNumber(1));
            mandant.Close();
        }

        [Fact]
        public void ReadsAVoucherWithItsPostings()
        {
            Mandant mandant = Open();
            // 12.345 is read back as 12.34, with two decimals.
            int belegNr = Book(mandant, 12.345);
            mandant.Close();

            mandant = Open();
            IBeleg beleg = mandant.Beleg_Lesen(belegNr);
            Assert.True(beleg.Valid);
            Assert.Equal(belegNr, beleg.BelegNr);
            Assert.Equal(new DateTime(2024, 3, 15), beleg.Datum);
            Assert.Equal(2, beleg.AnzBuchungen);

            IBuchung first = mandant.Buchung_LesenRel(belegNr, 0);
            Assert.Equal(2, first.AccountFID);
            Assert.True(first.IsDebit);
            Assert.Equal(12.34, first.Amount, 3);
            IBuchung second = mandant.Buchung_LesenRel(belegNr, 3);
            Assert.Equal(7, second.AccountFID);
            Assert.False(second.IsDebit);
            Assert.False(mandant.Buchung_LesenRel(belegNr, 3).Valid);
            mandant.Close();
        }

        [Fact]
        public void EditedVoucherKeepsItsNumberAndGetsTheNewPostings()
        {
            Mandant mandant = Open();
            int belegNr = Book(mandant, 100);

            // Editing replaces the voucher's postings rather than adding to them, so the count
            // stays at 2.
            Assert.True(mandant.Beleg_Edit(belegNr, new DateTime(2024, 3, 20)));
            Assert.True(mandant.Buchung_Neu(Posting(1, true, 40)));
            Assert.True(mandant.Buchung_Neu(Posting(7, false, 40)));
            Assert.Equal(belegNr, mandant.Beleg_Speichern());
            mandant.Close();

            mandant = Open();
            IBeleg beleg = mandant.Beleg_Lesen(belegNr);
            Assert.Equal(new DateTime(2024, 3, 20), beleg.Datum);
            Assert.Equal(2, beleg.AnzBuchungen);
            IBuchung first = mandant.Buchung_LesenRel(belegNr, 0);
            Assert.Equal(1, first.AccountFID);
            Assert.Equal(40, first.Amount, 3);
            // An edited voucher keeps its number, so the range advanced only once.
            Assert.Equal(belegNr + 1, mandant.Kreis_NextNumber("Buchungen"));
            mandant.Close();
        }

        [Fact]
        public void DeletesAVoucher()
        {
            Mandant mandant = Open();
            int belegNr = Book(mandant, 100);
            Assert.True(mandant.Beleg_Loeschen(belegNr));
            Assert.False(mandant.Buchung_LesenRel(belegNr, 0).Valid);
            mandant.Close();

            Manager manager = Login();
            ITransaction transaction;
            // The Manager side reports the deleted voucher's transaction as not found.
            Assert.Equal((int)TzCommandError.AT_TRANSACTION_NOT_FOUND, manager.FindTransaction(belegNr, out transaction));
            manager.Logout();
            manager.Close();
        }

        [Fact]
        public void CloseLogsOutAndAFreshOpenLogsInAgain()
        {
            Mandant mandant = Open();
            mandant.Close();
            // A closed Mandant can be opened again.
            Assert.True(mandant.Open(false, address, "admin", "admin", "100", 2024, 3));
            Assert.True(mandant.Firma_LesenRel(0).Valid);
            mandant.Close();
        }

        [Fact]
        public void TheRightPasswordLogsInAfterAWrongOne()
        {
            Mandant mandant = new Mandant();
            bool opened = true;
            // a refusal's message box is closed from a timer
            Assert.Equal(1, EditorTests.WithDialog<System.Windows.Forms.Form>(
                () => opened = mandant.Open(false, address, "admin", "wrong", "100", 2024, 3), box => box.Close()));
            // The same Mandant can still log in after a refused open.
            Assert.False(opened);
            Assert.Equal(0, EditorTests.WithDialog<System.Windows.Forms.Form>(
                () => opened = mandant.Open(false, address, "admin", "admin", "100", 2024, 3), box => box.Close()));
            Assert.True(opened);
            mandant.Close();
        }

        [Fact]
        public void ReferenceListsAndFinds()
        {
            Manager manager = Login();
            Assert.Equal("Euro", manager.FindCurrency("EUR").Name);
            Assert.Equal(2, manager.FindCountryID("DE"));
            Assert.Equal("Francais", manager.FindLanguage("fr").Name);
            Assert.Equal("UBS Switzerland AG", manager.FindBank("230").Name);
            Assert.Equal(1, manager.FindBankAccountID("UBS Konto"));
            Assert.Equal(1, manager.FindPayTerm("10S2").Details.Count);
            Assert.Equal(2, manager.FindPayTypeID("Zahlungsauftrag"));
            Assert.Equal(8.1m, manager.FindVAT("VM81").Rate);
            Assert.Equal(1, manager.FindCostCenter("200").Methods.Count);
            Assert.Equal(0, manager.FindCostCenter("100").Methods.Count);
            Assert.Equal(2, manager.FindAccountID("1020"));
            Assert.Equal(1, manager.FindNumRangeID("BU"));
            Assert.Null(manager.FindAccount("9999"));
            Assert.Equal(9, manager.Accounts.Count);
            manager.Logout();
            manager.Close();
        }

        [Fact]
        public void AccountBalanceComesFromStartingBalanceAndPostings()
        {
            Mandant mandant = Open();
            Book(mandant, 250.5);
            mandant.Close();

            Manager manager = Login();
            decimal balance, balanceFC;
            Assert.Equal(0, manager.GetAccountBalanceByCodeAndDate("1020", new DateTime(2024, 12, 31), out balance, out balanceFC));
            // 1020 starts at 10000 and gains the 250.5 debit. 3200 shows the credit as -250.5.
            Assert.Equal(10250.5m, balance);
            Assert.Equal(0, manager.GetAccountBalanceByCodeAndDate("3200", new DateTime(2024, 12, 31), out balance, out balanceFC));
            Assert.Equal(-250.5m, balance);
            Assert.Equal(0, manager.GetAccountBalanceByCodeAndDate("1020", new DateTime(2024, 3, 1), out balance, out balanceFC));
            // On 1.3.2024 the voucher dated 15.3 is not yet counted.
            Assert.Equal(10000m, balance);
            // An unknown account code returns a nonzero error.
            Assert.NotEqual(0, manager.GetAccountBalanceByCodeAndDate("9999", new DateTime(2024, 3, 1), out balance, out balanceFC));
            manager.Logout();
            manager.Close();
        }

        [Fact]
        public void PartyWithDebtorAndCreditor()
        {
            Manager manager = Login();
            Party party = new Party();
            party.PartyNum = 10001;
            party.ShortName = "ACME";
            party.Name = "Acme Trading";
            party.PersonRow.LastName = "Meier";
            Assert.Equal(0, manager.SaveParty(party));
            // Saving assigns the ID that the debtor and creditor rows refer to.
            Assert.True(party.ID > 0);

            party.DebtorRow.PartyFID = party.ID;
            party.DebtorRow.AccountFID = 3;
            party.DebtorRow.PersonRow.LastName = "Huber";
            PayMethod method = new PayMethod();
            method.AccountNum = "CH9300762011623852957";
            party.Debtor.PayMethods.Add(method);
            Assert.Equal(0, manager.SaveDebtor(party.Debtor));
            // the server's pay methods replace the sent ones
            Assert.Equal(1, party.Debtor.PayMethods.Count);
            party.CreditorRow.PartyFID = party.ID;
            party.CreditorRow.AccountFID = 5;
            Assert.Equal(0, manager.SaveCreditor(party.Creditor));
            // a party save keeps the server's debtor flag, not the one the party was read with
            party.City = "Bern";
            Assert.Equal(0, manager.SaveParty(party));
            Assert.True(party.IsHaveDebtor);

            IParty found;
            Assert.Equal(0, manager.FindParty(10001, out found));
            Assert.Equal("Acme Trading", found.Name);
            Assert.Equal("Meier", found.Person.LastName);
            Assert.True(found.IsHaveDebtor);
            Assert.Equal(3, found.Debtor.AccountFID);
            Assert.Equal("Huber", found.Debtor.Person.LastName);
            Assert.True(found.IsHaveCreditor);

            // Deleting the creditor leaves the party and its debtor in place.
            Assert.Equal(0, manager.DeleteCreditor(found.Creditor));
            Party loaded = new Party();
            loaded.ID = party.ID;
            Assert.Equal(0, manager.LoadParty(loaded));
            Assert.False(loaded.IsHaveCreditor);
            Assert.True(loaded.IsHaveDebtor);
            Assert.Equal(0, manager.LoadParties());
            Assert.Equal(1, manager.Parties.Count);

            Assert.Equal(0, manager.DeleteParty(loaded));
            Assert.Equal((int)TzCommandError.PARTY_NOT_FOUND, manager.FindParty(10001, out found));
            manager.Logout();
            manager.Close();
        }

        [Fact]
        public void InvoiceIsSavedFoundAndDeleted()
        {
            Manager manager = Login();
            Invoice invoice = new Invoice();
            invoice.PersonRoleFID = (int)TzPersonRole.DebtorPerson;
            invoice.InvoiceDate = new DateTime(2024, 3, 10);
            invoice.Text = "Lieferung";
            invoice.TotalAmount = 500;
            invoice.Transaction.DocDate = new DateTime(2024, 3, 10);
            // The invoice's transaction is tied to the current fiscal year.
            invoice.Transaction.FiscalYearFID = manager.FiscalYear.ID;
            Posting posting = new Posting();
            posting.AccountFID = 3;
            posting.Amount = 500;
            posting.IsDebit = true;
            invoice.Transaction.Postings.Add(posting);
            Assert.Equal(0, manager.SaveInvoice(invoice));
            Assert.NotEqual(Guid.Empty, invoice.ID);
            // the invoice takes the next number of the fiscal year's document range
            Assert.Equal(5000, invoice.InvoiceNum);
            Assert.Equal(5001, manager.FindNumRange("DOK").CurrNum);

            IInvoice found;
            Assert.Equal(0, manager.FindInvoice(5000, true, out found));
            Assert.Equal("Lieferung", found.Text);
            Assert.Equal(1, found.Transaction.Postings.Count);
            Assert.Equal((int)TzCommandError.INVOICE_NOT_FOUND, manager.FindInvoice(5000, false, out found));
            Assert.Equal(0, manager.LoadInvoices());
            Assert.Equal(1, manager.Invoices.Count);

            Assert.Equal(0, manager.DeleteInvoice(invoice));
            Assert.Equal((int)TzCommandError.INVOICE_NOT_FOUND, manager.FindInvoice(5000, true, out found));
            manager.Logout();
            manager.Close();
        }

        [Fact]
        public void ChangingTheGlobalClientUpdatesTheUsersOtherSessions()
        {
            Manager first = Login();
            Manager second = Login();
            ManualResetEvent updated = new ManualResetEvent(false);
            second.OnSystemGlobalClientsUpdated += delegate(TzQuery query) { updated.Set(); };

            Assert.Equal(0, first.SetGlobalClient(first.Client));
            Assert.True(updated.WaitOne(5000));
            Assert.Equal("100", second.Client.Code);
            // The seed company has four VAT periods.
            Assert.Equal(4, second.Client.VatPeriods.Count);
            foreach (Manager manager in new Manager[] { first, second })
            {
                manager.Logout();
                manager.Close();
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithAMessage()
        {
            Manager manager = new Manager();
            string msg;
            Assert.False(manager.Login(address, "admin", "wrong", out msg));
            Assert.False(string.IsNullOrEmpty(msg));
            // An unknown user is refused as well.
            Assert.False(manager.Login(address, "nobody", "admin", out msg));
            manager.Close();
        }

        [Fact]
        public void UnknownVoucherNumberIsNotFound()
        {
            Mandant mandant = Open();
            Assert.False(mandant.Beleg_Loeschen(999));
            Assert.False(mandant.Beleg_Lesen(999).Valid);
            Assert.False(mandant.Beleg_Edit(999, new DateTime(2024, 3, 20)));
            Assert.False(mandant.Buchung_LesenRel(999, 0).Valid);
            mandant.Close();
        }

        [Fact]
        public void PostingNeedsANewOrEditedVoucher()
        {
            Mandant mandant = Open();
            // No voucher has been started, so the posting is refused.
            Assert.False(mandant.Buchung_Neu(Posting(2, true, 10)));
            Book(mandant, 10);
            // saving clears the current voucher
            Assert.False(mandant.Buchung_Neu(Posting(2, true, 10)));
            mandant.Close();
        }
    }
}
