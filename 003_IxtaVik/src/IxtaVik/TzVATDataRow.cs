/*
 * Row class for TzTable.VAT; ToString returns the code field's StringValue.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.VAT)]
	public class TzVATDataRow: TzDataRow
	{
        public override string ToString()
        {
            return this[TzVATFilter.code].StringValue;
        }

        public TzVATDataRow() { }
	}
}
