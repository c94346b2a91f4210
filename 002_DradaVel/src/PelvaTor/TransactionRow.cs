/*
 * Represents one transaction header with a Guid key taken from the base row, typed document fields
 * and an owned list of PostingRow entries. The constructor sets the type to None, and Reset clears
 * both the base row and the postings.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TransactionRow : TzDataRow
	{
		private List<PostingRow> postingList = new List<PostingRow>();
		
		public TransactionRow() : base( TzTable.Transaction )
		{
			// Gives a newly built row an explicit type, stored as its int value in the
			// transactionTypeFID column.
			this.TransactionType = TzTransactionType.None;
		}

		public override void Reset()
		{
			base.Reset();
			postingList.Clear();
		}

		public override string ToString()
		{
			// Concatenating with an empty string turns the int into text, so DocNum 1005 gives
			// "1005".
			return "" + DocNum;
		}

		public Guid ID 
		{
			// The primary key is read and written as a Guid through PKey rather than through a
			// filter column.
			get { return base.PKey.GuidValue; }
			set { base.PKey.Value = value; }
		}

		public int FiscalYearFID 
		{
			get { return this[ TzTransactionFilter.fiscalYearFID ].IntValue; }
			set { this[ TzTransactionFilter.fiscalYearFID ].Value = value; }
		}

		public int UserFID
		{
			get { return this[ TzTransactionFilter.userFID ].IntValue; }
			set { this[ TzTransactionFilter.userFID ].Value = value; }
		}

		public TzTransactionType TransactionType
		{
			get { return (TzTransactionType) this[ TzTransactionFilter.transactionTypeFID ].IntValue; }
			set { this[ TzTransactionFilter.transactionTypeFID ].Value = (int) value; }
		}

		public string DocType 	
		{
			get { return this[ TzTransactionFilter.docType ].StringValue; }
			set { this[ TzTransactionFilter.docType ].Value = value; }
		}

		public int DocNum 	
		{
			get { return this[ TzTransactionFilter.docNum ].IntValue; }
			set { this[ TzTransactionFilter.docNum ].Value = value; }
		}

		public DateTime DocDate
		{
			// Reads through DateValue, whereas ModifyDate uses DateTimeValue; keep the accessor
			// matched to each column when adding date properties.
			get { return this[ TzTransactionFilter.docDate ].DateValue; }
			set { this[ TzTransactionFilter.docDate ].Value = value; }
		}

		public DateTime ModifyDate 
		{
			get { return this[ TzTransactionFilter.modifyDate ].DateTimeValue; }
			set { this[ TzTransactionFilter.modifyDate ].Value = value; }
		}

		public bool IsConfirmed
		{
			get { return this[ TzTransactionFilter.isConfirmed ].BooleanValue; }
			set { this[ TzTransactionFilter.isConfirmed ].Value = value; }
		}

		public List<PostingRow> Postings 
		{
			// Returns the live list, so changes made by callers alter this row's postings
			// directly.
			get { return postingList; }
		}

		public int NumRangeFID 
		{
			get { return this[ TzTransactionFrnFilter.numRangeFID ].IntValue; }
			set { this[ TzTransactionFrnFilter.numRangeFID ].Value = value; }
		}
	}
}
