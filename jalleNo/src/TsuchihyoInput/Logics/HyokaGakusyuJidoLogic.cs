/*
 * Builds and saves the per-child grid of learning records: term rows, subject viewpoint columns,
 * per-cell marks, subject judgements and mark tallies. GetKyokaHasKantenData decides which
 * subjects and viewpoints become columns, taking them from the grade's XML settings or falling
 * back to the viewpoint master. CreateHanteiForGridData then combines that list with scores,
 * thresholds and the records loaded by GetJidoHyokaHanteiData into a DataTable with one row per
 * child and term. ReTotalCountEachOfJido and GetTotalCountEachOfKanten recount marks from the
 * current cell text, by row and by column. SetHyokaHanteiData writes the grid back, decoding
 * subject, term and viewpoint codes from the column names, so column naming and parsing on save
 * must agree.
 */
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 児童毎画面で利用するロジッククラス
    /// </summary>
    public class HyokaGakusyuJidoLogic : HyokaGakusyuItiranLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaGakusyuJidoLogic
    {
        /// <summary>
        /// Stored judgement value that CreateHanteiForGridData shows as
        /// Constants.REPORT_INVALID_SIGN; any other negative value gets REPORT_INVALID_SIGN2
        /// instead.
        /// </summary>
        private const int InvalidCd = -1;
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGakusyuJidoLogic()
        {
            //親のpageTypeをメンバとして実装
            pageType = PAGE_INPUT_TYPE.JIDO;
        }
        #endregion

        /// <summary>
        /// 学期データを取得する
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Returns a two-column table with one row per term of the current term system. It
            // reuses the child-grid column names, so SYUSSEKI_BANGO holds the term's position and
            // JIDO_NAME holds the term name.
            DataTable dtResult = new DataTable();

            try
            {
                dtResult.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dtResult.Columns.Add("JIDO_NAME", typeof(string));

                // Only terms of the current term system are listed, in gakuki order.
                var gakkiList = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Pre-incremented from zero, so with three matching terms the rows are numbered 1,
                // 2 and 3.
                int number = 0;

                foreach (var gakki in gakkiList)
                {
                    DataRow row = dtResult.NewRow();

                    row["SYUSSEKI_BANGO"] = ++number;
                    row["JIDO_NAME"] = gakki.GAKKI_NAME;

                    dtResult.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and rethrown wrapped in ApplicationException, so callers
                // see a single exception type from this method.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            // When no term matches GakkiseiCd, the table has its two columns and no rows.
            return dtResult;
        }

        #region 教科毎観点データを取得

        /// <summary>
        /// 教科毎観点データを取得
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Builds the ordered subject-to-viewpoint list that drives the grid columns.
            // Viewpoints come from the grade's XML settings when a subject has at least one
            // enabled entry, otherwise from the kantenData master. A duplicate among a subject's
            // enabled XML viewpoints empties the whole result.
            List<KyokaHasKantenData> result = new List<KyokaHasKantenData>();
            // Collects XML viewpoints for every subject of the grade, including disabled ones;
            // disabled entries still count when deciding whether a subject has XML settings at
            // all.
            var lstKantenData = new List<KantenData>();

            try
            {
                // Subjects are limited to the current grade and then to those returned for the
                // TUUTI use type; the order of this list becomes the column order of the grid.
                var kyokaList = GetKyokaDataByUseType(kyokaData.Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList(), KYOKA_USE_TYPE.TUUTI);

                // Compares the gakunencd attribute as text with the grade code; an element lacking
                // that attribute makes .Value throw, which the catch below wraps in
                // ApplicationException.
                var obj = xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).ToList();

                foreach (var item in obj)
                {
                    // A result of -1 means the element has no common term code, and the element is
                    // dropped.
                    int commonGakkiCd = ConvertToCommonGakkiCd(item, setting);

                    //ここで作成する学期CDは共通の学期CDです
                    if (commonGakkiCd != -1)
                    {
                        KantenData data = new KantenData();
                        // ParseInt is given a fallback: the subject code from setting for the
                        // subject, and Constants defaults for the viewpoint code and the order
                        // number.
                        data.KYOKA_CD = item.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd);
                        data.KANTEN_CD = item.Attribute("id").Value.ParseInt(Constants.DefaultKantenCd);
                        data.ORDERNO = item.Attribute("orderno").Value.ParseInt(Constants.DefaultKantenOrderNumber);
                        data.KANTEN_NAME = item.Attribute("value").Value;
                        // rename_value is optional and falls back to value; every other attribute
                        // read here is required, because reading .Value on a missing attribute
                        // throws.
                        data.KANTEN_C4TH_NAME = item.Attribute("rename_value") != null ? item.Attribute("rename_value").Value : item.Attribute("value").Value;
                        // Only the exact lowercase text "true" enables the viewpoint; values such
                        // as "True" or "1" leave it hidden.
                        data.DISP_FLG = item.Attribute("enable").Value == "true" ? true : false;
                        // Only the attitude viewpoint gets HYOKA_TYPE 1, which later makes its
                        // TOKUTEN cell take HYOKA_ABC instead of a score compared with thresholds.
                        data.HYOKA_TYPE = data.KANTEN_CD == Constants.KantenCdAttitude ? 1 : 0;
                        // Keeping the term code lets one viewpoint appear once per term as
                        // separate columns, since the column names include GAKKI_CD.
                        data.GAKKI_CD = commonGakkiCd;
                        lstKantenData.Add(data);
                    }
                }

                // Second pass walks the filtered subjects in order; each subject yields at most
                // one entry.
                foreach (KyokaData kyoka in kyokaList)
                {
                    // isFind counts XML entries for the subject whether enabled or not, while
                    // kList keeps only the enabled ones, ordered by ORDERNO; together they pick
                    // one of the three branches below.
                    bool isFind = lstKantenData.Count(q => q.KYOKA_CD == kyoka.KYOKA_CD) > 0;

                    var kList = lstKantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD && q.DISP_FLG == true).OrderBy(t => t.ORDERNO).ToList();

                    //重複データがあった場合は0件で返す
                    if (hasDuplicatedKanten(kList, kyoka)) 
                    {
                        //0件で処理を終了
                        result.Clear();
                        // Returns at once, so subjects already added and those not yet checked are
                        // all dropped; the caller gets an empty list rather than a partial one.
                        return result;
                    }

                    // A subject configured in XML with every viewpoint disabled produces no entry
                    // and therefore no columns. The next branch likewise drops the 'other' subject
                    // when the XML has nothing for it.
                    if (isFind == true && kList.Count == 0)
                    {
                        //エラーにはせず、処理を無視
                    }
                    else if (isFind == false && kyoka.KYOKA_CD == Constants.KyokaCdOther)
                    {
                        //エラーにはせず、処理を無視
                    }
                    else
                    {
                        // Remaining subjects get an entry: their enabled XML viewpoints when any
                        // exist, otherwise the master viewpoints.
                        KyokaHasKantenData newData = new KyokaHasKantenData();
                        newData.KYOKA_CD = kyoka.KYOKA_CD;
                        newData.KYOKA_NAME = kyoka.KYOKA_NAME;

                        if (kList.Count > 0)
                        {
                            // The XML list is stored as built above, already ordered by ORDERNO.
                            newData.KantenData = kList;
                        }
                        //既存の処理
                        else
                        {
                            newData.KantenData = new List<KantenData>();

                            // Fallback path: master viewpoints for the subject are read in
                            // YOROKU_ORDERNO order but re-sorted by ORDERNO after the loop.
                            var list = kantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD).OrderBy(o => o.YOROKU_ORDERNO);

                            foreach (var kanten in list)
                            {
                                // For society and foreign language only, viewpoints that
                                // KantenIdHelper.IsBunkatuKantenCd flags against the viewpoint
                                // master are skipped; every other subject keeps all of its master
                                // viewpoints.
                                if (kyoka.KYOKA_CD ==Constants.KyokaCdSociety || kyoka.KYOKA_CD == Constants.KyokaCdForeignLanguage)
                                {
                                    var lstKantengData = GetKantenMaster();

                                    //まとめられた観点は必要ない
                                    if (KantenIdHelper.IsBunkatuKantenCd(kanten.KYOKA_CD, kanten.KANTEN_CD, lstKantengData))
                                    {
                                        continue;
                                    }
                                }

                                KantenData data = new KantenData();
                                data.KYOKA_CD = kanten.KYOKA_CD;
                                data.KANTEN_CD = kanten.KANTEN_CD;
                                data.KANTEN_NAME = KantenIdHelper.ChangeKantenName(kanten.KANTEN_NAME);
                                // Master viewpoints get term code 9, so each yields one column
                                // pair shared by all term rows, and SetHyokaHanteiData stores such
                                // columns on every row.
                                data.GAKKI_CD = 9;
                                data.DISP_FLG = true;
                                data.ORDERNO = kanten.ORDERNO;
                                data.HYOKA_TYPE = kanten.HYOKA_TYPE;
                                newData.KantenData.Add(data);
                            }
                            // OrderBy is stable, so viewpoints with equal ORDERNO keep their
                            // YOROKU_ORDERNO order.
                            newData.KantenData = newData.KantenData.OrderBy(o => o.ORDERNO).ToList();
                        }

                        result.Add(newData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科毎観点データの取得処理に失敗しました。", ex);
            }

            // Subjects appear in kyokaList order; an empty result means either that no subject
            // qualified or that a duplicate was found.
            return result;
        }
        #endregion

        #region 児童々点データを取得

        /// <summary>
        /// 児童々点情報を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Loads the class's stored learning records and returns them as flat JidoTokutenData
            // entries, one for each record belonging to a child in jidoData.
            List<JidoTokutenData> listJidoTokutenData = new List<JidoTokutenData>();

            try
            {
                // Reads every record of the class across terms, subjects and children; narrowing
                // to the given children happens in the join.
                var listHyoka = dc.GAKUSYU_DAT.FindLlstByClassCd(setting.ClassCd);

                // Inner join on JIDO_CD: records of children missing from jidoData are dropped,
                // children without records add nothing, and a child listed twice duplicates each
                // of its records. CLASS_CD is taken from the child, not from the record.
                var listJidoHyoka = jidoData
                    .ToList()
                    .Join(listHyoka,
                          jido => jido.JIDO_CD,
                          hyoka => hyoka.JIDO_CD,
                          (jido, hyoka) => new { jido.CLASS_CD, jido.JIDO_CD, hyoka.GAKKI_CD, hyoka.KYOKA_CD, hyoka.KANTEN_CD, HANITE = hyoka.HYOKA_HANTEI });

                // Viewpoint codes are kept as stored, so judgement records carry HanteiCode in
                // KANTEN_CD and are found by that code in CreateHanteiForGridData.
                foreach (var ad in listJidoHyoka.ToList())
                {
                    JidoTokutenData data = new JidoTokutenData();
                    data.JidoData.CLASS_CD = ad.CLASS_CD;
                    data.GAKKI_CD = ad.GAKKI_CD;
                    data.JidoData.JIDO_CD = ad.JIDO_CD;
                    data.KANTEN_CD = ad.KANTEN_CD;
                    data.KYOKA_CD = ad.KYOKA_CD;
                    // HYOKA holds the raw stored HYOKA_HANTEI value; it becomes a display mark or
                    // judgement text only when the grid is built.
                    data.HYOKA = ad.HANITE;
                    listJidoTokutenData.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データ情報の取得処理に失敗しました。", ex);
            }

            return listJidoTokutenData;
        }
        #endregion

        #region レポート印刷用データテーブルのフォーマットを作成

        /// <summary>
        /// レポート印刷用データテーブルのフォーマットを作成
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <returns></returns>
        public DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData,
         List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Builds the grid in two stages: first the fixed columns plus, for each subject, a
            // TOKUTEN_ and HYOKA_ column per viewpoint and one HANTEI_ column; then one row per
            // child and term. TOKUTEN cells get a mark derived from a score or HYOKA_ABC, HYOKA
            // cells the stored mark, and HANTEI cells the stored judgement.
            DataTable dtResult = new DataTable();

            try
            {
                //評価基準の取得
                Hyokakijyun hyokakijyun = new Hyokakijyun();
                // Display texts are fixed to A, B and C; this one object is reused for every
                // viewpoint, and only its threshold values change between viewpoints.
                hyokakijyun.DispKijyunA = "A";
                hyokakijyun.DispKijyunB = "B";
                hyokakijyun.DispKijyunC = "C";

                dtResult.Columns.Add("NENDO", typeof(int));
                dtResult.Columns.Add("CLASS_CD", typeof(int));
                dtResult.Columns.Add("JIDO_CD", typeof(int));
                // SYUSSEKI_BANGO receives the term's position within the child's rows, while the
                // child's own attendance number goes to JIDO_SYUSSEKI_BANGO.
                dtResult.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dtResult.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dtResult.Columns.Add("JIDO_NAME", typeof(string));
                dtResult.Columns.Add("GAKKI_NAME", typeof(string));
                dtResult.Columns.Add("GAKKI_CD", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));
                // These numbered totals are not filled here and stay DBNull until
                // ReTotalCountEachOfJido runs.
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_1", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_2", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_3", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_4", typeof(int));
                dtResult.Columns.Add("TOTAL_JIDO_COUNT_5", typeof(int));

                foreach (var kyoka in kyokaHasKantenData.ToList())
                {
                    string kyokaCode = kyoka.KYOKA_CD.ToString("0");

                    List<KantenData> kantenCols = kyoka.KantenData;

                    // The header loop and the row loop below walk kyokaHasKantenData in the same
                    // order, so each row fills exactly the columns created here.
                    foreach (var kanten in kantenCols)
                    {
                        int kantenCd = kanten.KANTEN_CD;

                        string kantenCode = kantenCd.ToString("0");

                        // Column names follow prefix, subject, term and viewpoint; for example,
                        // subject 2, term 9 and viewpoint 3 give HYOKA_2_9_3, which
                        // SetHyokaHanteiData splits on '_' to recover the codes.
                        // DataColumnCollection.Add throws on a repeated name, so two viewpoints
                        // sharing subject, term and code make the whole call fail.
                        dtResult.Columns.Add("TOKUTEN_" + kyokaCode + "_" + kanten.GAKKI_CD + "_" + kantenCode, typeof(string));

                        dtResult.Columns.Add("HYOKA_" + kyokaCode + "_" + kanten.GAKKI_CD + "_" + kantenCode, typeof(string));
                    }

                    // One judgement column per subject with no term part; each term row holds its
                    // own value in it.
                    dtResult.Columns.Add("HANTEI_" + kyokaCode, typeof(string));
                }

                // Same term filter as GetGakkiListData, so each child's row order matches that
                // table.
                var listGakki = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // When isJidoAll is false, only the child in setting.JidoCd is included; a code
                // not in jidoData gives a table with columns and no rows.
                var listJido = isJidoAll == true ? jidoData.ToList() : jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();

                foreach (var jido in listJido.ToList())
                {
                    // Reset for each child, so SYUSSEKI_BANGO runs from 1 over the terms of that
                    // child's rows.
                    int number = 0;

                    foreach (var gakki in listGakki)
                    {
                        // Tallies are per row, meaning per child and term, across the HYOKA cells
                        // of all subjects.
                        int totalHyoukaCountA = 0;
                        int totalHyoukaCountB = 0;
                        int totalHyoukaCountC = 0;

                        DataRow row = dtResult.NewRow();

                        row["CLASS_CD"] = jido.CLASS_CD;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["SYUSSEKI_BANGO"] = ++number;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["NENDO"] = setting.Nendo;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (var kyoka in kyokaHasKantenData.ToList())
                        {
                            string kyokaCode = kyoka.KYOKA_CD.ToString("0");

                            List<KantenData> kantenCols = kyoka.KantenData;

                            foreach (var kanten in kantenCols.ToList())
                            {
                                int kantenCd = kanten.KANTEN_CD;

                                string kantenCode = kantenCd.ToString("0");

                                // The column name uses the viewpoint's own term code, while the
                                // lookups below use the row's term; for a term-9 viewpoint, each
                                // term row reads that term's data into the shared column.
                                string bindKanten = kyokaCode + "_" + kanten.GAKKI_CD + "_" + kantenCode;

                                // Type 0 viewpoints derive the TOKUTEN mark from a score and
                                // thresholds; any other type copies HYOKA_ABC from
                                // jidoKanitaiData, or writes empty text when no entry matches.
                                if (kanten.HYOKA_TYPE != 0)
                                {
                                    JidoTokutenData totatudoTokuten = GetKantenTokutenData(jidoKanitaiData, jido.JIDO_CD, gakki.GAKKI_CD, kyoka.KYOKA_CD, kanten);
                                    row["TOKUTEN_" + bindKanten] = (totatudoTokuten != null) ? totatudoTokuten.HYOKA_ABC : string.Empty;
                                }
                                else
                                {
                                    // Thresholds are looked up by row term, subject and viewpoint;
                                    // without a match, the defaults 90 and 60 are passed to
                                    // GetHanteiABC as the A and B values.
                                    var kijyunData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);

                                    if (kijyunData != null)
                                    {
                                        hyokakijyun.ValueKijyunA = kijyunData.HYOKA_KIJYUN_A;
                                        hyokakijyun.ValueKijyunB = kijyunData.HYOKA_KIJYUN_B;
                                    }
                                    else
                                    {
                                        hyokakijyun.ValueKijyunA = 90;
                                        hyokakijyun.ValueKijyunB = 60;
                                    }

                                    #region 児童観点評価データ取得
                                    // The score entry is matched on child, term and subject only;
                                    // the viewpoint's value is then picked by key from
                                    // TotatudoList.
                                    JidoTokutenData totatudoTokuten = GetKantenTokutenData(jidoTotatudoData, jido.JIDO_CD, gakki.GAKKI_CD, kyoka.KYOKA_CD, kanten);

                                    // With no score entry the TOKUTEN cell is never assigned and
                                    // keeps DBNull; with an entry but no value for this viewpoint,
                                    // it is set to null.
                                    if (totatudoTokuten != null)
                                    {
                                        int? tokutenTotatudo = null;

                                        if (totatudoTokuten.TotatudoList.ContainsKey(kanten.KANTEN_CD))
                                        {
                                            if (totatudoTokuten.TotatudoList[kanten.KANTEN_CD].HasValue == true)
                                            {
                                                tokutenTotatudo = totatudoTokuten.TotatudoList[kanten.KANTEN_CD];
                                            }
                                        }

                                        row["TOKUTEN_" + bindKanten] = tokutenTotatudo.HasValue ? GetHanteiABC(tokutenTotatudo.Value, hyokakijyun) : null;
                                    }
                                    #endregion
                                }

                                // The HYOKA cell is filled only when a stored record matches
                                // child, row term, subject and viewpoint code; otherwise it stays
                                // DBNull.
                                JidoTokutenData hyoka = GetKantenHyokaData(jidoHyokaHanteiData, jido.JIDO_CD, gakki.GAKKI_CD, kyoka.KYOKA_CD, kanten);

                                if (hyoka != null)
                                {
                                    if (!Equals(hyoka.GetPropertyValue("HYOKA"), null))
                                    {
                                        // The cast requires the stored value to be an int; any
                                        // other type throws and ends in the catch below.
                                        int hyokaValue = (int)hyoka.GetPropertyValue("HYOKA");
                                        // The A/B/C tallies below count the mark just written to
                                        // this cell; ReTotalCountEachOfJido recounts from the
                                        // current cell values.
                                        row["HYOKA_" + bindKanten] = GetDisplayHyokaMark(hyokaValue);

                                        // The switch reads back the text just written, so only
                                        // display marks that are exactly A, B or C are counted.
                                        switch (row["HYOKA_" + bindKanten].ToString())
                                        {
                                            case "A":
                                                totalHyoukaCountA += 1;
                                                break;
                                            case "B":
                                                totalHyoukaCountB += 1;
                                                break;
                                            case "C":
                                                totalHyoukaCountC += 1;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        row["HYOKA_" + bindKanten] = null;
                                    }
                                }
                            }

                            // Judgement records are those whose viewpoint code equals HanteiCode;
                            // if several match the first one is used, and if none match the cell
                            // stays DBNull.
                            JidoTokutenData hantei = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == HanteiCode);

                            if (hantei != null)
                            {
                                if (!Equals(hantei.GetPropertyValue("HYOKA"), null))
                                {
                                    int hanteiValue = (int)hantei.GetPropertyValue("HYOKA");

                                    // Non-negative values are shown as digits, -1 as
                                    // REPORT_INVALID_SIGN, and anything below -1 as
                                    // REPORT_INVALID_SIGN2; for example, 4 gives "4", -1 the first
                                    // sign and -2 the second.
                                    row["HANTEI_" + kyokaCode] = hanteiValue > -1 ? hanteiValue.ToString() : hanteiValue == InvalidCd ? Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                                }
                                else
                                {
                                    row["HANTEI_" + kyokaCode] = null;
                                }
                            }
                        }

                        // Totals reflect only A, B and C in HYOKA cells; HANTEI values are not
                        // counted here.
                        row["TOTAL_JIDO_COUNT_A"] = totalHyoukaCountA;
                        row["TOTAL_JIDO_COUNT_B"] = totalHyoukaCountB;
                        row["TOTAL_JIDO_COUNT_C"] = totalHyoukaCountC;

                        dtResult.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }

            return dtResult;
        }
        #endregion

        #region 評価集計数を取得

        /// <summary>
        /// 観点毎の評価集計数をメモリ保持している値から取得
        /// </summary>
        /// <param name="gaksyuDataTable"></param>
        /// <returns></returns>
        public List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuDataTable)
        {
            // Counts marks per column rather than per row: one five-slot array for each HYOKA_ or
            // HANTEI_ column, in column order. The grading stage from the app config decides which
            // digits share a slot with a letter.
            var appData = AppCache.GetInstance();
            List<int[]> result = new List<int[]>();

            //観点数の分だけ合計数を表示
            try
            {
                foreach (DataColumn column in gaksyuDataTable.Columns)
                {
                    int countA = 0;
                    int countB = 0;
                    int countC = 0;
                    int count1 = 0;
                    int count2 = 0;

                    // Uses Contains rather than StartsWith; TOKUTEN_ and TOTAL_ columns match
                    // neither substring and are skipped.
                    if (column.ColumnName.Contains("HYOKA_") ||
                        column.ColumnName.Contains("HANTEI_"))
                    {
                        foreach (DataRow row in gaksyuDataTable.Rows)
                        {
                            // DBNull and null become empty text, which no case matches, so blank
                            // cells are never counted.
                            var value = row[column.ColumnName].ToString();

                            // Five-stage: A or 5, B or 4, and C or 3 fill the first three slots, 2
                            // goes to slot four and 1 to slot five.
                            if (appData.AppConfigInfo.HYOTEI_STAGE_CD == 5)
                            {
                                switch (value)
                                {
                                    case "A":
                                    case "5":
                                        // Pre-incrementing and assigning back adds exactly one.
                                        countA = ++countA;
                                        break;

                                    case "B":
                                    case "4":
                                        countB = ++countB;
                                        break;

                                    case "C":
                                    case "3":
                                        countC = ++countC;
                                        break;

                                    case "2":
                                        count1 = ++count1;
                                        break;

                                    case "1":
                                        count2 = ++count2;
                                        break;
                                }
                            }
                            else if (appData.AppConfigInfo.HYOTEI_STAGE_CD == 4)
                            {
                                // Four-stage: A or 4, B or 3, and C or 2 fill the first three
                                // slots, and 1 fills the fourth; slot five stays 0.
                                switch (value)
                                {
                                    case "A":
                                    case "4":
                                        countA = ++countA;
                                        break;

                                    case "B":
                                    case "3":
                                        countB = ++countB;
                                        break;

                                    case "C":
                                    case "2":
                                        countC = ++countC;
                                        break;

                                    case "1":
                                        count1 = ++count1;
                                        break;
                                }
                            }
                            else
                            {
                                // Any other stage is counted as three-stage: A or 3, B or 2, C or
                                // 1, with the last two slots always 0. For example, cells "A",
                                // "2", "1" and "" give {1, 1, 1, 0, 0}.
                                switch (value)
                                {
                                    case "A":
                                    case "3":
                                        countA = ++countA;
                                        break;

                                    case "B":
                                    case "2":
                                        countB = ++countB;
                                        break;

                                    case "C":
                                    case "1":
                                        countC = ++countC;
                                        break;
                                }
                            }
                        }

                        // Slot order is A, B, C, then the two lower grades.
                        result.Add(new int[] { countA, countB, countC, count1, count2 });
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }

            // Empty when the table has no matching columns; a matching column over zero rows gives
            // all zeros.
            return result;
        }

        /// <summary>
        /// テーブルデータの評価合計を計算し直す
        /// </summary>
        /// <param name="gaksyuDataTable"></param>
        public void ReTotalCountEachOfJido(DataTable gaksyuDataTable)
        {
            //観点数の分だけ合計数を表示
            try
            {
                // Recomputes each row's TOTAL_JIDO_COUNT_ columns from the current cell text, so
                // totals follow edits made after CreateHanteiForGridData. Unlike
                // GetTotalCountEachOfKanten, it ignores the grading stage and counts letters only
                // in HYOKA_ columns and digits only in HANTEI_ columns.
                foreach (DataRow row in gaksyuDataTable.Rows)
                {
                    int countA = 0;
                    int countB = 0;
                    int countC = 0;
                    int count1 = 0;
                    int count2 = 0;
                    int count3 = 0;
                    int count4 = 0;
                    int count5 = 0;

                    foreach (DataColumn column in gaksyuDataTable.Columns)
                    {
                        // Checked separately from HANTEI_ rather than as an else, but no column
                        // name created by CreateHanteiForGridData contains both substrings.
                        if (column.ColumnName.Contains("HYOKA_"))
                        {
                            var value = row[column.ColumnName].ToString();

                            switch (value)
                            {
                                case "A":
                                    countA = ++countA;
                                    break;

                                case "B":
                                    countB = ++countB;
                                    break;

                                case "C":
                                    countC = ++countC;
                                    break;
                            }
                        }

                        if (column.ColumnName.Contains("HANTEI_"))
                        {
                            // Judgement cells holding invalid signs, blanks or other text are not
                            // counted.
                            var value = row[column.ColumnName].ToString();

                            switch (value)
                            {
                                case "5":
                                    count1 = ++count1;
                                    break;

                                case "4":
                                    count2 = ++count2;
                                    break;

                                case "3":
                                    count3 = ++count3;
                                    break;

                                case "2":
                                    count4 = ++count4;
                                    break;

                                case "1":
                                    count5 = ++count5;
                                    break;
                            }
                        }
                    }

                    row["TOTAL_JIDO_COUNT_A"] = countA;
                    row["TOTAL_JIDO_COUNT_B"] = countB;
                    row["TOTAL_JIDO_COUNT_C"] = countC;
                    // count5 holds the number of "1" cells and count1 the number of "5" cells, so
                    // each TOTAL_JIDO_COUNT_n counts cells equal to n; for example, HANTEI cells
                    // "5", "5" and "2" give COUNT_5 = 2 and COUNT_2 = 1.
                    row["TOTAL_JIDO_COUNT_1"] = count5;
                    row["TOTAL_JIDO_COUNT_2"] = count4;
                    row["TOTAL_JIDO_COUNT_3"] = count3;
                    row["TOTAL_JIDO_COUNT_4"] = count2;
                    row["TOTAL_JIDO_COUNT_5"] = count1;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a table without the TOTAL columns, is logged and rethrown;
                // rows already processed keep their new totals.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
        }
        #endregion

        #region 学習の記録データの設定処理

        /// <summary>
        /// 学習の記録データの設定処理
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoHyokaHanteiDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiDataTable, CurrentSettingValues setting)
        {
            // Saves the grid for the child in setting.JidoCd. It deletes that child's stored
            // records for the class, then inserts one record per non-empty HYOKA_ or HANTEI_ cell.
            // Returns false when the delete or any insert reports failure, or when an exception
            // occurs.
            bool ret = true;

            #region 内容
            try
            {
                // The delete runs first so the inserts replace the child's records rather than add
                // to them; if it reports failure, nothing is inserted.
                if (!dc.GAKUSYU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false))
                {
                    return false;
                }

                // Called once, before the row loop and ahead of every ExecuteParametrerOfInsert
                // call.
                dc.GAKUSYU_DAT.SetPrepareOfInsert();

                // Every row is stored under setting.JidoCd and under the grade and class from
                // setting, whatever the row's JIDO_CD, so the table should hold only this child's
                // rows.
                foreach (DataRow row in jidoHyokaHanteiDataTable.Rows)
                {
                    foreach (DataColumn column in jidoHyokaHanteiDataTable.Columns)
                    {
                        if (column.ColumnName.Contains("HYOKA_") ||
                            column.ColumnName.Contains("HANTEI_"))
                        {
                            #region パラメータ設定

                            #region カラム名からキー情報を取得

                            // A name such as HYOKA_2_9_3 splits into {HYOKA, 2, 9, 3}; index 1 is
                            // the subject code for both column kinds.
                            string[] colValue = column.ColumnName.Split('_');

                            int kyokaCode = int.Parse(colValue[1]);

                            GAKUSYU_DAT dataInst = new GAKUSYU_DAT();
                            dataInst.GAKUNEN_CD = setting.GakunenCd;
                            dataInst.CLASS_CD = setting.ClassCd;
                            // The term comes from the row; a GAKKI_CD that is not an int throws,
                            // and the method returns false through the catch.
                            dataInst.GAKKI_CD = (int)row["GAKKI_CD"];
                            dataInst.JIDO_CD = setting.JidoCd;
                            dataInst.KYOKA_CD = kyokaCode;

                            #endregion

                            #region 観点データの棄却

                            string key;
                            string value;

                            if (column.ColumnName.Contains("HYOKA_"))
                            {
                                int gakkiCode = int.Parse(colValue[2]);
                                int kantenCode = int.Parse(colValue[3]);

                                // Skips a term-specific column on another term's row. On the
                                // term-1 row, HYOKA_2_2_3 is skipped while HYOKA_2_1_3 and
                                // HYOKA_2_9_3 are stored; a row whose GAKKI_CD is 9 stores all of
                                // them.
                                if (gakkiCode != (int)row["GAKKI_CD"] &&
                                    gakkiCode != 9 &&
                                    (int)row["GAKKI_CD"] != 9)
                                    continue;

                                // Rebuilds the column name from the parsed numbers, which matches
                                // the original because CreateHanteiForGridData writes codes
                                // without leading zeros.
                                key = string.Format("{0}_{1}_{2}", kyokaCode, gakkiCode, kantenCode);

                                value = row["HYOKA_" + key].ToNullOrString(false);

                            #endregion

                                dataInst.KANTEN_CD = kantenCode;
                                // Null or empty cells produce no record, so marks cleared in the
                                // grid disappear from the store once the delete above has run.
                                if (Equals(value, null) || value == string.Empty)
                                {
                                    continue;
                                }
                                // The cell text is converted through GetValueOfIndex before
                                // storing, so what is saved is not the display text itself.
                                dataInst.HYOKA_HANTEI = GetValueOfIndex(value);
                            }
                            #region 観点判定の棄却
                            else if (column.ColumnName.Contains("HANTEI_"))
                            {
                                // Judgement columns carry only the subject code; each row stores
                                // its value with the row's term and HanteiCode as the viewpoint.
                                key = string.Format("{0}", kyokaCode);

                                value = row["HANTEI_" + key].ToNullOrString(false);

                                dataInst.KANTEN_CD = HanteiCode;
                                if (Equals(value, null) || value == string.Empty)
                                {
                                    continue;
                                }
                                dataInst.HYOKA_HANTEI = GetValueOfIndex(value);
                            }
                            #endregion
                            #endregion

                            #region 登録
                            // Each insert runs immediately; the first one that reports failure
                            // ends the method with false, and later cells are not processed.
                            bool blnErr = dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(dataInst);

                            if (!blnErr)
                            {
                                return false;
                            }
                            #endregion

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            // true only when the delete and every insert succeeded without an exception.
            return ret;

            #endregion
        }
        #endregion

        /// <summary>
        /// 観点評価データを取得
        /// </summary>
        /// <param name="hyokaList"></param>
        /// <param name="jidoCd"></param>
        /// <param name="gakkiCdRow"></param>
        /// <param name="kyokaCd"></param>
        /// <param name="kanten"></param>
        /// <returns></returns>
        public override JidoTokutenData GetKantenHyokaData(List<JidoTokutenData> hyokaList, int jidoCd, int gakkiCdRow, int kyokaCd, KantenData kanten)
        {
            // Returns the first entry matching child, subject, row term and viewpoint code, or
            // null. The viewpoint's own GAKKI_CD is not used, so a term-9 viewpoint is looked up
            // separately for each row term.
            JidoTokutenData ret = hyokaList.FirstOrDefault(q => q.JidoData.JIDO_CD == jidoCd && q.KYOKA_CD == kyokaCd && q.GAKKI_CD == gakkiCdRow && q.KANTEN_CD == kanten.KANTEN_CD);

            return ret;
        }

        /// <summary>
        /// 教科毎観点データを取得
        /// </summary>
        /// <param name="tokutenList"></param>
        /// <param name="jidoCd"></param>
        /// <param name="gakkiCdRow"></param>
        /// <param name="kyokaCd"></param>
        /// <param name="kanten"></param>
        /// <returns></returns>
        protected override JidoTokutenData GetKantenTokutenData(List<JidoTokutenData> tokutenList, int jidoCd, int gakkiCdRow, int kyokaCd, KantenData kanten)
        {
            // Unlike GetKantenHyokaData, the viewpoint is ignored: the first entry for the child,
            // subject and term is returned. Callers then pick the viewpoint's value from it
            // themselves, through the TotatudoList key or HYOKA_ABC.
            JidoTokutenData ret = tokutenList.FirstOrDefault(q => q.JidoData.JIDO_CD == jidoCd && q.KYOKA_CD == kyokaCd && q.GAKKI_CD == gakkiCdRow);

            return ret;
        }
    }
}
