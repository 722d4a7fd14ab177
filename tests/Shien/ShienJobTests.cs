using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrintService;
using quateto.Shien.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Properties;

namespace quateto.Tests.Shien
{
    /// <summary>
    /// The support screens' jobs (name labels, certificates, individual prints), each through the
    /// screen's wrapper (quateto.Shien.Logics) as the screen calls it: wrapper → factory → jalleNo
    /// class, on the class the left navi loaded from the test databases.
    /// </summary>
    public class ShienJobTests : IDisposable
    {
        /// <summary>
        /// Supplies the pupil list (Jido), the unit list (Tangen), the cache and the database that
        /// every wrapper call below reads.
        /// </summary>
        private readonly ShukeiClass c = new ShukeiClass();

        public void Dispose()
        {
            c.Dispose();
        }

        /// <summary>
        /// The test helper's default setting, plus the class name printed on labels and
        /// certificates and the pupils chosen on screen; a null list means no pupil is chosen,
        /// which the preview case relies on.
        /// </summary>
        private static CurrentSettingValues Setting(List<int> chosen)
        {
            CurrentSettingValues setting = ShukeiClass.Setting(null);
            setting.ClassName = "3年1組";
            setting.JidoCdList = chosen;
            return setting;
        }

        /// <summary>
        /// Name labels: chosen pupils fill the sheet's cells in pupil order, a set number of labels
        /// for each pupil.
        /// </summary>
        [Fact]
        public void NameSeal_ChosenPupils_FillTheSheetCellsInOrder()
        {
            // SienNameSeal: the label sheet chosen, pupils 3 and 1 chosen, two labels a pupil with a suffix.
            var logic = new SienNameSealLogic(BLCLSID.SienNameSealLogic);
            // The label sheet list has 11 entries, and one sheet is then fetched by its code.
            Assert.Equal(11, logic.GetLabelSealTypeList().Count);
            LabelSealTypeData sheet = logic.GetLabelSealTypeData(9);
            var seal = new NameSealSettingValue { LABEL_SEAL_TYPE_DATA = sheet, JIDO_PER_SEAL_COUNT = 2, IS_SUFFIX = true, TEXT_SUFFIX = "さん" };
            CurrentSettingValues setting = Setting(new List<int> { 3, 1 });

            // The pupils come back as 1, 3 although they were chosen as 3, 1.
            List<JidoData> chosen = logic.GetJidoDataBySelected(c.Jido, setting);
            // The whole sheet is one DataTable row, with numbered JIDO_NAME_n and CLASS_NAME_n
            // cells.
            DataTable labels = logic.CreateJidoSealData(chosen, seal, setting);

            Assert.Equal(new[] { 1, 3 }, chosen.Select(j => j.JIDO_CD));
            Assert.Single(labels.Rows);
            // The column count is twice the sheet's cell count (rows × columns × 2).
            Assert.Equal(sheet.CELL_ROWS * sheet.CELL_COLS * 2, labels.Columns.Count);
            // With two labels for each pupil, cells 1–2 are pupil 1 (青木) and cells 3–4 are pupil 3
            // (上田), each with the suffix; cell 5 has no pupil and stays DBNull.
            Assert.Equal(new object[] { "青木さん", "青木さん", "上田さん", "上田さん", DBNull.Value },
                Enumerable.Range(1, 5).Select(n => labels.Rows[0]["JIDO_NAME_" + n]));
            // The fourth label, the second one of 上田, still carries the class name.
            Assert.Equal("3年1組", labels.Rows[0]["CLASS_NAME_4"]);

            // No pupil chosen yet: the screen previews the first pupil by attendance number.
            Assert.Equal(new[] { 1 }, logic.GetJidoDataBySelected(c.Jido, Setting(null)).Select(j => j.JIDO_CD));
        }

