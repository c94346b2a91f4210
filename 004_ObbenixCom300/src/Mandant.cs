/*
 * Exposes a bookkeeping library's manager to COM clients. Connect logs in; Open also picks a
 * client, a fiscal year and a VAT period and loads the master lists; Close logs out. The
 * *_LesenRel readers step through those lists with one integer cursor per list, moved by action
 * codes 0 to 3, and return Valid-flagged value objects. Vouchers flow through two shared fields,
 * so a write runs as Beleg_Neu or Beleg_Edit, then Buchung_Neu for each posting, then
 * Beleg_Speichern, with no voucher of another number read in between.
 */
using System;
using System.Runtime.InteropServices;

using DradaVel;

namespace ObbenixCom300
{
    /// <summary>
    /// COM-visible facade over one OBBENIX SAPI manager; one instance holds the login, the chosen
    /// company, fiscal year and VAT period, plus one cursor per list and the voucher being read or
    /// built.
    /// </summary>
    [ComVisible(true)]
    public class Mandant : IMandant
    {
        /// <summary>
        /// Null until Connect creates it, and null again after Close. Every other member
        /// dereferences it, so Connect or Open has to run first.
        /// </summary>
        private IManager manager = null;
        /// <summary>
        /// One cursor per list, each starting at 0. The cursors are never clamped, so stepping past
        /// either end keeps counting, and Close does not reset them.
        /// </summary>
        private int _curFirmaIdx;
        private int _curKontoIdx;
        private int _curKstIdx;
        private int _curSteuerIdx;
        private int _curKreisIdx;
        private int _curBuchungIdx;

        /// <summary>
        /// The voucher that FindTransaction caches, Buchung_Neu appends to and Beleg_Speichern
        /// saves. It is set to null after a save or a delete.
        /// </summary>
        ITransaction _curBeleg;
        /// <summary>
        /// The voucher being built or edited. Buchung_Neu only works while _curBeleg is this same
        /// object.
        /// </summary>
        ITransaction _neuBeleg;

        /// <summary>
        /// Returns true only when the login works, the client code is found, a fiscal year covers
        /// the period and a VAT period starts on or before it. A false result can leave the login
        /// open and the client or fiscal year already set globally.
        /// </summary>
        public bool Open(bool Standalone, string ConnectionPath, string UserName, string Password,
            string MandantID,
            int MandantYear,
            int MandantPeriode)
        {
            bool ok = false;
            // A MandantPeriode outside 1 to 12, or an invalid year, throws here before any
            // connection is tried.
            DateTime iPeriodeFrom = new DateTime(MandantYear, MandantPeriode, 1);
            // Wir können nicht 31.12. vorgeben, da zu manchen Wirtschaftsjahren (14 Wochen-Jahre)
            // am 31.12. eine neue Mehrwertsteuerperiode beginnt.
            // deshalb belassen wir es beim 28. und liegen damit sicher in der richtigen Periode. :-)
            DateTime iPeriodeUntil = new DateTime(MandantYear, MandantPeriode, 28); // Jeden Monat mind. 28 Tage...
            IVATPeriod vatPeriod = null;

            if (false == Connect(Standalone, ConnectionPath, UserName, Password))
                return false;

            // Reloads the client list, which Connect skips when it reuses a login, and treats any
            // nonzero code as failure.
            if (0 != manager.LoadGlobalClients())
                return false;

            // Jetzt suchen wir die Firma anhand der MandantID raus...
            foreach (IClient cl in manager.Clients)
            {
                // Only the stored code is trimmed, so a code of ' 12 ' matches MandantID '12', but
                // a MandantID with spaces never matches. The comparison is case-sensitive.
                if (cl.Code.Trim() == MandantID)
                {
                    // This has to come first because the fiscal-year loop reads manager.Client.
                    manager.SetGlobalClient(cl);

                    // Und jetzt das Wj mit Jahr und Periode..
                    foreach (IFiscalYear fy in manager.Client.FiscalYears)
                    {
                        // The year must contain both the 1st and the 28th of month MandantPeriode,
                        // and the first fitting year in the list is used.
                        if (fy.DateFrom <= iPeriodeFrom && fy.DateUntil >= iPeriodeUntil)
                        {
                            manager.SetGlobalFiscalYear(fy);

                            {
                                foreach (IVATPeriod vp in manager.Client.VatPeriods)
                                {
                                    // Keeps the VAT period with the latest start on or before the
                                    // 1st of the month. With periods starting in months 1 and 4,
                                    // period 3 selects the month-1 period and period 5 the month-4
                                    // period.
                                    if (vp.DateFrom <= iPeriodeFrom)
                                    {
                                        if (vatPeriod == null || vp.DateFrom > vatPeriod.DateFrom)
                                            vatPeriod = vp;
                                    }
                                }

                                // With no such VAT period this leaves the fiscal-year loop with ok
                                // still false, and the client loop then ends as well.
                                if (vatPeriod == null)
                                    break;
                            }

                            manager.SetGlobalVATPeriod(vatPeriod);

                            ok = true;
                            
                           
                            // The lists for the cursor readers are loaded only on success, and
                            // their return codes are not checked.
                            manager.LoadAccounts();
                            manager.LoadCostCenters();
                            manager.LoadVATCodes();
                            manager.LoadNumRanges();
                            
                            break;
                        }
                    }

                    // Suche kann abgebrochen werden...
                    break;
                }
            }

            // Also false when no client code or fiscal year matched. In each false case after a
            // successful Connect, the login stays open.
            return ok;
        }

