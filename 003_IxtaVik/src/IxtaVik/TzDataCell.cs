/*
 * Holds one typed value of a data row, converts whatever it is given into its column's CLR type
 * and writes the result back into the owning row. Reads fall back to the column default while
 * nothing is stored. When the column type does not fit, the typed accessors return fixed fallbacks
 * such as -1, zero, the SQL minimum date, Guid.Empty or null.
 */
using System;
using System.Globalization;

namespace IxtaVik
{
	public class TzDataCell : IComparable
	{
		public readonly TzDataColumn Column;
		public readonly TzDataRow Row;

		private object m_Value;
		public object Value
		{
			get
			{
				// Null means nothing was assigned; reads then see the column default, while
				// Assigned still reports false.
				if (m_Value == null)
				{
					return DefValue;
				}
				else
				{
					return m_Value;
				}
			}
			set
			{
				try
				{
					if (value == null || value is DBNull)
					{
						m_Value = Column.DefValue;
					}
					else
					{
						Type type = value.GetType();
						if (type != Column.Type)
						{
							if (value is string)
							{
								string sVal = value.ToString().Trim();
								switch (Column.FieldType)
								{
									case TzFieldType.Guid:
										m_Value = new Guid(sVal);
										break;

									case TzFieldType.Array:
										m_Value = Convert.FromBase64String(sVal);
										break;

									case TzFieldType.Decimal0:
									case TzFieldType.Decimal1:
									case TzFieldType.Decimal100:
										string currentSeparator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
										// Both comma and period are replaced by the culture's
										// currency decimal separator before parsing, so "1,5" and
										// "1.5" both give 1.5.
										m_Value = decimal.Parse(value.ToString().Replace(",", currentSeparator).Replace(".", currentSeparator));
										break;

									default:
										if (Column.Type == typeof(string))
										{
											m_Value = value.ToString();
										}
										else
										{
											m_Value = Convert.ChangeType(value, Column.Type);
										}
										break;
								}
							}
							else
							{
								m_Value = Convert.ChangeType(value, Column.Type);
							}
						}
						else
						{
							m_Value = value;
						}

						// Strings are trimmed when the column uses trim, then cut to maxSymbols
						// when that is positive: with maxSymbols 3, " abcd " becomes "abc".
						if (Column.Type == typeof(string))
						{
							string sVal = UseTrim ? m_Value.ToString().Trim() : m_Value.ToString();
							if (Column.maxSymbols > 0)
							{
								int diff = Column.maxSymbols - sVal.Length;
								if (diff < 0)
								{
									m_Value = sVal.Substring(0, Math.Min(Column.maxSymbols, sVal.Length));
								}
								else
								{
									m_Value = sVal;
								}
							}
							else
							{
								m_Value = sVal;
							}
						}
					}
				}
				finally
				{
					// Runs even when a conversion throws: m_Value then still holds its previous
					// value, that value is written to the row, and the exception propagates.
					if (Row != null)
					{
						Row.SetValue(Column.Index, m_Value);
					}
				}
			}
		}

		public string StringValue
		{
			get
			{
				return Value.ToString();
			}
		}

		public string StringTrimValue
		{
			get
			{
				return StringValue.Trim();
			}
		}

		public bool BooleanValue
		{
			get
			{
				return Column.Type == typeof(bool) && (bool)Value;
			}
		}

		public int IntValue
		{
			get
			{
				// Convert.ToInt32 rounds decimal values to the nearest integer, with halves going
				// to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
				if (Column.Type == typeof(int) || Column.Type == typeof(decimal))
				{
					return Convert.ToInt32(Value);
				}
				if (Column.Type == typeof(byte))
				{
					return Convert.ToInt32(Value);
				}
				return -1;
			}
		}

		public decimal DecimalValue
		{
			get
			{
				if (Column.Type == typeof(byte) || Column.Type == typeof(int) || Column.Type == typeof(decimal))
				{
					return Convert.ToDecimal(Value);
				}
				else
				{
					return new decimal(0);
				}
			}
		}

		public DateTime DateTimeValue
		{
			get
			{
				if (Column.Type == typeof(DateTime))
				{
					DateTime val = (DateTime)Value;
					// Values earlier than the SqlDateTime minimum, such as DateTime.MinValue, are
					// raised to that minimum.
					if (val >= TzDataColumn.SqlMinDateTime)
					{
						return val;
					}
					else
					{
						return TzDataColumn.SqlMinDateTime;
					}
				}
				else
				{
					return TzDataColumn.SqlMinDateTime;
				}
			}
		}

		public DateTime DateValue
		{
			get
			{
				if (Column.Type == typeof(DateTime))
				{
					DateTime val = (DateTime)Value;
					if (val >= TzDataColumn.SqlMinDateTime)
					{
						return val.Date;
					}
					else
					{
						return TzDataColumn.SqlMinDateTime.Date;
					}
				}
				else
				{
					return TzDataColumn.SqlMinDateTime.Date;
				}
			}
		}

		public Guid GuidValue
		{
			get
			{
				if (Column.Type == typeof(Guid))
				{
					return (Guid)Value;
				}
				else
				{
					return Guid.Empty;
				}
			}
		}

		public Byte[] BytesValue
		{
			get
			{
				if (Column.Type == typeof(Byte[]))
				{
					return (Byte[])Value;
				}
				else
				{
					return null;
				}
			}
		}

		public bool Assigned
		{
			get
			{
				return !(m_Value == null);
			}
		}

		public bool IsDefValue
		{
			get
			{
				// True both when nothing was assigned and when the stored value equals the column
				// default.
				return m_Value == null || m_Value.Equals(Column.DefValue);
			}
		}

		public object DefValue
		{
			get
			{
				return Column.DefValue;
			}
		}

		public bool UseTrim
		{
			get
			{
				return Column.useTrim;
			}
		}

		public System.Enum Enum
		{
			get
			{
				return Column.Enum;
			}
		}

		public TzFieldType FieldType
		{
			get
			{
				return Column.FieldType;
			}
		}

		public int Index
		{
			get
			{
				return Column.Index;
			}
		}

		public int maxSymbols
		{
			get
			{
				return Column.maxSymbols;
			}
		}

		public int minSymbols
		{
			get
			{
				return Column.minSymbols;
			}
		}

		public string Name
		{
			get
			{
				return Column.Name;
			}
		}

		public Type Type
		{
			get
			{
				return Column.Type;
			}
		}

		internal TzDataCell(TzDataColumn column)
		{
			this.Column = column;
		}

		internal TzDataCell(TzDataColumn column, TzDataRow row)
		{
			this.Column = column;
			this.Row = row;
			// Starts from the row's stored value, so the cell reads the row's current content.
			this.m_Value = row.GetValue(column.Index);
		}

		public override string ToString()
		{
			return Column.Name + " \" " + Value + " \"";
		}

		/// <summary>
		/// Sets the default directly; unlike the Value setter, this does not write to Row.
		/// </summary>
		public void Reset()
		{
			m_Value = Column.DefValue;
		}

		public int CompareTo(object obj)
		{
			// Any argument that is not a cell makes the cast throw, and a null argument returns
			// -1; cells are ordered by column name only, not by value.
			TzDataCell cell = (TzDataCell)obj;
			if (cell == null)
			{
				return -1;
			}
			return String.Compare(this.Name, cell.Name);
		}
	}
}
