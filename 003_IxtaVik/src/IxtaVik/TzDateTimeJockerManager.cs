using System;
using System.Collections.Generic;
#if	FRAMEWORK2
using System.Linq;
#endif
using System.Text.RegularExpressions;

namespace IxtaVik
{
	/// <summary>
	/// TzDateTimeJockerManager は DateTime型式の値を生成する JockerString を解釈する機能を
	/// 提供します.
	///
	///
	/// JockerString: 書式
	///
	///	[Day / Month / Year]の順番で表現します。区切り文字はスラッシュまたはピリオドです。
	///
	///		dd/MM/yyyy --> 01/01/2007
	///
	///	"<" は期首の値、">" は期末の値を表します。
	///
	///	範囲指定は '-' で区切ります。
	///		01/04/2007-31/03/2008
	///
	/// </summary>
	public partial class TzDateTimeJockerManager
	{
		DateTime					m_beginFYDate;
		DateTime					m_endFYDate;

		string						m_jockerString;
		DateTime					m_jockerDate;

		#region For JockerString
		public static readonly char[]					jockerSplitters = new char[]{'.', '/'};
		public static readonly string					jockerOperations = "+-";
		public static readonly string					rangeSeparator = "-";
		public static readonly string					jockerBeginFY = "<";			// ジョーカー...期首の強制指定
		public static readonly string					jockerEndFY = ">";				// ジョーカー...期末の強制指定

		// 都合上 年月日の順ではなく別途定義をおこなう
		public static readonly JockerDateEnum[]			jockerDateOrder = new JockerDateEnum[]
		{
			JockerDateEnum.DAY,
			JockerDateEnum.MONTH,
			JockerDateEnum.YEAR,
		};

		public static readonly string					jockerNumber;
		public static readonly string					jockerStrongNumber;
		public static readonly string					jockerDateSepparators;
		public static readonly string					jockerDate;
		public static readonly string					jockerStrongDate;
		public static readonly string					jockerSingleDate;
		public static readonly string					jockerDateFrom;
		public static readonly string					jockerDateUntil;
		public static readonly string					jockerDateRange;
		public static readonly string					jockerStrongDateRange;

		public enum JockerDateEnum
		{
			YEAR	= 1,
			MONTH	= 2,
			DAY		= 3,
		}

		#endregion

		/// <summary>
		/// 期首と期末の日付をつかってJockerManagerを初期化する
		/// </summary>
		/// <param name="dateBeginFY"></param>
		/// <param name="dateEndFY"></param>
		public TzDateTimeJockerManager(DateTime dateBeginFY, DateTime dateEndFY)
		{
			m_beginFYDate	= dateBeginFY;
			m_endFYDate		= dateEndFY;
		}

		public DateTime			BeginFYDate
		{
			get{return m_beginFYDate;}
			set{m_beginFYDate = value;}
		}

		public DateTime			EndFYDate
		{
			get{return m_endFYDate;}
			set{ m_endFYDate = value;}
		}

		static TzDateTimeJockerManager()
		{
			jockerNumber		= "((([0-9]|(["+ jockerBeginFY+jockerEndFY +"]?))*["+ jockerOperations +"][0-9]+)|([0-9]+)|(["+ jockerBeginFY + jockerEndFY +"]?))";
			jockerStrongNumber	= @"((([0-9]|(["+ jockerBeginFY + jockerEndFY +@"]?))*))";

			jockerDateSepparators = @"[" + new string(jockerSplitters).Replace(".", @"\.") + "]";
			jockerDate = jockerNumber + jockerDateSepparators + jockerNumber + jockerDateSepparators + jockerNumber;
			jockerStrongDate = jockerStrongNumber + jockerDateSepparators + jockerStrongNumber + jockerDateSepparators + jockerStrongNumber;
			jockerSingleDate = "(?<singleDate>" + jockerDate + ")";
			jockerDateFrom = @"(?<dateFrom>(((>)|(>=))"+ jockerDate + @")|(" + jockerDate + @"((<=)|(<)|(=<))))";
			jockerDateUntil = @"(?<dateUntil>(((<)|(<=))" + jockerDate + @")|(" + jockerDate + @"((>=)|(>)|(=>))))";
			jockerDateRange = @"(?<dateRange>" + jockerDate + rangeSeparator + jockerDate + ")";
			jockerStrongDateRange = @"(?<dateRange>" + jockerStrongDate + rangeSeparator + jockerStrongDate + ")";
		}