        /// <summary>
        /// A manager that is still logged in is reused without checking the credentials given now.
        /// A manager that exists but is logged out is logged in again on the same object.
        /// </summary>
        public bool Connect(bool Standalone, string ConnectionPath, string UserName, string Password)
        {
            string sErrMsg = string.Empty;

            if (null != manager && true == manager.IsLogined)   // Ist eine vorhandene Connection noch aktuell, kein erneutes Anmelden notwendig
            {
                return true;
            }

            if (null == manager)    // Wenn wir keine Connection haben, einen neuen Manager erzeugen
            {
                manager = new Manager();
            }
            manager.Login(ConnectionPath, UserName, Password, out sErrMsg);

            // Shows a modal message box and returns false. The manager is kept, so the next call
            // retries Login on it.
            if (false == manager.IsLogined)
            {
                System.Windows.Forms.MessageBox.Show("Anmeldung nicht möglich (Username/Passwort)");
                return false;
            }

            // Liste der Firmen lesen
            manager.LoadGlobalClients();
            return true;
        }

        /// <summary>
        /// Drops the manager so the next Connect builds a fresh one, and a second Close does
        /// nothing. Cached vouchers and cursors are kept.
        /// </summary>
        public void Close()
        {
            if (null != manager)
            {
                manager.Logout();
                manager.Close();

                manager = null;
            }
        }

        /// <summary>
        /// Action codes are 0 first, 1 last, 2 previous and 3 next; any other value keeps the
        /// cursor and reads the same entry again. With three clients and the cursor on 2, code 3
        /// moves it to 3 and returns Valid false; a following code 2 returns entry 2 again.
        /// </summary>
        public IFirma Firma_LesenRel(int actionMode)
        {
            IFirma iFirma = new Firma();

            switch (actionMode)
            {
                case 0:     // Erster
                    _curFirmaIdx = 0;
                    break;
                case 1:     // Letzter
                    _curFirmaIdx = manager.Clients.Count - 1;
                    break;
                case 2:     // Vorheriger
                    _curFirmaIdx--;
                    break;
                case 3:     // Nächster
                    _curFirmaIdx++;
                    break;
            }

            iFirma.Valid = (_curFirmaIdx >= 0 && _curFirmaIdx < manager.Clients.Count);

            if (iFirma.Valid)
            {
                // RecID gets the numeric ID, and ID gets the text code that Open compares with
                // MandantID.
                iFirma.RecID = ((IClient)manager.Clients[_curFirmaIdx]).ID;
                iFirma.ID = ((IClient)manager.Clients[_curFirmaIdx]).Code;
                iFirma.Name = ((IClient)manager.Clients[_curFirmaIdx]).Name;
                iFirma.Adresse = ((IClient)manager.Clients[_curFirmaIdx]).Street;
                iFirma.Plz = ((IClient)manager.Clients[_curFirmaIdx]).Zip;
                iFirma.Ort = ((IClient)manager.Clients[_curFirmaIdx]).City;
            }

            return iFirma;
        }

