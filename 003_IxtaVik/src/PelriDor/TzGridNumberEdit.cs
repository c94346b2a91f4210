/*
 * Text box editor for numeric grid cells that implements IControlsInfo. Values pass through
 * CheckValue, which converts them to decimal and rounds them by InputType, so DefaultValue,
 * IsCorrectValue and TextValue all work on that result; TextValue then formats it by InputType.
 * ParseFilter turns filter text into a decimal value, bound or range, and FilterControl hands out
 * an int or decimal filter depending on InputType. A right click while the editor sits in a TzGrid
 * inserts its own edit commands at the top of the grid's context menu, and they are taken out
 * again when that menu closes or the editor is hidden.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using PelriDor;
using IxtaVik;

namespace PelriDor
{	
	public class TzGridNumberEdit : TzTextBox, IControlsInfo
	{
		/// <summary>
		/// Used by CheckValue in place of an empty string, so empty input becomes 0.
		/// </summary>
		private const string strZero = "0";
        /// <summary>
        /// Set from Parent on each mouse down; used to reach the grid's context menu.
        /// </summary>
        private TzGrid grid;
		private TzMenuItem item_Undo;
		private TzMenuItem item_Cut;
		private TzMenuItem item_Copy;
		private TzMenuItem item_Paste;
		private TzMenuItem item_Delete;
		private TzMenuItem item_SelectAll;
		/// <summary>
		/// Locked while this editor's items are inserted into the grid's context menu.
		/// </summary>
		private TzEventLocker locker;
		private TzIntFilter intFilter;
		private TzDecimalFilter decimalFilter;		

		// -- IControlsInfo Members --

		public bool IsBindingGrid
		{
			get
			{
				return false;
			}
			set
			{
				// do nothing
			}
		}

		public bool EmulateMouseClick
		{
			get
			{
				return false;
			}
		}

		public bool ParseFilter
			(string text,
			ref object value,
			ref object minValue,
			ref object maxValue,
			ref bool isEqual,
			ref bool isInvert)
		{
			decimal decValue = 0;
			decimal decMinValue = 0;
            decimal decMaxValue = 0;

			// A blank filter returns true and leaves every output untouched.
			text = text.Trim();
			if (text.Length == 0)
			{
				return true;
			}
			if (text[0] == '!')
			{
				isInvert = true;
				text = text.Remove(0, 1).Trim();
			}
			else
			{
				isInvert = false;
			}
			if (text.Length > 0 && text[0] == '=')
			{
				isEqual = true;
				text = text.Remove(0, 1).Trim();
			}
			else
			{
				isEqual = false;
			}
			// Branch order matters: ">=5" fails the ">" test because "=5" does not parse, and is
			// then caught by the ">=" test, giving minValue 5 with isEqual true.
			if (Decimal.TryParse(text, out decValue))
			{
				value = decValue;
				return true;
			}
			else if (text.Length == 0)
			{
				// A lone "!" or "=" is accepted like a blank filter.
				return true;
			}
			else if (text[0] == '>' && Decimal.TryParse(text.Substring(1).Trim(), out decMinValue))
			{
				minValue = decMinValue;
				return true;
			}
			else if (text[0] == '<' && Decimal.TryParse(text.Substring(1).Trim(), out decMaxValue))
			{
				maxValue = decMaxValue;
				return true;
			}
			else if (text[0] == '>' && text.Length > 1 && text[1] == '=' && Decimal.TryParse(text.Substring(2).Trim(), out decMinValue))
			{
				minValue = decMinValue;
				isEqual = true;
				return true;
			}
			else if (text[0] == '<' && text.Length > 1 && text[1] == '=' && Decimal.TryParse(text.Substring(2).Trim(), out decMaxValue))
			{
				maxValue = decMaxValue;
				isEqual = true;
				return true;
			}
			else
			{
				// Range form: "10-20" has its dash at 2 and gives minValue 10, maxValue 20 and
				// isEqual true; a dash as the last character is not a range.
				int position = text.IndexOf('-');
				if (position != -1 && position < text.Length - 1)
				{
					string strMinValue = text.Substring(0, position).Trim();
					string strMaxValue = text.Substring(position + 1).Trim();
					if (Decimal.TryParse(strMinValue, out decMinValue) && Decimal.TryParse(strMaxValue, out decMaxValue))
					{
						minValue = decMinValue;
						maxValue = decMaxValue;
						isEqual = true;
						return true;
					}
				}
			}
			// Any text no branch accepts shows a localized message and returns false.
			MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
			return false;
		}

		public TzFilterControl FilterControl
		{
			get
			{
				// Each filter is created on first request and kept for reuse until DoneControl
				// disposes it.
				if (InputType == TzInputType.Integer)
				{
					if (intFilter == null)
					{
						intFilter = new TzIntFilter();
					}
					return intFilter;
				}
				else
				{
					if (decimalFilter == null)
					{
						decimalFilter = new TzDecimalFilter();
					}
					return decimalFilter;
				}
			}
		}	

		public bool GenerateValueChangedOnLeaving
		{
			get
			{
				return true;
			}
		}
		
		public event EventHandler ValueChanged;
		
		// -- end of IControlsInfo Members --
		#region IControlsInfo Members

		private decimal defaultValue;

		public object DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				// IsCorrectValue throws on null and otherwise returns a decimal, so the stored
				// default is always a decimal.
				defaultValue = (decimal)IsCorrectValue(value);
			}
		}

		public bool IsDefaultDrawing
		{
			get
			{
				return true;
			}	
		}
		
		public Object Value
		{
			get
			{
				switch (InputType)
				{
					case TzInputType.Percent:
					case TzInputType.Decimal:
					case TzInputType.Amount:
					case TzInputType.Rate:
						return DecimalValue;
					case TzInputType.Integer:
						return IntValue;
					default:
						return Text;
				}
			}
			set
			{
				// The value must not be null; its ToString text is what the text box then holds.
				this.Text = value.ToString();
			}
		}

		public Object IsCorrectValue(Object value)
		{
			if (value == null) { throw new Exception("Value can not be null"); }
			return CheckValue(value);
		}

		public string TextValue(Object value)
		{

			// DBNull shows the localized text "hidden" instead of a number.
			if ((value != null) && (value is DBNull))
			{
				return TzLocalization.CreateText(0, "hidden");
			}
			// Rounding happens here through CheckValue, before formatting; a zero then yields an
			// empty string when IsShowZero is false.
			decimal text = (decimal)IsCorrectValue(value);
			if (!IsShowZero && (text == 0))
			{
				return String.Empty;
			}

			if (InputType == TzInputType.Amount)
			{
                return IxtaVik.TzFormat.ConvertCurrencyToString(text);
			}
			else if (InputType == TzInputType.Rate)
			{
			    return IxtaVik.TzFormat.ConvertRateToString(text);
			}
			else if (InputType == TzInputType.Integer)
			{
				// For Integer the value is already rounded to a whole number by CheckValue, so
				// converting it to int loses nothing within the int range.
				return Convert.ToInt32(text).ToString();
			}
			return IxtaVik.TzFormat.ConvertDecimalToString(text);
			}

		public void Draw
			(Graphics g,
			Rectangle DisplayRectangle,
			Object value,
			Font font,
			Color foreColor,
			Color backColor,
			bool editable)
		{

		}
		
		public void Filtering(TzGrid grid, TzColumn column)
		{

		}

		public void ImportFromTable(DataTable dt)
		{

		}

		private bool m_IsShowZero = true;
		public bool IsShowZero
		{
			get { return m_IsShowZero; }
			set { m_IsShowZero = value; }
		}

		#endregion

		private string strOldText = string.Empty;

		#region construction and destruction

		public TzGridNumberEdit()
		{
			InitControl();
		}
		#endregion

		#region Events handlers
		private void InitControl()
		{
			InputType = TzInputType.Decimal;
			AllowPaste = true;			
			this.BorderStyle = BorderStyle.None;

			// context menu related
			locker = new TzEventLocker();
			// Menu items are built once here and only inserted into the grid's menu on a right
			// click.
			item_Copy = new TzMenuItem("Copy", new EventHandler(item_Copy_OnItemClick));
			item_Cut = new TzMenuItem("Cut", new EventHandler(item_Cut_OnItemClick));
			item_Delete = new TzMenuItem("Delete", new EventHandler(item_Delete_OnItemClick));
			item_Paste = new TzMenuItem("Paste", new EventHandler(item_Paste_OnItemClick));
			item_SelectAll = new TzMenuItem("Select All", new EventHandler(item_SelectAll_OnItemClick));
			item_Undo = new TzMenuItem("Undo", new EventHandler(item_Undo_OnItemClick));
			// The text box gets an empty menu of its own; the commands appear in the grid's menu
			// instead.
			this.ContextMenu = new ContextMenu();
		}

		
		private void DoneControl()
		{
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
			this.ContextMenu = null;
			
			// filters
			if (intFilter != null)
			{
				intFilter.Dispose();
				intFilter = null;
            }
			if (decimalFilter != null)
			{
				decimalFilter.Dispose();
				decimalFilter = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{

				DoneControl();
			}
			base.Dispose(disposing);
		}
		#endregion

        /// <summary>
        /// Converts the value's text with Convert.ToDecimal and rounds by InputType; Math.Round
        /// rounds halves to even, so for Integer 2.5 gives 2 and 3.5 gives 4. Text that does not
        /// convert raises an exception naming the value's type.
        /// </summary>
        private Object CheckValue(Object value)
        {
            string text = value.ToString();
            if (text == "")
            {
                text = strZero;
            }

            decimal val = 0;
            try
            {
                val = Convert.ToDecimal(text);

                if (InputType == TzInputType.Integer)
                {
                    return Math.Round(val, 0);
                }
                if (InputType == TzInputType.Amount)
                {
                    return Math.Round(val, IxtaVik.TzFormat.amountTrancate);
                }
                if (InputType == TzInputType.Rate)
                {
                    return Math.Round(val, IxtaVik.TzFormat.exchangeTrancate);
                }
                return val;
            }
            catch
            {
                string valueType = value.GetType().ToString();
                throw new Exception("value can not be of Type:" + valueType);
            }
        }


		#region Context menu related stuff

		/// <summary>
		/// Undoes the insertion made in OnMouseDown: after this Unlock, if the locker reports
		/// unlocked, the Closed handler is detached and index 0 is removed nine times, once for
		/// each of the nine inserted items.
		/// </summary>
		private void ContextMenu_Closed()
		{
			locker.Unlock();
			if (locker.Unlocked)
			{
				grid.ContextMenu.Closed -= new ToolStripDropDownClosedEventHandler(ContextMenu_Closed);
				for (int i = 0; i < 9; i++)
				{
                    grid.ContextMenu.Items.RemoveAt(0);
                } 
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Delete skips the base command handling; returning false lets it go on as ordinary
			// key input to the text box.
			if (keyData == Keys.Delete)
			{
				return false;
			}
			
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			SelectAll();			// it's placed here because we want intercept grid's call to this method
			base.OnGotFocus(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The editor lies in the grid whose cell it edits (TzColumn.EditControl adds it there).
			grid = Parent as TzGrid;
			if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Clicks == 1 && grid != null)
			{
				// Items are inserted only when not already present, so a second right click with
				// the menu still open does not add them twice.
				if (locker.Unlocked)
				{
					locker.Lock();
					grid.ContextMenu.Closed += new ToolStripDropDownClosedEventHandler(ContextMenu_Closed);
					// Each insert goes to index 0, so the menu top reads Undo, separator, Cut,
					// Copy, Paste, Delete, separator, Select All, separator, then the grid's own
					// items.
					grid.ContextMenu.Items.Insert(0, new ToolStripSeparator());
					grid.ContextMenu.Items.Insert(0, item_SelectAll);
					grid.ContextMenu.Items.Insert(0, new ToolStripSeparator());
					grid.ContextMenu.Items.Insert(0, item_Delete);
					grid.ContextMenu.Items.Insert(0, item_Paste);
                    grid.ContextMenu.Items.Insert(0, item_Copy);
					grid.ContextMenu.Items.Insert(0, item_Cut);
					grid.ContextMenu.Items.Insert(0, new ToolStripSeparator());
					grid.ContextMenu.Items.Insert(0, item_Undo);
				}
				// Copy, Cut and Delete need a selection, Select All needs text, and Paste needs
				// text on the clipboard.
				item_Copy.Enabled = (this.SelectionLength <= 0) ? false : true;
				item_Cut.Enabled = (this.SelectionLength <= 0) ? false : true;
				item_Delete.Enabled = (this.SelectionLength <= 0) ? false : true;
				item_SelectAll.Enabled = (this.Text.Length <= 0) ? false : true;
				item_Paste.Enabled = (Clipboard.ContainsText()) ? true : false;
				grid.ContextMenu.Show(this.PointToScreen(new Point(e.X, e.Y)));
				// Returning here keeps the right click from reaching the base handler.
				return;
			}
			base.OnMouseDown(e);
		}
	
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Hiding the editor while its items are still in the grid's menu removes them as if
			// the menu had closed.
			if (!this.Visible && locker.Locked)
			{ 
				ContextMenu_Closed();
				return;
			}
			base.OnVisibleChanged(e);
		}
	
		private int number(string value)
		{
			int result = 0;
			foreach(char chr in value)
			{
				if (Char.IsDigit(chr))
				{
					result++;
				}
			}
			return result;
		}
		
		private void ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			ContextMenu_Closed();
		}
		
		private void item_Undo_OnItemClick(object sender, EventArgs e)
		{
			Undo();
		}

		private void item_SelectAll_OnItemClick(object sender, EventArgs e)
		{
			SelectAll();
		}

		private void item_Paste_OnItemClick(object sender, EventArgs e)
		{
			Paste();
		}

		private void item_Delete_OnItemClick(object sender, EventArgs e)
		{
			// Removes the selected span; the menu item is enabled only when there is a selection.
			Text = Text.Remove(SelectionStart, SelectionLength);
		}

		private void item_Cut_OnItemClick(object sender, EventArgs e)
		{
			Cut();
		}
		
		private void item_Copy_OnItemClick(object sender, EventArgs e)
		{
			Copy();
		}


		#endregion

	}
}
