/*
 * Grid cell editor built on TzComboBox that reports its choice through the IControlsInfo members
 * Value, TextValue and IsCorrectValue. Unbound, a value is the selected item itself. With
 * IsBindingGrid set, items are TzDataRow objects and a value is a row ID, looked up through
 * ht_Values, which is filled from Items at the moment IsBindingGrid is set true. Selection
 * changes, including one caused by clearing the text, raise ValueChanged. ParseFilter turns filter
 * text into a value, a bound or a range, mapping item texts to item indexes when EnumValue is set.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace PelriDor
{
	public class TzGridComboBox : TzComboBox, IControlsInfo
	{
		private bool enumValue;
		private bool isBindingGrid;
		/// <summary>
		/// Row ID to row map used when bound; it is a snapshot of Items, so rows added later are
		/// found only after IsBindingGrid is set true again.
		/// </summary>
		private Dictionary<int, TzDataRow> ht_Values = new Dictionary<int,TzDataRow>();
		private Object defaultValue;
		private TzComboFilter comboFilter;
		/// <summary>
		/// Index seen by the last OnSelectedIndexChanged, compared in OnTextChanged.
		/// </summary>
		private int lastSelectedIndex = -1;
        
		public bool EnumValue
		{
			get
			{
				return enumValue;
			}
			set
			{
				enumValue = value;
			}
		}


        public TzGridComboBox()
        {
			this.DropDownStyle = ComboBoxStyle.DropDownList;
            // Turns off the base class's clearing of the text selection in WndProc.
            this.isHighlightFix = false;
        }

		#region Events related stuff

		protected override void OnSelectedIndexChanged (EventArgs e)
		{
			// Only the base SelectedIndexChanged event is held back during UpdateItems;
			// lastSelectedIndex and ValueChanged are updated here either way.
			base.OnSelectedIndexChanged (e);
			lastSelectedIndex = this.SelectedIndex;
			OnValueChanged();
		}
		private void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			// if the user cleared the text we have to clear the combo too.
			if (this.Text == string.Empty)
			{
				this.SelectedIndex = -1;
				// If setting -1 already raised SelectedIndexChanged, lastSelectedIndex is -1 and
				// this is skipped; otherwise the explicit call makes sure ValueChanged still
				// fires.
				if (lastSelectedIndex != this.SelectedIndex)
				{
					this.OnSelectedIndexChanged(EventArgs.Empty);
				}
			}
		}

		#endregion



		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				// Up and Down move within bounds and are always consumed: at index 0 Up does
				// nothing, and from -1 Down selects index 0.
				case Keys.Up:
					if (this.SelectedIndex > 0)
					{
						this.SelectedIndex--;
					}
					return true;
				case Keys.Down:
					if (this.SelectedIndex < this.Items.Count - 1)
					{
						this.SelectedIndex++;
					}
					return true;
				case Keys.Delete:
					// With the DropDownList style set in the constructor, Delete falls through to
					// the base; in editable styles it removes the selection, or else the character
					// after the caret when there is one.
					if (this.DropDownStyle != ComboBoxStyle.DropDownList)
					{
						if (this.SelectedText.Length > 0)
						{
							this.Text = this.Text.Remove(this.SelectionStart, this.SelectionLength);
						}
						else if (this.SelectionStart <= this.Text.Length - 1)
						{
							this.Text = this.Text.Remove(this.SelectionStart, 1);
						}
						return true;
					}
					break;

			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{

			if (disposing)
			{
				if (comboFilter != null)
				{
					comboFilter.Dispose();
					comboFilter = null;
				}
			}
			base.Dispose(disposing);
		}

		#region IControlsInfo Members

		public bool EmulateMouseClick
		{
			get
			{
				return false;
			}
		}

		public bool ParseFilter(string text, 
								ref object value, 
								ref object minValue,
								ref object maxValue,
								ref bool isEqual,
								ref bool isInvert)
		{
			// An empty filter returns false, unlike the number editor, which accepts it. A text of
			// only "!" or "=" also returns false.
			if (text.Length > 0)
			{ 
				if (text[0] == '!')
				{
					isInvert = true;
					text = text.Remove(0, 1);
				}
				else
				{
					isInvert = false;
				}
				if (text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1);
				}
				else
				{
					isEqual = false;
				}	
				if (text.Length == 0)
				{
					return false;
				}
				if (text[0] == '>')
				{
					text = text.Substring(1).Trim();
					if (text.Length > 0 && text[0] == '=')
					{
						isEqual = true;
						text = text.Remove(0, 1);
					}
					minValue = text;
					// Example: with EnumValue and items Low, Mid, High, ">Mid" gives minValue 1; a
					// text not among the items stays a string.
					if (enumValue)
					{
						if (Items.IndexOf(text) != -1)
						{
							minValue = Items.IndexOf(text);
							return true;
						}
					}
					return true;
				}
				if (text[0] == '<')
				{
					text = text.Substring(1).Trim();
					if (text.Length > 0 && text[0] == '=')
					{
						isEqual = true;
						text = text.Remove(0, 1);
					}
					maxValue = text;
					if (enumValue)
					{
						if (Items.IndexOf(text) != -1)
						{
							maxValue = Items.IndexOf(text);
							return true;
						}
					}
					return true;
				}
				int position = text.IndexOf('-');
				// A dash at the very start or end is not a range, so "-x" becomes a plain value;
				// "Low-High" gives bounds Low and High (indexes 0 and 2 with EnumValue) and sets
				// isEqual.
				if (position > 0 && position < text.Length - 1)
				{
					minValue = text.Substring(0, position).Trim();
					maxValue = text.Substring(position + 1).Trim();
					if (minValue != null && maxValue != null)
					{
						isEqual = true;
						if (enumValue)
						{
							if (Items.IndexOf(minValue) != -1 && Items.IndexOf(maxValue) != -1)
							{
								minValue = Items.IndexOf(minValue);
								maxValue = Items.IndexOf(maxValue);
								return true;
							}
						}
						return true;
					}
				}
				else
				{
					if (enumValue)
					{
						if (Items.IndexOf(text) != -1)
						{
							value = Items.IndexOf(text);
							return true;
						}
					}
					value = text;
					return true;
				}
			}
			return false;
		}

		public TzFilterControl FilterControl
		{
			get
			{
				if (comboFilter == null)
				{
					// Created on first use with the Items and EnumValue current at that moment,
					// then reused until Dispose releases it.
					comboFilter = new TzComboFilter(Items, EnumValue);
				}
				return comboFilter;
			}
		}

		public event EventHandler ValueChanged;

		public bool GenerateValueChangedOnLeaving
		{
			get
			{
				return false;
			}
		}

		public Object Value
		{
			get
			{
				if (!IsBindingGrid)
				{
					if (this.SelectedItem == null)
					{
						return DefaultValue;
					}
					else
					{
						return this.SelectedItem;
					}
				}
				else
				{
					// Bound, -1 stands for no selection, matching the DefaultValue that
					// IsBindingGrid sets.
					if (this.SelectedItem == null)
					{
						return -1;
					}
					else
					{
						return ((TzDataRow)this.SelectedItem).ID;
					}
				}
			}
			set
			{
				if (!IsBindingGrid)
				{
					this.SelectedItem = value;
					return;
				}
				// When bound, the value must be a boxed int or the unboxing cast throws; -1 or an
				// unknown ID clears the selection.
				int id = (int)value;
				if (id == -1 || !ht_Values.ContainsKey(id))
				{
					this.SelectedItem = null;
                }
				else
				{
					this.SelectedItem = ht_Values[id];
				}
			}

		}

		public bool IsDefaultDrawing
		{
			get
			{
				return true;
			}
		}

		public Object DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}

		public Object IsCorrectValue(Object value)
		{
			if (!IsBindingGrid)
			{
				if (Items.Contains(value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
			else
			{
				int id = (int)value;
				if (ht_Values.ContainsKey(id))
				{
					return value;
				}
				else
				{
					return null;
                }
			}
		}

		public string TextValue(Object value)
		{
			if (!IsBindingGrid)
			{
				if (value == null)
				{
					return String.Empty;
				}
				else
				{
					return value.ToString();
				}
			}
			else
			{
				int id = (int)value;
				if (id == -1 || !ht_Values.ContainsKey(id))
				{
					return String.Empty;
				}
				else
				{
					return ht_Values[id].ToString();
				}
			}
		}

		public void Draw(Graphics g, 
							Rectangle DisplayRectangle, 
							Object value, 
							Font font, 
							Color foreColor, 
							Color backColor,
							bool editable)
		{
		}

		public bool IsBindingGrid
		{
			get
			{
				return isBindingGrid;
			}
			set
			{
				isBindingGrid = value;
				if (value)
				{
					defaultValue = -1;
					ht_Values.Clear();
					// Every item must be a TzDataRow and IDs must be unique, since Dictionary.Add
					// throws on a repeated key.
					foreach (TzDataRow dr in Items)
					{
						ht_Values.Add(dr.ID, dr);
					}
				}
			}
		}
		#endregion
	}
}
