/*
 * Carries one voucher's header as Mandant.Beleg_Lesen reports it: number, date and posting count.
 * Valid is false with default values when no voucher had the requested number; the class only
 * stores what Mandant sets.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Beleg : IBeleg
    {
        private bool _Valid;
        private int _BelegNr;
        private DateTime _Datum;
        private int _AnzBuchungen;

        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }
        public int BelegNr
        {
            get { return _BelegNr; }
            set { _BelegNr = value; }
        }
        public DateTime Datum
        {
            get { return _Datum; }
            set { _Datum = value; }
        }
        public int AnzBuchungen
        {
            get { return _AnzBuchungen; }
            set { _AnzBuchungen = value; }
        }        
    }

    /// <summary>
    /// COM clients reach Beleg through this interface, and its fixed Guid is the identity they bind
    /// to.
    /// </summary>
    [Guid("D80C8D12-41F5-4662-B4ED-C686500FA9E8")]
    [ComVisible(true)]
    public interface IBeleg
    {
        bool Valid
        {
            get;
            set;
        }
        int BelegNr
        {
            get;
            set;
        }
        DateTime Datum
        {
            get;
            set;
        }
        int AnzBuchungen
        {
            get;
            set;
        }
    }
}
