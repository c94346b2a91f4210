using System;
using System.IO;
using System.Linq;
using EvriFen;
using IxtaVik;
using Xunit;

namespace Suite.Tests
{
    public class UpdateLicenseTests
    {
        /// <summary>
        /// Name of the configuration file the provider writes into the update folder; the fallback
        /// test edits it in place.
        /// </summary>
        private const string configFileName = "OBBENIX Update Configuration.xml";

        /// <summary>
        /// Builds a folder with one library and one text file, lets the provider list them, stamps
        /// each with a version by item type and saves the configuration.
        /// </summary>
        private static string MakeUpdateFolder(string ixtaVikVersion, string readmeVersion)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "IxtaVik.dll"), "library");
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "text");
            TzLocalUpdateFileProvider provider = new TzLocalUpdateFileProvider();
            TzUpdateConfigProvider config = new TzUpdateConfigProvider(provider, dir);
            foreach (TzUpdateItemAttribute item in config.Items)
                item.FileVersion = new Version(item.Type == TzUpdateItemType.ixtaVik ? ixtaVikVersion : readmeVersion);
            config.SaveConfig(provider, dir);
            return dir;
        }

        private static TzUpdateItemAttribute Item(TzUpdateConfigProvider config, TzUpdateItemType type)
        {
            return config.Items.FirstOrDefault(i => i.Type == type);
        }

        [Fact]
        public void UpdateConfigIsWrittenReadBackAndEvaluatedUpwards()
        {
            TzLocalUpdateFileProvider provider = new TzLocalUpdateFileProvider();
            TzUpdateConfigProvider target = new TzUpdateConfigProvider(provider, MakeUpdateFolder("2.1.0.0", "1.5.0.0"));
            Assert.NotNull(target.ConfigItem);
            Assert.Equal(2, target.Items.Count);
            Assert.Equal("IxtaVik Library", Item(target, TzUpdateItemType.ixtaVik).Name);
            Assert.Equal(new Version(2, 1, 0, 0), Item(target, TzUpdateItemType.ixtaVik).FileVersion);
            Assert.Equal(new Version(1, 5, 0, 0), Item(target, TzUpdateItemType.file).FileVersion);
            // The major version follows the library's 2.1.0.0.
            Assert.Equal(2, target.MajorVersion);

            // The source has a newer library (3.0 against 2.1) and an older text file (1.0 against
            // 1.5).
            TzUpdateConfigProvider source = new TzUpdateConfigProvider(provider, MakeUpdateFolder("3.0.0.0", "1.0.0.0"));
            source.EvaluateConfig(target);
            // The newer library raises the target; the older text file is dropped and lowers nothing.
            Assert.Equal(TzUpdateItemType.ixtaVik, source.Items.Single().Type);
            Assert.Equal(new Version(3, 0, 0, 0), Item(target, TzUpdateItemType.ixtaVik).FileVersion);
            Assert.Equal(new Version(1, 5, 0, 0), Item(target, TzUpdateItemType.file).FileVersion);
        }

        [Fact]
        public void UnreadableConfigVersionFallsBackToFileVersion()
        {
            string dir = MakeUpdateFolder("2.1.0.0", "1.5.0.0");
            string configPath = Path.Combine(dir, configFileName);
            // Only the library's version string is made unparsable.
            File.WriteAllText(configPath, File.ReadAllText(configPath).Replace("2.1.0.0", "two.one"));

            TzUpdateConfigProvider config = new TzUpdateConfigProvider(new TzLocalUpdateFileProvider(), dir);
            Assert.Equal(new Version(0, 0, 0, 0), Item(config, TzUpdateItemType.ixtaVik).FileVersion);
            Assert.Equal(new Version(1, 5, 0, 0), Item(config, TzUpdateItemType.file).FileVersion);
        }

        [Fact]
        public void LicenseServerAnswersDemoBehindRefusingLibrary()
        {
            TzServerLicenseInstance server = TzLicenseServer.LicenseInstance;
            // With no active server instance the server answers Demo and NotLicensed.
            Assert.False(server.IsActive);
            Assert.Equal(TzLicenseStatus.Demo, TzLicenseServer.Status);
            Assert.Equal(TzLicenseProtectResult.NotLicensed, TzLicenseServer.ProtectResult);
            // A refused import grants nothing.
            Assert.NotEqual(0, TzLicenseServer.UpdateLicense(-1, "<license/>"));
            Assert.Equal(TzLicenseStatus.Demo, TzLicenseServer.Status);
        }

        [Fact]
        public void LicenseInstanceIsLicensedAndCompareFollowTheServer()
        {
            TzLicenseInstance user = new TzLicenseInstance();
            Assert.Equal(TzLicenseStatus.Demo, user.Status);
            // In Demo every item type passes.
            Assert.True(user.IsLicesed(TzLicenseItemType.SalesInvoice));

            // Outside Demo only what the server licenses passes: receivables (code 3000) is refused,
            // master data (licensed without a code) and untracked types pass.
            user.Status = TzLicenseStatus.Normal;
            Assert.False(user.IsLicesed(TzLicenseItemType.SalesInvoice));
            Assert.True(user.IsLicesed(TzLicenseItemType.Country));
            Assert.True(user.IsLicesed(TzUpdateItemType.file));

            ITzServerLicenseItem receivables = (ITzServerLicenseItem)user.AllLicenseItems[TzLicenseGroupType.Receivables];
            // Compare ANDs the user's licence with the server's, which grants nothing.
            receivables.Licensed = true;
            user.Compare();
            Assert.False(receivables.Licensed);
            // Compare also puts the user back into Demo.
            Assert.Equal(TzLicenseStatus.Demo, user.Status);
        }
    }
}
