/*
 * Static helpers for fixed-width text fields and Swiss account numbers. They parse and format
 * comma-decimal numbers and six-digit yyMMdd dates, pad text fields, and compute check digits.
 * getFormattedField pads or cuts a value after getConvertedString has mapped each character
 * through CONVERSION_TABLE, which is inherited from Constants. calculateIBAN chains
 * getFormattedField, convertAlphaCharacters and calculateIBANCheckDigit to build the result. Every
 * member is static and keeps no state, so the order of calls does not matter.
 */
using System;
using IxtaVik;
using System.Globalization;
using System.Text;


namespace IxtaVik.Impl
{
	public class Util : Constants
	{
		public Util() {}

        /// <summary>
        /// Uses a comma as the decimal separator and no group separator, with invariant defaults
        /// for everything else, so the result does not depend on the current culture; for example
        /// "1234,5" gives 1234.5.
        /// </summary>
        public static double parseDouble(string number) 
        {
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = "";
            return double.Parse(number, provider);
        }

        /// <summary>
        /// Same comma-decimal settings as parseDouble, so text written here reads back with
        /// parseDouble.
        /// </summary>
        public static string formatDouble(double number, string pattern) 
        {
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberGroupSeparator = "";
            return number.ToString(pattern, provider);
        }

        /// <summary>
        /// The default pattern keeps at least two integer digits and exactly two decimals, so 5.678
        /// gives "05,68" and 1234 gives "1234,00".
        /// </summary>
        public static string formatDouble(double number) 
        {
            return Util.formatDouble(number, "#############00.00");
        }

        /// <summary>
        /// Accepts exactly six digits for a two-digit year, month and day; any other shape throws
        /// FormatException. The en-US calendar decides which century a two-digit year falls in.
        /// </summary>
        public static DateTime parseDate(string date)
        {
            CultureInfo ci = new CultureInfo("en-US");
            return DateTime.ParseExact(date, "yyMMdd", ci);
        }

        /// <summary>
        /// Writes the same yyMMdd shape that parseDate reads.
        /// </summary>
        public static string formatDate(DateTime date)
        {
            return date.ToString("yyMMdd");
        }

		/// <summary>
		/// Empty or whitespace-only input comes back unchanged and unconverted. Otherwise each
		/// character from 32 to 255 is replaced by CONVERSION_TABLE[code - 32], so the table is
		/// indexed from 0 to 223, and any other character becomes a space. A null source throws at
		/// Trim.
		/// </summary>
		public static string getConvertedString(string source) 
		{
			if(source.Trim().Equals("")) 
			{
				return source;
			}

			StringBuilder internalBuf = new StringBuilder("");
			char[] charArray = source.ToCharArray();
			for(int i = 0; i < charArray.Length; i++) 
			{
				if(charArray[i] < 32 || charArray[i] > 255)
					internalBuf.Append(' ');
				else
					internalBuf.Append(CONVERSION_TABLE[charArray[i] - 32]);
			}
			return internalBuf.ToString();
		}

		/// <summary>
		/// The converted value is padded with fillChar up to fieldLength, value first when
		/// isLeftOriented and value last otherwise. The buffer is then cut to fieldLength, which
		/// keeps the leftmost characters of an over-long value in either orientation. For example,
		/// a two-character converted value with length 5 and fill '0', right-oriented, gives three
		/// zeros followed by the value. A null s gives fillChar repeated fieldLength times.
		/// </summary>
		public static string getFormattedField(string s, int fieldLength, char fillChar, bool isLeftOriented) 
		{
			string valueAsString = (s != null ? (getConvertedString(s)) : "");
			int valueAsStringLength = valueAsString.Length;
			StringBuilder internalBuf = new StringBuilder("");
			while(internalBuf.Length < fieldLength - valueAsStringLength)
			{
				internalBuf.Append(fillChar);
			}
			if(isLeftOriented) 
			{
				internalBuf.Insert(0, valueAsString);
			} 
			else 
			{
				internalBuf.Append(valueAsString);
			}
			internalBuf.Length = fieldLength;
			return internalBuf.ToString();
		}

