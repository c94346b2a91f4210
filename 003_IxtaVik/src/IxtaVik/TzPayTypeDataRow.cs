/*
 * Row class for TzTable.PayType; ToString returns locName from TzPayTypeFrnFilter, untrimmed.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.PayType)]
	public class TzPayTypeDataRow: TzDataRow
	{
        public override string ToString()
        {
            return this[TzPayTypeFrnFilter.locName].StringValue;
        }

        public TzPayTypeDataRow() { }
	}
}
