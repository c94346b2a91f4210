/*
 * Row class for TzTable.UserAccount, also buildable from a DataRow; ToString returns the login
 * field untrimmed.
 */
using System.Data;

namespace IxtaVik
{
    [TzTableName(TzTable.UserAccount)]
    public class TzUserAccountDataRow : TzDataRow
    {
        public TzUserAccountDataRow() { }
        public TzUserAccountDataRow(DataRow dr) : base(dr) { }

        public override string ToString()
        {
            return this[TzUserAccountFilter.login].StringValue;
        }
    }
}
