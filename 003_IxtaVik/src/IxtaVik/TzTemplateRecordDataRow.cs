/*
 * Row class tied to TzTable.TemplateRecord by TzTableName; only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.TemplateRecord)]
	public class TzTemplateRecordDataRow: TzDataRow
	{
        public TzTemplateRecordDataRow() { }		
	}
}
