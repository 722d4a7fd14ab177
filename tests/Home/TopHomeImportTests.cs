using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using quateto.Home.Logics;
using quateto.ShukeiInput.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Home
{
    /// <summary>
    /// The home screen's import of marking files (TopHome.SelectReadFiles / ReadTokutenFiles) through
    /// its wrapper quateto.Home.Logics.TopHomeLogic, as the screen calls it, on the class of
    /// ShukeiClass (unit T1: questions 1-2 viewpoint 1, 3-5 viewpoint 2, 10 points each), with the
    /// teacher's marking folder in the test's temporary folder.
    /// </summary>
    public class TopHomeImportTests : IDisposable
    {
        private readonly ShukeiClass klass = new ShukeiClass();
        private readonly AppCache cache = AppCache.GetInstance();
        private readonly TopHomeLogic topHomeLogic = new TopHomeLogic(BLCLSID.TopHomeLogic);
        private readonly InputMarubatuJidoLogic jidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);
        private readonly string folder;

        public TopHomeImportTests()
        {
            // The class teaches math (subject 3); the teacher's marking folder is set.
            klass.Db.Execute("ConfigData2023", "UPDATE CLASS_ASSIGN_DAT SET IS_KYOKA_3 = 1");
            klass.Db.Login(ShukeiClass.Teacher);
            klass.SelectClass();
            folder = Path.Combine(klass.Db.RootPath, "saiten");
            Directory.CreateDirectory(folder);
            cache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH = folder;
        }

        public void Dispose()
        {
            klass.Dispose();
        }

        /// <summary>A marking file for unit T1 as the marking program writes it: numbers down column 0, question numbers along row 0, the average row last.</summary>
        private void WriteMarkingFile(params string[][] marks)
        {
            var workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("採点");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("番号");
            header.CreateCell(1).SetCellValue("氏名");
            for (int q = 1; q <= marks.Max(m => m.Length); q++)
            {
                header.CreateCell(q + 1).SetCellValue(q);
            }
            for (int p = 0; p < marks.Length; p++)
            {
                IRow row = sheet.CreateRow(p + 1);
                row.CreateCell(0).SetCellValue(p + 1);
                row.CreateCell(1).SetCellValue("児童" + (p + 1));
                for (int q = 0; q < marks[p].Length; q++)
                {
                    row.CreateCell(q + 2).SetCellValue(marks[p][q]);
                }
            }
            sheet.CreateRow(marks.Length + 1).CreateCell(0).SetCellValue("平均");
            var name = new SaitenFileNameData { GakunenCd = 3, ClassId = 1, GakkiCd = 1, KyokaCd = ShukeiClass.Kyoka, TangenCd = "T1" };
            using (var file = File.Create(Path.Combine(folder, name.GetFileName())))
            {
                workbook.Write(file);
            }
        }

        /// <summary>The screen's import of one listed file: the settings made from the file name, the sheet, its read range, the save.</summary>
        private MatrixRangeData Import(SaitenFileNameData saitenFile)
        {
            var setting = new CurrentSettingValues
            {
                GakunenCd = saitenFile.GakunenCd, ClassCd = saitenFile.ClassCd, ClassId = saitenFile.ClassId, GakkiCd = saitenFile.GakkiCd,
                KyokaCd = saitenFile.KyokaCd, TangenCd = saitenFile.TangenCd, TangenName = saitenFile.TangenName,
            };
            setting.TestOtherCd = cache.AppRecodeData.InChargeTangenData.First(t => t.TANGEN_CD == setting.TangenCd).TEST_OTHER_CD;
            ISheet sheet = WorkbookFactory.Create(Path.Combine(folder, saitenFile.GetFileName())).GetSheetAt(0);
            MatrixRangeData range = topHomeLogic.GetReadRange(sheet);
            topHomeLogic.SaveReadTokutenDataFromFile(sheet, setting, range, saitenFile);
            return range;
        }

        private bool HasScores()
        {
            var setting = ShukeiClass.Setting("T1");
            return ShukeiClass.Read(dc => jidoLogic.IsExistTensuTokutenData(dc, klass.Jido, setting));
        }

        [Fact]
        public void MarkingFile_IsFoundReadAndSavedAsTwoPupilsScores()
        {
            WriteMarkingFile(new[] { "○", "×", "○", "△", "○" }, new[] { "○", "○", "×", "×", "○" });

            // Only the unit with a file in the folder is listed (T2 has none).
            SaitenFileNameData listed = Assert.Single(topHomeLogic.CreateSaitenFileName());
            Assert.Equal("T1", listed.TangenCd);
            Assert.Equal(ShukeiClass.ClassCd, listed.ClassCd);
            Assert.False(HasScores());

            MatrixRangeData range = Import(listed);

            Assert.Equal(new[] { 1, 2, 2, 6 }, new[] { range.FirstRow, range.LastRow, range.FirstColumn, range.LastColumn });
            List<TOKUTEN_SYOSETUMON_DAT> perQuestion = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokutenSyosetumon(dc, ShukeiClass.ClassCd));
            Assert.Equal(new int?[] { 10, 0, 10, 5, 10 }, perQuestion.Where(t => t.JIDO_CD == 1).OrderBy(t => t.ORDERNO).Select(t => t.TOKUTEN));
            List<TOKUTEN_DAT> totals = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokuten(dc, ShukeiClass.ClassCd));
            TOKUTEN_DAT aoki = totals.Single(t => t.JIDO_CD == 1 && t.TANGEN_CD == "T1");
            TOKUTEN_DAT inoue = totals.Single(t => t.JIDO_CD == 2 && t.TANGEN_CD == "T1");
            Assert.Equal(new int?[] { 10, 25 }, new[] { aoki.TOKUTEN_1, aoki.TOKUTEN_2 });
            Assert.Equal(new int?[] { 20, 10 }, new[] { inoue.TOKUTEN_1, inoue.TOKUTEN_2 });
            // The next login asks before reading a file into this unit again.
            Assert.True(HasScores());
        }

        [Fact]
        public void MarkingFile_WithMoreRowsThanPupils_SavesTheClassAndEnds()
        {
            // The sheet still has a row for a fourth number; the class has three pupils.
            string[] all = { "○", "○", "○", "○", "○" };
            WriteMarkingFile(all, all, all, all);

            var import = System.Threading.Tasks.Task.Run(() => Import(topHomeLogic.CreateSaitenFileName().Single()));

            Assert.True(import.Wait(TimeSpan.FromSeconds(60)), "the import did not end");
            List<TOKUTEN_DAT> totals = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokuten(dc, ShukeiClass.ClassCd));
            Assert.Equal(new[] { 1, 2, 3 }, totals.Where(t => t.TANGEN_CD == "T1" && t.TOKUTEN_1 == 20).Select(t => t.JIDO_CD).OrderBy(c => c));
        }

        [Fact]
        public void MarkingFile_WithAnEmptyScoreRow_SavesThatPupilWithoutScores()
        {
            WriteMarkingFile(new[] { "○", "○", "○", "○", "○" }, new string[0]);

            MatrixRangeData range = Import(topHomeLogic.CreateSaitenFileName().Single());

            Assert.Equal(2, range.LastRow);
            List<TOKUTEN_SYOSETUMON_DAT> perQuestion = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokutenSyosetumon(dc, ShukeiClass.ClassCd));
            Assert.Equal(new int?[] { 10, 10, 10, 10, 10 }, perQuestion.Where(t => t.JIDO_CD == 1).OrderBy(t => t.ORDERNO).Select(t => t.TOKUTEN));
            Assert.All(perQuestion.Where(t => t.JIDO_CD == 2), t => Assert.Null(t.TOKUTEN));
            TOKUTEN_DAT aoki = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokuten(dc, ShukeiClass.ClassCd)).Single(t => t.JIDO_CD == 1 && t.TANGEN_CD == "T1");
            Assert.Equal(new int?[] { 20, 30 }, new[] { aoki.TOKUTEN_1, aoki.TOKUTEN_2 });
        }

        [Fact]
        public void MarkingFile_WithMoreQuestionsThanTheUnit_FailsTheImport_AndSavesNothing()
        {
            // The file has a sixth question; unit T1 has five.
            WriteMarkingFile(new[] { "○", "○", "○", "○", "○", "○" });

            Assert.Throws<ApplicationException>(() => Import(topHomeLogic.CreateSaitenFileName().Single()));
            Assert.False(HasScores());
        }
    }
}
