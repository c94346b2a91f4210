using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region ITransaction

	/// <summary>
	/// COM class for a journal transaction; the row's fields live in the base row, while its
	/// postings are held in a separate list that travels with it.
	/// </summary>
	[Guid("DD19CAB1-DBB1-4533-9D91-508DC2AD1E1C"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Transaction : TzDataRow, ITransaction
	{
		internal DataList postingList = new DataList();
		public Transaction() : base(TzTable.Transaction)
		{
			// Every new transaction starts as a plain journal transaction; an invoice overrides
			// this type on its own embedded transaction.
			this.TransactionTypeFID = (int)TzTransactionType.Transaction;
		}
		public override void Reset()
		{
			base.Reset ();
			// The posting list is not part of the base row, so it must be cleared here or postings
			// would survive a reset.
			postingList.Clear();
		}
		public override string ToString()
		{
			// Shown by document number, so an unset transaction displays whatever the number field
			// returns when empty.
			return this.DocNum.ToString();
		}

		#region ITransaction Members

		public Guid ID {get {return PKey.GuidValue;}	set {PKey.Value = value;}}

		public Int32	FiscalYearFID	{get{return this[TzTransactionFilter.FiscalYear].IntValue;}		set{this[TzTransactionFilter.FiscalYear].Value		= value;}}
		public Int32	UserFID			{get{return this[TzTransactionFilter.User].IntValue;}				set{this[TzTransactionFilter.User].Value			= value;}}
		public Int32	TransactionTypeFID			{get{return this[TzTransactionFilter.TransactionType].IntValue;}			set{this[TzTransactionFilter.TransactionType].Value		= value;}}
		public string	DocType			{get{return this[TzTransactionFilter.DocType].StringValue;}		set{this[TzTransactionFilter.DocType].Value		= value;}}
		public Int32	DocNum			{get{return this[TzTransactionFilter.DocNum].IntValue;}			set{this[TzTransactionFilter.DocNum].Value			= value;}}
		public DateTime	DocDate			{get{return this[TzTransactionFilter.DocDate].DateValue;}			set{this[TzTransactionFilter.DocDate].Value		= value;}}
		public DateTime	ModifyDate	{get{return this[TzTransactionFilter.ModifyDate].DateTimeValue;}		set{this[TzTransactionFilter.ModifyDate].Value	= value;}}
		public bool IsConfirmed		{get{return this[TzTransactionFilter.Confirmed].BooleanValue;}		set{this[TzTransactionFilter.Confirmed].Value		= value;}}

		/// <summary>
		/// Read-only: callers add and remove postings through the list itself and cannot replace
		/// it.
		/// </summary>
		public IData	Postings		{get{return postingList;}}
		/// <summary>
		/// Read from the foreign-key filter set rather than the transaction's own filter set,
		/// unlike the other fields.
		/// </summary>
		public int NumRangeFID				{get{return this[TzTransactionFrnFilter.NumRange].IntValue;}		set{this[TzTransactionFrnFilter.NumRange].Value		= value;}}
		#endregion
	}
	#endregion
}
