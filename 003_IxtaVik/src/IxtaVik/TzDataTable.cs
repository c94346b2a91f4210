/*
 * Pairs a TzTableInfo, looked up through TzTableProvider by enum or table name, with a
 * TzDataRowCollection, and converts between those rows and System.Data tables. Import wraps each
 * DataRow in a TzDataRow. Export and ExportToDataSet build a schema from a blank TzDataRow and
 * have each row write itself into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
	public class TzDataTable
	{
		private TzDataRowCollection rows;
		private TzTableInfo tableInfo;

		public Enum Table { get { return tableInfo.Table; } }
		public string TableName { get { return tableInfo.TableName; } }
		public TzDataRowCollection Rows { get { return rows; } }

		public TzDataTable(Enum tableEnum)
		{
			Init();
			tableInfo = TzTableProvider.Instance[tableEnum];
		}

		public TzDataTable(DataTable dt)
		{
			if (dt != null)
			{
				tableInfo = TzTableProvider.Instance[dt.TableName];
				if (tableInfo != null)
				{
					// Init must run before Import, because Import clears and fills the row
					// collection that Init creates.
					Init();
					Import(dt);
				}
				else throw new Exception("Table name wrong");
			}
			else throw new Exception("Table is null");
		}

		public TzDataTable(Enum tableEnum, DataTable table)
		{
			tableInfo = TzTableProvider.Instance[tableEnum];
			if (tableInfo != null)
			{
				Init();
				Import(table);
			}
			else throw new Exception("Table name wrong");
		}

		public TzDataTable(Enum tableEnum, DataSet ds)
		{
			tableInfo = TzTableProvider.Instance[tableEnum];
			if (tableInfo != null)
			{
				Init();
				// Reads the DataSet table whose name equals TableName, which is the same name
				// ExportToDataSet gives the table it adds.
				Import(ds.Tables[tableInfo.TableName]);
			}
			else throw new Exception("Table name wrong");
		}

		private void Init()
		{
			rows = new TzDataRowCollection(this);
		}

		public TzDataRow NewRow()
		{
			return new TzDataRow(Table);
		}

		/// <summary>
		/// Returns one entry per row, in collection order, each holding the Value of that row's
		/// field.
		/// </summary>
		public IList GetValuesList(Enum field)
		{
			ArrayList list = new ArrayList();
			foreach (TzDataRow row in Rows)
				list.Add(row[field].Value);
			return list;
		}

		public void Clear()
		{
			rows.Clear();
		}

		/// <summary>
		/// A null table returns early and keeps the current rows. Otherwise the existing rows are
		/// cleared and replaced one for one, in source order.
		/// </summary>
		public void Import(DataTable table)
		{
			if (table == null) return;
			rows.Clear();
			for (int index = 0; index < table.Rows.Count; index++)
			{
				DataRow row = table.Rows[index];
				TzDataRow tzRow = new TzDataRow(Table, row);
				rows.AddRow(tzRow);
			}
		}

		public DataTable Export()
		{
			TzDataRow row = new TzDataRow(Table);
			DataTable table = row.CreateTableSchema();

			foreach (TzDataRow r in Rows)
				r.ExportToDataRow(table);

			return table;
		}

		public DataTable Export(TzFilter filter)
		{
			TzDataRow row = new TzDataRow(Table);
			DataTable table = row.CreateTableSchema(filter);

			foreach (TzDataRow r in Rows)
				r.ExportToDataRow(table, filter);

			return table;
		}

		public void ExportToDataSet(DataSet ds)
		{
			TzDataRow row = new TzDataRow(Table);
			DataTable table = row.CreateTableSchema();
			// Naming the table lets the DataSet constructor later find it again by TableName.
			table.TableName = TableName;

			foreach (TzDataRow r in Rows)
				r.ExportToDataRow(table);

			ds.Tables.Add(table);
		}

		public IEnumerator GetEnumerator()
		{
			return rows.GetEnumerator();
		}
	}
}
