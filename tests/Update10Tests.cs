using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Net.Http;
using Drarafen.Utils.Update10;
using Microsoft.CSharp;
using Xunit;

namespace Suite.Tests
{
    public class Update10Tests
    {
        [Fact]
        public void HighestFeedVersionWins()
        {
            var items = new[] { "1.9.5.0", "1.10.0.0", "1.2.0.0" }
                .Select(v => new AssemblyVersionItem { Version = v }).ToList();
            Assert.Equal("1.10.0.0", items.Max().Version);
        }

        [Fact]
        public void AccessorReadsVersionOfMadeAssembly()
        {
            // A fresh folder per run keeps the compiled assembly from colliding with an earlier
            // one.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(dir, "Made.dll");
            var options = new CompilerParameters { OutputAssembly = dll, GenerateExecutable = false };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "[assembly: System.Reflection.AssemblyVersion(\"2.3.4.5\")]" +
                "[assembly: System.Reflection.AssemblyInformationalVersion(\"2.3.4.5\")]" +
                "[assembly: System.Reflection.AssemblyCompany(\"Test Co\")]" +
                "public class Made {}");
            Assert.False(result.Errors.HasErrors);

            var accessor = new AssemblyAccessor(dll);
            Assert.Equal("2.3.4.5", accessor.AssemblyVersion);
            Assert.Equal("Test Co", accessor.AssemblyCompany);
        }

        [Fact]
        public void DownloadedContentIsWrittenOnceAndNotOverwritten()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
            new StringContent("setup").ReadAsFileAsync(file, false).Wait();
            Assert.Equal("setup", File.ReadAllText(file));
            // The action is not waited on, so the exception has to come from the call itself, not
            // from the returned task.
            Action again = () => new StringContent("other").ReadAsFileAsync(file, false);
            Assert.Throws<InvalidOperationException>(again);
            File.Delete(file);
        }

        [Fact]
        public void AccessorRefusesMissingAssembly()
        {
            Assert.Throws<FileNotFoundException>(() => new AssemblyAccessor("no-such-assembly.dll"));
        }
    }
}
