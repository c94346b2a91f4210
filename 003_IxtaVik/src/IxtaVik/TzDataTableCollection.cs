using System;
using System.Collections;

namespace IxtaVik
{
	/// <summary>
	/// The tables of a TzDataSet.
	/// </summary>
	public class TzDataTableCollection : IDisposable
	{
		private TzDataSet owner;
		private ArrayList tables = new ArrayList();

		public TzDataTableCollection(TzDataSet owner)
		{
			this.owner = owner;
		}

		public int Add(TzDataTable table)
		{
			return tables.Add(table);
		}

		public void Clear()
		{
			tables.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return tables.GetEnumerator();
		}

		/// <summary>
		/// Empties the list and drops the owner; the tables themselves are not disposed.
		/// </summary>
		public void Dispose()
		{
			tables.Clear();
			owner = null;
		}
	}
}