		/// <summary>
		/// An empty value leaves only fill, so this returns fillChar repeated length times.
		/// </summary>
		public static string getSymbols(int length, char fillChar) 
		{
			return getFormattedField("", length, fillChar, true);
		}

		public static bool isISOCountryCode(string code) 
		{
			return true;
		}

		public static bool isISOCurrencyCode(string code) 
		{
			return true;
		}

		/// <summary>
		/// Decides by length alone: the result is true when the trimmed text is longer than 16
		/// characters.
		/// </summary>
		public static bool isIBAN(String accountNumber) 
		{
			return accountNumber.Trim().Length > 16;
		}

		/// <summary>
		/// The check digits are computed over clearing number, then account, then "CH00" with
		/// letters turned into digits. The result is "CH", two check digits, 5 clearing digits and
		/// a 12-digit account, zero-filled on the left, 21 characters in all.
		/// </summary>
		public static String calculateIBAN(Account account) 
		{
			StringBuilder buf = new StringBuilder();

			// Both parts pass through getFormattedField, so each is right-aligned, zero-filled and
			// cut to 5 or 12 characters before the check digits are computed.
			buf.Append(getFormattedField(account.ClearingNumber, 5, '0', false));
			buf.Append(getFormattedField(account.AccountNumber, 12, '0', false));
			buf.Append("CH");
			buf.Append("00");
			// C and H become 12 and 17, so the trailing "CH00" turns into "121700".
			String id = convertAlphaCharacters(buf.ToString());
			String cd = calculateIBANCheckDigit(id);
			StringBuilder ibanbuf = new StringBuilder();
			ibanbuf.Append("CH");
			// The check value can be a single digit, for example "7", so it is zero-filled to
			// "07".
			ibanbuf.Append(getFormattedField(cd, 2, '0', false));
			ibanbuf.Append(getFormattedField(account.ClearingNumber, 5, '0', false));
			ibanbuf.Append(getFormattedField(account.AccountNumber, 12, '0', false));
			return ibanbuf.ToString();
		}

		/// <summary>
		/// Each uppercase A to Z becomes its alphabet position plus 10, so A is 10 and Z is 35;
		/// every other character, lowercase included, is copied as it stands.
		/// </summary>
		public static string convertAlphaCharacters(String source) 
		{
			int offset=10;
			StringBuilder alphaBuffer = new StringBuilder();
			char[] charArray = source.ToCharArray();
			for(int i = 0; i < charArray.Length; i++) 
			{
				int qNumber = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(charArray[i]);
				alphaBuffer.Append(qNumber == -1 ? "" + charArray[i] : "" + (qNumber + offset));
			}
			return alphaBuffer.ToString();
		}

		/// <summary>
		/// Computes 98 minus the string's value modulo 97 without a big integer. It takes at most
		/// nine characters at a time, prefixed by the remainder so far, so every piece fits easily
		/// in a decimal. For example, with 21 digits the first piece has 9 digits; a remainder of
		/// "42" then leaves room for 7 more, and so on to the end.
		/// </summary>
		public static string calculateIBANCheckDigit(String accountString) 
		{
			//Account number length
			int accountStringLength = accountString.Length;

			//Start Offset
			int n = 0;

			//Count
			int counter = 0;

			//Number
			String numberString = "";

			//Remainder of the long value
			String remainderString = "";

			String returnString = null;

			while(returnString == null) 
			{
				//Counter to 9 digits
				counter = 9 - remainderString.Length;

				//Concatentate number  + the account number
				if(n + counter < accountStringLength)
				{
					// The length argument n + counter - n is simply counter.
					numberString = remainderString + accountString.Substring(n, n + counter - n);
				}
				else
				{
					// For the last piece, counter is set to whatever remains so that n lands
					// exactly on the length, which ends the loop.
					counter = accountStringLength - n;
					numberString = remainderString + accountString.Substring(n, accountStringLength - n);
				}

				decimal dividend = decimal.Parse(numberString);
				decimal divisor = decimal.Parse("97");
				decimal remainder = dividend % divisor;
				remainderString= remainder.ToString();

				n += counter; 

				if(n == accountStringLength) 
				{
					// The result lies between 2 and 98 and is not zero-padded here.
					returnString = decimal.Subtract(decimal.Parse("98"), decimal.Parse(remainderString)).ToString();
				}
			}

			return returnString;
		}