        /// <summary>
        /// Uses the same cursor scheme over the accounts that Open loaded. With an empty list,
        /// codes 0 and 1 already give Valid false.
        /// </summary>
        public IKonto Konto_LesenRel(int actionMode)
        {
            IKonto iKonto = new Konto();

            switch (actionMode)
            {
                case 0:     // Erster
                    _curKontoIdx = 0;
                    break;
                case 1:     // Letzter
                    _curKontoIdx = manager.Accounts.Count - 1;
                    break;
                case 2:     // Vorheriger
                    _curKontoIdx--;
                    break;
                case 3:     // Nächster
                    _curKontoIdx++;
                    break;
            }

            iKonto.Valid = (_curKontoIdx >= 0 && _curKontoIdx < manager.Accounts.Count);

            if (iKonto.Valid)
            {
                iKonto.RecID = ((IAccount)manager.Accounts[_curKontoIdx]).ID;
                iKonto.Typ = ((IAccount)manager.Accounts[_curKontoIdx]).AccTypeFID;
                iKonto.KontoNr = ((IAccount)manager.Accounts[_curKontoIdx]).Code;
                iKonto.Bezeichnung = ((IAccount)manager.Accounts[_curKontoIdx]).Name;             
            }

            return iKonto;
        }

        /// <summary>
        /// Steps through the cost centers that Open loaded, using the same cursor scheme.
        /// </summary>
        public IKst Kst_LesenRel(int actionMode)
        {
            IKst iKst = new Kst();

            switch (actionMode)
            {
                case 0:     // Erster
                    _curKstIdx = 0;
                    break;
                case 1:     // Letzter
                    _curKstIdx = manager.CostCenters.Count - 1;
                    break;
                case 2:     // Vorheriger
                    _curKstIdx--;
                    break;
                case 3:     // Nächster
                    _curKstIdx++;
                    break;
            }

            iKst.Valid = (_curKstIdx >= 0 && _curKstIdx < manager.CostCenters.Count);

            if (iKst.Valid)
            {
                iKst.RecID = ((ICostCenter)manager.CostCenters[_curKstIdx]).ID;
                iKst.Typ = 0;
                iKst.KstNr = ((ICostCenter)manager.CostCenters[_curKstIdx]).Code;
                iKst.Bezeichnung = ((ICostCenter)manager.CostCenters[_curKstIdx]).Name;
                iKst.Bemerkung = ((ICostCenter)manager.CostCenters[_curKstIdx]).Comment;
            }

            return iKst;
        }

        /// <summary>
        /// Steps through the VAT codes that Open loaded; rate and quote are cast to double for COM.
        /// </summary>
        public ISteuer Steuer_LesenRel(int actionMode)
        {
            ISteuer iSteuer = new Steuer();

            switch (actionMode)
            {
                case 0:     // Erster
                    _curSteuerIdx = 0;
                    break;
                case 1:     // Letzter
                    _curSteuerIdx = manager.VATCodes.Count - 1;
                    break;
                case 2:     // Vorheriger
                    _curSteuerIdx--;
                    break;
                case 3:     // Nächster
                    _curSteuerIdx++;
                    break;
            }

            iSteuer.Valid = (_curSteuerIdx >= 0 && _curSteuerIdx < manager.VATCodes.Count);

            if (iSteuer.Valid)
            {
                iSteuer.RecID = ((IVAT)manager.VATCodes[_curSteuerIdx]).ID;
                iSteuer.SteuerID = ((IVAT)manager.VATCodes[_curSteuerIdx]).Code;
                iSteuer.Prozent = (double)((IVAT)manager.VATCodes[_curSteuerIdx]).Rate;
                iSteuer.Quote = (double)((IVAT)manager.VATCodes[_curSteuerIdx]).Quote;
            }

            return iSteuer;
        }