        /// <summary>
        /// Certificates: one certificate for each chosen pupil, laid out two to a sheet.
        /// </summary>
        [Fact]
        public void Syoujou_ChosenPupils_OneCertificateEachOnTwoPerSheet()
        {
            // SienSyoujou: the portrait layout with two certificates a sheet, for pupils 1, 2 and 3.
            var logic = new SienSyoujouLogic(BLCLSID.SienSyoujouLogic);
            // Only checks that the layout list is not empty before layout 2 is fetched by its
            // code.
            Assert.NotEmpty(logic.GetSyoujouTypeList());
            var syoujou = new SyoujouSettingValue
            {
                LABEL_SYOUJOU_DATA = logic.GetSyoujouDivisionTypeData(2),
                IS_JIDO_NAME = true, IS_CLASS_NAME = true, IS_SUFFIX = true, TEXT_SUFFIX = "殿",
                SYOUJOU_TITLE = "賞状", SYOUJOU_TEXT = "よくがんばりました", TANNIN_NAME = "山田",
            };
            CurrentSettingValues setting = Setting(new List<int> { 1, 2, 3 });

            // Three pupils at two a sheet gives 3 / 2 rounded up = 2 rows, one row per sheet.
            DataTable sheets = logic.CreateJidoSyoujouData(logic.GetJidoDataBySelected(c.Jido, setting), syoujou, setting);

            Assert.Equal(2, sheets.Rows.Count);
            // EndsWith is used because the name cell may carry text before the name; sheet 1 takes
            // pupils 1 and 2 in order.
            Assert.EndsWith("青木殿", (string)sheets.Rows[0]["JIDO_NAME_1"]);
            Assert.EndsWith("井上殿", (string)sheets.Rows[0]["JIDO_NAME_2"]);
            Assert.EndsWith("上田殿", (string)sheets.Rows[1]["JIDO_NAME_1"]);
            // The second slot of the last sheet has no pupil and stays DBNull, while its first
            // slot still gets the body text.
            Assert.Equal(DBNull.Value, sheets.Rows[1]["JIDO_NAME_2"]);
            Assert.Equal("よくがんばりました", sheets.Rows[1]["SYOUJOU_HONBUN_1"]);
            // Class names are cut to five characters.
            Assert.Equal("3年1組", sheets.Rows[0]["CLASS_NAME_1"]);
        }

        /// <summary>A self-made unit (発行 99) beside the class's units, and answers of two pupils to T1.</summary>
        private void SeedPrintClass()
        {
            // Inserted before SelectClass so that the reload picks up T3 (HAKKO_CD 99, JISAKU 1)
            // next to the class's T1 and T2.
            c.Db.Execute("ShukeiData2023", "INSERT INTO TANGEN_DAT (CLASS_CD, TANGEN_CD, TANGEN_JYUNKYO_CD, TANGEN_NAME, GAKUNEN_CD, GAKKI_CD, KYOKA_CD, HAKKO_CD, JYUNKYO_CD, TEST_TYPE_CD, TEST_OTHER_CD, KAISU, KANTEN_WARIATE, HAITEN_1, HAITEN_2, HAITEN_GOKEI, KANTEN_BUNKATU, OMOMI, JISAKU, ORDERNO, IS_USE, IS_SYUKEI) "
                + "VALUES (101, 'T3', 'JT3', '自作テスト', 3, 1, 3, 99, 99, 2, 1, 1, '1', 10, 0, 10, 0, 100, 1, 3, 1, 1)");
            // Five scores each for pupils 1 and 2; the print tests read them back as the pupils'
            // answers to T1's five questions.
            c.Answers(1, 10, 5, 10, 0, 10);
            c.Answers(2, 0, 10, 10, 10, 5);
            // Reloads the class so that the cache and the lists used below include the new unit
            // and the answers.
            c.SelectClass();
        }

