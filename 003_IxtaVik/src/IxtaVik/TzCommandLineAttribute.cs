/*
 * Maps command-line switches onto enum members that carry TzCommandLineAttribute names. A switch
 * matches a member when it equals a dash followed by one of the member's names. Value arguments of
 * the form -name = "value" are found by a regular expression over the raw command line. The names
 * are looked up through reflection on the enum field that has the member's name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace IxtaVik
{
	public class TzCommandLineAttribute : Attribute
	{
		/// <summary>
		/// Names are given without the leading dash; one member may accept several, e.g. both a
		/// long and a short form.
		/// </summary>
		public readonly string[] CommandArgs;
		public readonly bool IsValueArg;

		public TzCommandLineAttribute(string[] commandArgs)
		{
			this.CommandArgs = commandArgs;
		}

		public TzCommandLineAttribute(string[] commandArgs, bool isValueArg)
		{
			this.CommandArgs = commandArgs;
			this.IsValueArg = isValueArg;
		}
	}

	public class TzCommandLineManager
	{
		public const string commandParamMask = "-[arg]";
		public const string commandArgString = "[arg]";

		public static Enum[] GetCommandEnum(Type availableEnum)
		{
			return GetCommandEnum(availableEnum, Environment.GetCommandLineArgs());
		}

		/// <summary>
		/// Returns one entry per matching argument in argument order, so a repeated switch appears
		/// twice; arguments that match no member are skipped.
		/// </summary>
		public static Enum[] GetCommandEnum(Type availableEnum, string[] strings)
		{
			List<Enum> result = new List<Enum>();
			foreach (string s in strings)
			{
				Enum enumAttr = FindEnumAttribute(availableEnum, s);
				if (enumAttr != null)
				{
					result.Add(enumAttr);
				}
			}
			return result.ToArray();
		}

		public static bool IsCommandEnumPresent(Enum availableEnum)
		{
			string[] strings = Environment.GetCommandLineArgs();
			foreach (string s in strings)
			{
				Enum enumAttr = FindEnumAttribute(availableEnum.GetType(), s);
				if (enumAttr != null && enumAttr.Equals(availableEnum))
				{
					return true;
				}
			}
			return false;
		}

		public static Enum GetAnyCommandEnum(Type availableEnum)
		{
			Enum[] arr = GetCommandEnum(availableEnum, Environment.GetCommandLineArgs());
			if (arr.Length > 0)
			{
				return arr[0];
			}
			return null;
		}

		private static Enum FindEnumAttribute(Type availableEnum, string param)
		{
			foreach (Enum _enum in Enum.GetValues(availableEnum))
			{
				string[] enumArgs = GetEnumArg(_enum);
				foreach (string s in enumArgs)
				{
					// With the name "debug" the mask becomes "-debug"; both sides are trimmed, so
					// " -debug " matches but "/debug" or "-debug=1" does not.
					if (commandParamMask.Replace(commandArgString, s.Trim()) == param.Trim())
					{
						return _enum;
					}
				}
			}
			return null;
		}

		public static string[] GetEnumArg(Enum enumField)
		{
			TzCommandLineAttribute cmdAttr = GetAttribute(enumField, typeof(TzCommandLineAttribute)) as TzCommandLineAttribute;
			if (cmdAttr != null)
			{
				return cmdAttr.CommandArgs;
			}
			return new string[] { };
		}

		public static string GetArgValue(Enum valueArgEnum)
		{
			return GetArgValue(valueArgEnum, Environment.CommandLine);
		}

		public static string GetArgValue(Enum valueArgEnum, string commanLine)
		{
			// Matches -name = "value" with optional spaces around the equals sign. The name is
			// word characters only, and the value runs up to the next double quote, so it cannot
			// contain one. For -mode="fast" the groups are mode and fast.
			string pattern = @"\s*-(?<argName>[\w]+)\s*=\s*\""(?<value>[^""]*)\""\s*";
			Regex r = new Regex(pattern);
			MatchCollection mc = r.Matches(commanLine);
			foreach (Match m in mc)
			{
				Enum enumAttr = GetValueEnum(valueArgEnum, m.Groups["argName"].Value);
				if (enumAttr != null && enumAttr.Equals(valueArgEnum))
				{
					return m.Groups["value"].Value;
				}
			}
			// Null when no matching value argument is present, including when the switch is given
			// without a quoted value.
			return null;
		}

		private static Enum GetValueEnum(Enum _enum, string argName)
		{
			foreach (Enum itm in Enum.GetValues(_enum.GetType()))
			{
				string[] enumArgs = GetEnumArg(itm);
				foreach (string s in enumArgs)
				{
					if (s == argName.Trim())
					{
						return itm;
					}
				}
			}
			return null;
		}

		private static Attribute GetAttribute(Enum enumField, Type attributType)
		{
			MemberInfo memberInfo = enumField.GetType().GetField(enumField.ToString());
			if (Attribute.IsDefined(memberInfo, attributType))
			{
				return Attribute.GetCustomAttribute(memberInfo, attributType);
			}
			return null;
		}
	}
}
