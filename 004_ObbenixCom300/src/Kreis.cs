/*
 * Carries one number range as Mandant.Kreis_LesenRel reads it.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Kreis : IKreis
    {
        private bool _Valid;
        /// <summary>
        /// The key that Kreis_NextNumber(int) matches on.
        /// </summary>
        private int _RecID;
        /// <summary>
        /// Holds the range's Name, which Beleg_Neu passes to Kreis_NextNumber(string).
        /// </summary>
        private string _KreisID;
        /// <summary>
        /// The range's current number at the time of reading; later saves do not update this copy.
        /// </summary>
        private int _BelegNr;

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
        public string KreisID
        {
            get { return _KreisID; }
            set { _KreisID = value; }
        }
        public int BelegNr
        {
            get { return _BelegNr; }
            set { _BelegNr = value; }
        }
    }

    [Guid("97A2E2BA-691D-486a-888E-DEBCEB307700"), ComVisible(true)]
    public interface IKreis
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
        string KreisID
        {
            get;
            set;
        }
        int BelegNr
        {
            get;
            set;
        }
    }
}