        /// <summary>
        /// Steps through the number ranges. Kreis_NextNumber reloads this list, so its entries can
        /// change between calls.
        /// </summary>
        public IKreis Kreis_LesenRel(int actionMode)
        {
            IKreis iKreis = new Kreis();

            switch (actionMode)
            {
                case 0:     // Erster
                    _curKreisIdx = 0;
                    break;
                case 1:     // Letzter
                    _curKreisIdx = manager.NumRanges.Count - 1;
                    break;
                case 2:     // Vorheriger
                    _curKreisIdx--;
                    break;
                case 3:     // Nächster
                    _curKreisIdx++;
                    break;
            }

            iKreis.Valid = (_curKreisIdx >= 0 && _curKreisIdx < manager.NumRanges.Count);

            if (iKreis.Valid)
            {
                iKreis.RecID = ((INumRange)manager.NumRanges[_curKreisIdx]).ID;
                iKreis.KreisID = ((INumRange)manager.NumRanges[_curKreisIdx]).Name;
                iKreis.BelegNr = ((INumRange)manager.NumRanges[_curKreisIdx]).CurrNum;
            }

            return iKreis;
        }

        /// <summary>
        /// Reloads the ranges, then returns the matching range's CurrNum as it stands, without
        /// adding 1. An unknown ID falls back to the first range's number, and 0 comes back when no
        /// ranges exist.
        /// </summary>
        public int Kreis_NextNumber(int KreisID)
        {
            manager.LoadNumRanges();

            for (int i = 0; i < manager.NumRanges.Count; i++)
            {
                if (((INumRange)manager.NumRanges[i]).ID == KreisID)
                {
                    return ((INumRange)manager.NumRanges[i]).CurrNum;
                }
            }

            if (manager.NumRanges.Count > 0)
            {
                return ((INumRange)manager.NumRanges[0]).CurrNum;
            }

            return 0;
        }

        /// <summary>
        /// Does the same lookup by name. Beleg_Neu relies on it, so a misspelled name silently
        /// numbers the voucher from the first range.
        /// </summary>
        public int Kreis_NextNumber(string KreisName)
        {
            manager.LoadNumRanges();

            for (int i = 0; i < manager.NumRanges.Count; i++)
            {
                if (((INumRange)manager.NumRanges[i]).Name == KreisName)
                {
                    return ((INumRange)manager.NumRanges[i]).CurrNum;
                }
            }

            if (manager.NumRanges.Count > 0)
            {
                return ((INumRange)manager.NumRanges[0]).CurrNum;
            }

            return 0;
        }
        /// <summary>
        /// Goes through FindTransaction, so reading another number replaces _curBeleg and resets
        /// the posting cursor. When the voucher is not found the result has Valid false, number 0
        /// and a default date.
        /// </summary>
        public IBeleg Beleg_Lesen(int BelegNr)
        {
            IBeleg iBeleg = new Beleg();
            ITransaction t = FindTransaction(BelegNr);
            if (null != t)
            {
                iBeleg.Valid = true;
                iBeleg.BelegNr = t.DocNum;
                iBeleg.Datum = t.DocDate;
                iBeleg.AnzBuchungen = t.Postings.Count;
            }

            return iBeleg;
        }

        /// <summary>
        /// Reuses the one _neuBeleg instance, clears it with Reset and makes it current for
        /// Buchung_Neu. The fiscal year comes from Open, which must have succeeded. The method
        /// always returns true.
        /// </summary>
        public bool Beleg_Neu(DateTime Datum, string KreisName)
        {
            if (null == _neuBeleg)
                _neuBeleg = new Transaction();

            _curBeleg = _neuBeleg;
            _curBeleg.Reset();

            _curBeleg.DocDate = Datum;
            _curBeleg.DocNum = Kreis_NextNumber(KreisName);
            _curBeleg.TransactionTypeFID = 2;  // Bank: 5, Kasse : 7, Sonstige: 2
            _curBeleg.FiscalYearFID = manager.FiscalYear.ID;

            return true;
        }

