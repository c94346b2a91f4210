/*
 * Row class for TzTable.UserGroup, also buildable from a DataRow; ToString returns the trimmed
 * name field.
 */
using System.Data;

namespace IxtaVik
{
    [TzTableName(TzTable.UserGroup)]
    public class TzUserGroupDataRow : TzDataRow
    {
        public TzUserGroupDataRow() { }
        public TzUserGroupDataRow(DataRow dr) : base(dr) { }

        public override string ToString()
        {
            return this[TzUserGroupFilter.name].StringTrimValue;
        }
    }
}
