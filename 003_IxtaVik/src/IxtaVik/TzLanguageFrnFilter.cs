/*
 * Adds two language columns, each a TzField tied to a TzCriteriaFilter value; isDefault is the one
 * TzLanguageDataView shows through its own isDefault member.
 */
namespace IxtaVik
{
    /// <summary>
    /// Список внешних полей таблицы language
    /// </summary>
    [TzSetupTable(TzTable.Language,true)]
    public enum TzLanguageFrnFilter
    {
         [TzField("defLanguageFID",TzFieldType.Integer1m,TzCriteriaFilter.defLanguageFID)]        
         defLanguageFID,

         [TzField("isDefault",TzFieldType.False, TzCriteriaFilter.isDefaultLanguage)]
         isDefault,
    }    
}