		/// <summary>
		/// JockerString を DateTime型式の日付に変換する
		///
		/// </summary>
		/// <param name="jockerString"></param>
		/// <param name="retDate"></param>
		/// <returns></returns>
		public bool GetDate(string jockerString, out DateTime retDate)
		{
			bool					retValue = true;

			m_jockerString = jockerString.Trim();

			retDate = DateTime.Now;

			string[] strValues = m_jockerString.Split(jockerSplitters);

			// 数字の数が 3でない場合は エラー
			if( strValues.Length != jockerDateOrder.Length )
			{
				return false;
			}
			string strYear;
			string strMonth;
			string strDay;
			GetDateValues(strValues, out strYear, out strMonth, out strDay);

			int valueOfYear, valueOfMonth, valueOfDay;
			bool isErrYear, isErrMonth, isErrDay;

			valueOfYear		= this.ParseValue(strYear,	JockerDateEnum.YEAR,	out isErrYear);
			valueOfMonth	= this.ParseValue(strMonth,	JockerDateEnum.MONTH,	out isErrMonth);
			valueOfDay		= this.ParseValue(strDay,	JockerDateEnum.DAY,		out isErrDay);

			bool isErrValidateDate;
			try
			{
				isErrValidateDate = GetValidatedDate(valueOfYear, valueOfMonth, valueOfDay, ref m_jockerDate);
			}
			catch
			{
				isErrValidateDate = true;
				m_jockerDate = DateTime.Now;
			}

			retDate = m_jockerDate;

			retValue = !(isErrYear || isErrMonth || isErrDay || isErrValidateDate);

			return retValue;
		}

		public bool			GetDateRange(string jockerString, out string[] retJockerStrings, out DateTime[] retDates)
		{
			retDates = new DateTime[3];
			retJockerStrings = new string[3];
			string				from, until, range;

			bool				isOk;

			isOk = GetDateStrings(jockerString, out from, out until, out range );

			int					i;
			for(i = 0; i < 3; i++)
			{
				retDates[i] = DateTime.MinValue;
				retJockerStrings[i] = null;
			}

			if(isOk)
			{
				DateTime		retDate;

				if(from != string.Empty)
				{
					isOk = this.GetDate(from, out retDate);
					retDates[0] = retDate;
					retJockerStrings[0] = from;
				}

				if(isOk && until != string.Empty)
				{
					isOk = this.GetDate(until, out retDate);
					retDates[1] = retDate;
					retJockerStrings[1] = until;
				}

				if(isOk && range != string.Empty)
				{
					isOk = this.GetDate(range, out retDate);
					retDates[2] = retDate;
					retJockerStrings[2] = range;
				}
			}

			return isOk;
		}


		public static string				GetDate(string inputString, bool single)
		{
			string[]			retArray = GetDates(inputString, single);
			if(retArray.Length > 0)
				return retArray[0];
			return string.Empty;
		}


		/// <summary>
		/// 文字列から日付の範囲指定の sub文字列を返却する
		/// </summary>
		/// <param name="inputString"></param>
		/// <param name="single"></param>
		/// <returns></returns>
		public static string[]				GetDates(string inputString, bool single)
		{
			return GetDates(inputString, single, false);
		}


