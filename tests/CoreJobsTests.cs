/*
 * Unit tests for the core library, grouped into one xUnit class per area: text jokers, event
 * raising, command-line parsing, plugin commands, XML reading, versions, downloads, the event
 * locker, data-view criteria, the chart-of-accounts tree sort, report helpers and in-memory
 * validation. Most tests build small DataTables or DataSets by hand, pass them through one library
 * call and assert on the exact output, so the expected literals record the behaviour each call
 * must keep. A few tests touch shared machine state (the local-machine registry, temp files, a
 * loopback HTTP port) and clean up in finally blocks. The validation test relies on a static
 * constructor that registers a license entry before any test in that class runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using IxtaVik;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests
{
    // ---- text jokers ----
    public class CoreTextJokerTests
    {
        /// <summary>
        /// Builds an empty invoice table whose column names come from TzAttributProvider, so the
        /// jokers find the columns by the same names they look up.
        /// </summary>
        static DataTable InvoiceTable()
        {
            var dt = new DataTable();
            dt.Columns.Add(TzAttributProvider.GetName(TzInvoiceFilter.invoiceDate), typeof(DateTime));
            dt.Columns.Add(TzAttributProvider.GetName(TzInvoiceFilter.invoiceNum), typeof(string));
            dt.Columns.Add(TzAttributProvider.GetName(TzInvoiceFilter.text), typeof(string));
            return dt;
        }

        [Fact]
        public void LsvTemplateIsFilledFromTheInvoiceRow()
        {
            DataTable dt = InvoiceTable();
            // The invoice number is padded with spaces so the test can show that joker values come
            // out trimmed.
            dt.Rows.Add(new DateTime(2024, 3, 15), " 250 ", "Rent");
            // The template has outer spaces, escaped brackets and a joker with inner spaces; the
            // expected result shows the template is trimmed, \[ and \] become literal brackets,
            // and [ $3 ] still resolves. The date comes out as day.month.two-digit-year.
            string s = TzJokerManager.GetString("  Inv [$5] of [$1] \\[x\\]: [ $3 ]  ", typeof(TzLSVJokers), dt.Rows[0]);
            Assert.Equal("Inv 250 of 15.03.24 [x]: Rent", s);
        }

        [Fact]
        public void ConditionJokerComparesNumbersAndStrings()
        {
            DataTable dt = InvoiceTable();
            dt.Rows.Add(new DateTime(2024, 3, 15), "250", "Rent");
            DataRow dr = dt.Rows[0];
            // A condition joker is field, operator, value, then the quoted result for true and for
            // false; here the invoice number is compared as a number (250 > 100).
            Assert.Equal("big", TzJokerManager.GetString("[$5>100,\"big\",\"small\"]", typeof(TzLSVJokers), dr));
            Assert.Equal("small", TzJokerManager.GetString("[$5<=100,\"big\",\"small\"]", typeof(TzLSVJokers), dr));
            // Against a quoted literal the comparison is done on the text, so = and != pick
            // opposite branches for the same row.
            Assert.Equal("same", TzJokerManager.GetString("[$3=\"Rent\",\"same\",\"other\"]", typeof(TzLSVJokers), dr));
            Assert.Equal("other", TzJokerManager.GetString("[$3!=\"Rent\",\"same\",\"other\"]", typeof(TzLSVJokers), dr));
        }

        [Fact]
        public void TableJokerJoinsDistinctValues()
        {
            DataTable dt = InvoiceTable();
            // Four rows with A, B, A and an empty value: passing the whole table joins the
            // distinct non-empty values with commas in first-seen order, giving "A,B".
            dt.Rows.Add(DateTime.Today, "A", "");
            dt.Rows.Add(DateTime.Today, "B", "");
            dt.Rows.Add(DateTime.Today, "A", "");
            dt.Rows.Add(DateTime.Today, "", "");
            Assert.Equal("No. A,B", TzJokerManager.GetString("No. [$5]", typeof(TzLSVJokers), dt));
            // no such column: the joker is empty
            Assert.Equal("x", TzJokerManager.GetString("x[$6]", typeof(TzLSVJokers), dt));
        }
    }

    // ---- events for the SAPI ----
    public class CoreDelegateTests
    {
        [Fact]
        public void GenerateEventCallsOnlyAttachedHandlers()
        {
            // With no handler attached, GenerateEvent returns false and raises nothing.
            Assert.False(TzDelegateProvider.GenerateEvent((CancelEventHandler)null, this, new CancelEventArgs()));
            var args = new CancelEventArgs();
            // An attached handler makes it return true, and changes the handler makes to the
            // shared args are visible to the caller afterwards.
            Assert.True(TzDelegateProvider.GenerateEvent((s, e) => e.Cancel = true, this, args));
            Assert.True(args.Cancel);

            TimeSpan seen = TimeSpan.Zero;
            TimeSpanEventHandler h = a => seen = a.interval;
            // The same holds for the library's own delegate types, including one that takes only
            // the event args.
            Assert.True(TzDelegateProvider.GenerateEvent(h, new TimeSpanEventArgs(TimeSpan.FromSeconds(3))));
            Assert.Equal(TimeSpan.FromSeconds(3), seen);
            Assert.False(TzDelegateProvider.GenerateEvent((NullEventHandler)null));
        }
    }

    // ---- command line and plugin commands ----
    public class CoreCommandLineTests
    {
        [Fact]
        public void CommandArgumentsMapToEnumMembers()
        {
            // The program name, an unknown switch and a bare word without a dash produce no
            // member; " -pass " still matches after trimming, and the result keeps command-line
            // order.
            Enum[] found = TzCommandLineManager.GetCommandEnum(typeof(TzCredentialCommandArg),
                new[] { "app.exe", "-srv", " -pass ", "-x", "srv", "-fld" });
            Assert.Equal(new Enum[] { TzCredentialCommandArg.server, TzCredentialCommandArg.pass, TzCredentialCommandArg.workFolder }, found);
        }

        [Fact]
        public void ArgumentValuesNeedQuotes()
        {
            // Values are read from the whole command line as one string; spaces around "=" are
            // allowed and a quoted value may contain spaces.
            string line = "app.exe -srv=\"db1\" -pass = \"se cret\" -login=bob";
            Assert.Equal("db1", TzCommandLineManager.GetArgValue(TzCredentialCommandArg.server, line));
            Assert.Equal("se cret", TzCommandLineManager.GetArgValue(TzCredentialCommandArg.pass, line));
            // An unquoted value counts as absent and gives null, just like a switch that is not on
            // the line.
            Assert.Null(TzCommandLineManager.GetArgValue(TzCredentialCommandArg.login, line));
            Assert.Null(TzCommandLineManager.GetArgValue(TzCredentialCommandArg.workFolder, line));
        }

        [Fact]
        public void PluginCommandTravelsInDataSet()
        {
            // A command built from a DataSet without its table reports Success false; setting Name
            // and CmdCode fills the command's own Table.
            var cmd = new TzPluginCommand(new DataSet());
            Assert.False(cmd.Success);
            cmd.Name = "Backup";
            cmd.CmdCode = 7;
            var ds = new DataSet();
            ds.Tables.Add(cmd.Table);

            // Putting that table into a fresh DataSet and constructing again restores the values,
            // which is how a command crosses the plugin boundary.
            var back = new TzPluginCommand(ds);
            Assert.True(back.Success);
            Assert.Equal("Backup", back.Name);
            Assert.Equal(7, back.CmdCode);
        }
    }

    // ---- XML reader that trims dates ----
    public class CoreXmlReaderTests
    {
        [Fact]
        public void ReaderCutsTimeFromMarkedDateFields()
        {
            // Table and element names are taken from the library's providers, so the XML matches
            // whatever short names the schema uses.
            string table = TzTableProvider.Instance[TzTable.Invoice].TableName;
            string date = TzAttributProvider.GetShortName(TzInvoiceFilter.invoiceDate);
            string text = TzAttributProvider.GetShortName(TzInvoiceFilter.text);
            string xml = "<NewDataSet><" + table + "><" + date + ">2020-05-01T00:00:00+02:00</" + date + "><"
                + text + ">Tea Time</" + text + "></" + table + "></NewDataSet>";
            var ds = new DataSet();
            TzXmlReader.ReadXml(ds, new StringReader(xml));
            // The date field carries the attribute that makes the reader cut it at the "T",
            // leaving only the date part as a string, without time or offset.
            Assert.Equal("2020-05-01", ds.Tables[table].Rows[0][date]);
            // a field without the attribute keeps its "T"
            Assert.Equal("Tea Time", ds.Tables[table].Rows[0][text]);
        }
    }

    // ---- versions ----
    public class CoreVersionTests
    {
        [Fact]
        public void RegistryVersionWithThreePartsGetsFourth()
        {
            // Writes under the local-machine hive, so the test needs write access there; any
            // existing value is saved first and put back in the finally block.
            const string key = @"Software\Obbenix Software\Obbenix";
            RegistryKey existing = Registry.LocalMachine.OpenSubKey(key, true);
            object old = existing != null ? existing.GetValue("ProductVersion") : null;
            RegistryKey k = existing ?? Registry.LocalMachine.CreateSubKey(key);
            try
            {
                k.SetValue("ProductVersion", "3.1.2");
                // Flush makes sure the value is written before GetProductVersion reads it again.
                k.Flush();
                // A three-part registry value is padded with a zero revision; a four-part value is
                // returned unchanged.
                Assert.Equal(new Version(3, 1, 2, 0), TzTypesSettings.GetProductVersion());
                k.SetValue("ProductVersion", "3.1.2.7");
                k.Flush();
                Assert.Equal(new Version(3, 1, 2, 7), TzTypesSettings.GetProductVersion());
            }
            finally
            {
                // Restores the saved value, or removes the test value when none existed; passing
                // false to DeleteValue keeps a missing value from throwing.
                if (old != null) k.SetValue("ProductVersion", old);
                else k.DeleteValue("ProductVersion", false);
                k.Close();
            }
        }

        [Fact]
        public void FilesAreClassifiedByFolderAndExtension()
        {
            // Classification ignores case in both folder names and extensions: "resources" and
            // ".XML" still match, and an .xml file outside the known folders is plain Xml.
            Assert.Equal(TzFileEnum.ClientXML, TzVersionUtils.GetFileEnum(@"C:\App\resources\Template Clients\Demo.xml"));
            Assert.Equal(TzFileEnum.ReportXML, TzVersionUtils.GetFileEnum(@"C:\App\Resources\Reports\Reports.XML"));
            Assert.Equal(TzFileEnum.Xml, TzVersionUtils.GetFileEnum(@"C:\App\other.xml"));
            Assert.Equal(TzFileEnum.Dll, TzVersionUtils.GetFileEnum("IxtaVik.Dll"));
            Assert.Equal(TzFileEnum.Unknown, TzVersionUtils.GetFileEnum("readme.txt"));
            // Localization files may have their version changed, but report files may not.
            Assert.True(TzVersionUtils.CanChangeVersion(@"x\Resources\Localization\English.xml"));
            Assert.False(TzVersionUtils.CanChangeVersion(@"x\Resources\Reports\Reports.xml"));
        }

        [Fact]
        public void ReportVersionIsWrittenAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The file holds no version table yet, so reading the version fails before
                // anything is written.
                File.WriteAllText(file, "<NewDataSet><Other><a>1</a></Other></NewDataSet>");
                TzNameVersion v;
                Assert.False(TzVersionUtils.GetReportVersion(file, out v));
                // SetReportVersion adds the version to the existing file, and GetReportVersion
                // then reads back all four parts.
                Assert.True(TzVersionUtils.SetReportVersion(file, new TzVersion("2.3.4.5")));
                Assert.True(TzVersionUtils.GetReportVersion(file, out v));
                Assert.Equal(new Version(2, 3, 4, 5), v.Value);
                // the other table stays
                var ds = new DataSet();
                ds.ReadXml(file);
                Assert.True(ds.Tables.Contains("Other"));

                // A missing file makes SetReportVersion return false instead of throwing.
                Assert.False(TzVersionUtils.SetReportVersion(file + ".missing", new TzVersion("1.0")));
                // A version table whose value will not parse as a version also makes
                // GetReportVersion return false.
                File.WriteAllText(file, "<NewDataSet><RepLanguage><version>x.y</version></RepLanguage></NewDataSet>");
                Assert.False(TzVersionUtils.GetReportVersion(file, out v));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void VersionOperatorsCompareValues()
        {
            // Parts are compared as numbers, not as text: 2 < 10 even though "10" sorts before "2"
            // as a string.
            Assert.True(new TzVersion("1.2.0.0") < new TzVersion("1.10.0.0"));
            // An empty version string gives a value equal to MinVersion.
            Assert.True(new TzVersion("") == TzVersion.MinVersion);
            var reset = new TzVersion("1.0.0.0");
            reset.Reset();
            // After Reset a version compares lower than MinVersion.
            Assert.True(reset < TzVersion.MinVersion);
        }
    }

    // ---- file download ----
    public class CoreDownloadTests
    {
        [Fact]
        public void LocalDownloadCopiesAndReportsProgress()
        {
            string src = Path.GetTempFileName();
            string dst = src + ".copy";
            try
            {
                // 2500 bytes from a fixed seed, so both the content and the progress sequence are
                // repeatable.
                byte[] data = new byte[2500];
                new Random(1).NextBytes(data);
                File.WriteAllBytes(src, data);
                var percents = new List<int>();
                var dl = new TzLocalFileDownloader();
                dl.OnFileDownload += e => percents.Add(e.Percent);
                Assert.True(dl.Download(src, dst));
                Assert.Equal(data, File.ReadAllBytes(dst));
                // The progress values come from integer division: 1024 of 2500 bytes is 40 percent
                // and 2048 is 81; after the last block 100 is reported three times.
                Assert.Equal(new[] { 0, 40, 81, 100, 100, 100 }, percents);

                percents.Clear();
                // For a missing source Download returns false but still ends with a 100 percent
                // event, so listeners can always close their progress display.
                Assert.False(dl.Download(src + ".missing", dst));
                Assert.Equal(100, percents[percents.Count - 1]);
            }
            finally
            {
                File.Delete(src);
                File.Delete(dst);
            }
        }

        [Fact]
        public void HttpDownloadFromLoopback()
        {
            // Binding to port 0 makes the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port for its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            byte[] body = Encoding.ASCII.GetBytes(new string('z', 3000));
            var methods = new List<string>();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // Serves each request until the listener is stopped: every method and path is
                // logged, unknown paths get 404, and /file.bin returns the length and, for GET
                // only, the body.
                var server = new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            HttpListenerContext ctx = listener.GetContext();
                            // The log is written on the server thread and read by the test thread,
                            // so it is guarded by a lock.
                            lock (methods) methods.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath);
                            if (ctx.Request.Url.AbsolutePath != "/file.bin")
                            {
                                ctx.Response.StatusCode = 404;
                                ctx.Response.Close();
                                continue;
                            }
                            ctx.Response.ContentLength64 = body.Length;
                            if (ctx.Request.HttpMethod == "GET")
                                ctx.Response.OutputStream.Write(body, 0, body.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                });
                // A background thread does not keep the test process alive if the loop never ends.
                server.IsBackground = true;
                server.Start();

                string dst = Path.GetTempFileName();
                try
                {
                    var dl = new TzHttpWebFileDownloader();
                    int last = -1;
                    dl.OnFileDownload += e => last = e.Percent;
                    Assert.True(dl.Download(prefix + "file.bin", dst));
                    Assert.Equal(body, File.ReadAllBytes(dst));
                    Assert.Equal(100, last);
                    // One Download sends GET, then HEAD, then GET for the same path, and the test
                    // expects that exact order.
                    Assert.Equal(new[] { "GET /file.bin", "HEAD /file.bin", "GET /file.bin" }, methods.ToArray());

                    string message;
                    // Connect to a path that gives 404 returns false with a non-empty message, and
                    // Download to it returns false.
                    Assert.False(dl.Connect(prefix + "nothing", out message));
                    Assert.NotEqual(string.Empty, message);
                    Assert.False(dl.Download(prefix + "nothing", dst));
                }
                finally
                {
                    // Stopping the listener ends the server loop through the exceptions caught
                    // above.
                    listener.Stop();
                    File.Delete(dst);
                }
            }
        }
    }

    // ---- event locker ----
    public class CoreEventLockerTests
    {
        [Fact]
        public void LockerFiresOnFirstLockAndLastUnlock()
        {
            var locker = new TzEventLocker();
            int locks = 0, unlocks = 0;
            locker.OnLock += (s, e) => locks++;
            locker.OnUnlock += (s, e) => unlocks++;
            // Lock() and Locked = true both raise the level by one, but OnLock fires only on the
            // step from zero to one.
            locker.Lock();
            locker.Locked = true;
            Assert.Equal(2, locker.Level);
            // One Unlock leaves level 1, so the locker stays locked and OnUnlock has not fired.
            locker.Unlock();
            Assert.True(locker.Locked);
            Assert.Equal(0, unlocks);
            // Unlocked = true takes the level to zero and fires OnUnlock once.
            locker.Unlocked = true;
            Assert.False(locker.Locked);
            Assert.Equal(1, locks);
            Assert.Equal(1, unlocks);

            locker.Lock();
            // Reset drops the level straight to zero without firing OnUnlock.
            locker.Reset();
            Assert.Equal(0, locker.Level);
            Assert.Equal(1, unlocks);
        }
    }

    // ---- data views and the wildcard rewrite ----
    public class CoreDataViewTests
    {
        /// <summary>
        /// Returns the first criteria item for the given field, or null when none matches.
        /// </summary>
        static TzCriteriaItem Find(TzCriteria c, Enum field)
        {
            for (int i = 0; i < c.Count; i++)
                if (c[i].enumValue != null && c[i].enumValue.Equals(field))
                    return c[i];
            return null;
        }

        [Fact]
        public void ViewTravelsAsDataSetAndBuildsLikeCriteria()
        {
            TzDataView view = TzAttributProvider.GetDataView(TzDataViewEnum.Creditor);
            // "*" is the any-text wildcard and "/" escapes the next character, so "/?" stands for
            // a literal question mark.
            view[TzCreditorDataView.shortName].CriteriaField.SingleValue = "a*b/?";
            // This value contains the SQL wildcards % and _ and a doubled slash, to show how
            // literal characters are escaped.
            view[TzCreditorDataView.name].CriteriaField.SingleValue = "50%_x//y";
            var ds = new DataSet();
            // The view is written into a DataSet and rebuilt from it, so the criteria below come
            // from the copy, not the original.
            view.PrepareDataSet(ds);

            TzDataView back = TzDataView.Create(ds);
            Assert.Equal(TzDataViewEnum.Creditor, back.DataViewEnum);
            var criteria = new TzCriteria();
            back.SetCriteriaField(criteria, DateTime.Today, DateTime.Today);
            TzCriteriaItem shortName = Find(criteria, TzPartyFilter.shortName);
            // Wildcards switch the operator to LIKE with an escape character: "*" becomes "%", and
            // "/?" becomes a plain "?".
            Assert.Equal(TzSQLOperator.LIKE_ESCAPE, shortName.op);
            Assert.Equal("a%b?", shortName.objValue);
            // A literal % or _ is prefixed with "/" so LIKE treats it as text; an existing "//"
            // stays as it is.
            Assert.Equal("50/%/_x//y", Find(criteria, TzPartyFilter.name).objValue);

            // a slash before a plain character stays, and a later wildcard still works
            view[TzCreditorDataView.shortName].CriteriaField.SingleValue = "a/b*";
            criteria = new TzCriteria();
            view.SetCriteriaField(criteria, DateTime.Today, DateTime.Today);
            // A lone "/" before an ordinary letter is doubled into an escaped slash, and the "*"
            // after it still turns into "%".
            Assert.Equal("a//b%", Find(criteria, TzPartyFilter.shortName).objValue);
        }
    }

    // ---- chart-of-accounts tree order and roll-up ----
    public class CoreTreeBuilderTests
    {
        static DataTable Tree()
        {
            var dt = new DataTable();
            // Column names match those the tree builder reads; groupID is the parent node, while
            // parentID and childID link to the previous and next sibling.
            foreach (string c in new[] { "coaTreeViewID", "groupID", "parentID", "childID", "accountType", "level" })
                dt.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "balance", "prevBalance", "debitAmount", "creditAmount", "balanceCF" })
                dt.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "isInvisible", "state", "isEmpty" })
                dt.Columns.Add(c, typeof(bool));
            dt.Columns.Add("type", typeof(byte));
            return dt;
        }

        /// <summary>
        /// Adds a node with its group and sibling links; prevBalance is half of balance so the
        /// roll-up of that column can be checked separately.
        /// </summary>
        static void Row(DataTable dt, int id, int group, int prev, int next, decimal balance, bool empty, int accType)
        {
            DataRow dr = dt.NewRow();
            dr["coaTreeViewID"] = id; dr["groupID"] = group; dr["parentID"] = prev; dr["childID"] = next;
            dr["accountType"] = accType; dr["level"] = 0;
            dr["balance"] = balance; dr["prevBalance"] = balance / 2; dr["debitAmount"] = 0m; dr["creditAmount"] = 0m; dr["balanceCF"] = 0m;
            dr["isInvisible"] = false; dr["state"] = true; dr["isEmpty"] = empty; dr["type"] = (byte)1;
            dt.Rows.Add(dr);
        }

        [Fact]
        public void SortPutsChildrenUnderParentsAndRollsUp()
        {
            // Row order in the table is 2, 11, 10, 1, so the sort has to follow the links instead
            // of the input order.
            DataTable dt = Tree();
            // arrives out of order: 2 follows 1 in the root group; 10 then 11 are the children of 1
            Row(dt, 2, 0, 1, 0, 1m, false, 3);
            Row(dt, 11, 1, 10, 0, 7m, false, 3);
            Row(dt, 10, 1, 0, 11, 5m, true, 3);
            Row(dt, 1, 0, 0, 2, 0m, true, 0);
            // dt.Rows[1] is node 11 and dt.Rows[2] is node 10.
            dt.Rows[1]["debitAmount"] = 4m;
            dt.Rows[2]["creditAmount"] = 3m;

            DataTable sorted = TzTreeBuilder.Sort(dt);
            // Depth-first order: root node 1, its children 10 and 11 in link order, then its
            // sibling 2.
            Assert.Equal(new[] { 1, 10, 11, 2 }, Ids(sorted));
            DataRow parent = sorted.Rows[0];
            Assert.Equal(1, parent["level"]);
            Assert.Equal(2, sorted.Rows[1]["level"]);
            // The parent sums its children: balance 0+5+7 = 12, prevBalance 0+2.5+3.5 = 6, debit 4
            // from node 11, credit 3 from node 10.
            Assert.Equal(12m, parent["balance"]);
            Assert.Equal(6m, parent["prevBalance"]);
            Assert.Equal(4m, parent["debitAmount"]);
            Assert.Equal(3m, parent["creditAmount"]);
            // The parent is not empty because child 11 is not, and it takes account type 3 because
            // all its children share that type.
            Assert.False((bool)parent["isEmpty"]);
            Assert.Equal(3, parent["accountType"]);
        }

        [Fact]
        public void MixedChildTypesAndBrokenTrees()
        {
            DataTable dt = Tree();
            Row(dt, 1, 0, 0, 0, 0m, true, 0);
            Row(dt, 10, 1, 0, 11, 5m, true, 3);
            Row(dt, 11, 1, 10, 0, 7m, true, 4);
            DataTable sorted = TzTreeBuilder.Sort(dt);
            // Children of types 3 and 4 give the parent type -1; since every child is empty, the
            // parent stays empty.
            Assert.Equal(-1, sorted.Rows[0]["accountType"]);
            Assert.True((bool)sorted.Rows[0]["isEmpty"]);

            DataTable noRoot = Tree();
            // Group 1 refers to a parent that is not in the table, and Sort throws.
            Row(noRoot, 10, 1, 0, 0, 5m, true, 3);
            Assert.Throws<Exception>(() => TzTreeBuilder.Sort(noRoot));

            DataTable broken = Tree();
            Row(broken, 1, 0, 0, 0, 0m, true, 0);
            // Sibling links to nodes 99 and 98 that do not exist also make Sort throw.
            Row(broken, 10, 1, 99, 98, 5m, true, 3);
            Assert.Throws<Exception>(() => TzTreeBuilder.Sort(broken));
        }

        /// <summary>
        /// Returns the node ids in table order, for comparing sort results.
        /// </summary>
        static int[] Ids(DataTable dt)
        {
            var ids = new List<int>();
            foreach (DataRow dr in dt.Rows) ids.Add((int)dr["coaTreeViewID"]);
            return ids.ToArray();
        }
    }

    // ---- report helpers ----
    public class CoreReportTests
    {
        [Fact]
        public void ReportDataSetKeepsReportTablesAndRelations()
        {
            var ds = new DataSet();
            DataTable head = ds.Tables.Add("_Report_Head");
            head.Columns.Add("id", typeof(int));
            DataTable line = ds.Tables.Add("_Report_Line");
            line.Columns.Add("headId", typeof(int));
            // A table without the "_Report_" prefix is left out of the result.
            ds.Tables.Add("Scratch");
            DataTable rel = ds.Tables.Add("_Report_Relation");
            foreach (string c in new[] { "parentTable", "childTable", "parentColumn", "childColumn" })
                rel.Columns.Add(c, typeof(string));
            // The trailing space in "Head " shows that names from the relation table are trimmed
            // before the tables are matched.
            rel.Rows.Add("Head ", "Line", "id", "headId");
            DataTable report = ds.Tables.Add("_Report_Report");
            report.Columns.Add("reportBody", typeof(byte[]));

            DataTable dtReport = null;
            // The "_Report_Report" table is returned through the ref parameter and renamed
            // "Report"; it and the relation table are not counted among the output tables.
            DataSet outDs = TzReportUtils.GetReportDataSet(ds, ref dtReport);
            Assert.Same(report, dtReport);
            Assert.Equal("Report", dtReport.TableName);
            Assert.Equal(2, outDs.Tables.Count);
            Assert.Equal("Head", outDs.Tables[0].TableName);
            Assert.Equal("Line", outDs.Tables[1].TableName);
            // The relation name is built as parent, underscore, child.
            Assert.Equal("Head_Line", outDs.Relations[0].RelationName);
        }

        [Fact]
        public void MultipleFieldsAreFilledFromFirstRows()
        {
            // A control whose name starts with "_m_" has a Text of table.column references joined
            // by "&"; controls with other names are left alone.
            string layout = "<ActiveReportsLayout><Sections><Section>"
                + "<Control Name=\"_m_addr\" Text=\"Firm.Name&amp; - &amp;Firm.City&amp;Nope.X\"/>"
                + "<Control Name=\"plain\" Text=\"Firm.Name\"/><Control Name=\"_m\" Text=\"x\"/>"
                + "</Section></Sections></ActiveReportsLayout>";
            var ds = new DataSet();
            DataTable report = ds.Tables.Add("Report");
            report.Columns.Add("reportBody", typeof(byte[]));
            report.Rows.Add(Encoding.UTF8.GetBytes(layout));
            DataTable firm = ds.Tables.Add("Firm");
            firm.Columns.Add("Name"); firm.Columns.Add("City");
            // The trailing space in "Acme " is trimmed, and the unknown reference Nope.X adds
            // nothing, so the result is "Acme - Berlin".
            firm.Rows.Add("Acme ", "Berlin");

            Assert.Equal(TzCommandError.OK, TzReportUtils.SetMultipleFields(ref ds));
            var doc = new XmlDocument();
            // The layout is stored back into reportBody as bytes and parsed again to check the
            // rewritten Text attributes.
            doc.Load(new MemoryStream((byte[])ds.Tables["Report"].Rows[0]["reportBody"]));
            XmlNodeList controls = doc.GetElementsByTagName("Control");
            Assert.Equal("Acme - Berlin", controls[0].Attributes["Text"].Value);
            Assert.Equal("Firm.Name", controls[1].Attributes["Text"].Value);

            var noReport = new DataSet();
            // A DataSet with no Report table gives REPORTS_ERROR.
            Assert.Equal(TzCommandError.REPORTS_ERROR, TzReportUtils.SetMultipleFields(ref noReport));
        }

        [Fact]
        public void ReportTypesAreGroupedByAttribute()
        {
            // The group comes from an attribute on each report type; NONE belongs to no group, and
            // even NONE returns a string builder.
            Assert.Equal(TzReportGroup.MASTERDATA, TzReportUtils.GetReportGroup(TzReportType.MD_BANK));
            Assert.Contains(TzReportType.MD_BANK, TzReportUtils.GetTypes(TzReportGroup.MASTERDATA));
            Assert.DoesNotContain(TzReportType.NONE, TzReportUtils.GetTypes(TzReportGroup.MASTERDATA));
            Assert.Contains(TzReportType.MD_BANK, TzReportUtils.GetDataViewReportTypes(TzDataViewEnum.Bank));
            Assert.NotNull(TzReportUtils.GetReportStringBuilder(TzReportType.NONE));
        }

        [Fact]
        public void StringBuilderFillsPathsAndAliases()
        {
            var ds = new DataSet();
            DataTable client = ds.Tables.Add("CurrentClient");
            client.Columns.Add("code"); client.Columns.Add("name");
            // The plain client table has both code and name; the "_Report_" copy below overrides
            // only name.
            client.Rows.Add("C-7", "Acme");
            DataTable rep = ds.Tables.Add("_Report_CurrentClient");
            rep.Columns.Add("name");
            rep.Rows.Add("Acme AG");

            var sb = new TzDSStringBuilder(ds);
            // the "_Report_" table wins; an unknown alias stays as written
            Assert.Equal("No C-7 / Acme AG / [Unknown] / C-7x",
                sb.ParseText("No [ClientNum] / [CurrentClient].[name] / [Unknown] / [CurrentClient].[code]x"));
            // The alias [clientname] also resolves to the "_Report_" name.
            Assert.Equal("Acme AG", sb.ParseText("[clientname]"));

            sb.Strings["mainTitle"] = "Report of [Client#]";
            // ParseString looks up a stored template by key and then resolves its aliases, here
            // [Client#] to the client code.
            Assert.Equal("Report of C-7", sb.ParseString("mainTitle"));
            // A builder without a data set leaves bracketed text unchanged.
            Assert.Equal("x [y]", new TzDSStringBuilder().ParseText("x [y]"));

            // the third column's dates and year keep their own aliases
            var amount = new TzCOAAmountDSStringBuilder();
            amount.Strings["balanceTitle"] = "[from3]-[until3] [FY3]";
            // The COA amount builder leaves its third-column date and year aliases unresolved in
            // GetLocalizedString.
            Assert.Equal("[from3]-[until3] [FY3]", amount.GetLocalizedString("balanceTitle"));
        }
    }

    // ---- validation without a server ----
    public class CoreValidationTests
    {
        class NoServer : IDBInfo
        {
            public List<string> Sent = new List<string>();
            public int AccountID { get { return 2; } }
            public bool IsAborted { get { return false; } }
            public DateTime LastTimeStamp { get; set; }
            public System.Data.SqlClient.SqlConnection DBConnection { get { return null; } }
            public System.Data.SqlClient.SqlTransaction DBTransaction { get { return null; } }
            public TzCommandError CheckState(System.Data.SqlClient.SqlCommand cmd)
            {
                // stops before the command is sent
                Sent.Add(cmd.CommandText);
                return TzCommandError.DATA_NOT_AVAILABLE;
            }
        }

        /// <summary>
        /// Registers a license entry for account 2, the AccountID that NoServer reports, before the
        /// validator needs it.
        /// </summary>
        static CoreValidationTests() { TzLicenseManager.LicenseInstances.Add(2, string.Empty); }

        [Fact]
        public void PreValidatorCollectsReferencedTables()
        {
            var info = new NoServer();
            // Filtering on PayTermDetail alone is enough to check that the validator also adds the
            // PayTerm table it refers to.
            TzFilter filter = new TzFilter(typeof(TzTable)) | TzTable.PayTermDetail;
            var validator = new TzPreValidator(info, 1, -1, -1, filter);
            var tables = new List<Enum>();
            // The validator enumerates its validation tables, and each name is mapped back to its
            // table enum.
            foreach (TzValidationTable t in validator) tables.Add(TzTableProvider.Instance.GetTableEnum(t.ValidationTableName));
            Assert.Contains(TzTable.PayTermDetail, tables);
            Assert.Contains(TzTable.PayTerm, tables);

            var ds = new DataSet();
            DataTable dt = new TzDataTable(TzTable.PayTermDetail).Export();
            ds.Tables.Add(dt);
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
            // A new row starts as NotValidated; the foreign key to a pay term is set so there is a
            // reference to check.
            dr["payTermFID"] = 5;
            Assert.Equal(TzValidationState.NotValidated, TzPreValidator.GetValidationState(dr));
            // the rows of the data set are checked in memory; nothing goes to the server
            Assert.Equal(TzCommandError.OK, validator.Validate(ds));
            Assert.Equal(TzValidationState.Validated, TzPreValidator.GetValidationState(dr));
            // The empty log shows that no command reached CheckState during the in-memory check.
            Assert.Empty(info.Sent);
        }
    }
}
