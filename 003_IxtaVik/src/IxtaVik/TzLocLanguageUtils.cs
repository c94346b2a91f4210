/*
 * Keeps two static Hashtables that the static constructor fills once with the same three
 * language-name pairs, one keyed by the name and one by its localized form. GetLocName and GetName
 * look up opposite directions, and an unknown key returns null.
 */
using System.Collections;

namespace IxtaVik
{
	public static class TzLocLanguageUtils
	{
		private static Hashtable hashStrLoc;
		private static Hashtable hashLocStr;

		static TzLocLanguageUtils()
		{
			hashStrLoc = new Hashtable();
			hashLocStr = new Hashtable();

			string str = "English";
			string loc = "English";
			hashStrLoc.Add(str, loc);
			hashLocStr.Add(loc, str);

			str = "FrenchCH";
			loc = "FrançaisCH";
			hashStrLoc.Add(str, loc);
			hashLocStr.Add(loc, str);

			str = "GermanCH";
			loc = "DeutschCH";
			hashStrLoc.Add(str, loc);
			hashLocStr.Add(loc, str);
		} 

		public static string GetName(string locName)
		{
			return (string)hashLocStr[locName];
		}
		
		public static string GetLocName(string name)
		{
			return (string)hashStrLoc[name];
		}
	}
}
