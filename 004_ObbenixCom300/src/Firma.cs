/*
 * Carries one client company as Mandant.Firma_LesenRel reads it from the library's client list.
 * Valid tells whether the cursor was inside the list; the other values stay at their defaults when
 * it was not.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Firma : IFirma
    {
        private bool _Valid;
        /// <summary>
        /// Numeric record key of the client.
        /// </summary>
        private int _RecID;
        /// <summary>
        /// The client's text code. Mandant.Open trims the stored code before it compares it with
        /// the requested MandantID.
        /// </summary>
        private string _ID;
        private string _Name;
        /// <summary>
        /// Filled from the client's street field.
        /// </summary>
        private string _Adresse;
        private string _Plz;
        private string _Ort;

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
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Adresse
        {
            get { return _Adresse; }
            set { _Adresse = value; }
        }
        public string Plz
        {
            get { return _Plz; }
            set { _Plz = value; }
        }
        public string Ort
        {
            get { return _Ort; }
            set { _Ort = value; }
        }
    }

    /// <summary>
    /// COM contract for Firma, identified to clients by its fixed Guid.
    /// </summary>
    [Guid("99CE1E77-1AF6-41b9-8A65-035F9DC3487E"), ComVisible(true)]
    public interface IFirma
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
        string ID
        {
            get;
            set;
        }
        string Name
        {
            get;
            set;
        }
        string Adresse
        {
            get;
            set;
        }
        string Plz
        {
            get;
            set;
        }
        string Ort
        {
            get;
            set;
        }
    }

}
