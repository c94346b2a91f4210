/*
 * Attribute that pairs a localization string ID with a text; the only constructor assigns both.
 */
using System;

namespace IxtaVik
{
    public class TzLocalizationAttribute : Attribute
    {
        public readonly int LocalizationID;
        public readonly string Text = string.Empty;
		public TzLocalizationAttribute(int stringID, string text)
		{
			LocalizationID = stringID;
            Text = text;
        }
    }
}
