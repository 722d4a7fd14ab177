/*
 * Runs ZipCoder.exe as a separate process and checks its exit codes and files. Mode "0" compresses
 * a folder and mode "1" extracts an archive. A fourth argument turns on the backup check. MakeZip
 * builds archives with hand-picked Shift-JIS entry names so that tests can feed entries outside db
 * or ones that climb out of the target. Each test works in its own temporary folder, which is
 * created in the constructor and deleted in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Xunit;

namespace quateto.Tests.Zip
{
    /// <summary>
    /// ZipCoder.exe run as a program, with its own command line (copied beside the tests by the project reference).
    /// Under Mono its WinForms start needs an X display (CI runs Xvfb).
    /// </summary>
    public class ZipCoderTests : IDisposable
    {
        private readonly string work = Path.Combine(Path.GetTempPath(), "zipcoder-" + Guid.NewGuid().ToString("N"));

        public ZipCoderTests()
        {
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        /// <summary>
        /// Starts ZipCoder.exe from the test assembly's folder, wraps each argument in double
        /// quotes and returns its exit code.
        /// </summary>
        private static int RunZipCoder(params string[] args)
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(ZipCoderTests).Assembly.Location), "ZipCoder.exe");
            var quoted = string.Join(" ", args.Select(a => "\"" + a + "\""));
            // Under Mono the exe is not started directly; "mono" is run with the exe path as its
            // first argument.
            var onMono = Type.GetType("Mono.Runtime") != null;
            var psi = new ProcessStartInfo(onMono ? "mono" : exe, onMono ? "\"" + exe + "\" " + quoted : quoted) { UseShellExecute = false };
            using (var process = Process.Start(psi))
            {
                // Waits up to 60 seconds, after which the test fails rather than hanging.
                Assert.True(process.WaitForExit(60000), "ZipCoder did not end");
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Each entry's content is its own name, and names are stored as Shift-JIS so that names
        /// like "../evil.txt" reach the archive as given.
        /// </summary>
        private string MakeZip(string name, params string[] entryNames)
        {
            var path = Path.Combine(work, name);
            using (var zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
            {
                foreach (var entryName in entryNames)
                {
                    zip.AddEntry(entryName, entryName);
                }
                zip.Save(path);
            }
            return path;
        }

        [Fact]
        public void CompressThenExtractAsBackup_RestoresTheFolderWithShiftJisNames()
        {
            var src = Path.Combine(work, "db");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "成績.txt"), "国語 5");
            // 5000 bytes of i modulo 256 repeat the 0 to 255 pattern, so the round trip covers
            // every byte value.
            File.WriteAllBytes(Path.Combine(src, "sub", "ConfigData2023.sdf"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            var zipPath = Path.Combine(work, "backup.zip");
            var dst = Path.Combine(work, "out");

            // The compressed entries carry the folder name as a prefix, as in "db/成績.txt".
            Assert.Equal(0, RunZipCoder("0", src, zipPath));
            using (var zip = ZipFile.Read(zipPath, new ReadOptions { Encoding = Encoding.UTF8 }))
            {
                // Read back as UTF-8, a Shift-JIS name does not decode to the original.
                Assert.DoesNotContain("db/成績.txt", zip.EntryFileNames);
            }
            using (var zip = ZipFile.Read(zipPath, new ReadOptions { Encoding = Encoding.GetEncoding("shift_jis") }))
            {
                Assert.Contains("db/成績.txt", zip.EntryFileNames);
            }

            // The fourth argument turns on the backup check, which this archive passes because all
            // its entries are under db.
            Assert.Equal(0, RunZipCoder("1", zipPath, dst, "0"));
            Assert.Equal("国語 5", File.ReadAllText(Path.Combine(dst, "db", "成績.txt")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(src, "sub", "ConfigData2023.sdf")), File.ReadAllBytes(Path.Combine(dst, "db", "sub", "ConfigData2023.sdf")));
        }

        [Fact]
        public void BackupCheck_RefusesEntriesOutsideDb_WithMinus2AndExtractsNothing()
        {
            var outside = MakeZip("outside.zip", "db/ConfigData2023.sdf", "reports/a.xml");
            var climbing = MakeZip("climbing.zip", "db/../a.txt");
            var dst = Path.Combine(work, "out");

            // The exit code is cast through sbyte because it may come back as 254 rather than -2;
            // (sbyte)254 is -2, and -2 stays -2.
            Assert.Equal(-2, (int)(sbyte)RunZipCoder("1", outside, dst, "0"));
            Assert.Equal(-2, (int)(sbyte)RunZipCoder("1", climbing, dst, "0"));
            // Neither refused archive created the target folder, so nothing was extracted.
            Assert.False(Directory.Exists(dst));
            // Without the backup flag the same archive extracts.
            Assert.Equal(0, RunZipCoder("1", outside, dst));
            Assert.True(File.Exists(Path.Combine(dst, "reports", "a.xml")));
        }

        [Fact]
        public void Extract_RefusesAnEntryThatLeavesTheTargetFolder()
        {
            var zipPath = MakeZip("evil.zip", "ok.txt", "../evil.txt");
            var dst = Path.Combine(work, "out");

            Assert.Equal(-1, (int)(sbyte)RunZipCoder("1", zipPath, dst));
            Assert.False(File.Exists(Path.Combine(work, "evil.txt")));
            // ok.txt comes before the bad entry yet is not written, so all entries are checked
            // before anything is extracted.
            Assert.False(File.Exists(Path.Combine(dst, "ok.txt")));
        }
    }
}
