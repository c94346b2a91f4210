using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Paints a TzGrid (header, cells, grid lines) with cached brushes and pens, and makes the
	/// floating header image (_formColumn) and drop marker (_formArrows) used while a column is
	/// dragged between the grid and its field chooser.
	/// </summary>
	internal class TzGridDraw : IDisposable
	{
		/// <summary>
		/// Offset of the grab point inside the dragged header image.
		/// </summary>
		internal Size _dxdy = Size.Empty;
		internal TzFormColumn _formColumn = new TzFormColumn();
		internal TzFormArrows _formArrows;

		private TzGrid grid;
		private TzGridBrushCollection brushes = new TzGridBrushCollection();
		private TzGridPenCollection pens = new TzGridPenCollection();
		private StringFormat format = new StringFormat(StringFormatFlags.NoWrap);

		internal TzGridDraw(TzGrid grid)
		{
			this.grid = grid;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
		}

		/// <summary>
		/// Draws the header image of a dragged column into _formColumn.
		/// </summary>
		internal void DrawColumn(string text, int width)
		{
			// Bitmap rejects a zero width, so the image is at least one pixel wide even when the
			// column is collapsed.
			Bitmap bitmap = new Bitmap(Math.Max(width, 1), grid.HeaderHeight);
			using (Graphics g = Graphics.FromImage(bitmap))
				DrawHeader(g, new Rectangle(0, 0, width, grid.HeaderHeight), text, SortOrder.None, false);
			// The new image is drawn before the old one is disposed, so _formColumn is never left
			// without a bitmap.
			if (_formColumn.btm_column != null)
				_formColumn.btm_column.Dispose();
			_formColumn.btm_column = bitmap;
		}

		internal void Paint(Graphics g)
		{
			g.Clear(grid.BackColor);
			TzRows rows = grid.ShownRows;
			int y = grid.RowsTop;
			for (int i = grid.FirstVisibleRowNumber; i < rows.Count && y < grid.ClientSize.Height; i++)
			{
				TzRow row = rows[i];
				bool selected = grid.IsSelected(row);
				int x = -grid.LeftOffset;
				foreach (TzColumn column in grid.VisibleColumns)
				{
					DrawCell(g, new Rectangle(x, y, column.Width, grid.RowHeight), row[column], column, selected);
					x += column.Width;
				}
				y += grid.RowHeight;
			}
			// Headers are painted after the rows, so they cover any cell drawn under the header
			// band.
			int hx = -grid.LeftOffset;
			foreach (TzColumn column in grid.VisibleColumns)
			{
				DrawHeader(g, new Rectangle(hx, 0, column.Width, grid.HeaderHeight), column.Caption, column.SortType, column.Filtered);
				hx += column.Width;
			}
		}

		private void DrawCell(Graphics g, Rectangle r, TzCell cell, TzColumn column, bool selected)
		{
			Color back = grid.BackColor;
			// Selection colours override the cell colour, and the cell colour overrides the column
			// colour.
			if (selected)
				back = grid.ContainsFocus ? SystemColors.Highlight : grid.UnFocusedSelectedColor;
			else if (!cell.BackColor.IsEmpty)
				back = cell.BackColor;
			else if (!column.BackColor.IsEmpty)
				back = column.BackColor;
			Color fore = selected ? SystemColors.HighlightText : (cell.ForeColor.IsEmpty ? grid.ForeColor : cell.ForeColor);

			g.FillRectangle(brushes[back], r);
			if (cell.Visible && cell.Value != null)
			{
				IControlsInfo info = column.IEditInfo;
				if (info.IsDefaultDrawing)
				{
					// The alignment is set on every cell because the shared format keeps whatever
					// the previous cell or header set.
					format.Alignment = column.TextAlign == HorizontalAlignment.Left ? StringAlignment.Near :
						column.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
					g.DrawString(info.TextValue(cell.Value), grid.Font, brushes[fore], new Rectangle(r.X + 2, r.Y, r.Width - 4, r.Height), format);
				}
				else
					info.Draw(g, r, cell.Value, grid.Font, fore, back, !grid.ReadOnly && column.AllowEdit && cell.Editable && !cell.ReadOnly);
			}
			Pen line = pens[grid.LineColor, grid.DashStyle];
			// Each cell draws only its bottom and right lines, inset by one pixel so they stay
			// inside r. The neighbouring cells supply the left and top lines.
			g.DrawLine(line, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			g.DrawLine(line, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			if (cell.HasBorder)
				g.DrawRectangle(pens[fore], r.X, r.Y, r.Width - 2, r.Height - 2);
		}

		/// <summary>
		/// A sorted column shows a small triangle at its right edge; a filtered one a blue caption.
		/// </summary>
		private void DrawHeader(Graphics g, Rectangle r, string text, SortOrder sort, bool filtered)
		{
			g.FillRectangle(brushes[grid.ColumnBackColor], r);
			g.DrawRectangle(pens[SystemColors.ControlDark], r.X, r.Y, r.Width - 1, r.Height - 1);
			// The StringFormat is shared with DrawCell, so the alignment is reset here; otherwise
			// a header would take the alignment of the last painted cell.
			format.Alignment = StringAlignment.Near;
			// Leaves 14 pixels on the right for the sort triangle. With r.Right = 100, the
			// triangle spans x 90 to 96.
			g.DrawString(text, grid.Font, brushes[filtered ? Color.Blue : grid.ForeColor], new Rectangle(r.X + 2, r.Y, r.Width - 14, r.Height), format);
			if (sort != SortOrder.None)
			{
				int x = r.Right - 10, y = r.Top + r.Height / 2;
				Point[] glyph = sort == SortOrder.Ascending ?
					new Point[] { new Point(x, y + 2), new Point(x + 6, y + 2), new Point(x + 3, y - 2) } :
					new Point[] { new Point(x, y - 2), new Point(x + 6, y - 2), new Point(x + 3, y + 2) };
				g.FillPolygon(brushes[SystemColors.ControlDarkDark], glyph);
			}
		}

		public void Dispose()
		{
			brushes.Dispose();
			pens.Dispose();
			format.Dispose();
			_formColumn.Dispose();
			if (_formArrows != null)
				_formArrows.Dispose();
		}
	}
}
