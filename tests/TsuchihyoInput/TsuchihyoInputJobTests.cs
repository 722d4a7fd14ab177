using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using quateto.Tests.Common;
using quateto.TsuchihyoInput.Logics;
using Xunit;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.TsuchihyoInput
{
    /// <summary>
    /// The evaluation-input screens' jobs (report card and guidance record, 502–510), each through
    /// the screen's wrapper (quateto.TsuchihyoInput.Logics) as the screen calls it: wrapper →
    /// factory → jalleNo class → data context → SQL CE stand-in.
    /// </summary>
    public class TsuchihyoInputJobTests : IDisposable
    {
        private const int Klass = 301;
        private readonly TestDb db = new TestDb();

        public void Dispose()
        {
            db.Dispose();
        }

        /// <summary>Three pupils of class 3-1 and one who moved away, as the left navi hands them to a screen.</summary>
        private List<JidoData> Pupils()
        {
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO, TENSYUTU) VALUES (11, 301, '青木 花', 1, 0)");
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO, TENSYUTU) VALUES (12, 301, '井上 翔', 2, 1)");
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO, TENSYUTU) VALUES (13, 301, '上田 陽', 3, 0)");
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO, TENSYUTU) VALUES (14, 301, '江藤 凛', 4, 0)");
            var config = new ConfigDataContext();
            config.Connect(false);
            List<JIDO_DAT> rows = config.JIDO_DAT.FindLlst<JIDO_DAT>();
            config.DisConnect();
            return new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetJidoDataOfCache(rows);
        }

        /// <summary>The settings a screen of class 3-1 (three-term year) hands to its wrapper.</summary>
        private static CurrentSettingValues Setting(int gakkiCd, int jidoCd = 0)
        {
            return new CurrentSettingValues { Nendo = 2023, GakunenCd = 3, ClassCd = Klass, GakkiseiCd = 3, GakkiCd = gakkiCd, JidoCd = jidoCd, DataLock = "0,0,0,0,0,0" };
        }

        /// <summary>Runs a save as the screens do: one TransactionScope, committed when the save says so.</summary>
        private static bool Save(Func<TsuchihyoDataContext, bool> save)
        {
            var dc = new TsuchihyoDataContext();
            bool saved;
            using (var scope = new TransactionScope())
            {
                dc.Connect(false);
                saved = save(dc);
                if (saved)
                {
                    scope.Complete();
                }
            }
            dc.DisConnect();
            return saved;
        }

        /// <summary>Reads what a screen reloads into the cache after a save.</summary>
        private static T Read<T>(Func<TsuchihyoDataContext, T> read)
        {
            var dc = new TsuchihyoDataContext();
            dc.Connect(false);
            try
            {
                return read(dc);
            }
            finally
            {
                dc.DisConnect();
            }
        }

        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column] == DBNull.Value ? null : r[column].ToString()).ToArray();
        }

        [Fact]
        public void Doutoku_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            Assert.Equal(new[] { 11, 13, 14 }, pupils.Select(p => p.JIDO_CD));

            // Class list, term 1 (HyokaDoutokuItiran).
            var itiran = new HyokaDoutokuItiranLogic(BLCLSID.HyokaDoutokuItiranLogic);
            CurrentSettingValues term1 = Setting(1);
            DataTable grid = itiran.CreateDoutokuForGridData(new List<DOUTOKU_DAT>(), pupils, term1);
            grid.Rows[0]["NAIYO"] = "友達の気持ちを考えて行動できました。";
            grid.Rows[2]["NAIYO"] = "きまりを守ることの大切さに気づきました。";
            Assert.True(Save(dc => itiran.SetDoutokuData(dc, grid, term1) == ResultEnumStatus.ProcessingSuccess));
            List<DOUTOKU_DAT> saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            Assert.Equal(new[] { "友達の気持ちを考えて行動できました。", "", "きまりを守ることの大切さに気づきました。" },
                Column(itiran.CreateDoutokuForGridData(saved, pupils, term1), "NAIYO"));
            // Term 2 of the class is still empty.
            Assert.All(Column(itiran.CreateDoutokuForGridData(saved, pupils, Setting(2)), "NAIYO"), Assert.Null);

            // One pupil, every term (HyokaDoutokuJido): term 1 comes from the class list.
            var jido = new HyokaDoutokuJidoLogic(BLCLSID.HyokaDoutokuJidoLogic);
            CurrentSettingValues pupil = Setting(1, 14);
            DataTable terms = jido.CreateDoutokuForGridData(saved, pupils, pupil, false);
            Assert.Equal(new[] { "1", "2", "3", "9" }, Column(terms, "GAKKI_CD"));
            Assert.Equal("きまりを守ることの大切さに気づきました。", terms.Rows[0]["NAIYO"]);
            terms.Rows[1]["NAIYO"] = "進んで係の仕事に取り組みました。";
            Assert.True(Save(dc => jido.SetDoutokuData(dc, terms, pupil) == ResultEnumStatus.ProcessingSuccess));
            saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            Assert.Equal(new[] { null, null, "進んで係の仕事に取り組みました。" }, Column(itiran.CreateDoutokuForGridData(saved, pupils, Setting(2)), "NAIYO"));
            Assert.Equal("友達の気持ちを考えて行動できました。", itiran.CreateDoutokuForGridData(saved, pupils, term1).Rows[0]["NAIYO"]);

            // Guidance record of one pupil (HyokaDoutokuYouroku): the record row comes first.
            var youroku = new HyokaDoutokuYourokuLogic(BLCLSID.HyokaDoutokuYourokuLogic);
            CurrentSettingValues record = Setting(99, 11);
            DataTable rows = youroku.CreateDoutokuForGridData(saved, pupils, record, false);
            Assert.Equal("99", rows.Rows[0]["GAKKI_CD"].ToString());
            rows.Rows[0]["NAIYO"] = "思いやりの心が育っている。";
            Assert.True(Save(dc => youroku.SetDoutokuData(dc, rows, record) == ResultEnumStatus.ProcessingSuccess));
            saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            Assert.Equal("思いやりの心が育っている。", saved.Single(d => d.JIDO_CD == 11 && d.GAKKI_CD == 99).NAIYO);
            Assert.Equal("友達の気持ちを考えて行動できました。", saved.Single(d => d.JIDO_CD == 11 && d.GAKKI_CD == 1).NAIYO);

            // A locked term is refused by the screens: the wrapper reports the lock of that term only.
            term1.DataLock = "1,0,0,0,0,0";
            Assert.True(itiran.IsDataLockOfGakki(term1));
            Assert.False(jido.IsDataLockOfGakki(term1, 2));
        }
    }
}
