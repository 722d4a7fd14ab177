using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using quateto.Common.Logics;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Helpers
{
    /// <summary>
    /// One class as the score screens see it after login and the class choice: three pupils, two math
    /// units of term 1 (T1: viewpoint 1 out of 20, viewpoint 2 out of 30, five questions;
    /// T2: 10 and 10), and the viewpoint master beside the program (Masters\KantenMaster.dat, the
    /// installer's file, written here for math's three viewpoints) loaded as the main form loads it.
    /// </summary>
    public class ShukeiClass : IDisposable
    {
        public const int Teacher = 1, ClassCd = 101, Kyoka = 3;
        private readonly string _masterFile;
        public readonly TestDb Db = new TestDb();
        public readonly AppCache Cache = AppCache.GetInstance();
        public readonly BaseLogic BaseLogic;

        public ShukeiClass()
        {
            Seed(Db);
            _masterFile = WriteKantenMaster();
            Db.Login(Teacher);
            BaseLogic = new BaseLogic(BLCLSID.BaseLogic);
            SelectClass();
        }

        public void Dispose()
        {
            File.Delete(_masterFile);
            Db.Dispose();
        }

        /// <summary>The teacher, the class, its pupils, two units and the questions of T1.</summary>
        private static void Seed(TestDb db)
        {
            db.Execute("ConfigData2023", "INSERT INTO TEACHER_DAT (TEACHER_NAME, IS_ADMIN) VALUES ('山田', 1)");
            db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (101, '1組', 1, 3, 1, 0)");
            string[] names = { "青木", "井上", "上田" };
            for (int i = 0; i < names.Length; i++)
            {
                db.AddPupil(i + 1, ClassCd, names[i], i + 1);
            }
            const string tangen = "INSERT INTO TANGEN_DAT (CLASS_CD, TANGEN_CD, TANGEN_JYUNKYO_CD, TANGEN_NAME, GAKUNEN_CD, GAKKI_CD, KYOKA_CD, HAKKO_CD, JYUNKYO_CD, TEST_TYPE_CD, TEST_OTHER_CD, KAISU, KANTEN_WARIATE, HAITEN_1, HAITEN_2, HAITEN_GOKEI, KANTEN_BUNKATU, OMOMI, JISAKU, ORDERNO, IS_USE, IS_SYUKEI) "
                + "VALUES (101, '{0}', 'J{0}', '{1}', 3, 1, 3, 1, 1, 2, 1, 1, '12', {2}, {3}, {4}, 0, 100, 0, {5}, 1, 1)";
            db.Execute("ShukeiData2023", string.Format(tangen, "T1", "かけ算", 20, 30, 50, 1));
            db.Execute("ShukeiData2023", string.Format(tangen, "T2", "わり算", 10, 10, 20, 2));
            db.Execute("ShukeiData2023", "INSERT INTO TANGEN_SYOSETUMON_DAT (TANGEN_CD, CLASS_CD, KYOKA_CD, SYOSETUMON_DATA) VALUES ('T1', 101, 3, '1:10,1:10,2:10,2:10,2:10')");
        }

        /// <summary>The cache as the left navi fills it when the class is chosen (subjects, terms, the class's records).</summary>
        public void SelectClass()
        {
            var left = new LeftNaviLogic(BLCLSID.LeftNaviLogic);
            var cdc = new ConfigDataContext();
            cdc.Connect(false);
            Cache.AppRecodeData.JidoData = left.GetCaheDataByClassOfJido(cdc, ClassCd);
            cdc.DisConnect();
            var dc = new ShukeiDataContext();
            dc.Connect(false);
            Cache.AppRecodeData.TangenData = left.GetCaheDataByClassOfTangen(dc, ClassCd);
            Cache.AppRecodeData.TokutenData = left.GetCaheDataByClassOfTokuten(dc, ClassCd);
            Cache.AppRecodeData.HyokakijyunData = left.GetCaheDataByClassOfHyokakijyun(dc, ClassCd);
            Cache.AppRecodeData.TokutenKanitaiData = left.GetCaheDataByClassOfTokutenKanitai(dc, ClassCd);
            Cache.AppRecodeData.TokutenSyosetumonData = left.GetCaheDataByClassOfTokutenSyosetumon(dc, ClassCd);
            Cache.AppRecodeData.TangenSyosetumonData = left.GetCaheDataByClassOfTangenSyosetumon(dc, ClassCd);
            Cache.AppRecodeData.KanitaiHyokaData = left.GetCaheDataByClassOfKanitaiHyoka(dc, ClassCd);
            dc.DisConnect();
            Cache.AppRecodeData.KantenData = BaseLogic.GetKantenMaster();
            Cache.AppRecodeData.KyokaData = BaseLogic.GetKyokaData();
            Cache.LeftNaviInfo.GakkiList = BaseLogic.GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_3, true);
        }

        private static string WriteKantenMaster()
        {
            var master = new List<KANTEN_MST>
            {
                new KANTEN_MST { KANTEN_CD = 1, KYOKA_CD = Kyoka, ORDERNO = 1, KANTEN_NAME = "知識・技能", KANTEN_SMALL_NAME = "知", BUNKATU = BunkatuCd.NotBunkatu },
                new KANTEN_MST { KANTEN_CD = 2, KYOKA_CD = Kyoka, ORDERNO = 2, KANTEN_NAME = "思考・判断・表現", KANTEN_SMALL_NAME = "思", BUNKATU = BunkatuCd.NotBunkatu },
                new KANTEN_MST { KANTEN_CD = 3, KYOKA_CD = Kyoka, ORDERNO = 3, KANTEN_NAME = "主体的に学習に取り組む態度", KANTEN_SMALL_NAME = "主", BUNKATU = BunkatuCd.NotBunkatu, HYOKA_TYPE = 1 },
            };
            return TestDb.WriteMaster("KantenMaster.dat", master);
        }

        /// <summary>A pupil's scores on the two viewpoints of a math unit, as the score screens save them.</summary>
        public void Score(string tangenCd, int jidoCd, int tokuten1, int tokuten2, int classCd = ClassCd)
        {
            Db.Execute("ShukeiData2023", string.Format(
                "INSERT INTO TOKUTEN_DAT (TANGEN_CD, TANGEN_JYUNKYO_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, TOKUTEN_2, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('{0}', 'J{0}', {1}, {2}, 3, 3, {3}, {4}, {5}, 0)",
                tangenCd, classCd, jidoCd, tokuten1, tokuten2, tokuten1 + tokuten2));
        }

        /// <summary>A pupil's points on T1's questions in order, as the right/wrong screens save them.</summary>
        public void Answers(int jidoCd, params int[] points)
        {
            for (int q = 0; q < points.Length; q++)
            {
                Db.Execute("ShukeiData2023", string.Format("INSERT INTO TOKUTEN_SYOSETUMON_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, KYOKA_CD, TOKUTEN, ORDERNO, IS_SYUKKETU) VALUES ('T1', 101, {0}, 3, {1}, {2}, 0)", jidoCd, points[q], q + 1));
            }
        }

        public List<JidoData> Jido => BaseLogic.GetJidoDataOfCache(Cache.AppRecodeData.JidoData);

        public List<TangenData> Tangen => BaseLogic.GetTangenDataOfCache(Cache.AppRecodeData.TangenData, Cache.AppConfigInfo.GAKKISEI_CD);

        public List<TangenSetumonData> Setumon(string tangenCd) => BaseLogic.GetTangenSyosetumonDataOfCache(Cache.AppRecodeData.TangenSyosetumonData, tangenCd, Cache.AppRecodeData.KantenData);

        /// <summary>The screen's settings for class 101, term 1, math, unit tests, test order.</summary>
        public static CurrentSettingValues Setting(string tangenCd)
        {
            return new CurrentSettingValues
            {
                Nendo = 2023, TeacherCd = Teacher, ClassCd = ClassCd, GakunenCd = 3, GakkiseiCd = 3, GakkiCd = 1, KyokaCd = Kyoka,
                TangenCd = tangenCd, TestOtherCd = 1, KantenDispOrder = (int)KANTEN_ORDER.TEST_ORDER,
                DispKantenBunkatu = KANTEN_BUNKATU.NORMAL, DispKantenThinkBunkatu = KANTEN_BUNKATU.NORMAL,
                AppRecodeData = AppCache.GetInstance().AppRecodeData,
            };
        }

        /// <summary>Runs a save as the screens do: one TransactionScope, committed when the save says true.</summary>
        public static bool Save(Func<ShukeiDataContext, bool> save) => TestDb.Save(new ShukeiDataContext(), save);

        public static T Read<T>(Func<ShukeiDataContext, T> read) => TestDb.Read(new ShukeiDataContext(), read);

        /// <summary>The row of one pupil in a screen's table.</summary>
        public static DataRow Row(DataTable table, int jidoCd) => table.Rows.Cast<DataRow>().Single(r => (int)r["JIDO_CD"] == jidoCd);
    }
}