        [Fact]
        public void KobetsuPrint_UnitDataOfTwoPupils_IsSentToThePrintService_SelfMadeUnitIsMarked()
        {
            // Seeding comes first because the unit table and the send data are built from the
            // reloaded cache.
            SeedPrintClass();
            var cache = c.Cache.AppRecodeData;
            CurrentSettingValues setting = Setting(null);
            var logic = new SienKobetsuPrintLogic(BLCLSID.SienKobetsuPrintLogic);

            // Builds one row per unit, with its status and unit cell, from the units, the pupils
            // and the cached scores.
            DataTable units = logic.GetTangenDataTable(c.Tangen, setting, c.Jido, cache.TokutenData, cache.TokutenSyosetumonData, cache.TangenSyosetumonData);

            // Sorted before comparing, because row order is not what this test checks.
            Assert.Equal(new[] { "T1", "T2", "T3" }, units.Rows.Cast<DataRow>().Select(r => (string)r["TANGEN_CD"]).OrderBy(s => s));
            DataRow t1 = units.Rows.Cast<DataRow>().Single(r => (string)r["TANGEN_CD"] == "T1");
            // T1 has answers and so is 採点済; T2 has none and so is 未採点.
            Assert.Equal("採点済", t1["STATUS"]);
            Assert.Equal("未採点", units.Rows.Cast<DataRow>().Single(r => (string)r["TANGEN_CD"] == "T2")["STATUS"]);
            // The screen refuses a row whose unit cell (column 4) holds 99: 自作単元ではプリントを作成できません.
            DataRow t3 = units.Rows.Cast<DataRow>().Single(r => (string)r["TANGEN_CD"] == "T3");
            // The row for T3 holds the 99 seeded for it in the unit cell the screen reads, while
            // T1's does not.
            Assert.Equal(99, units.Rows[units.Rows.IndexOf(t3)][4]);
            Assert.NotEqual(99, units.Rows[units.Rows.IndexOf(t1)][4]);

            // プリント生成 for T1 with the pupils' names, as ClickCreatePrint sends it.
            SendHeaderData header = logic.CreateSendData(t1, 2023, 1);
            // The first argument is true here, so pupils' names go with their attendance numbers.
            SendJidoData data = logic.CreateSendingJidoData(true, c.Tangen, cache.TokutenData, c.Jido, cache.TokutenSyosetumonData,
                cache.TangenSyosetumonData, new List<DataRow> { t1 }, setting);
            // T1 has five questions and viewpoints 1 and 2; each pupil's answers are strings in
            // question order, matching the Answers calls.
            Assert.Equal("5", data.Tangens.Single().SyomonCount);
            Assert.Equal(new[] { "1", "2" }, new[] { data.Tangens[0].KantenCd1, data.Tangens[0].KantenCd2 });
            Assert.Equal(new[] { "10", "5", "10", "0", "10" }, data.Tangens[0].Answers[0]);
            Assert.Equal(new[] { "0", "10", "10", "10", "5" }, data.Tangens[0].Answers[1]);
            Assert.Equal(new[] { "1", "青木" }, data.Jidos[0]);
            // The plain JSON carries the pupils' names, such as 井上, which the body check below
            // compares against.
            string json = logic.GetJsonData(header, data);
            Assert.Contains("井上", json);

            using (var service = new PrintServiceStandIn(Settings.Default.DownloadServiceURL))
            {
                Assert.True(logic.PostPrintData(BLCLSID.SienKobetsuPrintLogic, header, data));
                var received = service.Received.Single();
                // The post goes to a path ending in /print/ followed by the logic id's name.
                Assert.EndsWith("/print/SienKobetsuPrintLogic", received.Key);
                // What is sent is the encrypted data, not the plain JSON.
                string body = System.Text.Encoding.UTF8.GetString(received.Value);
                Assert.NotEmpty(body);
                Assert.DoesNotContain("井上", body);
            }
            // With no service listening the send fails and the screen says so.
            Assert.False(logic.PostPrintData(BLCLSID.SienKobetsuPrintLogic, header, data));
        }

        /// <summary>
        /// Book prints: the checked units are sent together under the book's logic id.
        /// </summary>
        [Fact]
        public void BookPrint_CheckedUnitsAreSentAsOneBook()
        {
            SeedPrintClass();
            var cache = c.Cache.AppRecodeData;
            CurrentSettingValues setting = Setting(null);
            // SienBookPrint uses the print wrapper with the book's logic id.
            var logic = new SienKobetsuPrintLogic(BLCLSID.SienBookPrintLogic);
            DataTable units = logic.GetTangenDataTable(c.Tangen, setting, c.Jido, cache.TokutenData, cache.TokutenSyosetumonData, cache.TangenSyosetumonData);
            // The book table starts with an IS_CREATE column, and every unit starts unchecked.
            Assert.Equal("IS_CREATE", units.Columns[0].ColumnName);
            Assert.All(units.Rows.Cast<DataRow>(), r => Assert.False((bool)r["IS_CREATE"]));
            // The book's unit cell is column 5.
            Assert.Equal(99, units.Rows.Cast<DataRow>().Single(r => (string)r["TANGEN_CD"] == "T3")[5]);
            // Every unit except the self-made T3, in the order T1, T2, stands in for the rows a
            // teacher would check.
            List<DataRow> book = units.Rows.Cast<DataRow>().Where(r => (string)r["TANGEN_CD"] != "T3").OrderBy(r => (string)r["TANGEN_CD"]).ToList();

            // Header from the first unit's row with a count of 2, which comes back as TangenCount
            // "2".
            SendHeaderData header = logic.CreateSendData(book[0], 2023, book.Count);
            // The first argument is false here, so names are left out of the pupil entries.
            SendJidoData data = logic.CreateSendingJidoData(false, c.Tangen, cache.TokutenData, c.Jido, cache.TokutenSyosetumonData,
                cache.TangenSyosetumonData, book, setting);
            Assert.Equal("2", header.TangenCount);
            Assert.Equal(new[] { "T1", "T2" }, data.Tangens.Select(t => t.TangenCd));
            // Without names only the attendance numbers go.
            Assert.Equal(new[] { "1", "" }, data.Jidos[0]);
            using (var service = new PrintServiceStandIn(Settings.Default.DownloadServiceURL))
            {
                // The book goes to the path for the book's logic id, not the individual print's
                // path.
                Assert.True(logic.PostPrintData(BLCLSID.SienBookPrintLogic, header, data));
                Assert.EndsWith("/print/SienBookPrintLogic", service.Received.Single().Key);
            }
        }
    }
}
