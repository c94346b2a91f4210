/*
 * Row class for TzTable.Template; ToString returns the trimmed code field value.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.Template)]
    public class TzTemplateDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzTemplateFilter.code].StringTrimValue;
        }

        public TzTemplateDataRow() { }
    }
}
