/*
 * Describes the select-field table's columns, each member holding its column name and field type;
 * the values 0 to 8 follow declaration order.
 */
using System;

namespace IxtaVik
{
    [TzSetupTable(TzTable.SelectField)]
    public enum TzSelectFieldFilter
    {
        [TzField("selectFieldID", TzFieldType.Guid)]                selectFieldID = 0,
        [TzField("dataViewEnumFID", TzFieldType.Integer1m)]         dataViewEnumFID = 1,
        /// <summary>
        /// Only userFID and clientFID name a join target, the user account and client keys; itemFID
        /// and dataViewFID carry none.
        /// </summary>
        [TzField("userFID", TzFieldType.Integer1m)]                 [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Auto)] userFID = 2,
        [TzField("clientFID", TzFieldType.Integer1m)]               [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)] clientFID = 3,
        [TzField("itemFID", TzFieldType.Integer1m)]                 itemFID = 4,
        [TzField("isVisible", TzFieldType.True)]                    isVisible = 5,
        [TzField("fieldOrder", TzFieldType.Integer1m)]              fieldOrder = 6,
        [TzField("columnWidth", TzFieldType.Integer1m)]             columnWidth = 7,
        [TzField("dataViewFID", TzFieldType.Guid)]                  dataViewFID = 8,
    };
}
