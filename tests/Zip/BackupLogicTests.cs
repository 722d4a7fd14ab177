/*
 * Backs up the db folder of a TestDb into a zip with BackupLogic and restores it into an empty
 * folder, checking the bytes of every db file. It then builds an archive whose db folder lacks
 * ConfigData2023.sdf and expects the restore to refuse it. The user's db path setting sends the
 * restore into the new folder.
 */
using System.IO;
using System.Linq;
using quateto.Common.Logics;
using quateto.Tests.Helpers;
using zaltaZo.Data.Enums;
using Xunit;

namespace quateto.Tests.Zip
{
    /// <summary>
    /// Backup and restore of the db folder through quateto.Common's BackupLogic, created with its BLCLSID as the screens do
    /// (factory → jalleNo BackupLogic → ZipLib).
    /// </summary>
    public class BackupLogicTests
    {
        [Fact]
        public void BackupThenRestoreIntoAnEmptyFolder_GivesTheSameFiles_AndABackupWithoutConfigDataIsRefused()
        {
            // Disposing the TestDb at the end of the using block ends the test's db setup.
            using (var db = new TestDb())
            {
                // The inserted row gives the config db content of its own before the backup.
                db.Execute("ConfigData2023", "INSERT INTO CONFIG_INFO_DAT (TYPE_CD, GAKUNEN_CD, CLASS_CD, TEACHER_CD, KEY_NAME, KEY_VALUE) VALUES (1, 0, 0, 0, 'BackupTest', '成績')");
                var work = Path.Combine(db.RootPath, "work");
                Directory.CreateDirectory(work);
                var zipPath = Path.Combine(work, "backup.zip");
                var logic = new BackupLogic(BLCLSID.BackupLogic);

                // Assert.Same compares references, so the status returned must be the very same
                // ResultEnumStatus instance.
                Assert.Same(ResultEnumStatus.ProcessingSuccess, logic.BackupDataFull(zipPath, work, new[] { "db" }));

                // Restore with the user's db setting pointing at an empty folder.
                var restored = Path.Combine(db.RootPath, "restored");
                Directory.CreateDirectory(restored);
                // After this the restore writes under restored rather than over the original db
                // folder.
                db.SetUserPath("QuatetoDbPath", restored);
                Assert.Same(ResultEnumStatus.ProcessingSuccess, logic.IsRestoreDataFull(zipPath, work, new[] { "db" }, new string[0]));

                var names = TestDb.DbNames.Select(n => n + ".sdf").ToArray();
                // names keeps DbNames' order, so this holds only if that order matches the sorted
                // file names.
                Assert.Equal(names, Directory.GetFiles(Path.Combine(restored, "db")).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                foreach (var name in names)
                {
                    Assert.Equal(File.ReadAllBytes(Path.Combine(db.DbPath, name)), File.ReadAllBytes(Path.Combine(restored, "db", name)));
                }

                // A backup whose db folder lacks ConfigData2023.sdf is refused before anything is copied.
                var other = Path.Combine(work, "other", "db");
                Directory.CreateDirectory(other);
                File.WriteAllText(Path.Combine(other, "ShukeiData2023.sdf"), "other");
                var badZip = Path.Combine(work, "bad.zip");
                // The archive is built straight with ZipLib, so its db folder holds only
                // ShukeiData2023.sdf.
                zaltaZo.Common.Utils.Win32API.ZipLib.ZipCompressFolder(Path.Combine(work, "other"), badZip);
                Assert.Same(ResultEnumStatus.ReadingFileFailed, logic.IsRestoreDataFull(badZip, work, new[] { "db" }, new string[0]));
                // The restored ShukeiData2023.sdf still matches the original, which shows the
                // refused archive wrote nothing.
                Assert.Equal(File.ReadAllBytes(Path.Combine(db.DbPath, "ShukeiData2023.sdf")), File.ReadAllBytes(Path.Combine(restored, "db", "ShukeiData2023.sdf")));
            }
        }
    }
}
