using System;
using System.IO;
using IxtaVik;
using Xunit;
namespace Suite.Tests
{
    public class CoreDiagTmp
    {
        [Fact]
        public void Diag()
        {
            TzLocalization loc = TzLocalization.Instance;
            Directory.CreateDirectory(TzTypesSettings.LocalizationPath);
            loc.CurrentLanguage = new TzLocalizationLanguage(7, "CoreTestLang");
            loc.SetLocalization(new TzLocalizationInfo(990001, "Hallo {0}", "Tipp"));
            var m = typeof(TzLocalization).GetMethod("ExportLocalizations", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            System.Data.DataSet ds = null;
            try { ds = (System.Data.DataSet)m.Invoke(loc, null); } catch (Exception e) { throw new Exception("EXPORT " + e.InnerException, e); }
            string path = Path.Combine(TzTypesSettings.LocalizationPath, "CoreTestLang.xml");
            try { ds.WriteXml(path, System.Data.XmlWriteMode.WriteSchema); } catch (Exception e) { throw new Exception("WRITE " + path + e, e); }
            Assert.True(TzLocalization.Save(), "save");
            var ds2 = new System.Data.DataSet(); ds2.ReadXml(path);
            try { loc.ImportLocLanguages(ds2, -1); } catch (Exception e) { throw new Exception("LANG " + e, e); }
            try { loc.ImportLocalizations(ds2); } catch (Exception e) { throw new Exception("LOCS " + e, e); }
        }
    }
}
