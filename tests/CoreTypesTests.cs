/*
 * Exercises the core library through its public calls: payslip code lines and payment record
 * files, IBAN checks, the zip helpers, the query wire format over a socket pair, the port check,
 * localization files and settings serialization. Each test builds its input in place, mostly fixed
 * strings or files in fresh temporary folders, and asserts on the values and error codes that come
 * back. Only the localization test touches shared state, the application path in the machine
 * registry, so its collection is kept from running alongside other tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using IxtaVik;
using IxtaVik.ESR;
using IxtaVik.IBAN;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests
{
    public class CoreEsrTests
    {
        // amount "01" + 0000012345 + check digit 8, reference 26 digits + check digit 7,
        // party 01000162 + check digit 8
        const string CodeLine = "0100000123458>210000000003139471430009017+ 010001628>";

        [Fact]
        public void CodeLineIsSplitAndChecked()
        {
            // The constructor splits the code line. UniquePartyNum is the party number followed by
            // the first six reference digits: "010001628" + "210000".
            ESRNumber esr = new ESRNumber(CodeLine);
            Assert.Equal("210000000003139471430009017", esr.ReferenceNum);
            Assert.Equal("010001628", esr.PartyNum);
            Assert.Equal(123.45m, esr.DecimalAmount);
            Assert.Equal("CHF", esr.CurrencyCode);
            Assert.Equal("010001628210000", esr.UniquePartyNum);

            // Turning the reference's last digit from 7 to 8 breaks its check digit, so
            // construction must throw with the payslip-code error.
            ESRException ex = Assert.Throws<ESRException>(() => new ESRNumber(CodeLine.Replace("9017+", "9018+")));
            Assert.Equal(TzCommandError.ESR_INVALID_PAYSLIP_CODE, ex.CommandError);
        }

        [Fact]
        public void CheckForReference()
        {
            bool isReference;
            string reference;
            // A full code line is accepted and the reference is pulled out of it; a blank string
            // yields the reference-number error instead of throwing.
            Assert.Equal(TzCommandError.OK, ESRNumber.CheckForRefrence(CodeLine, out isReference, out reference));
            Assert.True(isReference);
            Assert.Equal("210000000003139471430009017", reference);
            Assert.Equal(TzCommandError.ESR_INVALID_REFERENCE_NUM, ESRNumber.CheckForRefrence("  ", out isReference, out reference));
        }

        [Fact]
        public void PayslipReaderTellsEsr()
        {
            PayslipReader reader = new PayslipReader(CodeLine);
            Assert.Equal(TzPaymentType.ESR, reader.PaymentType);
            // The reader reports the same party and unique code as the ESR number built from this
            // line.
            Assert.Equal("010001628", reader.BankAccountNum);
            Assert.Equal("010001628210000", reader.PayslipCode);

            // A code line cut off after the first few reference digits is refused with the same
            // error as a bad check digit.
            ESRException ex = Assert.Throws<ESRException>(() => new PayslipReader("0100000123458>2100"));
            Assert.Equal(TzCommandError.ESR_INVALID_PAYSLIP_CODE, ex.CommandError);
        }

        /// <summary>
        /// Builds one fixed-width record: type, party number, 27-digit reference and amount,
        /// zero-filled to 71 characters, then the date "240315", then space-filled to the
        /// collection's record length.
        /// </summary>
        static string Record(string type, string reference, string amount)
        {
            string rec = type + "010001628" + reference + amount;
            rec = rec.PadRight(71, '0') + "240315";
            return rec.PadRight(ESRRecordsCollection.recordLenght, ' ');
        }

        [Fact]
        public void RecordsAreReadUpToTheTotal()
        {
            // Two payment records and a closing "999" record. The amounts, 123.45 and 0.55, sum to
            // the 124.00 the closing record carries.
            string records = Record("002", "210000000003139471430009017", "0000012345")
                + Record("002", "000000000000000000000000026", "0000000055")
                + Record("999", new string('9', 27), "000000012400");
            ESRRecordsCollection col = new ESRRecordsCollection(records, 26, 6, 32, 6);

            // The closing record is not counted as an entry, so only the two payments are listed.
            Assert.Equal(2, col.Count);
            Assert.Equal(123.45m, col[0].Amount);
            Assert.Equal(new DateTime(2024, 3, 15), col[0].Date);
            Assert.False(col[0].InvalidReferenceNum);
            Assert.False(col[1].InvalidReferenceNum);
            Assert.Equal("210000000003139471430009017", col.GetReferenceNumList()[0]);

            // The leading part of the file is kept and a closing record of 125.00 is added, which
            // no longer matches the 124.00 sum and must be refused.
            string wrongTotal = records.Substring(0, 256) + Record("999", new string('9', 27), "000000012500");
            ESRException ex = Assert.Throws<ESRException>(() => new ESRRecordsCollection(wrongTotal, 26, 6, 32, 6));
            Assert.Equal(TzCommandError.PAYMENT_INVALID_ESR_TOTAL_AMOUNT, ex.CommandError);
        }
    }

    public class CoreIbanTests
    {
        [Fact]
        public void IbanIsCheckedModulo97()
        {
            // A valid IBAN with spaces passes. A changed last digit, changed check digits or a
            // malformed string each fail the modulo-97 test.
            Assert.Equal(TzCommandError.OK, IBANNumber.CheckIBAN("CH93 0076 2011 6238 5295 7"));
            Assert.Equal(TzCommandError.IBAN_INVALID_IBAN_NUMBER, IBANNumber.CheckIBAN("CH93 0076 2011 6238 5295 8"));
            Assert.Equal(TzCommandError.IBAN_INVALID_IBAN_NUMBER, IBANNumber.CheckIBAN("CH94 0076 2011 6238 5295 7"));
            Assert.Equal(TzCommandError.IBAN_INVALID_IBAN_NUMBER, IBANNumber.CheckIBAN("CH9-3"));
        }
    }

    public class CoreZipTests
    {
        /// <summary>
        /// Each call returns a new, empty folder under the temp path named by a GUID, so tests
        /// never share files.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void BytesZipAndUnzip()
        {
            // The long run of one letter must shrink below 5000 bytes, and the non-ASCII tail
            // checks that the text survives the round trip unchanged.
            string text = new string('a', 5000) + "Zürich";
            byte[] zipped = TzUtils.Zip(6, text);
            Assert.True(zipped.Length < 5000);
            Assert.Equal(text, TzUtils.UnZip(6, zipped));

            byte[] raw = { 1, 2, 3 };
            // Level 0 hands back the very same array, uncompressed.
            Assert.Same(raw, TzUtils.Zip(0, raw, "DATA"));
            // Bytes that are no archive unzip to an empty string rather than an exception.
            Assert.Equal(string.Empty, TzUtils.UnZip(new byte[] { 1, 2, 3, 4 }));
        }

        [Fact]
        public void DataSetZipAndUnzip()
        {
            DataSet ds = new DataSet("Set");
            DataTable dt = ds.Tables.Add("Item");
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(1, "one");
            dt.Rows.Add(2, "two");

            string zipPath = Path.Combine(TempDir(), "set.zip");
            TzUtils.ZipDataSet(ds, 9, zipPath);
            DataSet back = new DataSet();
            TzUtils.UnZipDataSet(back, zipPath);

            Assert.Equal(2, back.Tables["Item"].Rows.Count);
            // The column type comes back as int, so the schema travels with the rows.
            Assert.Equal(typeof(int), back.Tables["Item"].Columns["id"].DataType);
            Assert.Equal("two", back.Tables["Item"].Rows[1]["name"]);
        }

        [Fact]
        public void FileZipAndUnzipBesideTheArchive()
        {
            string dir = TempDir();
            string src = Path.Combine(dir, "report.txt");
            File.WriteAllText(src, "report body");
            // The archive is written beside the source with the same base name.
            TzUtils.ZipFile(5, src);
            string zip = Path.Combine(dir, "report.zip");
            Assert.True(File.Exists(zip));

            // The source is deleted first, so the text read afterwards must come from the archive;
            // UnZipFile returns the extracted path.
            File.Delete(src);
            Assert.Equal(src, TzUtils.UnZipFile(zip));
            Assert.Equal("report body", File.ReadAllText(src));
        }

        [Fact]
        public void EntryOutsideTheFolderIsRefused()
        {
            string dir = TempDir();
            string zip = Path.Combine(dir, "evil.zip");
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
            {
                // An entry whose name climbs out of the extraction folder with "..".
                zs.PutNextEntry(new ZipEntry("../evil.txt"));
                zs.Write(new byte[] { 65 }, 0, 1);
            }
            // Extraction must throw and leave no file in the parent folder.
            Assert.Throws<InvalidDataException>(() => TzUtils.UnZipFile(zip));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dir), "evil.txt")));
        }
    }

    public class CoreQueryTests
    {
        /// <summary>
        /// Port 0 lets the listener pick a free loopback port. The accepted socket stays connected
        /// after the listener stops, giving a connected pair.
        /// </summary>
        static void Pair(out Socket a, out Socket b)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            a = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            a.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            b = listener.AcceptSocket();
            listener.Stop();
        }

        [Fact]
        public void QueryTravelsThroughSocket()
        {
            Socket a, b;
            Pair(out a, out b);
            using (a)
            using (b)
            {
                TzQuery sent = new TzQuery(TzCommand.CMD_SYSTEM_MESSAGE);
                sent.Result = TzCommandError.ESR_INVALID_PAYSLIP_CODE;
                DataTable dt = sent.DS.Tables.Add("Msg");
                dt.Columns.Add("text", typeof(string));
                // A 3000-character row; the received query reports compression level 1 and a data
                // size under 3000.
                dt.Rows.Add(new string('x', 3000));
                sent.Send(a);

                TzQuery got = new TzQuery();
                Assert.True(got.Read(b));
                Assert.Equal(sent.CmdGUID, got.CmdGUID);
                Assert.Equal(TzCommand.CMD_SYSTEM_MESSAGE, got.Cmd);
                Assert.Equal(TzCommandError.ESR_INVALID_PAYSLIP_CODE, got.Result);
                Assert.Equal(1, got.CompressionLevel);
                Assert.True(got.DataSize < 3000);
                Assert.Equal(new string('x', 3000), got.DS.Tables["Msg"].Rows[0]["text"]);

                // an attachment name longer than the header's 255 characters is cut there
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "payload");
                TzQuery withFile = new TzQuery(TzCommand.CMD_SYSTEM_MESSAGE) { Empty = true };
                // Adding the attachment reports success even though its name is longer than the
                // header allows.
                Assert.True(withFile.Attachments.Add(new TzQueryAttachment(new string('n', 300), file)));
                withFile.Send(a);
                TzQuery gotFile = new TzQuery();
                Assert.True(gotFile.Read(b));
                Assert.Equal(new string('n', 255), gotFile.Attachments[0].name);
                // On the receiving side the attachment is stored in a file whose path the query
                // exposes.
                Assert.Equal("payload", File.ReadAllText(gotFile.Attachments[0].filePath));

                // A copy of a sent header with one bit flipped must make Read return false.
                byte[] header = (byte[])sent.HeaderBytes.Clone();
                header[20] ^= 0x01;
                a.Send(header);
                Assert.False(new TzQuery().Read(b));

                // a header that arrives in two pieces is read whole
                TzQuery ping = new TzQuery(TzCommand.CMD_SYSTEM_MESSAGE) { Empty = true };
                // This ping must read back right after the refused header, so a refusal leaves the
                // stream usable.
                ping.Send(a);
                Assert.True(new TzQuery().Read(b));
                byte[] wire = ping.HeaderBytes;
                // Only the first 10 header bytes go out at once; the rest follow 300 ms later from
                // another task, and Read must wait for them.
                a.Send(wire, 10, SocketFlags.None);
                System.Threading.Tasks.Task.Run(() => { System.Threading.Thread.Sleep(300); a.Send(wire, 10, wire.Length - 10, SocketFlags.None); });
                TzQuery split = new TzQuery();
                Assert.True(split.Read(b));
                Assert.Equal(ping.CmdGUID, split.CmdGUID);
            }
        }

        [Fact]
        public void PortIsUsedWhileSomethingListensOnIt()
        {
            // The listener binds the first address localhost resolves to, on a free port.
            TcpListener listener = new TcpListener(Dns.GetHostEntry("localhost").AddressList[0], 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The port counts as used only while the listener is running.
            Assert.True(TzUtils.CheckPortUsed(port));
            listener.Stop();
            Assert.False(TzUtils.CheckPortUsed(port));
        }
    }

    /// <summary>
    /// Tests in this collection do not run in parallel with any other collection, since they change
    /// the registry value the application path is read from.
    /// </summary>
    [CollectionDefinition("CoreAppPath", DisableParallelization = true)]
    public class CoreAppPathCollection
    {
    }

    [Collection("CoreAppPath")]
    public class CoreLocalizationTests
    {
        [Fact]
        public void LocalizationSaveLoadAndCreateText()
        {
            // AppPath comes from the registry, else the start folder (here the test host's):
            // point it at a temporary folder for this test.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(TzTypesSettings.REG_OBBENIX);
            // The old value is kept so the finally block can restore it, or delete the value if
            // none existed.
            object oldAppPath = key.GetValue("AppPath");
            key.SetValue("AppPath", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            key.Flush();
            try
            {
                TzLocalization loc = TzLocalization.Instance;
                Directory.CreateDirectory(TzTypesSettings.LocalizationPath);
                // Save writes a file named after the current language into the localization
                // folder.
                loc.CurrentLanguage = new TzLocalizationLanguage(7, "CoreTestLang");
                loc.SetLocalization(new TzLocalizationInfo(990001, "Hallo {0}", "Tipp"));
                Assert.True(TzLocalization.Save());
                Assert.True(File.Exists(Path.Combine(TzTypesSettings.LocalizationPath, "CoreTestLang.xml")));

                // The text is changed in memory before loading, so the asserts below prove Load
                // brought back the saved "Hallo {0}".
                loc.SetLocalization(new TzLocalizationInfo(990001, "changed", ""));
                Assert.True(TzLocalization.Load("CoreTestLang"));
                Assert.Equal("Hallo Welt", TzLocalization.CreateText(990001, "default", "Welt"));
                Assert.Equal("Tipp", TzLocalization.CreateToolTipText(990001, "default"));
                Assert.Equal("CoreTestLang", loc.CurrentLanguage.name);
                // Id 990002 has no entry, so the default format is used: "default {0}" with 1
                // gives "default 1".
                Assert.Equal("default 1", TzLocalization.CreateText(990002, "default {0}", 1));

                // Loading an unknown language fails, and saving with no current language fails
                // too.
                Assert.False(TzLocalization.Load("NoSuchLanguage"));
                loc.CurrentLanguage = null;
                Assert.False(TzLocalization.Save());
            }
            finally
            {
                if (oldAppPath != null) key.SetValue("AppPath", oldAppPath);
                else key.DeleteValue("AppPath", false);
                key.Close();
            }
        }

        [Fact]
        public void TextsReachOthersOfAnIdAfterTheFirstIsDisposed()
        {
            // Two texts share id 990003. Disposing the first must not stop the second from picking
            // up a later change to that id.
            var first = new TzLocalizationString(990003, "a");
            var second = new TzLocalizationString(990003, "b");
            first.Dispose();
            TzLocalization.Instance.SetLocalization(new TzLocalizationInfo(990003, "neu", ""));
            Assert.Equal("neu", second.Text);
            second.Dispose();
        }
    }

    public class CoreConfigTests
    {
        [TzConfigClass]
        public class ConfigSlot
        {
            public int Size;
        }

        [TzConfigClass]
        public class ConfigShelf
        {
            public List<ConfigSlot> Slots = new List<ConfigSlot>();
        }

        [Fact]
        public void SettingsSerializeAndReadBack()
        {
            TzExportSettings settings = new TzExportSettings();
            settings.DataPath = "/tmp/export";
            settings.WithCompression = true;
            settings.ExportTarget = TzExportTarget.SESAM;
            settings.ZipLevel = TzZipLevel.Maximum;
            settings.MandalinkDocDate = new DateTime(2024, 3, 15);

            // Serializes to a table named "Export" and reads it back into a fresh object.
            DataTable table = TzConfigManager.Serialize(settings, "Export");
            TzExportSettings back = new TzExportSettings();
            TzConfigManager.Deserialize(back, table);

            Assert.Equal("/tmp/export", back.DataPath);
            Assert.True(back.WithCompression);
            Assert.Equal(TzExportTarget.SESAM, back.ExportTarget);
            Assert.Equal(TzZipLevel.Maximum, back.ZipLevel);
            Assert.Equal(new DateTime(2024, 3, 15), back.MandalinkDocDate);
            // IsAutoFileName was never set here; the read-back object still reports true.
            Assert.True(back.IsAutoFileName);

            // a settings text edited by hand, with a comment below the root, reads back too
            string xml = TzConfigManager.Serialize(settings);
            xml = xml.Insert(xml.IndexOf('>') + 1, "<!-- edited by hand -->");
            TzExportSettings edited = new TzExportSettings();
            TzConfigManager.Deserialize(edited, xml);
            Assert.Equal("/tmp/export", edited.DataPath);

            // list entries with no name member each keep their own values
            ConfigShelf shelf = new ConfigShelf();
            shelf.Slots.Add(new ConfigSlot { Size = 1 });
            shelf.Slots.Add(new ConfigSlot { Size = 2 });
            ConfigShelf shelfBack = new ConfigShelf();
            // Two blank slots are ready before the read; each must end with its own size, 1 then
            // 2, not one shared value.
            shelfBack.Slots.Add(new ConfigSlot());
            shelfBack.Slots.Add(new ConfigSlot());
            TzConfigManager.Deserialize(shelfBack, TzConfigManager.Serialize(shelf));
            Assert.Equal(new[] { 1, 2 }, shelfBack.Slots.Select(slot => slot.Size));
        }
    }
}
