/*
 * Row class for TzTable.Posting, constructible empty, from a DataRow or from a TzDataRow.
 */
using System.Data;

namespace IxtaVik
{
    [TzTableName(TzTable.Posting)]
    public class TzPostingDataRow : TzDataRow
    {
        public TzPostingDataRow() { }
        public TzPostingDataRow(DataRow dr) : base(dr) { }
        public TzPostingDataRow(TzDataRow dr) : base(dr) { }
    }
}
