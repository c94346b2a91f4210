/*
 * Static helpers for formatting decimals and computing money values. Display methods render plain,
 * two-place currency and four-place rate strings, with variants that return an empty string for
 * zero. The VAT, amount, foreign-currency and rate calculations all round through CalcConvertion:
 * amounts go to 2 places or, optionally, the nearest 0.05, and rates go to 4 places. CreateText
 * expands "{x}" into newlines and "{n}" placeholders into argument values.
 */
namespace IxtaVik
{
	using System;
	using System.Text;
	using System.Data.SqlClient;
	using System.Text.RegularExpressions;    public class TzFormat
	{
		/// <summary>
		/// Decimal places used by CalcConvertion: amountTrancate for amounts, exchangeTrancate for
		/// exchange rates.
		/// </summary>
		public const int amountTrancate = 2;
		public const int exchangeTrancate = 4;

		public static string ConvertDecimalToString(Decimal num)
		{
			return num.ToString();
		}
		public static string ConvertDecimalToString(Decimal num, int precision)
		{
			// Decimal.Round defaults to banker's rounding, so 2.345 at precision 2 gives 2.34.
			return ConvertDecimalToString(Decimal.Round(num, precision));
		}
		public static string ConvertCurrencyToString(Decimal num)
		{
			try
			{
				// "N02" adds the current culture's group separators and two decimals, so 1234.5
				// gives "1,234.50" in en-US.
				return num.ToString("N02");
			}
			catch
			{
				return (new Decimal(0)).ToString("N");
			}
		}
		public static string ConvertRateToString(Decimal num)
		{
			try
			{
				return num.ToString("N04");
			}
			catch
			{
				return (new Decimal(0)).ToString("N");
			}
		}
		/// <summary>
		/// The Convert0 variants show zero as an empty string and delegate all other values to the
		/// matching formatter.
		/// </summary>
		public static string Convert0IntToString(int num)
		{
			if (num != 0)
				return num.ToString();
			else
				return "";
		}
		public static string Convert0DecimalToString(Decimal num)
		{
			if (num != 0)
				return ConvertDecimalToString(num);
			else
				return "";
		}
		public static string Convert0CurrencyToString(Decimal num)
		{
			if (num != 0)
				return ConvertCurrencyToString(num);
			else
				return "";
		}
		public static string Convert0RateToString(Decimal num)
		{
			if (num != 0)
				return ConvertRateToString(num);
			else
				return "";
		}

		/// <summary>
		/// Percentages arrive as whole numbers. Inclusive example: entered 107.70, vatPercent 7.7
		/// and vatQuote 100 give VAT 107.70 - 107.70/1.077 = 7.70 and amount 100.00.
		/// </summary>
		public static Decimal CalcVATAmount(Decimal enteredAmount, Decimal vatPercent, Decimal vatQuote, bool isInclusive, bool isVATSwissRounded, ref Decimal amount, ref Decimal vatAmount)
		{
			vatPercent = vatPercent / 100;
			vatQuote = vatQuote / 100;
			if (isInclusive)
			{
				vatAmount = CalcConvertion((enteredAmount - (enteredAmount / (1 + vatPercent))) * vatQuote, isVATSwissRounded);
				amount = enteredAmount - vatAmount;
			}
			else
			{
				amount = enteredAmount;
                // Exclusive mode keeps the entered value as the net amount. With vatQuote 100 the
                // divisor is 1, so 100 at 7.7% gives 7.70.
                vatAmount = CalcConvertion((enteredAmount / (1 + vatPercent * (1 - vatQuote))) * vatPercent * vatQuote, isVATSwissRounded);
			}
			return vatAmount;
		}
		public static Decimal CalcVATAmount(Decimal enteredAmount, Decimal vatPercent, Decimal vatQuote, bool isInclusive, ref Decimal amount, ref Decimal vatAmount)
		{
			return CalcVATAmount(enteredAmount, vatPercent, vatQuote, isInclusive, false, ref amount, ref vatAmount);
		}

		public static Decimal CalcAmount(Decimal fcAmount, Decimal rate, Decimal unit, ref Decimal amount)
		{
			return CalcAmount(fcAmount, rate, unit, false, ref amount);
		}
		public static Decimal CalcAmount(Decimal fcAmount, Decimal rate, Decimal unit, bool isKCSwissRounded)
		{
			Decimal amount = new Decimal(0);
			return CalcAmount(fcAmount, rate, unit, isKCSwissRounded, ref amount);
		}
		/// <summary>
		/// The ref amount receives the unrounded product, while the return value is rounded. For
		/// example, fc 100, rate 1.2345 and unit 1 give 123.45.
		/// </summary>
		public static Decimal CalcAmount(Decimal fcAmount, Decimal rate, Decimal unit, bool isKCSwissRounded, ref Decimal amount)
		{
			amount = fcAmount * rate / unit;
			return CalcConvertion(amount, isKCSwissRounded);
		}
		public static Decimal CalcFCAmount(Decimal amount, Decimal rate, Decimal unit)
		{
			Decimal fcAmount = new Decimal(0);
			return CalcFCAmount(amount, rate, unit, ref fcAmount);
		}
		public static Decimal CalcFCAmount(Decimal amount, Decimal rate, Decimal unit, ref Decimal fcAmount)
		{
			// The inverse of CalcAmount, rounded as an amount to 2 places without the 0.05 step.
			fcAmount = CalcConvertion(amount * unit / rate, false);
			return fcAmount;
		}
		public static Decimal CalcRate(Decimal amount, Decimal fcAmount, Decimal unit, ref Decimal rate)
		{
			// A zero fcAmount leaves rate at its incoming value, which is then returned.
			if (fcAmount != 0)
				rate = CalcConvertion((amount * unit / fcAmount), false, false);
			return rate;
		}
		/// <summary>
		/// With swiss rounding, 1.075 becomes 21.5*... more precisely 20×1.075 = 21.5, which rounds
		/// to 22 and gives 1.10, while 1.025 gives 20.5, which rounds to 20 and gives 1.00, because
		/// of banker's rounding.
		/// </summary>
		public static Decimal CalcConvertion(Decimal amount, bool isSwissRounded, bool amountOrRate)
		{
			if (amountOrRate)
			{
				if (isSwissRounded)
					return Decimal.Round(20 * amount, 0) / 20;
			}
			return Decimal.Round(amount, amountOrRate ? amountTrancate : exchangeTrancate);
		}
		public static Decimal CalcConvertion(Decimal amount, bool isSwissRounded)
		{
			return CalcConvertion(amount, isSwissRounded, true);
		}
		public static Decimal CalcConvertion(Decimal amount)
		{
			return CalcConvertion(amount, true);
		}
		/// <summary>
		/// Compares only the calendar date and ignores time of day.
		/// </summary>
		public bool IsEqualDate(DateTime dateFirst, DateTime dateSecond)
		{
			if (dateFirst.Year == dateSecond.Year
				&& dateFirst.Month == dateSecond.Month
				&& dateFirst.Day == dateSecond.Day)
				return true;
			return false;
		}
        public static string ReplaceLine1(string text)
        {
            return Regex.Replace(text, "{x}", Environment.NewLine);
        }
        public static string ReplaceLine2(string text)
        {
            return Regex.Replace(text, Environment.NewLine, "{x}");
        }

        /// <summary>
        /// For example, "Hi {0}, {2}" with the single value "Bob" gives "Hi Bob, {2}". Placeholders
        /// beyond the supplied values are copied unchanged.
        /// </summary>
        public static string CreateText(string text, params object[] values)
        {
            text = TzFormat.ReplaceLine1(text);
            int valueLen = values.Length;
            if (valueLen == 0)
                return text;

            MatchCollection matches = Regex.Matches(text, @"{\d+}", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            int lastIndex = 0;
            int textLen = text.Length;
            StringBuilder retVal = new StringBuilder();
            int num;
            foreach (Match match in matches)
            {                
                retVal.Append(text.Substring(lastIndex , match.Index - lastIndex));
                num = -1;
                // Strips the surrounding braces to read the digit index.
                int.TryParse(match.Value.Substring(1, match.Value.Length - 2), out num);
                if (num < valueLen)
                    retVal.Append(values[num].ToString());
                else
                    retVal.Append(match.Value);
                lastIndex = match.Index + match.Length;
            }
            // Appends the text after the last placeholder, or the whole text when there is no
            // match.
            retVal.Append(text.Substring(lastIndex, textLen - lastIndex));
            return retVal.ToString();
        }

        public static string DateString(DateTime date)
        {
            // Both parts follow the current culture's short patterns.
            return date.ToShortDateString() + " / " + date.ToShortTimeString();
        }
    }
}
