/*
 * A grid date editor whose cell values are strings, either dates or joker text, which a
 * TzDateTimeJockerManager built from the fiscal-year bounds turns into dates. The constructor
 * builds that manager with the current time as both bounds, and SetFiscalYearDates replaces it, so
 * it should run before values are read or parsed. ParseFilter turns filter text into a value or a
 * min/max bound plus equal and invert flags, either through the manager's date ranges or by
 * parsing plain dates. FilterControl creates one of two filter controls on first use, and Dispose
 * releases both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using IxtaVik;

namespace PelriDor
{
	// Grid date time joker
	public class TzGridDateJokerPicker : TzDateTimePicker, IControlsInfo
	{
		private DateTime fyBegin = DateTime.Now;
		private DateTime fyEnd = DateTime.Now;
		private string defaultValue = DateTime.Today.ToShortDateString();
		private bool isJoker = false;
		private TzDateTimeJockerManager jokerManager;

		public bool IsJoker
		{
			set { isJoker = value; }
		}

		public void SetFiscalYearDates(DateTime fyBegin, DateTime fyEnd)
		{
			this.fyBegin = fyBegin;
			this.fyEnd = fyEnd;
			jokerManager = new TzDateTimeJockerManager(fyBegin,fyEnd);
		}

		#region IControlsInfo Members
		public bool IsBindingGrid
		{
			get{return false;}
			set{}
		}

		public bool EmulateMouseClick
		{
				get{return false;}
		}

		/// <summary>
		/// In joker mode the whole text goes to GetDateRange with no '!' or '=' prefix handling.
		/// The three returned strings become value, minimum and maximum, and isEqual is set when
		/// both bounds are present. Empty joker text returns false without changing any output.
		/// </summary>
		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			if(isJoker)
			{
				if(text.Length > 0)
				{
					DateTime[] tempDates = null;
					string[] dates = new string[3];

					bool cin = jokerManager.GetDateRange(text, out dates, out tempDates);
					
					value = dates.GetValue(0);
					minValue = dates.GetValue(1);
					maxValue = dates.GetValue(2);

					if(minValue != null && maxValue != null) 
						isEqual = true; 
					return cin;
				}
				else return false;
			}
			else
			{
				DateTime exactDate;
				DateTime minDate;
				DateTime maxDate;

				// Whitespace-only text is an accepted empty filter and leaves every ref argument
				// untouched; the prefix checks below look at the untrimmed text, so a leading
				// space hides a '!'.
				if(text.Trim().Length == 0)
					return true;
				if(text[0] == '!')
				{
					isInvert = true;
					text = text.Remove(0, 1).Trim();
				}
				else isInvert = false;
				// A text of just "!" is empty after stripping, so the length is checked before indexing.
				if(text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1).Trim();
				}
				else isEqual = false;
				// Nothing left after the prefixes counts as an empty filter, as in TzGridDatePicker.
				if(text.Length == 0)
					return true;

				if(DateTime.TryParse(text, out exactDate))
				{
					value = exactDate;
					return true;
				}
				// The one-character checks run before the two-character ones. For ">=1.1.2020"
				// this branch tries to parse "=1.1.2020", which fails, so the '>=' branch below
				// handles it.
				if(text.Length > 0 && text[0] == '>' && DateTime.TryParse(text.Substring(1).Trim(), out minDate))
				{
					minValue = minDate;
					return true;
				}
				if(text.Length > 0 && text[0] == '<' && DateTime.TryParse(text.Substring(1).Trim(), out maxDate))
				{
					maxValue = maxDate;
					return true;
				}
				// text[1] is read only when the text has a second character.
				if(text.Length > 1 && text[0] == '>'  && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out minDate))
				{
					minValue = minDate;
					isEqual = true;
					return true;
				}
				if(text.Length > 1 && text[0] == '<'  && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out maxDate))
				{
					maxValue = maxDate;
					isEqual = true;
					return true;
				}
				// A range splits at the first '-', which must have text on both sides. For
				// example, "1.1.2020-31.1.2020" splits at index 8 into "1.1.2020" and "31.1.2020".
				// In this picker a range also sets isEqual.
				int remPos = text.IndexOf('-');
				if(remPos > 0 && remPos < text.Length -1 &&
					DateTime.TryParse(text.Substring(0, remPos).Trim(), out minDate) &&
					DateTime.TryParse(text.Substring(remPos+1).Trim(), out maxDate))
				{
					minValue = minDate;
					maxValue = maxDate;
					isEqual = true;
					return true;
				}

				// When no form matches, a message box is shown before false is returned, so
				// parsing has a visible UI side effect.
				MessageBox.Show(IxtaVik.TzLocalization.CreateText(520037, "Can't interprete this string!"));
				return false;
			}
		}
		
		private TzFilterControlDateTimeTemplate filterControlTemplate;
		private TzDateTimeFilter filterControl;
		/// <summary>
		/// The template control receives the fiscal-year dates only when it is first created, so
		/// calling SetFiscalYearDates afterwards does not update an existing template.
		/// </summary>
		public TzFilterControl FilterControl
		{
			get
			{
				if(!isJoker)
				{
					if(filterControl == null)
						filterControl = new TzDateTimeFilter();
					return filterControl;
				}
				else
				{
					if(filterControlTemplate == null)
					{
						filterControlTemplate = new TzFilterControlDateTimeTemplate();
						filterControlTemplate.SetFYDates(fyBegin, fyEnd);
					}
				
					return filterControlTemplate;
				}
			}
		}

		public bool GenerateValueChangedOnLeaving
		{
			get{ return true;}
		}

		public event EventHandler ValueChanged;

		#endregion

		#region IDefaultValue Members

		public object Value
		{
			get
			{
				// The date goes back into the cell as text, which TextValue reads.
				return jokerManager.GetString(TempDate);
			}
			set
			{
				// The cell holds a date or joker text, which the joker manager turns into a date.
				DateTime date;
				// IsCorrectValue throws unless the value is a non-null string. When the manager
				// cannot turn the text into a date, base.Value keeps its previous date.
				if (jokerManager.GetDate((string)IsCorrectValue(value), out date))
					base.Value = date;
			}
		}
		
		public bool IsDefaultDrawing
		{
			get{return true;}
		}

		public object DefaultValue
		{
			// The stored default text is resolved through the manager on every read, so joker text
			// yields the matching date for the current bounds, and text the manager cannot resolve
			// is returned as stored.
			get
			{
				DateTime tempDate;
				if(jokerManager.GetDate(defaultValue, out tempDate))
					return tempDate.ToShortDateString();
				else
					return defaultValue;
			}
			set
			{
				// Null and non-string values are ignored, and the previous default is kept.
				if(value != null && value.GetType() == typeof(string)) 
					defaultValue = (string)value;
			}
		}
		#endregion

		#region IColumnInfo Members


		public object IsCorrectValue(object value)
		{
			if(value == null)
				throw new Exception("Value of DateTimePicker can not be null !");
			if(value.GetType() != typeof(string))
				throw new Exception("Value of DateTimePicker must be DateTime !");
			return value;
		}

		/// <summary>
		/// Strings the manager cannot resolve show as an empty string rather than throwing; only
		/// null or non-string values throw.
		/// </summary>
		public string TextValue(object value)
		{
			if(value == null)
				throw new Exception("Value of DateTimePicker can not be null !");
			if(value.GetType() == typeof(string))
			{
				DateTime tempDate;
				if(jokerManager.GetDate(value.ToString(), out tempDate))
					return tempDate.ToShortDateString();
				else
					return string.Empty;
			}
			throw new Exception("Value of DateTimePicker must be DateTime !");
		}

		public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
		{
		}

		public void Filtering(TzGrid grid, TzColumn column)
		{
		}

		public void ImportFromTable(DataTable dt)
		{
		
		}

		#endregion

		public TzGridDateJokerPicker()
		{
			jokerManager = new TzDateTimeJockerManager(fyBegin,fyEnd);
		}
		/// <summary>
		/// Both filter controls are created lazily and owned here, so either, both or neither may
		/// exist at this point.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(filterControl != null)
				{
					filterControl.Dispose();
					filterControl = null;
				}
				if(filterControlTemplate != null)
				{
					filterControlTemplate.Dispose();
					filterControlTemplate = null;
				}
			}
			base.Dispose( disposing );
		}
	}
}
