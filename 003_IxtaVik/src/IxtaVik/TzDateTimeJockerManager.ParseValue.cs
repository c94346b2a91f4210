using System.Text.RegularExpressions;

namespace IxtaVik
{
	public partial class TzDateTimeJockerManager
	{
		/// <summary>
		/// Evaluates one part (year, month or day) of a JockerString: a base value (digits, "&lt;",
		/// "&gt;" or empty for today) followed by any number of "+n" / "-n" operations.
		///
		///		&lt;+1	--> begin of the fiscal year plus one
		///		-5		--> today minus five
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="jockerDate"></param>
		/// <param name="isErr">true when a part is no number</param>
		/// <returns></returns>
		private int ParseValue(string strValue, JockerDateEnum jockerDate, out bool isErr)
		{
			string[]			tokens = Regex.Split(strValue.Replace(" ", ""), "([" + Regex.Escape(jockerOperations) + "])");

			int					retValue = GetValueAmount(tokens[0], jockerDate, 0, out isErr);

			for(int i = 1; i + 1 < tokens.Length && !isErr; i += 2)
			{
				// an operation needs a number behind it
				if(tokens[i + 1] == string.Empty)
				{
					isErr = true;
					break;
				}

				int				amount = GetValueAmount(tokens[i + 1], jockerDate, (i + 1) / 2, out isErr);

				retValue += tokens[i] == "-" ? -amount : amount;
			}

			return retValue;
		}
	}
}
