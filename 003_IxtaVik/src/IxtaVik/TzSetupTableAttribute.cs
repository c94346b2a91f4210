/*
 * Attribute that links to a setup table enum and fetches that table's settings attribute once at
 * construction, so TableName reads the stored settings' Name.
 */
using System;

namespace IxtaVik
{
    public class TzSetupTableAttribute : Attribute
    {
        public readonly Enum Table;
        public readonly TzTableSettingsAttribute TableSettingsAttribute;
        public readonly bool isForeign;

        /// <summary>
        /// isForeign stays false unless the two-argument form sets it.
        /// </summary>
        public TzSetupTableAttribute(Object tableEnum) 
        {
            Table = (Enum)tableEnum;
            // The lookup runs when the attribute is instantiated; a null result makes TableName
            // throw on read.
            TableSettingsAttribute = TzAttributProvider.GetTableSettingsAttribute(Table);
            isForeign = false;            
        }

        public TzSetupTableAttribute(Object tableEnum, bool isForeign)
        {
            Table = (Enum)tableEnum;
            TableSettingsAttribute = TzAttributProvider.GetTableSettingsAttribute(Table);
            this.isForeign = isForeign;
        }

        public string TableName
        {
            get
            {
                return TableSettingsAttribute.Name;
            }
        }    
    }
}
