/*
 * Describes one column of a data row: its name, CLR type, default value, length limits, trim rule
 * and position in the row. Setup turns a TzFieldType into the type, default and trim flag that the
 * full constructor takes. TzDataCell reads these fields when it converts and truncates values.
 */
using System;
using System.Data.SqlTypes;

namespace IxtaVik
{
	public class TzDataColumn
	{
		public readonly System.Enum Enum;
		public readonly string Name;
		public readonly System.Type Type;
		public readonly object DefValue;
		public readonly int minSymbols;
		public readonly int maxSymbols;
		public readonly TzFieldType FieldType;
		public readonly int Index;
		public readonly bool useTrim;

		/// <summary>
		/// Cached once by the static constructor from SqlDateTime; TzDataCell uses the minimum as
		/// the floor for date reads, and Setup uses it as the SqlDateMin default.
		/// </summary>
		public static DateTime SqlMinDateTime;
		public static DateTime SqlMaxDateTime;

		static TzDataColumn()
		{
			SqlMinDateTime = SqlDateTime.MinValue.Value;
			SqlMaxDateTime = SqlDateTime.MaxValue.Value;
		}

		/// <summary>
		/// Leaves Enum and DefValue null, FieldType at its default, and minSymbols and maxSymbols
		/// at 0. Cells of such a column therefore never truncate strings and read null while
		/// unassigned.
		/// </summary>
		internal TzDataColumn(string name, System.Type type, int index)
		{
			Name = name;
			Type = type;
			Index = index;
		}

		public TzDataColumn(System.Enum enumField, string name, TzFieldType fieldType, System.Type type, object defValue, int minSymbols, int maxSymbols, bool useTrim, int index)
		{
			Enum = enumField;
			Name = name;
			FieldType = fieldType;
			Type = type;
			DefValue = defValue;
			this.minSymbols = minSymbols;
			this.maxSymbols = maxSymbols;
			this.useTrim = useTrim;
			Index = index;
		}

		/// <summary>
		/// Only String, Version and the default branch set useTrim to true; every other field type
		/// keeps false.
		/// </summary>
		public static void Setup(TzFieldType fieldType, out System.Type Type, out object DefValue, out bool useTrim)
		{
			useTrim = false;
			switch (fieldType)
			{
				case TzFieldType.String:
					Type = typeof(string);
					DefValue = String.Empty;
					useTrim = true;
					break;
				case TzFieldType.StringNoTrim:
					Type = typeof(string);
					DefValue = String.Empty;
					useTrim = false;
					break;
				case TzFieldType.Version:
					Type = typeof(string);
					DefValue = "0.0.0.0";
					useTrim = true;
					break;
				// Now and Today are read when Setup runs, so the default stays fixed at that
				// moment rather than at the time a value is later needed.
				case TzFieldType.DateTime:
					Type = typeof(DateTime);
					DefValue = DateTime.Now;
					break;
				case TzFieldType.Date:
					Type = typeof(DateTime);
					DefValue = DateTime.Today;
					break;
				case TzFieldType.DateMin:
					Type = typeof(DateTime);
					DefValue = DateTime.MinValue;
					break;
				case TzFieldType.DateMax:
					Type = typeof(DateTime);
					DefValue = System.DateTime.MaxValue;
					break;
				case TzFieldType.SqlDateMin:
					Type = typeof(DateTime);
					DefValue = SqlMinDateTime;
					break;
				case TzFieldType.False:
					Type = typeof(System.Boolean);
					DefValue = false;
					break;

				case TzFieldType.True:
					Type = typeof(System.Boolean);
					DefValue = true;
					break;

				case TzFieldType.Byte0:
					Type = typeof(System.Byte);
					DefValue = (System.Byte)0;
					break;

				case TzFieldType.Byte1:
					Type = typeof(System.Byte);
					DefValue = (System.Byte)1;
					break;

				case TzFieldType.Integer1m:
					Type = typeof(System.Int32);
					DefValue = -1;
					break;

				case TzFieldType.Integer0:
					Type = typeof(System.Int32);
					DefValue = 0;
					break;

				case TzFieldType.Integer1:
					Type = typeof(System.Int32);
					DefValue = 1;
					break;

				case TzFieldType.Decimal1:
					Type = typeof(System.Decimal);
					DefValue = new decimal(1);
					break;

				case TzFieldType.Decimal0:
					Type = typeof(System.Decimal);
					DefValue = new decimal(0);
					break;

				case TzFieldType.Decimal100:
					Type = typeof(System.Decimal);
					DefValue = new decimal(100);
					break;

				case TzFieldType.Guid:
					Type = typeof(System.Guid);
					DefValue = System.Guid.Empty;
					break;

				// One empty array is created per call and becomes the default that every cell of
				// that column returns.
				case TzFieldType.Array:
					Type = typeof(System.Byte[]);
					DefValue = new Byte[] { };
					break;

				// Any field type without its own case behaves like String: trimmed text that
				// defaults to empty.
				default:
					Type = typeof(string);
					DefValue = String.Empty;
					useTrim = true;
					break;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
