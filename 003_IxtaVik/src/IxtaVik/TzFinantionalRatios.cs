/*
 * Lets scripts sum the balance, average or difference columns of rows in a balance table, picking
 * each row by its code, name or name2 value. All three script methods resolve their arguments
 * through GetDataRow, and GetMacrosVariables offers every distinct non-blank code, name and name2
 * as a candidate argument.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    public class TzFinantionalRatios:IMacrosObject
    {
        private DataTable dtCOABalance;
        public TzFinantionalRatios(DataTable dtCOABalance)
        {
            this.dtCOABalance = dtCOABalance;
        }

        private DataRow GetDataRow(object fieldValue)
        {
            // Rows are looked up by code, then name, then name2, and the first match wins. The
            // value is trimmed and its single quotes are doubled so it forms a valid
            // DataTable.Select string literal; for example, A'B becomes 'A''B'.
            DataRow[] rows = dtCOABalance.Select("code = '" + fieldValue.ToString().Trim().Replace("'","''") + "'");
            if (rows.Length > 0)
            {
                return rows[0];
            }
            rows = dtCOABalance.Select("name = '" + fieldValue.ToString().Trim().Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                return rows[0];
            }

            rows = dtCOABalance.Select("name2 = '" + fieldValue.ToString().Trim().Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                return rows[0];
            }

            // A value that matches no row in any of the three columns aborts the whole script call
            // with a localized message.
            throw new Exception(TzLocalization.CreateText(510030, "Unknown COA Item: ") + fieldValue.ToString());
        }
        [ScriptMethod("Balance", "Bal")]
        public decimal Balance(params object[] codes)
        {
            decimal res = 0;
            foreach (object code in codes)
            {
                // Each argument adds its row's balance. The cast throws if the cell is DBNull or
                // is not a decimal, and a call with no arguments returns 0.
                res += (decimal)(GetDataRow(code)["balance"]);                
            }
            return res;
        }

        [ScriptMethod("Average", "Av")]
        public decimal Average(params object[] codes)
        {
            decimal res = 0;
            foreach (object code in codes)
            {
                // The average column of each listed row is summed with no further division:
                // Average(a, b) gives average(a) + average(b).
                res += (decimal)(GetDataRow(code)["average"]);
            }
            return res;
        }

        [ScriptMethod("Difference", "Diff")]
        public decimal Difference(params object[] codes)
        {
            decimal res = 0;
            foreach (object code in codes)
            {
                // Sums the difference column of each listed row, which is resolved the same way as
                // in Balance.
                res += (decimal)(GetDataRow(code)["difference"]);
            }
            return res;
        }
        #region IMacrosObject Members

        public List<object> GetMacrosVariables()
        {
            List<object> res = new List<object>();
            foreach (DataRow dr in dtCOABalance.Rows)
            {
                // Blank values are skipped, and Contains keeps duplicates out, so a code that
                // equals another row's name appears only once.
                if (dr["code"].ToString().Trim() != string.Empty && !res.Contains(dr["code"]))
                {
                    res.Add(dr["code"]);
                }
                if (dr["name"].ToString().Trim() != string.Empty && !res.Contains(dr["name"]))
                {
                    res.Add(dr["name"]);
                }
                if (dr["name2"].ToString().Trim() != string.Empty && !res.Contains(dr["name2"]))
                {
                    res.Add(dr["name2"]);
                }

            }
            // Sorts the candidates with the default comparer before they are returned.
            res.Sort();
            return res;
        }

        #endregion
    }
}
