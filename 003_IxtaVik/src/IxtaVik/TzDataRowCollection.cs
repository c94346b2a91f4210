/*
 * Keeps an ordered list of TzDataRow objects for one TzDataTable and gives it list-style access,
 * lookup and removal. Insert and ValidRow check rows against the owning table's enum. Add, AddRow
 * and AddRows append without that check.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxtaVik
{
	public class TzDataRowCollection : IEnumerable
	{
		private TzDataTable table;
		private List<TzDataRow> rows;

		public TzDataRow this[int index]
		{
			get { return rows[index]; }
			set { rows[index] = value; }
		}

		public int Count { get { return rows.Count; } }

		public TzDataRowCollection(TzDataTable table)
		{
			rows = new List<TzDataRow>();
			this.table = table;
		}

		public void Clear()
		{
			rows.Clear();
		}

		public bool Add(TzDataRow row)
		{
			AddRow(row);
			return true;
		}

		/// <summary>
		/// Only a non-null row whose TableEnum matches the owning table is inserted. A row already
		/// present is removed first, so index counts positions after that removal: [A,B,C] with
		/// Insert(2, A) gives [B,C,A].
		/// </summary>
		public bool Insert(int index, TzDataRow row)
		{
			if (ValidRow(row))
			{
				if (Contains(row)) rows.Remove(row);
				rows.Insert(index, row);
				return true;
			}
			return false;
		}

		internal void AddRow(TzDataRow row)
		{
			rows.Add(row);
		}

		public void AddRows(IEnumerable<TzDataRow> collection)
		{
			rows.AddRange(collection);
		}

		public bool Contains(TzDataRow row)
		{
			return rows.Contains(row);
		}

		public int IndexOf(TzDataRow row)
		{
			if (Contains(row)) return rows.IndexOf(row);
			return -1;
		}

		public bool Remove(TzDataRow row)
		{
			int index = IndexOf(row);
			// An absent row gives -1 from IndexOf and so returns false without touching the list.
			return index == -1 ? false : RemoveAt(index);
		}

		public bool RemoveAt(int index)
		{
			if (ValidIndex(index))
			{
				rows.RemoveAt(index);
				return true;
			}
			return false;
		}

		public bool ValidRow(TzDataRow row)
		{
			if (row != null && row.TableEnum == table.Table) return true;
			return false;
		}

		public bool ValidIndex(int index)
		{
			if (index >= 0 && index < Count) return true;
			return false;
		}

		public IEnumerator GetEnumerator()
		{
			return rows.GetEnumerator();
		}
	}
}
