/*
 * Carries one VAT code as Mandant.Steuer_LesenRel reads it, with Valid false when the cursor is
 * outside the list that Open loaded.
 */
using System;
using System.Runtime.InteropServices;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Steuer : ISteuer
    {
        private bool _Valid;
        private int _RecID;
        private string _SteuerID;
        /// <summary>
        /// The VAT code's Rate, cast to double.
        /// </summary>
        private double _Prozent;
        /// <summary>
        /// The VAT code's Quote, cast to double.
        /// </summary>
        private double _Quote;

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
        public string SteuerID
        {
            get { return _SteuerID; }
            set { _SteuerID = value; }
        }
        public double Prozent
        {
            get { return _Prozent; }
            set { _Prozent = value; }
        }
        public double Quote
        {
            get { return _Quote; }
            set { _Quote = value; }
        }
    }

	/// <summary>
	/// COM contract for Steuer, identified to clients by its fixed Guid.
	/// </summary>
	[Guid("0396F1B2-A41A-4b0d-8040-35C1C0B395D3"), ComVisible(true)]
	public interface ISteuer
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
		string SteuerID
		{
			get;
			set;
		}
		double Prozent
		{
			get;
			set;
		}
		double Quote
		{
			get;
			set;
		}
	}
}
