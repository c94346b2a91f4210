/*
 * Attribute pairing a localization string ID with a fallback name; Name asks
 * TzLocalization.CreateText for the text on every read.
 */
using System;

namespace IxtaVik
{
    public class TzAliasLocName : Attribute
    {
        public readonly int StringID;
        public readonly string DefaultName;

        public string Name
        {
            get
            {
                return TzLocalization.CreateText(StringID, DefaultName);
            }
        }

        public TzAliasLocName(int stringID, string defaultName)
        {
            StringID = stringID;
            DefaultName = defaultName;
        }
    }
}
