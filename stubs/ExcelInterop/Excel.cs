// Stand-in for Microsoft.Office.Interop.Excel (Microsoft Excel is a host program that is not
// here). It has only the members that TzTableDescriptor.TzExcelManager calls, and keeps in memory
// what is written into the workbooks, so that it can be read back. Instances lists the
// applications started, as the running Excel instances would be found.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlHAlign
	{
		xlHAlignCenter = -4108,
		xlHAlignLeft = -4131,
		xlHAlignRight = -4152
	}

	public class ApplicationClass
	{
		public static readonly List<ApplicationClass> Instances = new List<ApplicationClass>();

		private Workbooks workbooks = new Workbooks();

		public ApplicationClass()
		{
			Instances.Add(this);
		}

		public Workbooks Workbooks { get { return workbooks; } }
		public bool ScreenUpdating { get; set; }
		public bool Visible { get; set; }
	}

	/// <summary>
	/// Workbooks are numbered from 1.
	/// </summary>
	public class Workbooks
	{
		private List<Workbook> list = new List<Workbook>();

		public Workbook this[object Index]
		{
			get { return list[Convert.ToInt32(Index) - 1]; }
		}

		public Workbook Add(object Template)
		{
			Workbook workbook = new Workbook();
			list.Add(workbook);
			return workbook;
		}
	}

	public class Workbook
	{
		private Sheets sheets = new Sheets();

		public Workbook()
		{
			sheets.list.Add(new Worksheet());
		}

		public Sheets Sheets { get { return sheets; } }
	}

	/// <summary>
	/// Sheets are numbered from 1; a new workbook has one.
	/// </summary>
	public class Sheets
	{
		internal List<Worksheet> list = new List<Worksheet>();

		public object this[object Index]
		{
			get { return list[Convert.ToInt32(Index) - 1]; }
		}
	}

	public class Worksheet
	{
		internal Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
		internal Dictionary<int, object> columnWidths = new Dictionary<int, object>();

		public Range Cells { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

		public Range get_Range(object Cell1, object Cell2)
		{
			Range first = (Range)Cell1, last = (Range)Cell2;
			return new Range(this, first.Row, first.Column, last.Row, last.Column);
		}

		internal Cell GetCell(int row, int column)
		{
			long key = ((long)row << 32) | (uint)column;
			Cell cell;
			if (!cells.TryGetValue(key, out cell))
				cells[key] = cell = new Cell();
			return cell;
		}
	}

	internal class Cell
	{
		internal object Value2;
		internal object Bold = false;
		internal object Color;
		internal object HorizontalAlignment;
	}

	/// <summary>
	/// A block of cells from (Row, Column) to (lastRow, lastColumn), numbered from 1; what is set
	/// on it is set on each of its cells.
	/// </summary>
	public class Range
	{
		private Worksheet sheet;
		private int lastRow, lastColumn;

		internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
		{
			this.sheet = sheet;
			Row = row;
			Column = column;
			this.lastRow = lastRow;
			this.lastColumn = lastColumn;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }

		/// <summary>
		/// The cell at RowIndex, ColumnIndex counted from the range's first cell.
		/// </summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int row = Row + Convert.ToInt32(RowIndex) - 1, column = Column + Convert.ToInt32(ColumnIndex) - 1;
				return new Range(sheet, row, column, row, column);
			}
		}

		/// <summary>
		/// One cell gives its value, a block an object[,] numbered from 1. A two-dimensional array
		/// is written cell by cell from the first cell; any other value into every cell.
		/// </summary>
		public object Value2
		{
			get
			{
				if (Row == lastRow && Column == lastColumn)
					return sheet.GetCell(Row, Column).Value2;
				Array values = Array.CreateInstance(typeof(object), new int[] { lastRow - Row + 1, lastColumn - Column + 1 }, new int[] { 1, 1 });
				ForEach(delegate(int r, int c, Cell cell) { values.SetValue(cell.Value2, r - Row + 1, c - Column + 1); });
				return values;
			}
			set
			{
				Array array = value as Array;
				if (array != null && array.Rank == 2)
				{
					for (int r = 0; r < array.GetLength(0); r++)
						for (int c = 0; c < array.GetLength(1); c++)
							sheet.GetCell(Row + r, Column + c).Value2 = array.GetValue(array.GetLowerBound(0) + r, array.GetLowerBound(1) + c);
				}
				else
					ForEach(delegate(int r, int c, Cell cell) { cell.Value2 = value; });
			}
		}

		public Font Font { get { return new Font(this); } }
		public Interior Interior { get { return new Interior(this); } }

		public object HorizontalAlignment
		{
			get { return sheet.GetCell(Row, Column).HorizontalAlignment; }
			set { ForEach(delegate(int r, int c, Cell cell) { cell.HorizontalAlignment = value; }); }
		}

		public object ColumnWidth
		{
			get
			{
				object width;
				return sheet.columnWidths.TryGetValue(Column, out width) ? width : 8.43;
			}
			set
			{
				for (int c = Column; c <= lastColumn; c++)
					sheet.columnWidths[c] = value;
			}
		}

		internal Cell First { get { return sheet.GetCell(Row, Column); } }

		internal void ForEach(Action<int, int, Cell> action)
		{
			for (int r = Row; r <= lastRow; r++)
				for (int c = Column; c <= lastColumn; c++)
					action(r, c, sheet.GetCell(r, c));
		}
	}

	public class Font
	{
		private Range range;
		internal Font(Range range) { this.range = range; }

		public object Bold
		{
			get { return range.First.Bold; }
			set { range.ForEach(delegate(int r, int c, Cell cell) { cell.Bold = value; }); }
		}
	}

	public class Interior
	{
		private Range range;
		internal Interior(Range range) { this.range = range; }

		public object Color
		{
			get { return range.First.Color; }
			set { range.ForEach(delegate(int r, int c, Cell cell) { cell.Color = value; }); }
		}
	}
}
