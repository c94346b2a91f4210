/*
 * Runs xUnit facts against the IxtaVik core rules: the date joker parser and its ranges, compiled
 * amount and ratio expressions over data rows, access-right sets and their text form, the TzFilter
 * text form, round trips of the error protocol, error manager and log, the time span text, and SQL
 * built by TzDBManager. The facts share only the fixed fiscal year bounds and the licence entry
 * registered once by the static constructor. The DB facts route every command into NoServer, whose
 * CheckState keeps the command and refuses it, so the built SQL can be inspected without a server.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using IxtaVik;
using Xunit;

namespace Suite.Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Fiscal year bounds passed to every TzDateTimeJockerManager; a "&lt;" part takes its
        /// value from FyBegin and a "&gt;" part from FyEnd.
        /// </summary>
        static readonly DateTime FyBegin = new DateTime(2024, 1, 1);
        static readonly DateTime FyEnd = new DateTime(2024, 12, 31);

        // ---- date jokers (day.month.year, "<" / ">" = fiscal year begin / end, +n / -n) ----

        [Fact]
        public void DateJokerReadsPlainAndFiscalYearParts()
        {
            var jm = new TzDateTimeJockerManager(FyBegin, FyEnd);
            DateTime d;
            Assert.True(jm.GetDate("15.3.2024", out d));
            Assert.Equal(new DateTime(2024, 3, 15), d);
            // Each ">" part copies the matching part of FyEnd, so day, month and year give
            // 31.12.2024.
            Assert.True(jm.GetDate(">.>.>", out d));
            Assert.Equal(FyEnd, d);
            // Day "<+9" is FyBegin's day 1 plus 9 = 10, month "<+2" is 1 plus 2 = 3, and year "<"
            // is 2024, giving 10 March 2024.
            Assert.True(jm.GetDate("<+9.<+2.<", out d));
            Assert.Equal(new DateTime(2024, 3, 10), d);
            // Slashes are accepted as separators too, the order is still day/month/year, and the
            // two-digit year 07 is read as 2007.
            Assert.True(jm.GetDate("5/6/07", out d));
            Assert.Equal(new DateTime(2007, 6, 5), d);
        }

        [Fact]
        public void DateJokerReportsWrongParts()
        {
            var jm = new TzDateTimeJockerManager(FyBegin, FyEnd);
            DateTime d;
            Assert.False(jm.GetDate("1.2", out d));          // not three parts
            Assert.False(jm.GetDate("x.1.2024", out d));     // no number
            Assert.False(jm.GetDate("1.1+.2024", out d));    // operation without number
            // An impossible month returns false but still hands back a corrected date: month 13 is
            // clamped to 12, giving 1 December 2024.
            Assert.False(jm.GetDate("1.13.2024", out d));    // month corrected to 12
            Assert.Equal(new DateTime(2024, 12, 1), d);
            // Day 32 does not exist in any month, so it is reported as an error while d is clamped
            // to January's last day, the 31st.
            Assert.False(jm.GetDate("32.1.2024", out d));    // day corrected to the month's last
            Assert.Equal(new DateTime(2024, 1, 31), d);
            // Day 31 fits some months, so in February it is silently moved to the month's last day
            // (29 in leap year 2024) and the call succeeds.
            Assert.True(jm.GetDate("31.2.2024", out d));     // a short month is no error
            Assert.Equal(new DateTime(2024, 2, 29), d);
        }

        [Fact]
        public void DateJokerRangeGivesFromAndUntil()
        {
            var jm = new TzDateTimeJockerManager(FyBegin, FyEnd);
            string[] texts;
            DateTime[] dates;
            // The text splits at "-" into from and until; a range leaves texts[0] null and puts
            // the from date in dates[1] and the until date in dates[2].
            Assert.True(jm.GetDateRange("1.4.<->.>.>", out texts, out dates));
            Assert.Null(texts[0]);
            Assert.Equal(new DateTime(2024, 4, 1), dates[1]);
            Assert.Equal(FyEnd, dates[2]);

            // Spaces around the parts are ignored, and a single date with no "-" lands in
            // dates[0].
            Assert.True(jm.GetDateRange("< . < . <", out texts, out dates));
            Assert.Equal(FyBegin, dates[0]);

            // On failure dates[0] keeps DateTime.MinValue, so callers must check the return value
            // instead of the date.
            Assert.False(jm.GetDateRange("no date", out texts, out dates));
            Assert.Equal(DateTime.MinValue, dates[0]);
        }

        // ---- scripts and macros ----

        static DataRow AmountRow(params decimal[] amounts)
        {
            // Builds a one-row table with columns amount1 to amount12, the names the expressions
            // resolve their bracket indexes against.
            var dt = new DataTable();
            for (int i = 1; i <= 12; i++)
                dt.Columns.Add("amount" + i, typeof(decimal));
            DataRow dr = dt.NewRow();
            for (int i = 1; i <= 12; i++)
                dr["amount" + i] = i <= amounts.Length ? amounts[i - 1] : 0m;
            // The row is added to its table before it is returned, so it is attached when the
            // expression reads it.
            dt.Rows.Add(dr);
            return dr;
        }

        [Fact]
        public void COAAmountExpressionSumsNamedAmounts()
        {
            // Amount[1,2] sums columns 1 and 2: (10 + 5) * 2 - 3 = 27, where C[3] reads column 3.
            var expr = new TzCOAAmountExpression("Amount[1,2] * 2 - C[3]");
            // ErrorMessage is the empty string when compilation succeeds, not null.
            Assert.Equal(string.Empty, expr.ErrorMessage);
            string error;
            Assert.Equal(27m, expr.GetAmount(AmountRow(10m, 5m, 3m), out error));
            Assert.Equal(string.Empty, error);
            // the same compiled script runs again for another row
            Assert.Equal(2m, expr.GetAmount(AmountRow(1m), out error));
        }

        [Fact]
        public void COAAmountExpressionErrorPaths()
        {
            string error;
            // Dividing by a zero amount does not throw; GetAmount returns 0 instead.
            var byZero = new TzCOAAmountExpression("Am[1] / Am[2]");
            Assert.Equal(0m, byZero.GetAmount(AmountRow(4m, 0m), out error));

            // An unknown name is caught at compile time: ErrorMessage names it, and GetAmount
            // still returns 0 and sets a non-empty error.
            var unknown = new TzCOAAmountExpression("Foo[1] + 1");
            Assert.Contains("Foo", unknown.ErrorMessage);
            Assert.Equal(0m, unknown.GetAmount(AmountRow(1m), out error));
            Assert.NotEqual(string.Empty, error);

            // A syntax error produces a message starting with "Error in expression:".
            var broken = new TzCOAAmountExpression("Am[1] +");
            Assert.StartsWith("Error in expression:", broken.ErrorMessage);
        }

        [Fact]
        public void FinancialRatioExpressionFindsItemsByCodeOrName()
        {
            // Lookup table for the ratio expression: an item is found by code, name or name2, and
            // balance, average and difference are the values the prefixes Bal, Av and Diff read.
            var dt = new DataTable();
            dt.Columns.Add("code", typeof(string));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("name2", typeof(string));
            dt.Columns.Add("balance", typeof(decimal));
            dt.Columns.Add("average", typeof(decimal));
            dt.Columns.Add("difference", typeof(decimal));
            dt.Rows.Add("1000", "Cash", "Kasse", 120m, 100m, 20m);
            dt.Rows.Add("2000", "Debts", "", 60m, 50m, 10m);

            var fcr = new TzFCRExpression(dt);
            string error;
            // "1000" matches Cash's code (balance 120) and "Kasse" matches Cash's name2
            // (difference 20), so the sum is 140.
            Assert.Equal(140m, fcr.Evaluate("Bal[\"1000\"] + Diff[\"Kasse\"]", out error));
            Assert.Equal(string.Empty, error);
            // "Cash" is found by name (balance 120) and "Debts" by name (average 50): 120 / 50 =
            // 2.4. The trailing space in the text is accepted.
            Assert.Equal(2.4m, fcr.Evaluate("Balance[\"Cash\"] / Av[\"Debts\"] ", out error));

            // An unmatched key makes Evaluate return null rather than 0, with the key quoted in
            // the error.
            Assert.Null(fcr.Evaluate("Bal[\"9999\"]", out error));
            Assert.Contains("Unknown COA Item: 9999", error);
        }

        // ---- access rights ----

        const TzAccessMethod AllMethods = TzAccessMethod.SELECT | TzAccessMethod.INSERT | TzAccessMethod.UPDATE | TzAccessMethod.DELETE;

        [Fact]
        public void SarInfoGrantsOnlyTheSetMethods()
        {
            // A fresh SaR grants every method in every area until an entry is narrowed.
            var sar = new SaR();
            // every area starts with all rights
            Assert.True(sar.Access(TzAccessArea.BANK, TzAccessMethod.DELETE));

            // The indexer hands back the area's own entry, so assigning its access changes what
            // SaR.Access reports for that area.
            sar[TzAccessArea.BANK].access = TzAccessMethod.SELECT | TzAccessMethod.INSERT;
            // Asked without a method, Access is true as long as the entry holds at least one
            // method.
            Assert.True(sar.Access(TzAccessArea.BANK));
            Assert.True(sar.Access(TzAccessArea.BANK, TzAccessMethod.INSERT));
            Assert.False(sar.Access(TzAccessArea.BANK, TzAccessMethod.UPDATE));
            // A combined request needs every listed method: SELECT is granted but DELETE is not,
            // so the result is false.
            Assert.False(sar.Access(TzAccessArea.BANK, TzAccessMethod.SELECT | TzAccessMethod.DELETE));
            // Asking an entry for NONE requests nothing, so it succeeds.
            Assert.True(sar[TzAccessArea.BANK].Access(TzAccessMethod.NONE));

            sar[TzAccessArea.BANK].access = TzAccessMethod.NONE;
            // With access NONE the area is closed even to the method-less check.
            Assert.False(sar.Access(TzAccessArea.BANK));
        }

        [Fact]
        public void SarSurvivesItsTextFormAndMergesByKind()
        {
            var sar = new SaR();
            sar[TzAccessArea.BANK].access = TzAccessMethod.SELECT;
            // SarToString writes every area's access, so the reloaded set keeps BANK at SELECT and
            // ACCOUNT at all methods.
            string text = sar.SarToString();
            Assert.NotEqual(string.Empty, text);

            var loaded = new SaR(text);
            Assert.Equal(TzAccessMethod.SELECT, loaded[TzAccessArea.BANK].access);
            Assert.Equal(AllMethods, loaded[TzAccessArea.ACCOUNT].access);

            var target = new SaR();
            TzSarKind kind = target[TzAccessArea.BANK].kind;
            // Picks whichever kind differs from the BANK entry's kind, so the test does not depend
            // on which kind is the default.
            TzSarKind other = kind == TzSarKind.UserRights ? TzSarKind.ClientRights : TzSarKind.UserRights;
            // Merging text of another kind leaves the entry untouched, so BANK keeps all methods;
            // only a merge with the entry's own kind copies SELECT over.
            target.Merge(text, other);
            Assert.Equal(AllMethods, target[TzAccessArea.BANK].access);
            target.Merge(text, kind);
            Assert.Equal(TzAccessMethod.SELECT, target[TzAccessArea.BANK].access);

            // Empty text is rejected, and StringToSar returns false.
            Assert.False(new SaR().StringToSar(string.Empty));
        }

        // ---- TzFilter text form ----

        [Fact]
        public void FilterTextFormRoundTrips()
        {
            // Values are OR-ed into a filter bound to the enum type; the text lists them as
            // SELECT,DELETE, not in the order DELETE, SELECT they were added.
            TzFilter f = new TzFilter(typeof(TzAccessMethod)) | TzAccessMethod.DELETE | TzAccessMethod.SELECT;
            Assert.Equal("FILTER:IxtaVik.TzAccessMethod[SELECT,DELETE]", f.ToString());

            // Create parses the text form back into a filter of the named enum type holding the
            // same values.
            TzFilter back = TzFilter.Create(f.ToString());
            Assert.Equal(2, back.Count);
            Assert.True(back.Contains(TzAccessMethod.SELECT));
            Assert.True(back.Contains(TzAccessMethod.DELETE));

            // Empty brackets round trip to the same text, keeping the type with no values.
            Assert.Equal("FILTER:IxtaVik.TzAccessMethod[]", TzFilter.Create("FILTER:IxtaVik.TzAccessMethod[]").ToString());
            // "FILTER:" with no type yields an empty filter instead of an exception.
            Assert.Equal(0, TzFilter.Create("FILTER:").Count);
        }

        [Fact]
        public void FilterRejectsUnknownNamesAndForeignTypesWhenLocked()
        {
            // An unknown value name for the type throws a plain Exception.
            Assert.Throws<Exception>(() => TzFilter.Create("FILTER:IxtaVik.TzAccessMethod[READ]"));

            TzFilter locked = TzFilter.Create("FILTER:IxtaVik.TzAccessMethod[SELECT]");
            // A filter made by Create is bound to TzAccessMethod, so adding a value of another
            // enum type throws.
            Assert.Throws<Exception>(() => locked | TzSQLOperator.EQUAL);

            TzFilter readOnly = new TzFilter(typeof(TzAccessMethod));
            readOnly.ReadOnly = true;
            // ReadOnly blocks adding values, even ones of the filter's own type.
            Assert.Throws<Exception>(() => readOnly | TzAccessMethod.SELECT);
        }

        // ---- error protocol, error manager and log ----

        [Fact]
        public void ErrorProtocolTravelsAsTable()
        {
            // Sets the code so the round trip can show that row values and ItemInfo survive the
            // table form.
            var row = new TzDataRow(TzTable.PayTerm);
            row[TzPayTermFilter.code].Value = "30T";
            var protocol = new TzErrorProtocol(TzTable.PayTerm);
            protocol.Add(new TzErrorItem(TzCommandError.REMOVER_LINKED_ITEM, row));
            // A validator item is stored as a non-error entry, so IsError separates the two items
            // after the round trip.
            protocol.Add(new TzValidatorCreateItem(row));

            var back = new TzErrorProtocol(TzTable.PayTerm);
            // RefreshFromTable rebuilds the items from ToDataTable in their original order,
            // including each item's row and error code.
            back.RefreshFromTable(protocol.ToDataTable());
            Assert.Equal(2, back.Count);
            Assert.True(back[0].IsError);
            Assert.Equal(TzCommandError.REMOVER_LINKED_ITEM, back[0].Error);
            Assert.False(back[1].IsError);
            Assert.Equal(TzCommandError.VALIDATOR_CREATED_INSTANCE, back[1].Error);
            Assert.Equal("30T", back[0].Row[TzPayTermFilter.code].StringTrimValue);
            // ItemInfo quotes the row's code, as in '30T'.
            Assert.Contains("'30T'", back[0].ItemInfo);
        }

        [Fact]
        public void ErrorManagerTravelsAsTable()
        {
            var em = new TzErrorManager(TzCommandError.REMOVER_PROTOCOL_ERROR);
            em.AddError(new TzErrorItemAttribute(TzCommandError.ABORT));
            em.AddError(new TzErrorItemAttribute(TzCommandError.CANCEL));

            // The table holds one row for the manager's own error plus one per item: 1 + 2 = 3.
            DataTable dt = em.GetDataTable();
            Assert.Equal(3, dt.Rows.Count);

            var back = new TzErrorManager();
            back.SetDataTable(dt);
            // SetDataTable restores the manager error separately from the items, so ErrorItems
            // counts 2 and keeps their order.
            Assert.Equal(TzCommandError.REMOVER_PROTOCOL_ERROR, back.Error);
            Assert.Equal(2, back.ErrorItems.Count);
            Assert.Equal(TzCommandError.CANCEL, back.ErrorItems[1].Error);

            // Clear resets the error to OK and empties the items.
            back.Clear();
            Assert.Equal(TzCommandError.OK, back.Error);
            Assert.Empty(back.ErrorItems);
        }

        [Fact]
        public void ErrorLogAppendsToFileAndSilentModeShowsNothing()
        {
            // A unique temp file keeps runs apart; the finally block removes it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            try
            {
                // The last argument turns on silent mode, so ShowError writes to the log file like
                // LogError does and shows nothing.
                var log = new TzErrorLogManager(file, "Suite", null, true);
                log.LogError(new TzErrorLogItem("first", "Caption", false));
                log.ShowError(new TzErrorLogItem("second", null, false));
                string text = File.ReadAllText(file);
                // Each entry is the caption line followed by the message line; with a null caption
                // the localized Information level text stands in as the caption.
                Assert.Equal("Caption" + Environment.NewLine + "first" + Environment.NewLine
                    + TzLocalization.GetEnumText(TzErrorLevel.Information) + Environment.NewLine + "second" + Environment.NewLine, text);

                // Logging a command error appends the text TzErrorProvider gives for it to the
                // existing file.
                log.LogError(TzCommandError.ABORT);
                Assert.Contains(TzErrorProvider.ErrorMessage(TzCommandError.ABORT), File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TimeSpanTextShowsTwoLargestUnits()
        {
            // 75.3 seconds shows as minutes and seconds with the fraction dropped and a trailing
            // space; 250 ms shows in milliseconds only.
            Assert.Equal("1 min. 15 sec. ", new TimeSpanEventArgs(TimeSpan.FromSeconds(75.3)).ToString());
            Assert.Equal("250 ms.", new TimeSpanEventArgs(TimeSpan.FromMilliseconds(250)).ToString());
            // Spans of a day or more are not broken into units at all.
            Assert.Equal("Too long :)", new TimeSpanEventArgs(TimeSpan.FromHours(25)).ToString());
        }

        // ---- DB layer: SQL built from the table metadata, no server needed ----

        class NoServer : IDBInfo
        {
            /// <summary>
            /// Keeps the last command that reached CheckState, so a test can read its SQL and
            /// parameters.
            /// </summary>
            public SqlCommand Seen;
            public int AccountID { get { return 1; } }
            public bool IsAborted { get { return false; } }
            public DateTime LastTimeStamp { get; set; }
            /// <summary>
            /// No connection or transaction is ever offered, so nothing can reach a database.
            /// </summary>
            public SqlConnection DBConnection { get { return null; } }
            public SqlTransaction DBTransaction { get { return null; } }
            public TzCommandError CheckState(SqlCommand cmd)
            {
                // stops before the command is sent
                Seen = cmd;
                // Refusing here makes the DB manager stop before execution and return this code.
                return TzCommandError.DATA_NOT_AVAILABLE;
            }
        }

        // the account's licence, as the server registers it; behind the refusing licence library it is in Demo
        static CoreRulesTests() { TzLicenseManager.LicenseInstances.Add(1, string.Empty); }

        [Fact]
        public void DBManagerBuildsParameterisedSelect()
        {
            var info = new NoServer();
            var dbm = new TzDBManager(info, TzTable.PayTerm);
            // Only the selected fields are built into the column list; with no field selected no
            // command is made at all.
            dbm.SelFlt = dbm.SelFlt | TzPayTermFilter.code | TzPayTermFilter.dueDays;
            dbm.Criteria.Add(TzPayTermFilter.code, TzSQLOperator.EQUAL, "30T");

            TzDataTable dt = null;
            // The refusal from CheckState is passed through as the return value, and Seen holds
            // the built command.
            Assert.Equal(TzCommandError.DATA_NOT_AVAILABLE, dbm.dbSelect(ref dt));
            string sql = info.Seen.CommandText;
            Assert.StartsWith("SELECT", sql);
            Assert.Contains("FROM [PayTerm]", sql);
            Assert.Contains("WHERE", sql);
            // The criterion value goes into a parameter, not into the SQL text, so "30T" shows up
            // only in Parameters[0].
            Assert.DoesNotContain("30T", sql);
            Assert.Contains("30T", info.Seen.Parameters[0].Value.ToString());

            // a negation set before the first item stays in the WHERE clause
            var negated = new TzCriteria();
            // AND_NOT before any item is kept as a leading NOT, so the clause reads " WHERE NOT
            // ..."; here the value is written as a quoted literal into the text.
            negated.GroupOperator(TzSQLGroupOperator.AND_NOT);
            negated.Add(TzPayTermFilter.code, TzSQLOperator.EQUAL, "'30T'");
            Assert.StartsWith(" WHERE NOT ", negated.ToString());
        }

        [Fact]
        public void DBManagerBuildsDeleteAndCount()
        {
            var info = new NoServer();
            var dbm = new TzDBManager(info, TzTable.PayTerm);
            dbm.Criteria.Add(TzPayTermFilter.dueDays, TzSQLOperator.LESS, 10);
            // The delete is built from the same criteria, without a column list.
            Assert.Equal(TzCommandError.DATA_NOT_AVAILABLE, dbm.dbDelete());
            Assert.StartsWith("DELETE FROM [PayTerm]", info.Seen.CommandText);

            int count = -1;
            // Even when the count command is refused, count is reset from -1 to 0.
            dbm.dbCount(ref count);
            Assert.StartsWith("SELECT count(*) FROM [PayTerm]", info.Seen.CommandText);
            Assert.Equal(0, count);

            // no column selected: nothing is built and nothing is sent
            var empty = new NoServer();
            TzDataTable dt = null;
            var none = new TzDBManager(empty, TzTable.PayTerm);
            // No fields were selected, so dbSelect builds nothing and CheckState is never called.
            none.dbSelect(ref dt);
            Assert.Null(empty.Seen);
        }
    }
}
