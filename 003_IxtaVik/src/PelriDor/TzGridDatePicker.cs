/*
 * A grid date editor whose cell values are DateTime, with filter text parsed either through a
 * TzDateTimeJockerManager built from the fiscal-year bounds or as plain dates. Unlike the joker
 * picker, ParseFilter trims the text and strips the '!' invert and '=' equal prefixes before
 * choosing the joker or plain path, so both paths honour them. SetFiscalYearDates replaces the
 * manager the constructor builds, and FilterControl lazily creates one of two filter controls that
 * Dispose releases.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using IxtaVik;

namespace PelriDor
{
	// Grid date time
	public class TzGridDatePicker : TzDateTimePicker, IControlsInfo
	{
		private DateTime fyBegin = DateTime.Now;
		private DateTime fyEnd = DateTime.Now;
		private DateTime defaultValue = DateTime.Today;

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
				get{ return false; }
		}

		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			// Empty or whitespace text skips the prefix block, so isInvert and isEqual keep
			// whatever values the caller passed in.
			text = text.Trim();
			if(text != string.Empty)
			{
				if(text[0] == '!')
				{
					isInvert = true;
					text = text.Remove(0, 1).Trim();
				}
				else isInvert = false;

				if(text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1).Trim();
				}
				else isEqual = false;
			}

			if(isJoker)
			{
				// A filter of just "!" or "=" is empty after stripping and returns false here,
				// while the plain path below accepts it as an empty filter.
				if(text.Length > 0)
				{
					DateTime[] tempDates = null;
					string[] dates = new string[3];

					// The manager's three strings become value, minimum and maximum; isEqual is
					// forced true only when both bounds are set.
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

				if(text.Trim().Length == 0)
					return true;
				if(DateTime.TryParse(text, out exactDate))
				{
					value = exactDate;
					return true;
				}
				// Reading text[0] is safe here because empty text has already returned. For
				// ">=5.3.2021" this branch fails to parse "=5.3.2021", so the '>=' branch below
				// handles it.
				if(text[0] == '>' && DateTime.TryParse(text.Substring(1).Trim(), out minDate))
				{
					minValue = minDate;
					return true;
				}
				if(text[0] == '<' && DateTime.TryParse(text.Substring(1).Trim(), out maxDate))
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
				int remPos = text.IndexOf('-');
				// The split uses the first '-', so "1.1.2020-31.1.2020" gives "1.1.2020" and
				// "31.1.2020". Unlike the joker picker, a range here clears isEqual.
				if(remPos > 0 && remPos < text.Length -1 &&
					DateTime.TryParse(text.Substring(0, remPos).Trim(), out minDate) &&
					DateTime.TryParse(text.Substring(remPos+1).Trim(), out maxDate))
				{
					minValue = minDate;
					maxValue = maxDate;
					isEqual = false;
					return true;
				}

				// When no form matches, a message box is shown and false is returned.
				MessageBox.Show(IxtaVik.TzLocalization.CreateText(520037, "Can't interprete this string!"));
				return false;
			}
		}

		private TzFilterControlDateTimeTemplate filterControlTemplate;
		private TzDateTimeFilter filterControl;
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
				return TempDate;
			}
			set
			{
				// Throws unless the value is a non-null DateTime, so string values are rejected
				// rather than parsed.
				base.Value = (DateTime)IsCorrectValue(value);
			}
		}
		
		public bool IsDefaultDrawing
		{
			get{return true;}
		}

		/// <summary>
		/// The date a new cell starts with: today unless a date is set.
		/// </summary>
		public object DefaultValue
		{
			get{return defaultValue;}
			set
			{
				if(value != null && value.GetType() == typeof(DateTime)) 
					defaultValue = (DateTime)value;
			}
		}
		#endregion

		#region IColumnInfo Members


		public object IsCorrectValue(object value)
		{
			if(value == null)
				throw new Exception("Value of DateTimePicker can not be null !");
			if(value.GetType() != typeof(DateTime))
				throw new Exception("Value of DateTimePicker must be DateTime !");
			return value;
		}

		/// <summary>
		/// Formats the date with the current culture's short date pattern.
		/// </summary>
		public string TextValue(object value)
		{
			if(value == null)
				throw new Exception("Value of DateTimePicker can not be null !");
			if(value.GetType() != typeof(DateTime))
				throw new Exception("Value of DateTimePicker must be DateTime !");
			return ((DateTime)value).ToShortDateString();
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

		public TzGridDatePicker()
		{
			jokerManager = new TzDateTimeJockerManager(fyBegin,fyEnd);
		}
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
