/*
 * Loads master tables from binary files in a "Masters" folder under the application's startup
 * path: each getter passes a fixed or grade-formatted file name to GetBinaryMasterData, which
 * deserializes a List<T> or returns an empty list when the file is absent. GetKantenMaster also
 * copies the raw rows into KantenData and logs failures instead of throwing. The class also holds
 * a fixed semester table and the cache instance taken in the constructor, exposes gridScaleData,
 * and measures grid cell sizes for a given font.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using st = zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using System.Drawing;
using System.Windows.Forms;

namespace jalleNo.Common.Logics
{
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// Stores whatever AppCache.GetInstance returns in hanamaruCache, so the cache is available
        /// as soon as the object is constructed.
        /// </summary>
        public BaseLogic()
        {
            hanamaruCache = AppCache.GetInstance();
        }
        #region
        /// <summary>
        /// 学期マスタ
        /// </summary>
        protected GakkiData[] gakuki = new GakkiData[] {
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期", START_TUKI = 4, END_TUKI = 8 },
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期", START_TUKI = 7, END_TUKI = 12 },
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期", START_TUKI = 12, END_TUKI = 3 },
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間", START_TUKI = 4, END_TUKI = 3 },
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期", START_TUKI = 4, END_TUKI = 10 },
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期", START_TUKI = 10, END_TUKI = 3 },
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間", START_TUKI = 4, END_TUKI = 3 }
        };
        /// <summary>年間学期コード</summary>
        protected const int NenkanGakkiCd = 9;
        /// <summary>
        /// 発行コード
        /// </summary>
        private const int MimetixHakkoCd = 6;

        #region マスターファイル名
        /// <summary>
        /// 順教マスター
        /// </summary>
        private const string MasterfileJyunkyoMst = "JyunkyoMaster.dat";
        /// <summary>
        /// 観点マスター
        /// </summary>
        private const string MasterfileKantenMst = "KantenMaster.dat";
        /// <summary>
        /// 診断文観点マスター
        /// </summary>
        private const string MasterfileSindanbunKantenMst = "SindanbunKantenMaster.dat";
        /// <summary>
        /// 観点別評価マスター
        /// </summary>
        private const string MasterfileKanitaiHyokaMst = "KanitaiHyokaMaster.dat";
        /// <summary>
        /// 教科順教マスター
        /// </summary>
        private const string MasterfileKyokaJyunkyoMst = "KyokaJyunkyoMaster.dat";
        /// <summary>
        /// 単元－設問マスター
        /// </summary>
        private const string MasterfileTangenSyosetumonMst = "TangenSyosetumonMaster_{0}.dat";
        /// <summary>
        /// 単元順教マスター
        /// </summary>
        private const string MasterfileTangenJyunkyoMst = "TangenJyunkyoMaster.dat";
        /// <summary>
        /// テスト種類マスター
        /// </summary>
        private const string MasterfileTestTypeMst = "TestTypeMaster.dat";
        /// <summary>
        /// 所見分例マスター
        /// </summary>
        private const string MasterfileSyokenbunreiMst = "SyokenBunreiMaster.dat";
        /// <summary>
        /// テスト種割当マスタ
        /// </summary>
        private const string MasterfileTestTypeAssignMst = "TestTypeAssignMaster_{0}.dat";
        /// <summary>
        /// 行動タイプマスタ
        /// </summary>
        private const string MasterfileKodoTypeMst = "KodoTypeMaster.dat";
        #endregion

        #endregion
        /// <summary>
        ///  データ登録終了してからマスタ再取得抑制用フラグ
        /// </summary>
        protected bool isDataLock;
        /// <summary>
        /// 汎用キャッシュ
        /// </summary>
        protected AppCache hanamaruCache;

        /// <summary>
        /// 集団データ
        /// </summary>
        /// <remarks>tmpTokutenを設定する</remarks>
        protected GridScaleData gridScaleData;
        /// <summary>
        /// Returns the field itself, not a copy, and returns null until gridScaleData has been
        /// assigned.
        /// </summary>
        public GridScaleData GetGridScaleData()
        {
            return this.gridScaleData;
        }

        /// <summary>
        /// グリッドのセルの幅と高さを計算します
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="col">桁数</param>
        /// <param name="font"> 現在のフォント</param>
        /// <returns>計算結果</returns>
        public Size GetCellWidthAndHeightOfWinGrid(int row, int col, Font font)
        {
            SizeF szWork;
            // The width is measured on col copies of 'W', a wide glyph, so the cell fits col of
            // the widest characters; for example, col 5 measures "WWWWW". A col of 0 gives an
            // empty string, and a negative col makes PadLeft throw ArgumentOutOfRangeException.
            char measureChar = 'W';
            string str = string.Empty.PadLeft(col, measureChar);
            float pf = font.SizeInPoints;
            szWork = TextRenderer.MeasureText(str, font);
            float cellWidth = szWork.Width;
            // Builds row one-character lines joined by newlines, so the measured height spans row
            // text lines; for example, row 3 measures "W\nW\nW". With row 0, the joined string is
            // empty.
            string[] temp = new string[row];
            for (int i = 1; i <= row; i++)
            {
                temp[i - 1] = measureChar.ToString();
            }
            str = string.Join("\n", temp);
            szWork = TextRenderer.MeasureText(str, font);
            float cellHeight = szWork.Height;
            // The extra 3.3 is added only when a width was measured, so an empty measurement stays
            // 0; whether the delegate runs is decided by Util.ActionByOSVersionDifference.
            if (cellWidth != 0f)
            {
                Util.ActionByOSVersionDifference(delegate { cellWidth = cellWidth + 3.3f; });
            }
            // The float sizes are truncated, not rounded (41.7 becomes 41), and 4 is added to the
            // height only.
            return new Size((int)cellWidth, (int)cellHeight + 4) ;
        }
        /// <summary>
        /// 単元マスターを取得します。
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="jyunkyoCd">順教コード</param>
        /// <param name="testOtherCd">テスト他区分</param>
        /// <returns>単元マスター情報のリスト</returns>
        /// <remarks>テスト他３区分が設定される想定</remarks>
        protected List<TANGEN_MST> GetTangenMaster(int gakunenCd, int kyokaCd, int jyunkyoCd, int testOtherCd)
        {
            // The file name is a letter picked by testOtherCd, then the two-digit kyoka code, the
            // two-digit jyunkyo code and the unpadded grade. For example, testOtherCd 2, kyoka 3,
            // jyunkyo 1 and gakunen 4 give "P03014.dat". A testOtherCd outside 1 to 3 throws
            // IndexOutOfRangeException.
            string[] testOtherKbn = new string[] { "M", "P", "T" };
            string strGakunenCd = gakunenCd.ToString();
            // The "00" format pads to at least two digits (3 becomes "03"); values of 100 or more
            // produce three or more digits and lengthen the name.
            string strKyokaCd = kyokaCd.ToString("00");
            string strJyunkyoCd = jyunkyoCd.ToString("00");
            string masterFileName = testOtherKbn[testOtherCd - 1] + strKyokaCd + strJyunkyoCd + strGakunenCd + ".dat";
            return GetBinaryMasterData<TANGEN_MST>(masterFileName);
        }
        /// <summary>
        /// 順教マスターを取得します
        /// </summary>
        /// <returns>順教マスター</returns>
        public List<JYUNKYO_MST> GetJyunkyoMaster()
        {
            return GetBinaryMasterData<JYUNKYO_MST>(MasterfileJyunkyoMst);
        }

        /// <summary>
        /// 観点マスターを取得します
        /// </summary>
        /// <returns>観点マスター</returns>
        public List<KantenData> GetKantenMaster()
        {
            // The list is created before the try block, so on failure the caller still gets the
            // rows converted before the exception rather than null.
            List<KantenData> result = new List<KantenData>();
            try
            {
                List<KANTEN_MST> kantenMsts = GetBinaryMasterData<KANTEN_MST>(MasterfileKantenMst);
                foreach (KANTEN_MST k in kantenMsts)
                {
                    KantenData k2 = new KantenData();
                    k2.KANTEN_CD = k.KANTEN_CD;
                    k2.KYOKA_CD = k.KYOKA_CD;
                    k2.ORDERNO = k.ORDERNO;
                    k2.BUNKATU = k.BUNKATU;
                    // HYOKA_TYPE is stored as a different type in the raw record and is cast to
                    // int here.
                    k2.HYOKA_TYPE = (int)k.HYOKA_TYPE;
                    k2.KANTEN_SMALL_NAME = k.KANTEN_SMALL_NAME;
                    k2.KANTEN_NAME = k.KANTEN_NAME;
                    result.Add(k2);
                }
            }
            catch(Exception ex)
            {
                // Any exception, including a deserialization failure, is logged as a warning and
                // swallowed. The caller cannot tell a failed read from an empty master.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 診断文観点マスターを取得します
        /// </summary>
        /// <returns>診断文観点マスター</returns>
        public List<SINDANBUN_KANTEN_MST> GetSindanbunKantenMaster()
        {
            return GetBinaryMasterData<SINDANBUN_KANTEN_MST>(MasterfileSindanbunKantenMst);
        }

        /// <summary>
        /// 観点別評価マスターを取得します
        /// </summary>
        /// <returns>観点別評価マスター</returns>
        public List<KANITAI_HYOKA_MST> GetKanitaiHyokaMaster()
        {
            return GetBinaryMasterData<KANITAI_HYOKA_MST>(MasterfileKanitaiHyokaMst);
        }
        /// <summary>
        /// 単元-設問マスターを取得します
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>単元-設問マスター</returns>
        public List<TANGEN_SYOSETUMON_MST> GetTangenSyosetumonMasterByGakunen(int gakunenCd)
        {
            // The grade is inserted into the {0} slot, so gakunenCd 3 reads
            // "TangenSyosetumonMaster_3.dat".
            return GetBinaryMasterData<TANGEN_SYOSETUMON_MST>(string.Format(MasterfileTangenSyosetumonMst, gakunenCd.ToString()));
        }

        /// <summary>
        /// 単元順教マスターを取得します
        /// </summary>
        /// <returns>単元順教マスター</returns>
        public List<TANGEN_JYUNKYO_MST> GetTangenJyunkyoMaster()
        {
            return GetBinaryMasterData<TANGEN_JYUNKYO_MST>(MasterfileTangenJyunkyoMst);
        }

        /// <summary>
        /// バイナリマスターからデータを取得します。
        /// </summary>
        /// <typeparam name="T">実体データの型</typeparam>
        /// <param name="fileName">ファイル名</param>
        /// <returns>T型のデータのリスト</returns>
        public List<T> GetBinaryMasterData<T>(string fileName) where T : new()
        {
            // The path is resolved against Application.StartupPath, not the current directory, so
            // the Masters folder must sit beside the executable.
            string path = Path.Combine(Path.Combine(Application.StartupPath, "Masters"), fileName);
            List<T> mst = new List<T>();
            // A missing file yields an empty list rather than null, so callers can enumerate the
            // result without a check.
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Deserialize reads the object graph from the stream. Its exceptions are not
                // caught here, so they reach the caller; only GetKantenMaster handles them.
                object o = f.Deserialize(fs);
                if (o != null)
                {
                    // The cast throws InvalidCastException when the file holds anything other than
                    // a List of exactly T. A null graph leaves the empty list in place.
                    mst = (List<T>)o;
                }
                }
            }
            return mst;
        }

        /// <summary>
        /// テスト種類マスターを取得します
        /// </summary>
        /// <returns>テスト種類マスター</returns>
        public List<TEST_TYPE_MST> GetTestTypeMaster()
        {
            return GetBinaryMasterData<TEST_TYPE_MST>(MasterfileTestTypeMst);
        }

        /// <summary>
        /// テスト種割当マスターを取得します
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>テスト種割当マスター</returns>
        public List<TEST_TYPE_ASSIGN_MST> GetTestTypeAssignMasterByGakunen(int gakunenCd)
        {
            // Uses the same grade-suffix pattern as the 単元-設問 master, so gakunenCd 5 reads
            // "TestTypeAssignMaster_5.dat".
            return GetBinaryMasterData<TEST_TYPE_ASSIGN_MST>(string.Format(MasterfileTestTypeAssignMst, gakunenCd.ToString()));
        }

        /// <summary>
        /// 診断文例マスターを取得します
        /// </summary>
        /// <returns>診断文例マスター</returns>
        protected List<SYOKENBUNREI_MST> GetSyokenbunreiMaster()
        {
            // Unlike most getters here this one is protected, so only this class and its
            // subclasses can load the 所見文例 master; it returns an empty list when the file is
            // missing.
            return GetBinaryMasterData<SYOKENBUNREI_MST>(MasterfileSyokenbunreiMst);
        }

        /// <summary>
        /// 行動タイプマスターを取得します
        /// </summary>
        /// <returns>行動タイプマスター</returns>
        public List<KODO_TYPE_MST> GetKodoTypeMaster()
        {
            // Reads a fixed file name with no grade suffix, so every caller gets the same list; it
            // is empty when the file is missing.
            return GetBinaryMasterData<KODO_TYPE_MST>(MasterfileKodoTypeMst);
        }
    }
}
