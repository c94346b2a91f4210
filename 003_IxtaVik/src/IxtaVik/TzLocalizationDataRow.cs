/*
 * Row class tied to TzTable.Localization by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.Localization)]
    public class TzLocalizationDataRow : TzDataRow
    {
        public TzLocalizationDataRow()
        {
        }
    }
}
