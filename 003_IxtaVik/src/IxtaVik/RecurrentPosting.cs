/*
 * Wraps one stored recurrent-posting row so a recurrent transaction can read its side, amounts and
 * account, and can turn it into an ordinary posting row. The constructor copies the given row in.
 * GetPostingDataRow exports the values to a one-row DataTable and renames that table to the
 * posting table. It then imports that row into a new posting row by column name, so only fields
 * whose names also exist in the posting table carry over.
 */
using IxtaVik;


namespace IxtaVik
{
    //==========================================================
    [TzTableName(TzTable.RecurrentPosting)]
    public class TzRecurrentPostingDataRow : TzDataRow
    {
        public TzRecurrentPostingDataRow()
        {

        }
    }
}

namespace IxtaVik
{
    //==========================================================
    class TzRecurrentPosting : TzRecurrentPostingDataRow
    {
        //======================================================
        public TzRecurrentPosting(TzDataRow drPosting)
        {
            // Import(TzDataRow) clones the source value array by position, so the given row must
            // have this table's column layout.
            this.Import(drPosting);
        }


        //======================================================
        public bool IsDebit
        {
            get { return this[TzRecurrentPostingFilter.isDebit].BooleanValue; }
        }
        public decimal Amount
        {
            get { return this[TzRecurrentPostingFilter.amount].DecimalValue; }
        }
        public decimal FCAmount
        {
            get { return this[TzRecurrentPostingFilter.fcAmount].DecimalValue; }
        }
        public int AccountFID
        {
            get { return this[TzRecurrentPostingFilter.accountFID].IntValue; }
        }


        //======================================================
        public TzDataRow GetPostingDataRow()
        {
            TzDataRow drPosting = new TzDataRow(TzTable.Posting);

            // ExportToDataTable always produces exactly one row, which is why Rows[0] below is
            // safe to read.
            System.Data.DataTable datatable = this.ExportToDataTable();
            datatable.TableName = TzTableProvider.Instance.GetTableName(TzTable.Posting);

            // Import(DataRow) copies by column name and skips DBNull cells, so fields the posting
            // table lacks are dropped and nulls leave the new row's values unset.
            drPosting.Import(datatable.Rows[0]);

            return drPosting;
        }
    }
}
