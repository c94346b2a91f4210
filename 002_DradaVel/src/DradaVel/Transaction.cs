/*
 * Maps a transaction row onto the COM ITransaction contract and keeps its postings in an in-memory
 * DataList. A new transaction starts as compound, and Reset resets the row and then clears the
 * posting list.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region ITransaction

	[Guid("DD19CAB1-DBB1-4533-9D91-508DC2AD1E1C"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Transaction : TzDataRow, ITransaction
	{
		/// <summary>
		/// Kept outside the row's columns. Postings hands out this same list as IData, so changes
		/// made through Postings act on this list.
		/// </summary>
		internal DataList postingList = new DataList();
		public Transaction() : base(TzTable.Transaction)
		{
			// Compound is the default type; Invoice overwrites it with the invoice type in its own
			// constructor.
			this.TransactionTypeFID = (int)TzTransactionType.Compound;
		}
		public override void Reset()
		{
			base.Reset ();
			postingList.Clear();
		}
		public override string ToString()
		{
			// Shows only the document number; for example, DocNum 57 gives "57".
			return this.DocNum.ToString();
		}

		#region ITransaction Members

		public Guid ID {get {return PKey.GuidValue;}	set {PKey.Value = value;}}

		public Int32	FiscalYearFID	{get{return this[TzTransactionFilter.fiscalYearFID].IntValue;}		set{this[TzTransactionFilter.fiscalYearFID].Value		= value;}}
		public Int32	UserFID			{get{return this[TzTransactionFilter.userFID].IntValue;}				set{this[TzTransactionFilter.userFID].Value			= value;}}
		public Int32	TransactionTypeFID			{get{return this[TzTransactionFilter.transactionTypeFID].IntValue;}			set{this[TzTransactionFilter.transactionTypeFID].Value		= value;}}
		public string	DocType			{get{return this[TzTransactionFilter.docType].StringValue;}		set{this[TzTransactionFilter.docType].Value		= value;}}
		public Int32	DocNum			{get{return this[TzTransactionFilter.docNum].IntValue;}			set{this[TzTransactionFilter.docNum].Value			= value;}}
		public DateTime	DocDate			{get{return this[TzTransactionFilter.docDate].DateValue;}			set{this[TzTransactionFilter.docDate].Value		= value;}}
		public DateTime	ModifyDate	{get{return this[TzTransactionFilter.modifyDate].DateTimeValue;}		set{this[TzTransactionFilter.modifyDate].Value	= value;}}
		public bool IsConfirmed		{get{return this[TzTransactionFilter.isConfirmed].BooleanValue;}		set{this[TzTransactionFilter.isConfirmed].Value		= value;}}

		public IData	Postings		{get{return postingList;}}
		/// <summary>
		/// This TzTransactionFrnFilter column has a setter, unlike the get-only foreign-filter
		/// members of Invoice.
		/// </summary>
		public int NumRangeFID				{get{return this[TzTransactionFrnFilter.numRangeFID].IntValue;}		set{this[TzTransactionFrnFilter.numRangeFID].Value		= value;}}
		#endregion
	}
	#endregion
}
