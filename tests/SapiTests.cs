using System;
using DradaVel;
using IxtaVik;
using PelvaTor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// Client-side behaviour that needs no running server.
    /// </summary>
    public class SapiTests
    {
        [Fact]
        public void ConnectSplitsHostAndPortAtTheFirstColon()
        {
            using (TzClientManager cm = new TzClientManager(false))
            {
                string msg;
                // Port 1 on loopback refuses at once; the address is kept all the same.
                Assert.False(cm.Connect(" 127.0.0.1:1 ", out msg));
                // Surrounding spaces are trimmed before the address is split.
                Assert.Equal("127.0.0.1", cm.ServerIP);
                Assert.Equal(1, cm.ServerPort);
                // A failed connect still returns a message.
                Assert.NotEqual(string.Empty, msg);

                // Text after the colon that is no number: the whole string is the host, the port stays.
                cm.Connect("127.0.0.1:x", out msg);
                Assert.Equal("127.0.0.1:x", cm.ServerIP);
                Assert.Equal(1, cm.ServerPort);

                // No colon: the port goes back to the configured default.
                cm.Connect("127.0.0.1", out msg);
                Assert.Equal(TzTypesSettings.ServerPort, cm.ServerPort);
            }
        }

        [Fact]
        public void DelayAcceptsOnlyOneTo999()
        {
            // Delay is static and shared by every test, so the old value is restored in finally.
            int old = TzClientManager.Delay;
            try
            {
                TzClientManager.Delay = 500;
                // 0 and 1000 lie outside 1..999 and are ignored, so 500 stays.
                TzClientManager.Delay = 0;
                Assert.Equal(500, TzClientManager.Delay);
                TzClientManager.Delay = 1000;
                Assert.Equal(500, TzClientManager.Delay);
                TzClientManager.Delay = 999;
                Assert.Equal(999, TzClientManager.Delay);
                TzClientManager.Delay = 1;
                Assert.Equal(1, TzClientManager.Delay);
            }
            finally
            {
                TzClientManager.Delay = old;
            }
        }

        [Fact]
        public void CompletedQueryRaisesTheEventOfItsCommand()
        {
            using (TzClientManager cm = new TzClientManager(false))
            {
                int updated = 0, errors = 0, processed = 0;
                cm.OnSystemGlobalClientsUpdated += delegate { updated++; };
                cm.OnError += delegate { errors++; };
                cm.QueryProcessed += delegate { processed++; };

                TzQuery push = new TzQuery(TzCommand.CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED);
                push.QueryType = TzQueryType.System;
                // A system query whose Result is left unset raises the event of its command.
                cm.GenerateEvents(push);
                Assert.Equal(1, updated);

                TzQuery failed = new TzQuery(TzCommand.CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED);
                failed.QueryType = TzQueryType.System;
                failed.Result = TzCommandError.FAULT;
                // A FAULT result raises OnError instead of the command's event. QueryProcessed
                // fires for both queries.
                cm.GenerateEvents(failed);
                Assert.Equal(1, updated);
                Assert.Equal(1, errors);
                Assert.Equal(2, processed);
            }
        }

        [Fact]
        public void GetErrorMessageKeepsTheLow16Bits()
        {
            using (Manager manager = new Manager())
            {
                // 65537 is 0x10001, whose low 16 bits are 1.
                Assert.Equal(manager.GetErrorMessage(1), manager.GetErrorMessage(65537));
                Assert.NotEqual(manager.GetErrorMessage(0), manager.GetErrorMessage(65537));
            }
        }

        [Fact]
        public void RowsShowTheirTextForms()
        {
            Creditor creditor = new Creditor();
            creditor.PartyFID = 42;
            Assert.Equal("Creditor #42", creditor.ToString());

            Debtor debtor = new Debtor();
            debtor.PartyFID = 7;
            Assert.Equal("Debtor #7", debtor.ToString());

            NumRange range = new NumRange();
            range.Code = "INV";
            range.Name = "Invoices";
            Assert.Equal("INV - Invoices", range.ToString());

            PayTerm term = new PayTerm();
            term.Code = "N30";
            term.Description = "Net 30 days";
            Assert.Equal("N30 - Net 30 days", term.ToString());

            PayTermDetail detail = new PayTermDetail();
            detail.WithinDays = 10;
            Assert.Equal("PayTermDetail: 10", detail.ToString());

            Person person = new Person();
            person.FirstName = "Anna";
            person.MiddleName = "Maria";
            person.LastName = "Berg";
            // The middle name is left out of the text form.
            Assert.Equal("Anna Berg", person.ToString());

            Party party = new Party();
            party.ShortName = "ACME";
            party.Name = "Acme Trading";
            Assert.Equal("ACME - Acme Trading", party.ToString());
        }

        [Fact]
        public void CalcAmountsSplitsVatOnlyWithAVatCode()
        {
            Posting posting = new Posting();
            posting.VatFID = 3;
            posting.VatPercent = 7.7m;
            posting.VatQuote = 100m;
            posting.IsInclusive = true;
            posting.ExchangeRate = 2m;
            // Inclusive: 107.70 / 1.077 = 100.00 net plus 7.70 VAT. The foreign-currency amounts
            // are divided by rate 2, giving 50.00 and 3.85.
            posting.CalcAmounts(107.70m, false);
            Assert.Equal(100.00m, posting.Amount);
            Assert.Equal(7.70m, posting.VatAmount);
            Assert.Equal(50.00m, posting.FcAmount);
            Assert.Equal(3.85m, posting.VatFcAmount);

            posting.IsInclusive = false;
            // Exclusive: the input is the net amount, and VAT is 7.7 % of 100 = 7.70.
            posting.CalcAmounts(100m, false);
            Assert.Equal(100m, posting.Amount);
            Assert.Equal(7.70m, posting.VatAmount);

            // VatFID -1 means no VAT code, so the whole input stays as Amount and VAT is zero.
            posting.VatFID = -1;
            posting.CalcAmounts(107.70m, false);
            Assert.Equal(107.70m, posting.Amount);
            Assert.Equal(0m, posting.VatAmount);
        }
    }
}
