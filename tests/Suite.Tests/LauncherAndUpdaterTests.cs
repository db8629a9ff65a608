using System.IO;
using System.IO.Compression;
using System.Threading;
using Xunit;

namespace Suite.Tests
{
    public class LauncherAndUpdaterTests
    {
        [Fact]
        public void Updater_ReplacesOldFilesWithTheArchiveAndSparesItself()
        {
            var dir = Programs.Scratch();
            File.WriteAllText(Path.Combine(dir, "a.dll"), "old");
            File.WriteAllText(Path.Combine(dir, "b.exe"), "old");
            File.Copy(Path.Combine(Programs.Bin, "updater.exe"), Path.Combine(dir, "updater.exe"));
            using (var zip = ZipFile.Open(Path.Combine(dir, "update.zip"), ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("pkg/new.dll").Open())) w.Write("new");
                using (var w = new StreamWriter(zip.CreateEntry("pkg/sub/data.txt").Open())) w.Write("data");
            }

            Assert.True(Programs.Run(Path.Combine(dir, "updater.exe"), "notapid", dir, 60000));

            Assert.False(File.Exists(Path.Combine(dir, "a.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "b.exe")));
            Assert.True(File.Exists(Path.Combine(dir, "updater.exe")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "new.dll")));
            Assert.Equal("data", File.ReadAllText(Path.Combine(dir, "sub", "data.txt")));
            Assert.Contains("Update finished!", File.ReadAllText(Path.Combine(dir, "updatelog.txt")));
            Assert.False(Directory.Exists(Path.Combine(dir, "pkg")));
        }

        [Fact]
        public void Updater_WithoutTheArchive_ReportsTheFailedUpdate()
        {
            var dir = Programs.Scratch();
            File.Copy(Path.Combine(Programs.Bin, "updater.exe"), Path.Combine(dir, "updater.exe"));

            // The failure stops at its message box: the test does not wait on it.
            Assert.False(Programs.Run(Path.Combine(dir, "updater.exe"), "notapid", dir, 15000));

            var log = File.ReadAllText(Path.Combine(dir, "updatelog.txt"));
            Assert.Contains("Update failed!", log);
            Assert.DoesNotContain("Update finished!", log);
        }

        [Fact]
        public void Launcher_StartsTheProgramItsNameMapsTo_AndRefusesOtherNames()
        {
            var dir = Programs.Scratch();
            Programs.Compile(Path.Combine(dir, "ZenreVio-CDU.exe"), "System.IO.File.WriteAllText(\"mark.txt\", \"ran\");");
            File.Copy(Path.Combine(Programs.Bin, "ExeRedirector.exe"), Path.Combine(dir, "ValraTro.exe"));
            File.Copy(Path.Combine(Programs.Bin, "ExeRedirector.exe"), Path.Combine(dir, "Unknown.exe"));

            // A wrong name stops at its message box: the test does not wait on it.
            Assert.False(Programs.Run(Path.Combine(dir, "Unknown.exe"), "", dir, 5000));
            Assert.False(File.Exists(Path.Combine(dir, "mark.txt")));

            Assert.True(Programs.Run(Path.Combine(dir, "ValraTro.exe"), "", dir, 30000));
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "mark.txt")); i++) Thread.Sleep(100);
            Assert.Equal("ran", File.ReadAllText(Path.Combine(dir, "mark.txt")));
        }
    }
}
