/*
 * Carries one ledger account as Mandant.Konto_LesenRel reads it from the accounts that Open
 * loaded. Valid is false once the cursor has left the list, and the other fields then keep their
 * defaults.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Konto : IKonto
    {
        private bool _Valid;
        private int _RecID;
        /// <summary>
        /// The account type foreign key, passed on unchanged.
        /// </summary>
        private int _Typ;
        /// <summary>
        /// Filled from the account's Code; RecID holds the numeric key that postings refer to as
        /// AccountFID.
        /// </summary>
        private string _KontoNr;
        private string _Bezeichnung;
        private string _SteuerID;

        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }
        public int RecID
        {
            get { return _RecID; }
            set { _RecID = value; }
        }
        public int Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }
        public string KontoNr
        {
            get { return _KontoNr; }
            set { _KontoNr = value; }
        }
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { _Bezeichnung = value; }
        }
        public string SteuerID
        {
            get { return _SteuerID; }
            set { _SteuerID = value; }
        }
    }

    /// <summary>
    /// COM contract for Konto, identified to clients by its fixed Guid.
    /// </summary>
    [Guid("5BBCAA3B-B6D5-42f9-BADA-D421F6254A96"), ComVisible(true)]
    public interface IKonto
    {
        bool Valid
        {
            get;
            set;
        }
        int RecID
        {
            get;
            set;
        }
        int Typ
        {
            get;
            set;
        }
        string KontoNr
        {
            get;
            set;
        }
        string Bezeichnung
        {
            get;
            set;
        }
        string SteuerID
        {
            get;
            set;
        }
    }
}
