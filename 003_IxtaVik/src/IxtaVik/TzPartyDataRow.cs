/*
 * Row class for TzTable.Party, constructible empty, from a DataRow or from a TzDataRow; ToString
 * returns the trimmed name.
 */
using System.Data;

namespace IxtaVik
{
    [TzTableName(TzTable.Party)]
    public class TzPartyDataRow : TzDataRow
    {
        public TzPartyDataRow() { }
        public TzPartyDataRow(DataRow dr) : base(dr) { }
        public TzPartyDataRow(TzDataRow dr) : base(dr) { }

        public override string ToString()
        {
            return this[TzPartyFilter.name].StringTrimValue;
        }
 
    }
}
