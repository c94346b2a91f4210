/*
 * Expands template strings that mark placeholders, called jokers, with square brackets. GetJokers
 * splits the input into literal and bracketed segments and wraps each in a TzJokerReplacer. Text
 * inside a bracket is matched against the TzJokerAttribute codes on the members of a given enum
 * type. GetString gives each replacer the data source it should search, then joins their String
 * values and trims the result. A bracketed segment holds either a code followed by colon-separated
 * variables, or a condition of the form "$n op value, then, else" that chooses its output by
 * comparing the attribute's value.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace IxtaVik{
	
	/// <summary>
	/// Resolves one segment: literal text passes through as it is, while a joker is parsed and
	/// bound to the matching attribute, which produces the value and receives the search data.
	/// </summary>
	internal class TzJokerReplacer
	{
		/// <summary>
		/// A condition such as $1 &gt; 5, "big", "small" gives the code $1, the operation &gt;, the
		/// compare value 5 and the two branches; because then is greedy, the split falls at the
		/// last comma.
		/// </summary>
		public const string jokerConditionRegex = @"(?<jokerCode>\$[0-9])+ *(?<operation>(>|<|>=|<=|=|!=)) *(?<compareValue>[\w""]+) *,(?<then>[\w\W "" ]+),(?<else>[\w\W ""]+)";
		/// <summary>
		/// Pulls the text between double quotes, so a quoted branch or compare value is used
		/// without its quotes.
		/// </summary>
		public const string jokerStringValue = "\\\"(?<stringValue>[\\w\\W ]*)\\\"";
		public const string operationMore = ">";
		public const string operationLess = "<";
		public const string operationEqual = "=";
		public const string operationMoreEqual = ">=";
		public const string operationLessEqual = "<=";
		public const string operationNotEqual = "!=";
		public const string allOperations = @">|<|>=|<=|=|!=";
		/// <summary>
		/// Separates the joker code from its variables, and each variable from the next.
		/// </summary>
		private const string variableSeparator = ":";

		
		private TzJokerAttribute m_attribute;
		private string m_string;

		/// <summary>
		/// Set by ParseString; m_operation, m_compareValue, m_then and m_else are filled only when
		/// this is true.
		/// </summary>
		private bool isCondition;
		private string m_operation;
		private string m_compareValue;
		private string m_then;
		private string m_else;

		/// <summary>
		/// When isJoker is false, the text is kept exactly as given. Otherwise m_string becomes the
		/// parsed code, and every enum member's TzJokerAttribute is checked for that Code. The
		/// first match receives the parsed variables. With no match, m_attribute stays null and
		/// String returns the parsed code, not the original bracket text.
		/// </summary>
		internal TzJokerReplacer(string _string, bool isJoker, Type jockerType)
		{
			m_string = _string;
			if(isJoker)
			{
				ArrayList alVariables;
				m_string = ParseString(_string, out alVariables);

				// search the good tzjokerattribute of the string
				Array jockerValues = Enum.GetValues(jockerType);
				foreach(object jockerValue in jockerValues)
				{
					MemberInfo memInfo = jockerValue.GetType().GetField(jockerValue.ToString());
					TzJokerAttribute tzJokerAtrib = (TzJokerAttribute)Attribute.GetCustomAttribute(memInfo, typeof(TzJokerAttribute));
					if(tzJokerAtrib != null && tzJokerAtrib.Code == m_string)
					{
						m_attribute = tzJokerAtrib;
						m_attribute.Variables = alVariables;
						break;
					}
				}
			}

		}
		
		/// <summary>
		/// this parse method is used to get the jokers variables like $1 from a structure like $1:$test
		/// </summary>
		private string ParseString(string inputString, out ArrayList alVariables)
		{
			// get all the variables
			alVariables = new ArrayList();
			string strVariable = string.Empty;
			
            string tmpResult = string.Empty;
			Regex jokerDescriptionRegex = new Regex(jokerConditionRegex);
			Match jokerDescriptionRex = jokerDescriptionRegex.Match(inputString);

			// On a match, the condition's jokerCode becomes the code, and the variable list stays
			// empty.
			isCondition = jokerDescriptionRex.Success;
			
			if(isCondition)
			{
				// ok this is a condition
				isCondition = true;
				tmpResult = jokerDescriptionRex.Groups["jokerCode"].Value;
				m_operation = jokerDescriptionRex.Groups["operation"].Value;
				m_compareValue = jokerDescriptionRex.Groups["compareValue"].Value;
				m_then = jokerDescriptionRex.Groups["then"].Value;
				m_else = jokerDescriptionRex.Groups["else"].Value;
			}
			else
			{
				//ok this is not a condition
				string variable = string.Empty;

				bool isJockerPart = true;
				// Characters before the first colon build the code and the rest build variables,
				// with every whitespace character dropped. For example, "$1:$test" gives code "$1"
				// and variables ["$test"], and "a b:x y" gives "ab" and ["xy"]. Empty pieces
				// between colons are skipped.
				foreach(char c in inputString)
				{
					switch(c.ToString())
					{
						case variableSeparator:
							isJockerPart = false;

							if(variable.Trim() != string.Empty)
							{
								alVariables.Add(variable.Trim());
								variable = string.Empty;
							}
							break;
						default:
							if(c.ToString().Trim() != string.Empty)
							{
								if(isJockerPart)
								{
									tmpResult = tmpResult + c.ToString();
								}
								else
								{
									variable = variable + c.ToString();
								}
							}
							break;
					}
				}

				if(variable.Trim() != string.Empty)
				{
					alVariables.Add(variable.Trim());
					variable = string.Empty;
				}
			}
			
			return tmpResult.Trim();
		}

		/// <summary>
		/// Compares the attribute value with the compare value. If the compare value parses as a
		/// float and the attribute value does too, both are compared as floats; otherwise the
		/// compare value is turned into a string and compared as text. For example, value "7"
		/// against 5 gives floats 7 and 5, so &gt; picks the then branch.
		/// </summary>
		private string GetConditionValue(string value)
		{			
			object val1 = ParseConditionItem(m_compareValue);
			object val2 = value;

			float f;
			if(!(val1 is string))
			{
				if(float.TryParse(value, out f))
				{
					val2 = f;
				}
				else
				{
					val1 = val1.ToString();
				}
			}

			// A positive result means the attribute value sorts after the compare value.
			int compare = ((IComparable) val2).CompareTo(val1);

			switch(m_operation)
			{
				case operationEqual:
					if(compare == 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}
				case operationMore:
					if(compare > 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}
				case operationLess:
					if(compare < 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}
				case operationLessEqual:
					if(compare <= 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}
				case operationMoreEqual:
					if(compare >= 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}
				case operationNotEqual:
					if(compare != 0)
					{
						return ParseConditionItem(m_then).ToString();
					}
					else
					{			
						return ParseConditionItem(m_else).ToString();
					}	
			}

			// This is reached only for an operation not listed above, and it returns the raw
			// value.
			return value;
		}

		/// <summary>
		/// Returns quoted text without its quotes, then a float if the text parses as one, and
		/// otherwise the text unchanged.
		/// </summary>
		private object ParseConditionItem(string itemString)
		{
			Regex jokerDescriptionRegex = new Regex(jokerStringValue);
			Match jokerDescriptionRex = jokerDescriptionRegex.Match(itemString);
			if(jokerDescriptionRex.Success)
			{
				return jokerDescriptionRex.Groups["stringValue"].Value;
			}
			else
			{
				float f;
				if(float.TryParse(itemString, out f))
				{
					return f;
				}
				else
				{
					return itemString;
				}
			}
		}

		public bool IsJocker
		{
			get{
				return m_attribute != null;
			}
		}

		public string String
		{
			get{
				// A literal segment or an unmatched joker returns its stored text; a matched joker
				// asks the attribute for its value and applies the condition when one was parsed.
				if(m_attribute == null)
				{
					return m_string;
				}
				else
				{
					if(isCondition)
					{
						return GetConditionValue(m_attribute.GetValue());
					}
					else
					{
						return m_attribute.GetValue();	
					}
					
				}
			}
		}

		public DataRow SearchDataRow
		{
			get{
				if(m_attribute == null)
				{
					return null;
				}
				else
				{
					return m_attribute.SearchDataRow ;
				}	
			}

			set{
				if(m_attribute == null)
				{
					return;
				}
				else
				{
					m_attribute.SearchDataRow = value;
				}	
			}

        }

        public DataTable SearchDataTable
        {
            get
            {
                if (m_attribute == null)
                {
                    return null;
                }
                else
                {
                    return m_attribute.SearchDataTable;
                }
            }

            set
            {
                if (m_attribute == null)
                {
                    return;
                }
                else
                {
                    m_attribute.SearchDataTable = value;
                }
            }

        }

        public DateTime SearchDate
        {
            get
            {
                // Without an attribute, the getter returns the current time and the setter does
                // nothing, just as the row and table properties return null and ignore sets.
                if (m_attribute == null)
                {
                    return DateTime.Now;
                }
                else
                {
                    return m_attribute.SearchDate;
                }
            }

            set
            {
                if (m_attribute == null)
                {
                    return;
                }
                else
                {
                    m_attribute.SearchDate = value;
                }
            }
        }
    }





	/// <summary>
	/// Public entry point that turns a template and a joker enum type into the expanded string.
	/// </summary>
	public class TzJokerManager
	{
		private const string openBracket = @"[";
		private const string closeBracket = @"]";
		private const string ignorSymbol = @"\";

		public static string GetString(string inputString, Type jokerEnum, DataRow dr)
		{
			string result = string.Empty;
			ArrayList alJokerString = GetJokers(inputString, jokerEnum);

			foreach(TzJokerReplacer joker in alJokerString)
			{
				joker.SearchDataRow = dr;
				result = result + joker.String;
			}

			return result.Trim();
		}

		public static string GetString(string inputString, Type jokerEnum, TzDataRow dr)
		{
			string result = string.Empty;
			ArrayList alJokerString = GetJokers(inputString, jokerEnum);

			foreach(TzJokerReplacer joker in alJokerString)
			{
				// The row is exported once for each segment, including literal ones, whose setter
				// ignores it.
				joker.SearchDataRow = dr.ExportToDataRow((DataTable)null);
				result = result + joker.String;
			}

			return result.Trim();
		}
        
        public static string GetString(string inputString, Type jokerEnum, DataTable dt)
        {
            string result = string.Empty;
            ArrayList alJokerString = GetJokers(inputString, jokerEnum);

            foreach (TzJokerReplacer joker in alJokerString)
            {
                joker.SearchDataTable = dt;
                result = result + joker.String;
            }

            return result.Trim();
        }

		/// <summary>
		/// Searches an empty new DataTable.
		/// </summary>
		public static string GetString(string inputString, Type jokerEnum)
		{
            return GetString(inputString, jokerEnum, new DataTable());
		}

		/// <summary>
		/// Splits on brackets that a backslash does not escape. For example, "Hi [Name]!" gives the
		/// literal "Hi ", the joker "Name" and the literal "!". Text after an unclosed "[" is never
		/// added.
		/// </summary>
		private static ArrayList GetJokers(string inputString, Type jockerEnum)
		{
			ArrayList alJokerString = new ArrayList();

			bool isCharIgnored = false;
			bool isJokerOpen = false;
			string tmpString = string.Empty;

			// search jokers in the input string
			foreach(char c in inputString)
			{
				if(isCharIgnored)
				{
					// the character is ignored
					isCharIgnored = false;
					tmpString+= c.ToString();
					continue;
				}

				switch(c.ToString())
				{
					// The backslash itself is dropped, and the next character is kept as literal
					// text.
					case ignorSymbol:

						isCharIgnored = true;
						continue;
					
					// Emits the text gathered so far; if a bracket was already open, that text is
					// treated as a joker.
					case openBracket:
						
						alJokerString.Add(new TzJokerReplacer(tmpString, isJokerOpen, jockerEnum));
						tmpString = string.Empty;
						isJokerOpen = true;
						continue;

					// A "]" with no open bracket stays in the literal text.
					case closeBracket:

						if(isJokerOpen)
						{
							TzJokerReplacer tmpJokerReplacer = new TzJokerReplacer(tmpString, isJokerOpen, jockerEnum);
							alJokerString.Add(tmpJokerReplacer);
							tmpString = string.Empty;
						
							isJokerOpen = false;

							continue;
						
						}
						else
						{
							tmpString+= c.ToString();
						}
						continue;
				
					default:
						tmpString += c.ToString();
						continue;
				}
				
			}
			
			// Adds the trailing literal text; the type argument is unused because isJokerOpen is
			// false here.
			if(!isJokerOpen)
			{
				alJokerString.Add(new TzJokerReplacer(tmpString, isJokerOpen,jockerEnum.GetType()));
			}

			return alJokerString;
		}

		/// <summary>
		/// Adds one entry for each enum value, and the entry is null where a member has no
		/// TzJokerAttribute.
		/// </summary>
		public static ArrayList GetJokerAttributes(Type enumType)
		{
			ArrayList alJokerAttributes = new ArrayList();

			Array jockerValues = Enum.GetValues(enumType);
			foreach(object jockerValue in jockerValues)
			{
				MemberInfo memInfo = jockerValue.GetType().GetField(jockerValue.ToString());
				TzJokerAttribute tzJokerAtrib = (TzJokerAttribute)Attribute.GetCustomAttribute(memInfo, typeof(TzJokerAttribute));
				alJokerAttributes.Add(tzJokerAtrib);
			}
			return alJokerAttributes;
		}




	}

	
}
