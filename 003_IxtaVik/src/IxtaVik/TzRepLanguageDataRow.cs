/*
 * Row class for TzTable.RepLanguage; ToString returns the trimmed name field from
 * TzRepLanguageFilter.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.RepLanguage)]
	public class TzRepLanguageDataRow: TzDataRow
	{
        public override string ToString()
        {
            return (this[TzRepLanguageFilter.name].StringTrimValue);
        }

        public TzRepLanguageDataRow() { }
	}
}
