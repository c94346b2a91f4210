/*
 * Describes language rows for a data view. Each member points through TzItem at a TzLanguageFilter
 * or TzLanguageFrnFilter member and carries selection, order and criteria attributes.
 */
namespace IxtaVik
{
    /// <summary>
    /// Перечислиение использующееся для представления данных о Языке в DataView
    /// </summary>
    public enum TzLanguageDataView
    {
        /// <summary>
        /// The member named countryID is bound to TzLanguageFilter.languageID. Its TzSelectField
        /// has no index, while code, name and isDefault pass 0, 1 and 2.
        /// </summary>
        [ TzSelectField ( true ) ]
        [ TzItem ( TzLanguageFilter.languageID ) ]
        countryID,
        [ TzItem ( TzLanguageFilter.clientFID ) ]
        clientFID,

        [ TzSelectField ( true , 0 ) ]
        [ TzOrderField ] 
        [ TzItem ( TzLanguageFilter.code ) ]
        [ TzTextCriteria ( TzFilterDependentType.Client ) ]
        code,  
    
        [ TzSelectField ( true , 1 ) ]
        [ TzOrderField ] 
        [ TzItem ( TzLanguageFilter.name ) ]
        [ TzTextCriteria ( TzFilterDependentType.Client ) ]
        name,
        
        /// <summary>
        /// isDefault comes from TzLanguageFrnFilter and uses TzCriteriaField, whereas code and name
        /// use TzTextCriteria.
        /// </summary>
        [ TzSelectField ( true , 2 ) ]
        [ TzOrderField ] 
        [ TzItem ( TzLanguageFrnFilter.isDefault) ]
        [ TzCriteriaField ( TzFilterDependentType.Client ) ]
        isDefault
    }
}
