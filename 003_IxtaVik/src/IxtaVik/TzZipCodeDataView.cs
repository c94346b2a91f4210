/*
 * Lists the columns of a zip code data view, each mapped by TzItem to a TzZipCodeFilter column.
 */
namespace IxtaVik
{
    #region zip code data view description

    /// <summary>
    /// Contains containst for column names of zip code data view
    /// </summary>
    public enum TzZipCodeDataView
    {
        /// <summary>
        /// zipcodeID passes only true to TzSelectField, while zip, city and country add positions
        /// 0, 1 and 2.
        /// </summary>
        [TzSelectField(true), TzItem(TzZipCodeFilter.zipcodeID)]
        zipcodeID = 0, 

        [TzSelectField(true, 0), 
        TzTextCriteria(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzZipCodeFilter.zip)]
        zip = 1,

        [TzSelectField(true, 1),
        TzTextCriteria(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzZipCodeFilter.city)]
        city = 2,

        /// <summary>
        /// country uses TzCriteriaField, while zip and city use TzTextCriteria.
        /// </summary>
        [TzSelectField(true, 2), 
        TzCriteriaField(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzZipCodeFilter.country)]
        country = 3
    }
    #endregion
}
