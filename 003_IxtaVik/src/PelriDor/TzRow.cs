using System;

namespace PelriDor
{
	/// <summary>
	/// One grid row, made by TzGrid.NewRow. It holds one cell per column in the columns' storage
	/// order and follows the column changes that the grid's TzRowBuilder announces.
	/// </summary>
	public class TzRow
	{
		private TzRowBuilder builder;
		private TzCellCollection cells = new TzCellCollection();
		private object tag;

		internal TzRow(TzRowBuilder builder)
		{
			this.builder = builder;
			cells.OwnerRow = this;
			// Storage order of the collection, so cells[i] belongs to the column stored at i.
			for (int i = 0; i < builder.Columns.Count; i++)
				cells.Add(DefaultValue(builder.Columns[builder.Columns.RealIndex(i)]));
			builder.AddColumn += new ColumnEventHandler(builder_AddColumn);
			builder.RemoveColumn += new ColumnDeleteEventHandler(builder_RemoveColumn);
			builder.ClearColumns += new EventHandler(builder_ClearColumns);
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public TzCell this[TzColumn column]
		{
			get { return cells[builder.Columns.RealIndex(column)]; }
		}

		public TzCell this[string columnName]
		{
			get { return this[builder.Columns[columnName]]; }
		}

		/// <summary>
		/// The cell of the column at this display position (as Columns[index]).
		/// </summary>
		public TzCell this[int columnIndex]
		{
			get { return this[builder.Columns[columnIndex]]; }
		}

		/// <summary>
		/// A new cell starts with the default value of its column's editor (false for a check box).
		/// </summary>
		private static object DefaultValue(TzColumn column)
		{
			return column.IEditInfo.DefaultValue;
		}

		internal void CellValueChanged(TzCell cell)
		{
			builder.Grid.Row_CellValueChanged(this);
		}

		private void builder_AddColumn(TzColumn column)
		{
			cells.Add(DefaultValue(column));
		}

		private void builder_RemoveColumn(TzColumn column, int index)
		{
			cells.RemoveAt(index);
		}

		private void builder_ClearColumns(object sender, EventArgs e)
		{
			cells.Clear();
		}
	}
}
