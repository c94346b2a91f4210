/*
 * Row class tied to TzTable.TemplateSettings by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.TemplateSettings)]
    public class TzTemplateSettingsDataRow : TzDataRow
    {
        public TzTemplateSettingsDataRow() { }        
    }
}
