using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using IxtaVik;


namespace IxtaVik
{
	// TzDataSet 
	//
	public class TzDataSet : IDisposable
	{
		TzDataTableCollection		tables = null;

		public TzDataTableCollection Tables 
		{ 
			get { return tables; } 
		}

		/// <summary>
		/// Linear search by enum value. Returns null when no loaded table matches, so callers must
		/// check the result.
		/// </summary>
		public	TzDataTable this[Enum tableEnum]
		{
			get
			{
				foreach (TzDataTable table in tables)
					if (table.Table.Equals(tableEnum))
						return table;
				return null;
			}
		}

		public TzDataSet()
		{
			Init();
		}

		/// <summary>
		/// The finalizer passes false, so tables are disposed only through an explicit Dispose
		/// call.
		/// </summary>
		~TzDataSet()
		{
			Dispose(false);
		}

		private void Init()
		{
			tables = new TzDataTableCollection(this);
		}

		public void Clear()
		{
			tables.Clear();
		}

		public bool Contains(Enum tableEnum)
		{
			foreach (TzDataTable table in tables)
				if (table.Table.Equals(tableEnum))
					return true;
			return false;
		}

		/// <summary>
		/// Clears first, so if ReadXml throws, the set is left empty instead of holding the
		/// previous tables. Tables whose names the provider does not know are skipped silently.
		/// </summary>
		public void ReadXML(string fileName)
		{
			Clear();

			// Read data into a temporary data set
			DataSet newSet = new DataSet();
			newSet.ReadXml(fileName);

			// Loop through all tables in read data
			foreach (DataTable dt in newSet.Tables)
			{
				// Test if it is a valid Obbenix table
				if (TzTableProvider.Instance.ContainTable(dt.TableName))
				{	// Yes!
					// Add table to current data set
					Tables.Add(new TzDataTable(dt));
				}
				else
				{	// No, go on with the next table
					continue;
				}
			}
		}

		private void Dispose(bool disposing)
		{
			lock(this)
			{
				if (disposing)
				{
					if (tables != null)
					{
						tables.Dispose();
						tables = null;
					}
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return tables.GetEnumerator();
		}

		#region IDisposable implementation
		// Implement Dispose
		public void Dispose()
		{
			GC.SuppressFinalize(this);			
			Dispose(true);
		}
		#endregion
	}
}
