/*
 * Describes the fields of the AccountArea setup table as enum members. Each member carries its
 * column name, field type and a description with a required state, and three of the four are
 * marked as coincidence fields.
 */
using System;

namespace IxtaVik
{
    [TzSetupTable(TzTable.AccountArea)]
    public enum TzAccountAreaFilter
    {
        [TzField("accAreaID", TzFieldType.Integer1m), TzDescription("Account Area unique identifier", TzRequieredState.requiered)]
        accAreaID = 0,
        /// <summary>
        /// Joined to TzClientFilter.clientID, linking each account area row to a client.
        /// </summary>
        [TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID), TzCoincedenceField, TzDescription("Link to client", TzRequieredState.requiered)]        
        clientFID,
        [TzField("name", TzFieldType.String, 1, 30), TzCoincedenceField, TzDescription("Name of Account Area", TzRequieredState.requiered)] 
        name,
        /// <summary>
        /// Typed TzFieldType.False; per its description, 1 means balance and 0 means nominal.
        /// </summary>
        [TzField("balanceOrNominal", TzFieldType.False), TzCoincedenceField,TzValidationRedirectField(true), TzDescription("Shows Account Area is balance (true = 1) or nominal (false = 0)", TzRequieredState.requiered)]
        balanceOrNominal
    }
}
