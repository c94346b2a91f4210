/*
 * Carries one cost center as Mandant.Kst_LesenRel reads it from the list that Open loaded, with
 * Valid false when the cursor is outside the list.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Kst : IKst
    {
        private bool _Valid;
        private int _RecID;
        /// <summary>
        /// Kst_LesenRel always sets this to 0.
        /// </summary>
        private int _Typ;
        private string _KstNr;
        private string _Bezeichnung;
        /// <summary>
        /// Filled from the cost center's Comment.
        /// </summary>
        private string _Bemerkung;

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
        public string KstNr
        {
            get { return _KstNr; }
            set { _KstNr = value; }
        }
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { _Bezeichnung = value; }
        }
        public string Bemerkung
        {
            get { return _Bemerkung; }
            set { _Bemerkung = value; }
        }
    }

	/// <summary>
	/// COM contract for Kst, identified to clients by its fixed Guid.
	/// </summary>
	[Guid("A5628AB4-462D-42ce-9AB6-DAD04A283B16"), ComVisible(true)]
	public interface IKst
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
		string KstNr
		{
			get;
			set;
		}
		string Bezeichnung
		{
			get;
			set;
		}
		string Bemerkung
		{
			get;
			set;
		}
	}
}
