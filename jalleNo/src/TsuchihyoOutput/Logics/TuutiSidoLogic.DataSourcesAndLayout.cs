/*
 * Supplies the report and youroku data sources and the layout lookup for TuutiSidoLogic.
 * CreateTuutiCacheData loads the class data into a TuutiCacheDataOfClass on each call, and both
 * the report build (GetTuutiData) and the youroku build (GetSidoYourokuData) can work from such a
 * cache. GetSidoYourokuData stores the cache and the children it used, and
 * GetYourokuOfClassThisYear later reads that stored state, so it sees data only after a youroku
 * build on the same instance. The remaining methods find .rpx layouts by grade and term and map
 * attendance numbers to page positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Constants = zaltaZo.Data.Constants.Constants;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表データ取得用ロジック：データ取得元の読み込みと、通知表データ作成の補助処理
    /// </summary>
    public partial class TuutiSidoLogic
    {
        #region 通知表データ作成の補助データ

        /// <summary>学習の記録で出力する観点コード (観点 1〜8 と評定)</summary>
        private static readonly List<int> kantenLists =
            Enumerable.Range(1, Constants.KantenCount).Concat(new[] { Constants.KantenCdRating }).ToList();

        /// <summary>特別活動の種別コード (外国語活動・総合と同じく 1〜20)</summary>
        private static readonly List<int> tokubetuKatudoTypeLists = Enumerable.Range(1, 20).ToList();

        /// <summary>学年の全角数字 (添字が学年)</summary>
        private static readonly string[] zenkakuNum = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

        /// <summary>学期名 (半角数字): 学期マスタ gakuki の名前</summary>
        private Dictionary<int, string> hankakuGakki => gakuki.GroupBy(q => q.GAKKI_CD).ToDictionary(g => g.Key, g => g.First().GAKKI_NAME);

        /// <summary>学期名 (全角数字): GetGakkiNameOfValue の名前</summary>
        private Dictionary<int, string> zenkakuGakki => hankakuGakki.Keys.ToDictionary(k => k, GetGakkiNameOfValue);

        /// <summary>通知表レイアウトの拡張子</summary>
        private const string RpxSearchPattern = "*.rpx";

        /// <summary>最後に通知表(指導要録)データを作成したクラスのキャッシュ。要録一覧の作成に使います。</summary>
        private TuutiCacheDataOfClass lastSidoCacheData;

        /// <summary>最後に通知表(指導要録)データを作成した児童</summary>
        private List<JidoData> lastSidoJidoData;

        #endregion

        #region 補助処理

        /// <summary>
        /// レイアウトにその項目(列)があれば、児童の行に値を設定します。null は DBNull にします。
        /// </summary>
        protected void SetTuutiData(string key, object value, DataTable dt, ref DataRow dr)
        {
            // A key missing from the layout table is skipped without error, so callers can set
            // every possible item and only the layout's own columns get filled.
            if (IsExistColumName(dt, key))
            {
                dr[key] = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// 列があるか
        /// </summary>
        private bool IsExistColumName(DataTable dt, string columnName)
        {
            return dt.Columns.Contains(columnName);
        }

        /// <summary>
        /// 学期コードをレイアウト項目名の学期に変換します。二学期制の前期(4)・後期(5)は 1・2、
        /// 三学期制の学期と年間(9)はそのままです。
        /// </summary>
        private string ConvgakkiCd(int gakkiCd)
        {
            if (gakkiCd == (int)zaltaZo.Data.Enums.GAKKI_TYPE.GAKKI_4 || gakkiCd == (int)zaltaZo.Data.Enums.GAKKI_TYPE.GAKKI_5)
            {
                return (gakkiCd - 3).ToString();
            }
            return gakkiCd.ToString();
        }

        /// <summary>
        /// 評定が -1 のときは記録対象外の記号、-2 のときは斜線の記号を返します。
        /// </summary>
        protected string GetInvalidSign(int hantei)
        {
            // Any value other than -2 gives REPORT_INVALID_SIGN, so callers pass only negative
            // ratings; SetSidoYourokuData checks hantei < 0 before calling.
            return hantei == -2 ? Constants.REPORT_INVALID_SIGN2 : Constants.REPORT_INVALID_SIGN;
        }

        /// <summary>
        /// ２つの日数を足します。どちらも null なら null、片方が null なら 0 として足します。
        /// </summary>
        private int? valuePlus(int? value1, int? value2)
        {
            if (!value1.HasValue && !value2.HasValue)
            {
                return null;
            }
            // Examples: (null, null) gives null, (3, null) gives 3 and (3, 4) gives 7.
            return value1.GetValueOrDefault() + value2.GetValueOrDefault();
        }

        /// <summary>
        /// 文字列を全角(Wide)または半角(Narrow)に変換します。null は空文字にします。
        /// </summary>
        private string convZenOrHan(string value, VbStrConv conversion)
        {
            // Empty input returns early, so StrConv only ever receives non-empty text.
            return string.IsNullOrEmpty(value) ? string.Empty : Strings.StrConv(value, conversion, 1041);
        }

        #endregion

        #region データ取得元

        /// <summary>
        /// 行動の記録の項目 (行動項目マスタを表示順に)
        /// </summary>
        public List<KODO_TYPE_MST> GetKodoTypeData(CurrentSettingValues setting)
        {
            // Sorted by ORDERNO so that item positions follow the master's display order.
            return GetKodoTypeMaster().OrderBy(q => q.ORDERNO).ToList();
        }

        /// <summary>
        /// 今年度の名簿 (選択中のクラスの、転出していない児童)
        /// </summary>
        public List<MeiboData> GetMeiboDataThisYear(CurrentSettingValues setting)
        {
            // Uses a separate config context, not the report context passed to the other loaders;
            // it is opened here and always closed in finally.
            var dc = new ConfigDataContext();
            try
            {
                dc.Connect(false);
                // ToList runs inside the try, so the query finishes before DisConnect. Children
                // with TENSYUTU other than 0 are left out, and the rest come in attendance number
                // order.
                return dc.JIDO_DAT.FindLlstByClassCd(setting.ClassCd)
                         .Where(q => q.TENSYUTU == 0)
                         .OrderBy(q => q.SYUSSEKI_BANGO)
                         .Select(q => new MeiboData
                         {
                             JidoCd = q.JIDO_CD,
                             GakunenCd = setting.GakunenCd,
                             ClassId = setting.ClassId,
                             SyussekiBango = q.SYUSSEKI_BANGO
                         })
                         .ToList();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are logged and rethrown as ApplicationException with the original
                // exception inside, so callers never get an empty list in place of an error.
                throw new ApplicationException("名簿の取得処理に失敗しました。", ex);
            }
            finally
            {
                dc.DisConnect();
            }
        }

        /// <summary>
        /// 通知表(指導要録)データの児童ごとに、最後に作成したクラスのキャッシュから今年度の要録データ (学期コード 99 の行。
        /// 出欠は備考を持つ学期コード 9 の行も) をまとめます。
        /// </summary>
        public List<YourokuItiranDataOfJido> GetYourokuOfClassThisYear(CurrentSettingValues setting, DataTable dtTuutiSidoData)
        {
            var ret = new List<YourokuItiranDataOfJido>();
            // Without an earlier GetSidoYourokuData call an empty cache is used, which gives
            // children with empty lists instead of an error.
            var cache = lastSidoCacheData ?? new TuutiCacheDataOfClass();
            int youroku = Constants.GakkiCdYouroku;
            foreach (DataRow row in dtTuutiSidoData.Rows)
            {
                int jidoCd = Convert.ToInt32(row["JIDO_CD"]);
                // The name comes first from the children of the last youroku build, then from a
                // JIDO_NAME column of the table, and is otherwise empty.
                var pupil = (lastSidoJidoData ?? new List<JidoData>()).FirstOrDefault(q => q.JIDO_CD == jidoCd);
                // A null attendance number becomes 0. Each list keeps only this child's rows with
                // the youroku code, attendance also keeps the annual-code rows, and a null list in
                // the cache counts as empty.
                var jido = new YourokuItiranDataOfJido
                {
                    CurrentJidoCd = jidoCd,
                    CurrentSyussekiBango = row.IsNull("SYUSSEKI_BANGO") ? 0 : Convert.ToInt32(row["SYUSSEKI_BANGO"]),
                    JidoName = pupil != null ? pupil.JIDO_NAME
                             : dtTuutiSidoData.Columns.Contains("JIDO_NAME") ? row["JIDO_NAME"].ToNullOrString(true) : string.Empty,
                    MeiboData = (cache.CacheOfMeiboData ?? new List<MeiboData>()).Where(q => q.JidoCd == jidoCd).ToList(),
                    GakusyuData = (cache.CacheOfGakusyuData ?? new List<GAKUSYU_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    DoutokuData = (cache.CacheOfDoutokuData ?? new List<DOUTOKU_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    GaikokugoKatudoData = (cache.CacheOfGaikokugoKatudoData ?? new List<GAIKOKUGO_KATUDO_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    SogoGakusyuJikanData = (cache.CacheOfSogoGakusyuJikanData ?? new List<SOGO_GAKUSYU_JIKAN_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    TokubetuKatudoData = (cache.CacheOfTokubetuKatudoData ?? new List<TOKUBETU_KATUDO_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    KodoData = (cache.CacheOfKodoData ?? new List<KODO_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    SogoSyokenData = (cache.CacheOfSogoSyokenData ?? new List<SOGO_SYOKEN_DAT>()).Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku).ToList(),
                    SyukketuData = (cache.CacheOfSyukketuData ?? new List<SYUKKETU_DAT>()).Where(q => q.JIDO_CD == jidoCd && (q.GAKKI_CD == youroku || q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN)).ToList()
                };
                ret.Add(jido);
            }
            return ret;
        }

        /// <summary>
        /// 通知表データベースから、選択中のクラスのキャッシュデータを読み込みます。
        /// </summary>
        private TuutiCacheDataOfClass CreateTuutiCacheData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Every list is read by class code alone, so the cache holds rows of every term, and
            // consumers such as SetSidoYourokuData filter by term code.
            int classCd = setting.ClassCd;
            // The roster comes through GetMeiboDataThisYear over its own connection, not through
            // dc.
            return new TuutiCacheDataOfClass
            {
                CacheOfMeiboData = GetMeiboDataThisYear(setting),
                CacheOfCustomTuutiKomokuData = dc.CUSTOM_TUUTI_KOMOKU_DAT.FindLlstByClassCd(classCd),
                CacheOfGakusyuData = dc.GAKUSYU_DAT.FindLlstByClassCd(classCd),
                CacheOfDoutokuData = dc.DOUTOKU_DAT.FindLlstByClassCd(classCd),
                CacheOfGaikokugoKatudoData = dc.GAIKOKUGO_KATUDO_DAT.FindLlstByClassCd(classCd),
                CacheOfSogoGakusyuJikanData = dc.SOGO_GAKUSYU_JIKAN_DAT.FindLlstByClassCd(classCd),
                CacheOfTokubetuKatudoData = dc.TOKUBETU_KATUDO_DAT.FindLlstByClassCd(classCd),
                CacheOfKodoData = dc.KODO_DAT.FindLlstByClassCd(classCd),
                CacheOfSogoSyokenData = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(classCd),
                CacheOfSyukketuData = dc.SYUKKETU_DAT.FindLlstByClassCd(classCd)
            };
        }

        /// <summary>
        /// 通知表(指導要録)データを、通知表データベースから作成します。
        /// </summary>
        public DataTable GetSidoYourokuData(TsuchihyoDataContext dc, string[] fileNames, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return GetSidoYourokuData(CreateTuutiCacheData(dc, setting), fileNames, jidoData, setting);
        }

        /// <summary>
        /// 通知表(指導要録)データを、クラスのキャッシュから作成します。通知表の項目に要録(学期コード 99)の項目を加え、
        /// 通知表設定(表題・校長名など)は使いません。要録一覧の取り込みから作ったキャッシュ(通知表項目なし)も受け取ります。
        /// </summary>
        public DataTable GetSidoYourokuData(TuutiCacheDataOfClass tuutiCacheData, string[] fileNames, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The cache and children are remembered for GetYourokuOfClassThisYear, and a later
            // call replaces them.
            lastSidoCacheData = tuutiCacheData;
            lastSidoJidoData = jidoData;
            // A cache made by the youroku list import has no custom report items, so a null list
            // is replaced with an empty one before GetTuutiData; this changes the cache object
            // that was passed in.
            tuutiCacheData.CacheOfCustomTuutiKomokuData = tuutiCacheData.CacheOfCustomTuutiKomokuData ?? new List<CUSTOM_TUUTI_KOMOKU_DAT>();
            // An empty TuutiSetteiData keeps the title, principal and other setting items out of
            // the youroku output.
            DataTable sidoData = GetTuutiData(tuutiCacheData, fileNames, jidoData, new TuutiSetteiData(), setting);
            SetSidoYourokuData(ref sidoData, tuutiCacheData, jidoData, setting);
            return sidoData;
        }

        /// <summary>
        /// 児童の行に、要録(学期コード 99)の学習の評定・総合所見・道徳・行動の評価を設定します。
        /// 項目名は YOUROKU_GAKUSYU_教科_観点、YOUROKU_SOGOSYOKEN、YOUROKU_DOUTOKU、YOUROKU_KODO_項目 です。
        /// </summary>
        public void SetSidoYourokuData(ref DataTable sidoData, TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            int youroku = Constants.GakkiCdYouroku;
            foreach (DataRow row in sidoData.Rows)
            {
                int jidoCd = Convert.ToInt32(row["JIDO_CD"]);
                // Rows of children outside jidoData are left untouched.
                if (!jidoData.Any(q => q.JIDO_CD == jidoCd))
                {
                    continue;
                }
                // A copy of the loop row so that it can be passed by ref.
                DataRow dr = row;
                // Only rows with a value are written, so a learning row without HYOKA_HANTEI
                // leaves the cell as it was built.
                foreach (var gakusyu in (tuutiCahceData.CacheOfGakusyuData ?? new List<GAKUSYU_DAT>())
                                        .Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku && q.HYOKA_HANTEI.HasValue))
                {
                    int hantei = gakusyu.HYOKA_HANTEI.Value;
                    // Negative ratings become the invalid sign, and other values index
                    // TUUTI_HYOKA_NAME_NUM directly, so a value past its end throws. Example:
                    // kyoka 2, kanten 9 and value 3 write TUUTI_HYOKA_NAME_NUM[3] to
                    // YOUROKU_GAKUSYU_2_9.
                    string value = hantei < 0 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_NUM[hantei];
                    SetTuutiData(string.Format("YOUROKU_GAKUSYU_{0}_{1}", gakusyu.KYOKA_CD, gakusyu.KANTEN_CD), value, sidoData, ref dr);
                }
                var sogoSyoken = (tuutiCahceData.CacheOfSogoSyokenData ?? new List<SOGO_SYOKEN_DAT>())
                                    .FirstOrDefault(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku);
                // Only the first matching general remark row is used, and the moral education row
                // below is handled the same way.
                if (sogoSyoken != null)
                {
                    SetTuutiData("YOUROKU_SOGOSYOKEN", sogoSyoken.NAIYO, sidoData, ref dr);
                }
                var doutoku = (tuutiCahceData.CacheOfDoutokuData ?? new List<DOUTOKU_DAT>())
                                    .FirstOrDefault(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku);
                if (doutoku != null)
                {
                    SetTuutiData("YOUROKU_DOUTOKU", doutoku.NAIYO, sidoData, ref dr);
                }
                foreach (var kodo in (tuutiCahceData.CacheOfKodoData ?? new List<KODO_DAT>())
                                        .Where(q => q.JIDO_CD == jidoCd && q.GAKKI_CD == youroku && q.HYOKA.HasValue))
                {
                    // A behavior evaluation above 0 prints ○, while 0 or less writes an empty
                    // string.
                    SetTuutiData(string.Format("YOUROKU_KODO_{0}", kodo.KODO_TYPE_CD), kodo.HYOKA.Value > 0 ? "○" : string.Empty, sidoData, ref dr);
                }
            }
        }

        /// <summary>
        /// 通知表データを、通知表データベースから作成します。
        /// </summary>
        public DataTable GetTuutiData(TsuchihyoDataContext dc, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // Loads a fresh cache for the class but, unlike GetSidoYourokuData, leaves
            // lastSidoCacheData as it was.
            return GetTuutiData(CreateTuutiCacheData(dc, setting), fileNames, jidoData, tuutiSetteiData, setting);
        }

        /// <summary>
        /// 学習の観点の説明文を、設定XML(学年・教科・観点ごとの text 属性)から読み込みます。
        /// </summary>
        public List<UserCustomKomokuData> GetGakusyuKantenTextDataByGakunen(string fileName, CurrentSettingValues setting)
        {
            var ret = new List<UserCustomKomokuData>();
            try
            {
                // When Util.GetXMLPathDefaultOrCustom returns nothing or the file does not exist,
                // the result is an empty list, not an error.
                string path = Util.GetXMLPathDefaultOrCustom("\\reports\\dat\\", "\\reports\\custom\\dat\\", fileName);
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return ret;
                }
                // Only elements whose grade attribute equals the current grade are kept, and
                // elements without that attribute are skipped.
                var elements = XElement.Load(path).Elements(zaltaZo.Data.Constants.XmlGakusyuKantenConst.Tag)
                    .Where(q => q.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.GakunenCd) != null
                             && q.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.GakunenCd).Value == setting.GakunenCd.ToString());
                foreach (var element in elements)
                {
                    XAttribute text = element.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.KantenText);
                    // A missing kyoka or kanten attribute makes .Value throw, which is reported as
                    // ApplicationException; the codes go through ParseInt with 0, and a missing
                    // text attribute becomes an empty string.
                    ret.Add(new UserCustomKomokuData
                    {
                        GAKUNEN_CD = setting.GakunenCd,
                        KYOKA_CD = element.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.KyokaCd).Value.ParseInt(0),
                        CUSTOM_TYPE_CD = element.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.KantenCd).Value.ParseInt(0),
                        CUSTOM_TYPE_NAME = element.Attribute(zaltaZo.Data.Constants.XmlGakusyuKantenConst.KantenName).ToNullOrString(true),
                        CUSTOM_TYPE_TEXT = text == null ? string.Empty : text.Value
                    });
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped like GetMeiboDataThisYear, so a bad file stops the caller instead of
                // returning the items read so far.
                throw new ApplicationException("学習の観点の説明文の取得処理に失敗しました。", ex);
            }
            return ret;
        }

        #endregion

        #region レイアウトファイルと児童の範囲

        /// <summary>
        /// 学年・学期の通知表レイアウトを置くフォルダ (基準フォルダ\reports\tuuti\学年\学期)。
        /// 基準フォルダが空ならプログラムのフォルダの親 (Util.GetEasyInstallReportPath などと同じ reports フォルダ)。
        /// </summary>
        public static string GetTuutiReportDirectory(string basePath, int gakunenCd, int gakkiCd)
        {
            // Example: an empty basePath with the program in app\bin uses app as the root, and
            // grade 3, term 2 then give app\reports\tuuti\3\2.
            string root = string.IsNullOrEmpty(basePath) ? Path.GetDirectoryName(Application.StartupPath) : basePath;
            return Path.Combine(root, "reports", "tuuti", gakunenCd.ToString(), gakkiCd.ToString());
        }

        /// <summary>
        /// 通知表レイアウト(.rpx)のパスを、ページ順(ファイル名順)に返します。isDir のとき path を基準フォルダとして
        /// 学年・学期のフォルダを、そうでなければ path のフォルダそのものを探します。level が 1 以上なら下位フォルダも探します。
        /// </summary>
        public string[] GetTuutiRpxPath(bool isDir, int level, string path, CurrentSettingValues setting)
        {
            // When isDir is false, path is searched as given and the grade and term in setting are
            // ignored.
            string directory = isDir ? GetTuutiReportDirectory(path, setting.GakunenCd, setting.GakkiCd) : path;
            // A missing folder yields an empty array rather than an exception.
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return new string[0];
            }
            // Any level above 0 searches all subfolders; the level's actual size is not used.
            var option = level > 0 ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // Full paths are sorted ordinally without case to give the page order, so file names
            // such as 01 and 02 keep pages in sequence and files in subfolders sort by their
            // folder name.
            return Directory.GetFiles(directory, RpxSearchPattern, option)
                            .OrderBy(q => q, StringComparer.OrdinalIgnoreCase)
                            .ToArray();
        }

        /// <summary>
        /// 出席番号の児童が、児童一覧の何人目か (1 から)。いなければ 0。
        /// </summary>
        public int GetJidoIndex(List<JidoData> jidoData, int syussekiNo)
        {
            // The position follows the list order of jidoData, not the attendance number;
            // FindIndex gives -1 when the child is absent, so the result is 0.
            int index = jidoData.FindIndex(q => q.SYUSSEKI_BANGO == syussekiNo);
            return index + 1;
        }

        /// <summary>
        /// 出席番号 from〜to の児童が何人目から何人目かを求めます。範囲に児童がいなければ false。
        /// </summary>
        public bool IsGetRangeJidoSyussekiToPage(List<JidoData> jidoData, int from, int to, ref int startPg, ref int endPg)
        {
            int first = jidoData.FindIndex(q => q.SYUSSEKI_BANGO >= from && q.SYUSSEKI_BANGO <= to);
            // Both ends use list order. Example: children numbered 1, 2, 4 and 5 with the range 2
            // to 4 give indexes 1 and 2, so pages 2 to 3.
            int last = jidoData.FindLastIndex(q => q.SYUSSEKI_BANGO >= from && q.SYUSSEKI_BANGO <= to);
            if (first < 0)
            {
                // startPg and endPg are left unchanged when no child falls in the range.
                return false;
            }
            startPg = first + 1;
            endPg = last + 1;
            return true;
        }

        #endregion
    }
}
