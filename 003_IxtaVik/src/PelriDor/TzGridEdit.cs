/*
 * Borderless TextBox used as a grid cell editor, implementing IControlsInfo for text values and
 * text filters. A right-click shows the owning grid's context menu instead of its own. That menu's
 * cleanup runs when it closes, or when the editor is hidden while its locker is locked.
 * ParseFilter turns filter text into value, range and flag outputs, and relies on the
 * TzSimpleStringFilter that FilterControl creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGridEdit : TextBox, IControlsInfo
    {
		private TzGrid grid;
		private TzMenuItem item_Undo;
		private TzMenuItem item_Cut;
		private TzMenuItem item_Copy;
		private TzMenuItem item_Paste;
		private TzMenuItem item_Delete;
		private TzMenuItem item_SelectAll;
		private TzEventLocker locker;
		private TzSimpleStringFilter stringFilter;

        public TzGridEdit()
        {
			InitControl();
        }
		public TzGridEdit(TzGrid grid)
		{
			this.grid = grid;
			InitControl();
		}

		#region constructor/destructor

		private void InitControl()
		{
			this.BorderStyle = BorderStyle.None;

			locker = new TzEventLocker();

			item_Copy = new TzMenuItem("Copy", item_Copy_OnItemClick);
			item_Cut = new TzMenuItem("Cut", item_Cut_OnItemClick);
			item_Delete = new TzMenuItem("Delete", item_Delete_OnItemClick);
			item_Paste = new TzMenuItem("Paste", item_Paste_OnItemClick);
			item_SelectAll = new TzMenuItem("Select All", item_SelectAll_OnItemClick);
			item_Undo = new TzMenuItem("Undo", item_Undo_OnItemClick);

			// The six menu items are created above, but this new menu is left empty.
			this.ContextMenu = new ContextMenu();
		}

		private void DoneControl()
		{
			if (this.ContextMenu != null)
			{
				this.ContextMenu.Dispose();
				this.ContextMenu = null;
			}

			if (item_Copy != null)
			{
				item_Copy.Dispose();
				item_Copy = null;
			}

			if (item_Cut != null)
			{
				item_Cut.Dispose();
				item_Cut = null;
			}

			if (item_Delete != null)
			{
				item_Delete.Dispose();
				item_Delete = null;
			}

			if (item_Paste != null)
			{
				item_Paste.Dispose();
				item_Paste = null;
			}

			if (item_SelectAll != null)
			{
				item_SelectAll.Dispose();
				item_SelectAll = null;
			}

			if (item_Undo != null)
			{
				item_Undo.Dispose();
				item_Undo = null;
			}

			if (stringFilter != null)
			{
				stringFilter.Dispose();
				stringFilter = null;
			}
		}

		/// <summary>
		/// Each call unlocks once. Only when Unlocked becomes true is the handler detached and the
		/// first nine items of the grid's menu removed, always taking index 0.
		/// </summary>
		private void ContextMenu_Closed()
		{
			locker.Unlock();
			if (locker.Unlocked)
			{
				grid.ContextMenu.Closed -= ContextMenu_Closed;
				for (int index = 0; index < 9; index++)
					grid.ContextMenu.Items.RemoveAt(0);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) DoneControl();
			base.Dispose(disposing);
		}

		#endregion

		#region IControlsInfo members

		public bool IsBindingGrid { get { return false; } set { } }
		public bool EmulateMouseClick { get { return false; } }

		/// <summary>
		/// Syntax: a leading "!" sets isInvert, then a leading "=" sets isEqual. "&gt;x" fills
		/// minValue and "&lt;x" fills maxValue, either followed by "=" to set isEqual. "a-b" fills
		/// both with isEqual true, and anything else becomes value. For example, "!&gt;=5" gives
		/// isInvert and isEqual true and minValue "5".
		/// </summary>
		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			// возвращаем false, если фильтр пустой
			if (text == string.Empty) return false;

			// stringFilter is created only by the FilterControl getter, so FilterControl must be
			// read before ParseFilter is called.
			bool singleValue = stringFilter.OnlySingle;

			// обработка инвертирования
			if (text[0] == '!')
			{
				isInvert = true;
				text = text.Remove(0, 1).Trim();
			}
			else isInvert = false;

			if (text.Length > 0 && text[0] == '=')
			{
				isEqual = true;
				text = text.Remove(0, 1).Trim();
			}
			else isEqual = false;

			// A lone "!" or "=" leaves no filter text, which counts as an empty filter.
			if (text.Length == 0) return false;

			// With OnlySingle the remaining text is taken whole, so "3-7" stays a single value
			// here.
			if (singleValue)
			{
				value = text;
			}
			else if (text[0] == '>')
			{
				text = text.Substring(1).Trim();

				if (text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1);
				}

				minValue = text;
			}
			else if (text[0] == '<')
			{
				text = text.Substring(1).Trim();

				if (text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1);
				}

				maxValue = text;
			}
			else
			{
				int index = text.IndexOf('-');
				// The dash needs text on both sides, so "-5" or "5-" stays a plain value rather
				// than becoming an open range.
				if (index > 0 && index < text.Length - 1)
				{
					minValue = text.Substring(0, index).Trim();
					maxValue = text.Substring(index+1).Trim();
					isEqual = true;
				}
				else value = text;
			}

			return true;
		}

		public TzFilterControl FilterControl
		{
			get
			{
				if (stringFilter == null) stringFilter = new TzSimpleStringFilter();
				return stringFilter;
			}
		}

		#endregion

		public event EventHandler ValueChanged;

		public bool GenerateValueChangedOnLeaving { get { return true; } }

		private string defaultValue = string.Empty;
		public Object DefaultValue
		{
			get { return defaultValue; }
			set
			{
				// Non-string values are ignored, and the previous default is kept.
				if (value != null && value.GetType() == typeof(string))
					defaultValue = (string)value;
			}
		}

		public bool IsDefaultDrawing { get { return true; } }

		#region IControls members

		public Object Value
		{
			get { return this.Text; }
			set
			{
				// null becomes an empty string; any other value shows its ToString text.
				string val = IsCorrectValue(value).ToString();
				this.Text = val;
			}
		}

		public object IsCorrectValue(object value)
		{
			if (value == null) return string.Empty;
			return value.ToString();
		}

		public string TextValue(object value)
		{
			if (value == null) return string.Empty;
			// Line breaks become spaces so multiline text displays on one line.
			return value.ToString().Replace(Environment.NewLine, " ");
		}

		public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable) { }
		public void Filtering(TzGrid grid, TzColumn column) { }
		public void ImportFromTable(DataTable dt) { }

		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.Clicks == 1 && grid != null)
			{
				// Returning here skips base handling, so no MouseDown event is raised for this
				// click.
				grid.ContextMenu.Show(this.PointToScreen(new Point(e.X, e.Y)));
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Hiding while locked runs the menu cleanup instead of base handling, so
			// VisibleChanged is not raised in that case.
			if (!this.Visible && locker.Locked)
			{
				ContextMenu_Closed();
				return;
			}
			base.OnVisibleChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// Base is not called, so GotFocus handlers are not raised. Focusing always selects all
			// the text.
			this.SelectAll();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Keys.A to Keys.Z without modifiers occupy codes 65 to 90. Returning false keeps
			// those keys and Delete from being handled as command shortcuts, so they reach the
			// text box as typed input.
			if (keyData == Keys.Delete || (65 <= (int)keyData && 90 >= (int)keyData))
				return false;
			
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Events

		private void ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			ContextMenu_Closed();
		}

		private void item_Undo_OnItemClick(object sender, EventArgs e)
		{
			this.Undo();
		}

		private void item_SelectAll_OnItemClick(object sender, EventArgs e)
		{
			this.SelectAll();
		}

		private void item_Paste_OnItemClick(object sender, EventArgs e)
		{
			this.Paste();
		}

		private void item_Delete_OnItemClick(object sender, EventArgs e)
		{
			// Removes the selected span directly; with no selection, the text stays unchanged.
			this.Text = this.Text.Remove(this.SelectionStart, this.SelectionLength);
		}

		private void item_Cut_OnItemClick(object sender, EventArgs e)
		{
			this.Cut();
		}

		private void item_Copy_OnItemClick(object sender, EventArgs e)
		{
			this.Copy();
		}

		#endregion
	}
}
