/*
 * Exposes the amount columns of a single data row to scripts as the Amount function, which sums
 * the numbered columns it is given. It also offers the numbers 1 to 12 as macro variables.
 */
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// This class wraps COA_AMOUNT field as symbole.
    /// Amount[ 1, 2, 3, ... 12 ] == COA_AMOUNT(1)+ COA_AMOUNT(2) + .... + COA_AMOUNT(12) =  amount(1)+amount(2)+ ... + amount(12)
    /// </summary>
    public class TzCOAAmountReport : IMacrosObject
    {
        public DataRow ReportRow;
        public TzCOAAmountReport()
        {
        }

        [ScriptMethod("Amount","Am","C")]
        public decimal Amount(params int[] numbers)
        {
            decimal res = 0;
            foreach (int n in numbers)
            {
                // Each number n reads the column "amount" + n, so Amount(1, 3) adds amount1 and
                // amount3. A missing column or a DBNull cell throws, and a call with no arguments
                // returns 0.
                res += (decimal)(ReportRow["amount" + n]);
            }
            return res;
        }

        #region IMacrosObject Members

        public List<object> GetMacrosVariables()
        {
            List<object> res = new List<object>();
            // These are the suffixes Amount appends to "amount".
            for (int i = 1; i <= 12; i++)
            {
                res.Add(i);
            }
            return res;
        }

        #endregion
    }

}