		/// <summary>
		/// 文字列から日付の範囲指定の sub文字列を返却する
		/// </summary>
		/// <param name="inputString"></param>
		/// <param name="single"></param>
		/// <param name="strongDate"></param>
		/// <returns></returns>
		public static string[]				GetDates(string inputString, bool single, bool strongDate)
		{
			string						cleanString	= inputString.Replace(" ", string.Empty);
			Regex						regex;
			MatchCollection				matches;
			List<string>				okValues = new List<string>();

			regex = new Regex(strongDate ? jockerStrongDate : jockerDate);
			matches = regex.Matches(cleanString);

			foreach(Match match in matches)
			{
				if(match.Success)
				{
					if(!single || match.Value == cleanString)	// 文字列先頭から最後まで
					{
						okValues.Add(match.Value);
					}
				}
			}

			return okValues.ToArray();
		}

		public static bool					ValuateDateKind(string inputString, string patternString)
		{
			string						cleanString	= inputString.Replace(" ", string.Empty);

			Regex						regex		= new Regex(patternString);
			Match						match		= regex.Match(cleanString);

			return match.Success && cleanString == match.Value;
		}

		public static bool					GetDateStrings(string inputString, out string SingleDate, out string DateFrom, out string DateUntil )
		{
			SingleDate = string.Empty;
			DateFrom = string.Empty;
			DateUntil = string.Empty;

			try
			{
				if( ValuateDateKind(inputString, jockerSingleDate))
				{
					SingleDate = GetDate(inputString, true);
				}
				else if( ValuateDateKind(inputString, jockerDateFrom))
				{
					DateFrom = GetDate(inputString, false);
				}
				else if( ValuateDateKind(inputString, jockerDateUntil))
				{
					DateUntil = GetDate(inputString, false);
				}
				else if( ValuateDateKind(inputString, jockerStrongDateRange))
				{
					string[] dates = GetDates(inputString, false, true);
					DateFrom = dates[0];
					DateUntil = dates[1];
				}
				else if( ValuateDateKind(inputString, jockerDateRange))
				{
					string[] dates = GetDates(inputString, false);
					DateFrom = dates[0];
					DateUntil = dates[1];
				}


			}
			catch
			{

			}

			return SingleDate != string.Empty || DateFrom != string.Empty || DateUntil != string.Empty ;
		}


		/// <summary>
		/// DateTimeを JockerString に変換する
		/// </summary>
		/// <param name="jockerDate"></param>
		/// <returns></returns>
		public string			GetString(DateTime jockerDate)
		{
			return GetStringCore(jockerDate);
		}

		public static string			GetStringCore(DateTime jockerDate)
		{
			string				retValue = string.Empty;
			int					count = 0;
			foreach(JockerDateEnum date in jockerDateOrder)
			{
				switch(date)
				{
					case JockerDateEnum.YEAR:
						retValue += jockerDate.Year.ToString();
						break;

					case JockerDateEnum.MONTH:
						retValue += jockerDate.Month.ToString();
						break;

					case JockerDateEnum.DAY:
						retValue += jockerDate.Day.ToString();
						break;
				}

				count++;

				if( count != jockerDateOrder.Length )
				{
					retValue += jockerSplitters[0].ToString();
				}
			}

			return retValue;
		}

		#region PrivateMethods

		private void GetDateValues(string[] strValues, out string strYear, out string strMoth, out string strDay)
		{
			strYear = string.Empty;
			strMoth = string.Empty;
			strDay = string.Empty;

			int					count = 0;
			foreach(JockerDateEnum jd in jockerDateOrder)
			{
				switch(jd)
				{
					case JockerDateEnum.YEAR:
						strYear	= strValues[count];
						break;

					case JockerDateEnum.MONTH:
						strMoth	= strValues[count];
						break;

					case JockerDateEnum.DAY:
						strDay	= strValues[count];
						break;
				}
				count++;
			}
		}

