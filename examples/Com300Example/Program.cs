using System;
using System.Collections.Generic;
using ObbenixCom300;

// Does the part of the COM client program: opens company 100 for March 2024 on the server, lists
// the companies and accounts, books a voucher with two postings and reads it back.
// usage: Com300Example SERVER[:PORT] [USER PASSWORD]
class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        IMandant mandant = new Mandant();
        // SERVER is required; USER and PASSWORD are used only when both are given, else admin and
        // admin.
        if (!mandant.Open(false, args[0], args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin", "100", 2024, 3))
        {
            Console.WriteLine("company 100 could not be opened");
            // Exit code 1 when the company can't be opened, 0 after a full run.
            return 1;
        }

        for (IFirma firma = mandant.Firma_LesenRel(0); firma.Valid; firma = mandant.Firma_LesenRel(3))
            Console.WriteLine("company {0} {1}, {2} {3}", firma.ID, firma.Name, firma.Plz, firma.Ort);
        Dictionary<string, int> accounts = new Dictionary<string, int>();
        for (IKonto konto = mandant.Konto_LesenRel(0); konto.Valid; konto = mandant.Konto_LesenRel(3))
        {
            Console.WriteLine("account {0} {1}", konto.KontoNr, konto.Bezeichnung);
            // A repeated number keeps its last RecID; 1020 and 3200 must be listed, or the lookups
            // below throw KeyNotFoundException.
            accounts[konto.KontoNr] = konto.RecID;
        }

        // cash sale: 1020 Bank to 3200 Warenertrag
        mandant.Beleg_Neu(new DateTime(2024, 3, 15), "Buchungen");
        // Debit and credit carry the same amount, 250.50, so the voucher balances.
        IBuchung debit = new Buchung();
        debit.AccountFID = accounts["1020"];
        debit.IsDebit = true;
        debit.Amount = 250.50;
        debit.Text = "Barverkauf";
        debit.PostingIndex = 1;
        mandant.Buchung_Neu(debit);
        IBuchung credit = new Buchung();
        credit.AccountFID = accounts["3200"];
        credit.IsDebit = false;
        credit.Amount = 250.50;
        credit.Text = "Barverkauf";
        credit.PostingIndex = 2;
        mandant.Buchung_Neu(credit);
        int belegNr = mandant.Beleg_Speichern();
        Console.WriteLine("voucher {0} saved", belegNr);

        IBeleg beleg = mandant.Beleg_Lesen(belegNr);
        Console.WriteLine("voucher {0} of {1:yyyy-MM-dd}, {2} postings", beleg.BelegNr, beleg.Datum, beleg.AnzBuchungen);
        for (IBuchung buchung = mandant.Buchung_LesenRel(belegNr, 0); buchung.Valid; buchung = mandant.Buchung_LesenRel(belegNr, 3))
            Console.WriteLine("  {0} account {1} {2:0.00} {3}", buchung.IsDebit ? "debit " : "credit", buchung.AccountFID, buchung.Amount, buchung.Text);

        mandant.Close();
        return 0;
    }
}
