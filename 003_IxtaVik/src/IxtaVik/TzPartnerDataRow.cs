/*
 * Row class for TzTable.Partner, constructible empty, from a DataRow or from a TzDataRow; ToString
 * returns the trimmed name.
 */
using System.Data;

namespace IxtaVik
{
	[TzTableName(TzTable.Partner)]
	public class TzPartnerDataRow: TzDataRow
	{
		public TzPartnerDataRow(){}
        public TzPartnerDataRow(DataRow dr): base(dr){}
        public TzPartnerDataRow(TzDataRow dr): base(dr){}

        public override string ToString()
        {
            return this[TzPartnerFilter.name].StringTrimValue;
        }
	}
}