		private int GetValueAmount(string strValue, JockerDateEnum jockerDate, int valueIndex, out bool isErr)
		{
			strValue	= strValue.Replace(" ", "");

			DateTime			fyDate = DateTime.Now;
			isErr		= false;

			int					retValue;
			
			if(strValue == jockerBeginFY)
			{
				fyDate = m_beginFYDate;
			}
			else if(strValue == jockerEndFY)
			{
				fyDate = m_endFYDate;
			}
			else if(strValue != string.Empty)
			{
				try
				{
					// 年度表現の場合で、年度値が２桁の場合
					if(jockerDate == JockerDateEnum.YEAR && valueIndex == 0)
					{
						string			yearStr = DateTime.Now.Year.ToString();

						// YY(.MM.DD)だった場合
						if(strValue.Length < yearStr.Length)
						{
							string			ans = yearStr.Substring(0, yearStr.Length - strValue.Length);

							strValue = ans + strValue;
						}
					}

					retValue = int.Parse(strValue);
					return retValue;
				}
				catch
				{
					isErr = true;
					return 0;
				}
			}

			retValue = 0;
			switch(jockerDate)
			{
				case JockerDateEnum.YEAR:
					retValue = fyDate.Year;
					break;

				case JockerDateEnum.MONTH:
					retValue = fyDate.Month;
					break;

				case JockerDateEnum.DAY:
					retValue = fyDate.Day;
					break;
			}

			return retValue;
		}



	    /// <summary>
		/// 日付の値として成立しない可能性のある値を適切に修正する
		///
		///			年度　負数	空白値			今年
		///			月	  > 12				12
		///			月	  負数	 空白値		今月
		///
		///			日	  月日と一致せず	月日の最終日
		///			日	  空白値			当日
		///
		///		2007/4/31
		/// </summary>
		/// <param name="yearValue"></param>
		/// <param name="monthValue"></param>
		/// <param name="dayValue"></param>
		/// <param name="retDate"></param>
		/// <returns>値に欠け、または年月日が一致しない所がある場合は true (補正が入った場合は true になります)</returns>
		private bool GetValidatedDate(int yearValue, int monthValue, int dayValue, ref DateTime retDate)
		{
			bool				retValue	= false;

			// 年に負数を与えた場合は 今年を表示する
			if(yearValue <= 0)
			{
				retValue = true;
				DateTime			now = DateTime.Today;
				yearValue = now.Year;
			}

			// 12月以降nカ月目はn月目を修正する
			if(monthValue > 12)
			{
				retValue = true;
				monthValue	= 12;
			}

			if(monthValue <= 0)
			{
				retValue = true;
				DateTime			now = DateTime.Today;
				monthValue	= now.Month;
			}

			// 日に0以下を示した場合は 本日の日付を表示する
			if(dayValue <= 0)
			{
				retValue = true;
				dayValue = DateTime.Today.Day;
			}

			// 月に許可される日数と値の大小を比較, 月内に存在しない場合は
			// 月の最終日を表示する
			if(DateTime.DaysInMonth(yearValue, monthValue) < dayValue)
			{
				retValue = dayValue > 31;
				dayValue = DateTime.DaysInMonth(yearValue, monthValue);
			}

			retDate = new DateTime(yearValue, monthValue, dayValue);

			return retValue;
		}

		private bool ParseProblemValue(string problemValue, out string firstValue, out string secondValue)
		{
			bool				retValue	= false;

			firstValue	= string.Empty;
			secondValue	= string.Empty;


			string[]			tokens = problemValue.Replace(" ", string.Empty).Split(rangeSeparator.ToCharArray());

			int					count = 0;
			string				sep = rangeSeparator;

			// ランダムな -値　としてしか評価できないケース
			// 2007/5/1-2007/5/31 ’-’ の数が 5(6) 個　ある　(2007-5-1-2-31でもいい)
			if(tokens.Length == 2)
			{
				retValue		= true;
				firstValue		= tokens[0];
				secondValue		= tokens[1];
			}
			else
			{
				foreach(string token in tokens)
				{
					retValue	= true;
					if(count == tokens.Length/2 || count == tokens.Length-1)
					{
						sep = string.Empty;
					}
					else
					{
						sep = rangeSeparator;
					}

					if(count <= tokens.Length / 2)
					{
						firstValue	= firstValue + token + sep;
					}
					else
					{
						secondValue	= secondValue + token + sep;
					}

					count++;
				}
			}

			return retValue;
		}

		#endregion
	}
}