        /// <summary>
        /// FindTransaction already made the found voucher current, and assigning it to _neuBeleg as
        /// well opens it for Buchung_Neu. If the number is not found, _neuBeleg becomes null and
        /// Buchung_Neu refuses until the next Beleg_Neu or Beleg_Edit.
        /// </summary>
        public bool Beleg_Edit(int BelegNr, DateTime Datum)
        {
            _neuBeleg = FindTransaction(BelegNr);

            if (null == _neuBeleg)
                return false;

            _curBeleg = _neuBeleg;

            // All existing postings are dropped, so the caller has to add every posting again
            // before saving.
            _curBeleg.Postings.Clear();

            _curBeleg.DocDate = Datum;
            _curBeleg.DocNum = BelegNr;
            _curBeleg.TransactionTypeFID = 2;  // Bank: 5, Kasse : 7, Sonstige: 2
            _curBeleg.FiscalYearFID = manager.FiscalYear.ID;

            return true;
        }

        /// <summary>
        /// Returns the saved number, or 0 after showing the library's error text. _curBeleg is
        /// cleared in both cases, so even after a failed save, Buchung_Neu fails until the next
        /// Beleg_Neu or Beleg_Edit.
        /// </summary>
        public int Beleg_Speichern()
        {
            int iBelegNr = 0;
            int ret;
            ret = manager.SaveTransaction(_curBeleg);
            if (0 == ret)
            {
                iBelegNr = _curBeleg.DocNum;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(manager.GetErrorMessage(ret));
            }

            _curBeleg = null;

            return iBelegNr;
        }

        public bool Beleg_Loeschen(int BelegNr)
        {
            ITransaction t = FindTransaction(BelegNr);
            if (null != t)
            {
                // Clearing the cache first stops FindTransaction from returning the deleted
                // voucher later. The method returns true only when the library returns 0.
                _curBeleg = null;

                return (0 == manager.DeleteTransaction(t));
            }
            return false;
        }

        /// <summary>
        /// Loading a different voucher resets the cursor to 0 before the action code applies, so a
        /// first code 3 on it lands on index 1, the second posting. An unknown number gives Valid
        /// false.
        /// </summary>
        public IBuchung Buchung_LesenRel(int BelegNr, int actionMode)
        {
            IPosting p = null;
            Buchung iBuchung = new Buchung();

            ITransaction t = FindTransaction(BelegNr);
            if (null != t)
            {
                switch (actionMode)
                {
                    case 0:     // Erster
                        _curBuchungIdx = 0;
                        break;
                    case 1:     // Letzter
                        _curBuchungIdx = t.Postings.Count - 1;
                        break;
                    case 2:     // Vorheriger
                        _curBuchungIdx--;
                        break;
                    case 3:     // Nächster
                        _curBuchungIdx++;
                        break;
                }

                iBuchung.Valid = (_curBuchungIdx >= 0 && _curBuchungIdx < t.Postings.Count);

                if (iBuchung.Valid)
                {
                    p = (IPosting)t.Postings[_curBuchungIdx];

                    iBuchung.AccountFID = p.AccountFID;
                    iBuchung.Amount = (double)p.Amount;
                    iBuchung.ContraAccountFID = p.ContraAccountFID;
                    iBuchung.CostCenterFID = p.CostCenterFID;
                    iBuchung.ExchangeRate = (double)p.ExchangeRate;
                    iBuchung.FcAmount = (double)p.FcAmount;
                    iBuchung.FreeCode = p.FreeCode;
                    iBuchung.ID = p.ID;
                    iBuchung.InvoiceFID = p.InvoiceFID;
                    iBuchung.IsDebit = p.IsDebit;
                    iBuchung.IsInclusive = p.IsInclusive;
                    iBuchung.IsInvisible = p.IsInvisible;
                    iBuchung.PostingIndex = p.PostingIndex;
                    iBuchung.PostingTypeFID = p.PostingTypeFID;
                    iBuchung.Text = p.Text;
                    iBuchung.TransactionFID = p.TransactionFID;
                    iBuchung.VatAccountFID = p.VatAccountFID;
                    iBuchung.VatAmount = (double)p.VatAmount;
                    iBuchung.VatFID = p.VatFID;
                    iBuchung.VatFcAmount = (double)p.VatFcAmount;
                    iBuchung.VatPercent = (double)p.VatPercent;
                    iBuchung.VatQuote = (double)p.VatQuote;
                }
            }

            return iBuchung;
        }

