/*
 * Checks that UpdaterLogic copies an update tree over an install folder, sends listed db files to
 * the user's db folder and raises ProgressChange once per file with a running count. It also
 * checks that GetUpgradeSoftVersion reads the version element of a manifest and throws without
 * one. Each test builds its files under its own temporary folder, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using quateto.Updater.Logics;
using Xunit;

namespace quateto.Tests.Updater
{
    /// <summary>
    /// UpdaterLogic (a WinForms Control: under Mono it needs an X display, which CI provides).
    /// </summary>
    public class UpdaterLogicTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, named from a
        /// new Guid.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Only the copy test creates this folder; the version test never does, so Dispose has
            // to check before deleting.
            if (Directory.Exists(work))
            {
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void StartUpdater_CopiesTheTreeAndMovesDbFilesToTheUsersDbFolder()
        {
            var source = Path.Combine(work, "update");
            var target = Path.Combine(work, "install");
            var userData = Path.Combine(work, "userdata");
            Directory.CreateDirectory(Path.Combine(source, "bin", "reports"));
            Directory.CreateDirectory(Path.Combine(source, "db"));
            Directory.CreateDirectory(Path.Combine(target, "bin"));
            Directory.CreateDirectory(Path.Combine(userData, "db"));
            File.WriteAllText(Path.Combine(source, "bin", "quateto.Win.exe"), "v2");
            File.WriteAllText(Path.Combine(source, "bin", "reports", "a.rpx"), "rpx");
            File.WriteAllText(Path.Combine(source, "db", "ConfigData2023.sdf"), "config v2");
            File.WriteAllText(Path.Combine(source, "db", "ShukeiData2023.sdf"), "shukei v2");
            File.WriteAllText(Path.Combine(target, "bin", "quateto.Win.exe"), "v1");
            // The installed bin folder's user_path_setting.xml points QuatetoDbPath at userData,
            // which is where the assertions below expect the named db file to land.
            new XElement("settings", new XElement("setting", new XAttribute("name", "QuatetoDbPath"), new XAttribute("value", userData)))
                .Save(Path.Combine(target, "bin", "user_path_setting.xml"));
            // The user's existing ShukeiData2023.sdf is kept at "v1" so the test can show that an
            // unnamed db file is left alone.
            File.WriteAllText(Path.Combine(userData, "db", "ShukeiData2023.sdf"), "shukei v1");

            var reported = new List<string>();
            var counts = new List<int>();
            var logic = new UpdaterLogic();
            logic.ProgressChange += (filePath, count) => { reported.Add(filePath); counts.Add(count); };
            // "Missing.sdf" is named but is not in the source, and the call is still expected to
            // finish without an exception.
            logic.StartUpdater(target, source, new[] { "ConfigData2023.sdf", "Missing.sdf" });

            Assert.Equal("v2", File.ReadAllText(Path.Combine(target, "bin", "quateto.Win.exe")));
            Assert.Equal("rpx", File.ReadAllText(Path.Combine(target, "bin", "reports", "a.rpx")));
            Assert.Equal("config v2", File.ReadAllText(Path.Combine(userData, "db", "ConfigData2023.sdf")));
            // Only the named db files move to the user's db folder.
            Assert.Equal("shukei v1", File.ReadAllText(Path.Combine(userData, "db", "ShukeiData2023.sdf")));
            // Four files are in the source tree (exe, rpx and two sdf), and the count goes 1, 2,
            // 3, 4 as each one is reported.
            Assert.Equal(new[] { 1, 2, 3, 4 }, counts);
            // Reported paths are sorted ordinally so that the check does not depend on the order
            // of the walk; both db files are reported under target's db folder.
            Assert.Equal(new[]
                {
                    Path.Combine(target, "bin", "quateto.Win.exe"),
                    Path.Combine(target, "bin", "reports", "a.rpx"),
                    Path.Combine(target, "db", "ConfigData2023.sdf"),
                    Path.Combine(target, "db", "ShukeiData2023.sdf"),
                },
                reported.Select(Path.GetFullPath).OrderBy(p => p, StringComparer.Ordinal));
        }

        [Fact]
        public void GetUpgradeSoftVersion_ReadsTheVersionAndRefusesAManifestWithout()
        {
            var logic = new UpdaterLogic();
            // The version attribute is read as an int, so value="2024" gives 2024.
            Assert.Equal(2024, logic.GetUpgradeSoftVersion(XElement.Parse("<update><version value=\"2024\" /></update>")));
            Assert.Throws<ApplicationException>(() => logic.GetUpgradeSoftVersion(XElement.Parse("<update />")));
        }
    }
}
