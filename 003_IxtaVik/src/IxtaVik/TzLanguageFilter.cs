/*
 * Declares the four fields of the Language table, bound to TzTable.Language: the identifier, the
 * client link, the code and the name. clientFID and code carry TzCoincedenceField.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Перечислиение полей таблицы Language
    /// 
    /// </summary>
    [ TzSetupTable ( TzTable.Language ) ]
    public enum TzLanguageFilter
    {
        [ TzField ( "languageID" , TzFieldType.Integer1m ) ]
        [ TzDescription ( "Language unique identifier" , TzRequieredState.requiered ) ]
        languageID,
        
        [ TzDescription ( "Link to Client" , TzRequieredState.requiered ) ]
        [ TzCoincedenceField ]
        [ TzField ( "clientFID" , TzFieldType.Integer1m ) ]
        [ TzJoin ( TzClientFilter.clientID ) ]
        clientFID,

        /// <summary>
        /// The two numbers after TzFieldType.String are 1 and 3 for code and 1 and 35 for name,
        /// while the invoice string fields use 0 and 64.
        /// </summary>
        [ TzDescription ( "Language code" , TzRequieredState.requiered ) ]
        [ TzCoincedenceField ]
        [ TzLocalization ( 7000 , "code" ) ]
        [ TzField ( "code" , TzFieldType.String , 1 , 3 ) ]
        code,    
   
        [ TzField ( "name" , TzFieldType.String , 1 , 35 ) ]
        [ TzDescription ( "Language name" , TzRequieredState.requiered ) ]
        name,
    }
}