        /// <summary>
        /// Refuses unless the current voucher came from Beleg_Neu or Beleg_Edit, and otherwise
        /// always appends and returns true.
        /// </summary>
        public bool Buchung_Neu(IBuchung Buchung)
        {
            if (null == _neuBeleg || _curBeleg != _neuBeleg)
                return false;

            Posting p = new Posting();

            p.AccountFID = Buchung.AccountFID;
            // A double outside decimal's range, or NaN, throws OverflowException here.
            p.Amount = (decimal)Buchung.Amount;
            p.CostCenterFID = Buchung.CostCenterFID;
            p.FcAmount = (decimal)Buchung.FcAmount;
            p.IsDebit = Buchung.IsDebit;
            p.IsInclusive = Buchung.IsInclusive;
            p.PostingIndex = Buchung.PostingIndex;
            p.PostingTypeFID = Buchung.PostingTypeFID;
            p.Text = Buchung.Text;
            p.TransactionFID = _curBeleg.ID;

            // A VatFID of 0 or below skips every VAT field.
            if (Buchung.VatFID > 0)
            {
                p.VatFID = Buchung.VatFID;
                p.VatAccountFID = Buchung.VatAccountFID;
                p.VatAmount = (decimal)Buchung.VatAmount;
                p.VatFcAmount = (decimal)Buchung.VatFcAmount;
                p.VatPercent = (decimal)Buchung.VatPercent;
                p.VatQuote = (decimal)Buchung.VatQuote;
                // Warum auch immer der Postings.Add die Zahl nicht genau genug übergibt...
                p.VatAmount = decimal.Round(p.VatAmount, 2);
            }

            // Warum auch immer der Postings.Add die Zahl nicht genau genug übergibt...
            p.Amount = decimal.Round(p.Amount, 2);

            _curBeleg.Postings.Add(p);

            return true;
        }

        /// <summary>
        /// Returns the cached voucher when the number matches; otherwise loads it and makes it
        /// current. On a failed lookup this returns null.
        /// </summary>
        private ITransaction FindTransaction(int BelegNr)
        {
            // A cached voucher wins on its number alone, so an unsaved new voucher with this
            // number comes back instead of the stored one.
            if (null != _curBeleg && _curBeleg.DocNum == BelegNr)
                return _curBeleg;

            ITransaction t = new Transaction();
            t.DocNum = BelegNr;
            // The out argument replaces the object created above, and only a result of 0 counts as
            // found.
            if (0 == manager.FindTransaction(BelegNr, out t))
            {
                manager.LoadTransaction(t);

                _curBeleg = t;
                // Restarts Buchung_LesenRel's cursor for the newly loaded voucher.
                _curBuchungIdx = 0;
            }
            else
                t = null;

            return t;
        }
    }

    /// <summary>
    /// The fixed Guid and the member order make up the binding that compiled COM clients rely on.
    /// </summary>
    [Guid("87A4A627-76BE-4b46-A738-834CDB766F0D"), ComVisible(true)]
    public interface IMandant
    {
        bool Open(bool Standalone,
            string ConnectionPath, string UserName, string Password,
            string MandantID,
            int MandantYear,
            int MandantPeriode);

        bool Connect(bool Standalone, string ConnectionPath, string UserName, string Password);
        void Close();
        IFirma Firma_LesenRel(int actionMode);
        IKonto Konto_LesenRel(int actionMode);
        IKst Kst_LesenRel(int actionMode);
        ISteuer Steuer_LesenRel(int actionMode);
        IKreis Kreis_LesenRel(int actionMode);
        /// <summary>
        /// COM has no overloading, so interop exports one of these two methods under a decorated
        /// name.
        /// </summary>
        int Kreis_NextNumber(int KreisID);
        int Kreis_NextNumber(string KreisName);
        IBeleg Beleg_Lesen(int BelegNr);
        bool Beleg_Neu(DateTime Datum, string KreisName);
        bool Beleg_Edit(int BelegNr, DateTime Datum);
        int Beleg_Speichern();
        bool Beleg_Loeschen(int BelegNr);
        IBuchung Buchung_LesenRel(int BelegNr, int actionMode);
        bool Buchung_Neu(IBuchung Buchung);
    }
}