		/// <summary>
		/// Weights the digits from the left by 4, 3, 2, then 7, 6, 5, 4, 3, 2, 7 and so on, and
		/// returns 11 minus the weighted sum modulo 11. For example, "123" gives 4+6+6 = 16, 16 mod
		/// 11 = 5, result "6". A remainder of 0 or 1 gives "11" or "10". Any non-digit character
		/// throws at int.Parse.
		/// </summary>
		public static string calculateCheckDigitModulo11(String source) 
		{

			char[] charaters = source.ToCharArray();
			int[] numbers = new int[charaters.Length];
			int i;

			for(i = 0; i < charaters.Length; i++)
				numbers[i] = int.Parse("" + charaters[i]);


			int counter = 4;
			int sum = 0;
			for(i = 0; i < numbers.Length; i++) 
			{
				sum += numbers[i]*counter;
				counter--;
				if(counter < 2) 
					counter = 7;
			}

			decimal dividend = decimal.Parse("" + sum);
			decimal divisor = decimal.Parse("11");
			decimal remainder = dividend % divisor;
			decimal difference = decimal.Subtract(divisor, remainder);

			return difference.ToString();
		}

		/// <summary>
		/// Runs a table-driven carry: q starts at 0, and each digit d moves it to
		/// lookupTable[q][d]. The check digit is then quotient[q], which equals (10 - q) mod 10.
		/// For example, "12" goes 0 to 9 to 9 and gives "1"; empty input gives "0".
		/// </summary>
		public static string calculateCheckDigitModulo10Recursive(String source) 
		{

			//The conversion.
			char[] charaters = source.ToCharArray();
			int[] numbers = new int[charaters.Length];
			int i;
			for(i = 0; i < charaters.Length; i++) 
				numbers[i] = int.Parse("" + charaters[i]);

			int[][] lookupTable ={
									 new int[]{0, 9, 4, 6, 8, 2, 7, 1, 3, 5},
									 new int[]{9, 4, 6, 8, 2, 7, 1, 3, 5, 0},
									 new int[]{4, 6, 8, 2, 7, 1, 3, 5, 0, 9},
									 new int[]{6, 8, 2, 7, 1, 3, 5, 0, 9, 4},
									 new int[]{8, 2, 7, 1, 3, 5, 0, 9, 4, 6},
									 new int[]{2, 7, 1, 3, 5, 0, 9, 4, 6, 8},
									 new int[]{7, 1, 3, 5, 0, 9, 4, 6, 8, 2},
									 new int[]{1, 3, 5, 0, 9, 4, 6, 8, 2, 7},
									 new int[]{3, 5, 0, 9, 4, 6, 8, 2, 7, 1},
									 new int[]{5, 0, 9, 4, 6, 8, 2, 7, 1, 3}
								 };
			int[] quotient = new int[]{0, 9, 8, 7, 6, 5, 4, 3, 2, 1};

			//The operation.
			int q = 0;
			for(i = 0; i < numbers.Length; i++) 
			{
				q = lookupTable[q][numbers[i]];
			}

			int recursive = quotient[q];
			return new StringBuilder("" + recursive).ToString();
		}
	}
}
