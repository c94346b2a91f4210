/*
 * Row class tied to TzTable.LocLanguage by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.LocLanguage)]
	public class TzLocLanguageDataRow: TzDataRow
	{
		public TzLocLanguageDataRow(){}
	}
}
