using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Booking transaction record that holds its posting lines in memory.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TransactionRow : TzDataRow
	{
		private List<PostingRow> postingList = new List<PostingRow>();
		
		/// <summary>
		/// A new row starts as Unposted, and Reset keeps only what base.Reset leaves, so callers
		/// set the type again after reuse when needed.
		/// </summary>
		public TransactionRow() : base( TzTable.Transaction )
		{
			this.TransactionType = TzTransactionType.Unposted;
		}

		/// <summary>
		/// Clears the columns and then the posting list, so a reused row carries no old postings.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			postingList.Clear();
		}

		/// <summary>
		/// Concatenating with an empty string turns DocNum into text, for example 1042 becomes
		/// "1042".
		/// </summary>
		public override string ToString()
		{
			return "" + DocNum;
		}

		/// <summary>
		/// The id is the row's Guid primary key, read and written through PKey rather than a filter
		/// column.
		/// </summary>
		public Guid ID 
		{
			get { return base.PKey.GuidValue; }
			set { base.PKey.Value = value; }
		}

		public int FiscalYearFID 
		{
			get { return this[ TzTransactionFilter.FiscalYearFID ].IntValue; }
			set { this[ TzTransactionFilter.FiscalYearFID ].Value = value; }
		}

		public int UserFID
		{
			get { return this[ TzTransactionFilter.UserFID ].IntValue; }
			set { this[ TzTransactionFilter.UserFID ].Value = value; }
		}

		public TzTransactionType TransactionType
		{
			get { return (TzTransactionType) this[ TzTransactionFilter.TransactionType ].IntValue; }
			set { this[ TzTransactionFilter.TransactionType ].Value = (int) value; }
		}

		public string DocType 	
		{
			get { return this[ TzTransactionFilter.DocType ].StringValue; }
			set { this[ TzTransactionFilter.DocType ].Value = value; }
		}

		public int DocNum 	
		{
			get { return this[ TzTransactionFilter.DocNum ].IntValue; }
			set { this[ TzTransactionFilter.DocNum ].Value = value; }
		}

		/// <summary>
		/// DocDate reads DateValue while ModifyDate reads DateTimeValue, so only ModifyDate is read
		/// with its time part.
		/// </summary>
		public DateTime DocDate
		{
			get { return this[ TzTransactionFilter.DocDate ].DateValue; }
			set { this[ TzTransactionFilter.DocDate ].Value = value; }
		}

		public DateTime ModifyDate 
		{
			get { return this[ TzTransactionFilter.ModifyDate ].DateTimeValue; }
			set { this[ TzTransactionFilter.ModifyDate ].Value = value; }
		}

		public bool IsConfirmed
		{
			get { return this[ TzTransactionFilter.IsConfirmed ].BooleanValue; }
			set { this[ TzTransactionFilter.IsConfirmed ].Value = value; }
		}

		public List<PostingRow> Postings 
		{
			get { return postingList; }
		}

		/// <summary>
		/// Written through a TzTransactionFrnFilter key, unlike the TzTransactionFilter columns
		/// above.
		/// </summary>
		public int NumRangeFID 
		{
			get { return this[ TzTransactionFrnFilter.NumRangeFID ].IntValue; }
			set { this[ TzTransactionFrnFilter.NumRangeFID ].Value = value; }
		}
	}
}
