/*
 * Owner-drawn list of fields taken out of a grid, each drawn as an 18-pixel bar showing its
 * description. Draw paints the rows into an off-screen bitmap, and OnPaintBackground copies that
 * bitmap to the screen. FieldsTop is driven by the scroll bar and shifts every row by whole rows.
 * Fields arrive by drag and drop from the same grid, which hides the matching column. They leave
 * either by a double-click, which shows the column again, or by being dragged out using the
 * floating column and arrow forms held by TzGridDraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace PelriDor {
	internal class TzGridFieldListBox : Control {
		private TzGrid grid;
		internal TzGridDraw gridDraw;
		private VScrollBar vScrollBar;
		private TzFieldInfoCollection FieldInfoCollection;
		/// <summary>
		/// Vertical offset of the first row in pixels: zero, or a negative multiple of 18.
		/// </summary>
		private int FieldsTop;
		private bool isDown;
		/// <summary>
		/// Index of the row pressed for a possible drag, or -1 when there is none; isDown records
		/// that the button is still held.
		/// </summary>
		private int indColumn = -1;

		private Bitmap bufferBitmap;
		private Graphics bufferGraphics;
		private StringFormat stringFormat = StringFormat.GenericTypographic;
		Rectangle rectColumn = Rectangle.Empty;
		Rectangle rectColumnText = Rectangle.Empty;
		private SolidBrush brushWhite = new SolidBrush(Color.White);
		private SolidBrush brushBlack = new SolidBrush(Color.Black);
		private SolidBrush brushBack = new SolidBrush(Color.FromArgb(236, 233, 216));

		internal TzGridFieldListBox(TzGrid grid, TzGridDraw gridDraw) {
			// A placeholder buffer gives Draw and painting a target before OnResize builds one at
			// the control's real size.
			bufferBitmap = new Bitmap(10, 10);
			bufferGraphics = System.Drawing.Graphics.FromImage(bufferBitmap);
			this.grid = grid;
			this.gridDraw = gridDraw;
			
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			FieldInfoCollection = new TzFieldInfoCollection(this);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			this.AllowDrop = true;
			this.vScrollBar = new VScrollBar();
			this.vScrollBar.Enabled = false;
			this.vScrollBar.Visible = true;
			this.vScrollBar.Anchor = AnchorStyles.None;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.SmallChange = 1;
			this.vScrollBar.LargeChange = 3;
			this.vScrollBar.Minimum = 0;
			this.vScrollBar.Value = 0;
			this.vScrollBar.Maximum = 0;
			this.vScrollBar.ValueChanged += new EventHandler(this.vScrollBar_ValueChanged);
			this.Controls.Add(this.vScrollBar);
			
			this.vScrollBar.Top = 1;

			rectColumn.X = 0;
			rectColumnText.X = 2;
		}
		public void Draw() {
			bufferGraphics.FillRectangle(brushWhite, this.ClientRectangle);
			if (stringFormat.Alignment != StringAlignment.Near) {
				stringFormat.Alignment = StringAlignment.Near;
			}
			for (int i = 0; i < FieldInfoCollection.Count; i++) {
				// Rows are laid out from FieldsTop; with FieldsTop -36, the third row (i = 2) is
				// drawn at y 0.
				rectColumn.Y = rectColumnText.Y = FieldsTop + 18 * i;
				bufferGraphics.FillRectangle(brushBack, rectColumn);
				bufferGraphics.DrawRectangle(Pens.Black, rectColumn);
				bufferGraphics.DrawString(FieldInfoCollection[i].Description, this.Font, brushBlack, rectColumnText, stringFormat);
			}
			bufferGraphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
			this.Invalidate();
		}
		public void FieldResize() {
			// Scrolling is needed only when the rows' total height exceeds the control; otherwise
			// the list is reset to start at the top.
			if (FieldInfoCollection.Count * 18 > Height) {
				this.vScrollBar.Enabled = true;
				FResize();
			} else {
				this.vScrollBar.Enabled = false;
				this.FieldsTop = 0;
			}
		}
		private void FResize() {
			// With Height 300 and 20 fields, LargeChange is 16 and Maximum 19, so the scroll bar
			// reaches at most value 4 (19 - 16 + 1). FieldsTop then goes down to -72, and the last
			// row ends at 288.
			this.vScrollBar.Maximum = FieldInfoCollection.Count - 1;
			this.vScrollBar.LargeChange = Height / 18;
		}
		private void vScrollBar_ValueChanged(object sender, System.EventArgs e) {
			FieldsTop = -vScrollBar.Value * 18;
			Draw();
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			// The whole picture comes from the buffer, and the scroll bar child covers the strip
			// the bitmap leaves out.
			e.Graphics.DrawImageUnscaled(bufferBitmap, ClientRectangle);
		}
		protected override void OnDragDrop(DragEventArgs e) {
			TzFieldInfo fieldInfo = e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;
			// Only TzFieldInfo payloads are handled. The matching grid column is hidden, the field
			// is added, and IsMoved is set so the drag source can see that the drop took place.
			if (fieldInfo != null) {
				grid.Columns[fieldInfo.Name].Visible = false;			
				FieldInfoCollection.Add(fieldInfo);
				fieldInfo.IsMoved = true;
				FResize();
				FieldResize();
				Draw();
			} else {
				base.OnDragDrop(e);
			}
		}
		protected override void OnDragOver(DragEventArgs e) {
			TzFieldInfo fieldInfo = e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;
			// Only fields from this list box's own grid are accepted as a move; anything else goes
			// to the base handling.
			if (fieldInfo != null && fieldInfo.Grid == grid) {
				e.Effect = DragDropEffects.Move;
			} else {
				base.OnDragOver(e);
			}
		}
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e) {
			// While the drag runs, the floating column image follows the cursor, offset by _dxdy;
			// on a drop or cancel, both helper forms are hidden.
			if( e.Action == DragAction.Continue ) {
				gridDraw._formColumn.SetCoordDrag(System.Windows.Forms.Control.MousePosition - gridDraw._dxdy);
			} else {
				gridDraw._formColumn.Hide();
				gridDraw._formArrows.Hide();
			}
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			// Maps the click to a row: with FieldsTop -36 and e.Y 40, (40 + 36) / 18 gives row 4.
			int index = (e.Y - FieldsTop) / 18;
			
			// Clicks below the last row, on the scroll bar, or with another button fall through to
			// the base handler.
			if (index < FieldInfoCollection.Count && e.X < vScrollBar.Left && e.Button == MouseButtons.Left) {
				if (e.Clicks == 2) {
					TzFieldInfo fieldInfo = FieldInfoCollection[index];
					grid.BeginUpdate();
					// The column's position is taken before the column is shown again, then passed
					// with the column count to ChangePlace; BeginUpdate and EndUpdate bracket all
					// the grid changes.
					int ind = grid.Columns.IndexOf(grid.Columns[fieldInfo.Name]);
					FieldInfoCollection.Remove(fieldInfo);
					grid.Columns[fieldInfo.Name].Visible = true;
					grid.Columns.ChangePlace(ind, grid.Columns.Count);
					Draw();
					grid.EndUpdate();
				} else if (e.Clicks == 1) {
					indColumn = index;
					isDown = true;
					// The drag offset centres the floating image horizontally on the cursor with
					// its top 19 pixels above it; with Width 197 the offset is 98 by 19.
					gridDraw._dxdy.Height = 19;
					gridDraw._dxdy.Width = (Width - 1) / 2;
					gridDraw.DrawColumn(FieldInfoCollection[index].Description, rectColumn.Width + 1);
					gridDraw._formColumn.ColRectSize = new Size(rectColumn.Width + 1, 17);
				}
			} else {
				base.OnMouseDown(e);
			}
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			// A drag starts on the first move after a press on a row. DoDragDrop blocks until the
			// drop or cancel, so the code after it runs once the drag is over.
			if (indColumn > -1 && isDown) {
				gridDraw._formColumn.SetCoordDrag(System.Windows.Forms.Control.MousePosition - gridDraw._dxdy);
				gridDraw._formColumn.Show();
				gridDraw._formColumn.BringToFront();
				// A fresh arrows form is created for each drag and disposed when that drag ends.
				gridDraw._formArrows = new TzFormArrows(this.grid);
				DoDragDrop(FieldInfoCollection[indColumn], DragDropEffects.Move);		
				// If the item's IsMoved flag is set when the drag ends, the item is removed from
				// this list and the scroll bar and picture are updated.
				if (FieldInfoCollection[indColumn].IsMoved) {
					FieldInfoCollection.Remove(FieldInfoCollection[indColumn]);
					FResize();
					FieldResize();
					Draw();
				}
				gridDraw._formArrows.Dispose();
				indColumn = -1;
				isDown = false;
			} else {
				base.OnMouseMove(e);
			}
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			// Releasing the button without moving clears isDown, so a later move does not start a
			// drag.
			isDown = false;
			base.OnMouseUp(e);
		}
		protected override void OnResize(System.EventArgs e) {
			vScrollBar.Left = Width - vScrollBar.Width - 1;
			vScrollBar.Height = Height - 2;
			// Row bars leave 3 pixels beside the scroll bar; the text box starts at X 2 and is 2
			// pixels narrower.
			rectColumnText.Height = rectColumn.Height = 18;
			rectColumn.Width = this.Width - vScrollBar.Width - 3;
			rectColumnText.Width = Width - vScrollBar.Width - 3 - 2;
			if (bufferBitmap != null) {
				bufferBitmap.Dispose();
				bufferGraphics.Dispose();
			}
			// The bitmap excludes the scrollbar's width; each side is kept at least 1 pixel, since a
			// zero width or height would make the Bitmap constructor throw.
			bufferBitmap = new Bitmap(Math.Max(1, Width - vScrollBar.Width), Math.Max(1, Height));
			bufferGraphics = System.Drawing.Graphics.FromImage(bufferBitmap);
			Draw();
			base.OnResize(e);
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				vScrollBar.Dispose();
				stringFormat.Dispose();
			}
			base.Dispose(disposing);
		}
		internal void AddField(TzFieldInfo value) {
			FieldInfoCollection.Add(value);
			Draw();
		}
		internal void RemoveField(TzFieldInfo value) {
			FieldInfoCollection.Remove(value);
			Draw();
		}
		public void Clear() {
			// The inherited CollectionBase.Clear does not go through the typed Remove, so
			// FieldResize is not called here.
			FieldInfoCollection.Clear();
			Draw();
		}
	}
}
