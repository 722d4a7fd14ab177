/*
 * Wraps a business-logic object taken from a factory and adds grid-side work for an
 * auto-calculated evaluation screen built on Infragistics UltraGrid. Most public methods pass
 * their arguments to that object and return its result unchanged, so loading, column definitions
 * and saving happen there. The code written here reads term grades from grid cells and turns them
 * into a lookup key. It finds the first AutoYourokuHyokaData whose HYOKA_KEY equals that key and
 * writes its HYOKA_KIJYUN into a total cell. The public IsCompleteAutoCalcOfYourokuHyoka flag is
 * reset at the start of each recalculation pass and cleared when an ABC-mode key cannot be built,
 * so it only means something after a pass has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using jalleNo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Settei.Logics;
using zaltaZo.Common.Utils;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 自動計算所見一覧ロジック
    /// </summary>
    public class SetteiAutoYourokuHyokaLogic
    {
        #region "Private variable"
        
        /// <summary>
        /// 自動計算所見一覧ロジックオブジェクト
        /// </summary>
        private jalleNo.Settei.Logics.SetteiAutoYourokuHyokaLogic setteiAutoHyokaLogicBl;
        
        /// <summary>
        /// 自動計算完了フラグ
        /// </summary>
        public bool IsCompleteAutoCalcOfYourokuHyoka = true;
        
        /// <summary>
        /// 学期のリスト
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[] {
                                                            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"}, 
                                                            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"}, 
                                                            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
                                                            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
                                                            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"}, 
                                                            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"}, 
                                                            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"} };
        #endregion

        #region "public method"
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジックID</param>
        public SetteiAutoYourokuHyokaLogic(BLCLSID logicId)
        {
            // The factory builds an object for logicId, and the cast fixes it to the jalleNo logic
            // type. Every delegating member below uses this one instance, so a factory result of
            // another type fails here with an InvalidCastException rather than at a later call.
            // The grid helpers further down do not use it.
            setteiAutoHyokaLogicBl = (jalleNo.Settei.Logics.SetteiAutoYourokuHyokaLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// SetScaleOfGrid
        /// </summary>
        /// <param name="setting">画面設定情報</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Forwards the screen settings unchanged to the wrapped logic object; nothing is
            // stored on this side.
            setteiAutoHyokaLogicBl.SetScaleOfGrid(setting);
        }
        
        /// <summary>
        /// 左側のデータ列追加 
        /// </summary>
        /// <param name="band">バンド情報</param>
        /// <param name="rightAdjust">右寄せ設定情報</param>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // 列追加設定情報リスト
            List<AddGridColumnSetting> addGridColumnSettingList = setteiAutoHyokaLogicBl.AddDataColumnLeft(setting);
            // 非結合列追加
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(addGridColumnSettingList, band, rightAdjust, !light, isTotal, light);
            // Runs after the unbound columns are added and applies one default row height to the
            // whole band, taken from the wrapped logic's grid scale data. The column list itself
            // came from the wrapped logic for this setting. light is passed to the shared helper
            // both inverted and as it is, so a single flag drives two of its options.
            band.Override.DefaultRowHeight = setteiAutoHyokaLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }
        
        /// <summary>
        /// 右側のデータ列追加 
        /// </summary>
        /// <param name="band">バンド情報</param>
        /// <param name="rightAdjust">右寄せ設定情報</param>
        public void AddDataColumnRight(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // 列追加設定情報リスト
            List<AddGridColumnSetting> addGridColumnSettingList = setteiAutoHyokaLogicBl.AddDataColumnRight();
            // 非結合列追加
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(addGridColumnSettingList, band, rightAdjust, !light, isTotal, light);
        }

        /// <summary>
        /// 自動計算所見一覧評定基準データ取得
        /// </summary>        
        ///  <param name="cacheData">所見一覧評定基準</param> 
        ///  <returns>所見一覧評定基準</returns>  
        public List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Cache-based overload: the wrapped logic builds the standard list from rows already
            // loaded instead of reading a database context. It returns the same element type that
            // the recalculation overloads below search by HYOKA_KEY.
            return setteiAutoHyokaLogicBl.GetAutoYourokuHyokaKijyunData(cacheData, setting);
        }
        
        /// <summary>
        /// 自動計算所見一覧評定基準データ取得
        /// </summary>        
        /// <param name="dc">DB接続</param> 
        /// <param name="setting">画面設定情報</param>
        /// <returns>所見一覧評定基準</returns>
        public List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Database-backed counterpart of the call above. The only difference on this side is
            // which overload of the wrapped logic receives the call.
            return setteiAutoHyokaLogicBl.GetAutoYourokuHyokaKijyunData(dc, setting);
        }

        /// <summary>
        /// 教科観点情報の取得
        /// </summary>     
        /// <param name="kyokaData">教科情報</param>
        /// <param name="kantenData">観点情報</param>
        /// <param name="setting">画面設定情報</param>
        /// <returns>教科観点一覧</returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Returns KyokaHasKantenData items, the type whose KYOKA_CD and nested KantenData
            // KANTEN_CD values the first SetAutoReCalcOfYourokuHyokaValue overload turns into
            // column keys such as HYOKA_2_5.
            return setteiAutoHyokaLogicBl.GetKyokaHasKantenData(kyokaData, kantenData, setting);
        }

        /// <summary>
        /// 所見一覧自動評価データの取得（学年）
        /// </summary>        
        ///  <param name="cacheData">所見一覧評定基準リスト</param> 
        /// <param name="setting">画面設定情報</param>
        /// <returns>自動計算所見一覧表</returns>
        public DataTable GetAutoYourokuHyoukaDataOfGakunen(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Builds the grade-level table from cached standard rows; the DataTable is passed
            // through without change.
            return setteiAutoHyokaLogicBl.GetAutoYourokuHyoukaDataOfGakunen(cacheData, setting);
        }

        /// <summary>
        /// 所見一覧自動評価データの取得（学年）
        /// </summary>        
        ///  <param name="dc">DB接続</param> 
        /// <param name="setting">画面設定情報</param>
        /// <returns>自動計算所見一覧表</returns>
        public DataTable GetAutoYourokuHyoukaDataOfGakunen(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Same table as the cache-based overload, but the wrapped logic reads through the
            // given database context.
            return setteiAutoHyokaLogicBl.GetAutoYourokuHyoukaDataOfGakunen(dc, setting);
        }

        /// <summary>
        /// 所見一覧自動計算初期データの取得
        /// </summary>
        /// <param name="setting">画面設定情報</param>
        /// <returns>自動計算所見一覧表</returns>
        public DataTable GetInitAutoYourokuHyoukaData(CurrentSettingValues setting)
        {
            // Only setting is needed here; the wrapped logic builds the initial table on its own.
            return setteiAutoHyokaLogicBl.GetInitAutoYourokuHyoukaData(setting);
        }

        /// <summary>
        /// 評定の合計値で観点の評定の合計値を算出する。
        /// </summary>
        /// <param name="sokei">観点評定の総計値</param>
        /// <param name="omomi">重み付けフラグ</param>
        /// <returns>観点の評定の合計値</returns>
        public int GetSumHyoteiByKantenSokei(int sokei, int omomi)
        {
            // No arithmetic happens on this side; sokei and omomi reach the wrapped logic
            // unchanged and its integer is returned as is.
            return setteiAutoHyokaLogicBl.GetSumHyoteiByKantenSokei(sokei, omomi);
        }

        /// <summary>
        /// 所見一覧自動評価データ設定
        /// </summary>
        /// <param name="dc">DB接続</param>
        /// <param name="autoHyoka">自動評価の値</param>
        /// <param name="setting">画面設定情報</param>
        /// <returns>True:成功、False:失敗</returns>
        public bool SetAutoYourokuHyokaData(TsuchihyoDataContext dc, DataTable autoHyoka, CurrentSettingValues setting)
        {
            // Saves the table through the wrapped logic and returns its success flag unchanged;
            // nothing is caught here, so exceptions from that call reach the caller.
            return setteiAutoHyokaLogicBl.SetAutoYourokuHyokaData(dc, autoHyoka, setting);
        }

        /// <summary>
        /// 所見一覧表の自動計算設定
        /// </summary>
        /// <param name="dc">DB接続</param>
        /// <param name="isAuto">True：有、False：無</param>
        /// <param name="setting">画面設定情報</param>
        /// <returns>True:成功、False:失敗</returns>
        public bool SetAutoYourokuHyokaSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting)
        {
            // Stores the on/off choice for automatic calculation through the wrapped logic on the
            // config context and returns its success flag.
            return setteiAutoHyokaLogicBl.SetAutoYourokuHyokaSetting(dc, isAuto, setting);
        }

        /// <summary>
        /// 所見一覧ABC評価・段階評価設定
        /// </summary>
        /// <param name="dc">DB接続</param>
        /// <param name="isABC">True：有、False：無</param>
        /// <param name="setting">画面設定情報</param>
        /// <returns>True:成功、False:失敗</returns>
        public bool SetModeYourokuHyokaSetting(ConfigDataContext dc, bool isABC, CurrentSettingValues setting)
        {
            // Stores the choice between ABC and step evaluation. The recalculation methods below
            // branch on setting.YourokuHyokaMode, not on this stored value directly.
            return setteiAutoHyokaLogicBl.SetModeYourokuHyokaSetting(dc, isABC, setting);
        }
        #endregion

        #region "Private method"
        /// <summary>
        /// 項目に該当する列を取得
        /// </summary>
        /// <param name="cell">グリッドセル</param>   
        /// <returns>絡む</returns>
        public List<UltraGridColumn> GetColmunByKyoka(UltraGridCell cell)
        {
            // Collects every column of the cell's row whose key shares the first two
            // underscore-separated parts of the cell's own key, the cell's own column included.
            // For a key HYOKA_2_5_1 the prefix is HYOKA_2_, which matches HYOKA_2_3_99 but not
            // HYOKA_21_3_1, because the trailing underscore is part of the prefix.
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            // A key with fewer than two parts makes the index below throw. The catch logs a
            // warning and returns the list as it stands, which is empty in that case, so callers
            // see no columns rather than an exception.
            try
            {
                string[] colArr = cell.Column.Key.Split('_');
                string colKey = colArr[0] + "_" + colArr[1] + "_";
                // Walks the row's cells rather than the band's columns, so the result follows the
                // row's cell order and each matching column appears once.
                foreach (UltraGridCell tempCell in cell.Row.Cells)
                {
                    if (!tempCell.Column.Key.StartsWith(colKey))                 
                        continue;

                    columns.Add(tempCell.Column);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return columns;
        }

        /// <summary>
        /// 項目の評定を全て入力されるかどうかのチェック
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <param name="columns">グリッド列リスト</param>
        /// <returns>True:全て入力、False:入力無し</returns>
        public bool IsFillHyokaValueByKyoka(UltraGridCell cell, List<UltraGridColumn> columns)
        {
            // Starts as true, so an empty columns list yields true. An exception while reading a
            // cell, such as a key missing from the row, is logged and also leaves true, because a
            // false result breaks out of the loop at once.
            bool isFill = true;

            try
            {
                foreach (UltraGridColumn col in columns)
                {
                    // Each listed column is looked up by key in the same row as cell. The
                    // activation test is made on the passed cell itself, so for a non-empty list a
                    // cell that is not AllowEdit gives false even when every text is filled.
                    if (cell.Row.Cells[col.Key].Text == string.Empty
                        || cell.Activation != Activation.AllowEdit)
                    {
                        isFill = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return isFill;
        }

        /// <summary>
        /// 入力した評定の値が自動計算値と一致かどうかのチェック
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <param name="value">計算値</param>
        /// <param name="dt">自動計算所見一覧</param>
        /// <returns>True:自動計算値と一致、False;自動計算値と一致しない</returns>
        public bool IsEqualAutoCalcValueOfHyotei(UltraGridCell cell, string value, DataTable dt)
        {
            // Starts as false and becomes true when the stored judgement for this row is empty or
            // equals value exactly; string == is an ordinal, case-sensitive comparison.
            bool isEqual = false;

            try
            {
                // The second underscore-separated part of the column key names the judgement
                // column, so a cell in HYOKA_2_5 is compared with column HANTEI_2.
                string[] colArr = cell.Column.Key.Split('_');
                string kantenCdText = colArr[1];
                // The grid row's Index is used as the DataTable row index, so the table must list
                // rows in the same order as the grid. A DBNull value converts to an empty string
                // and therefore counts as a match.
                string hanteiColKey = dt.Rows[cell.Row.Index]["HANTEI_" + kantenCdText].ToString();
                if (hanteiColKey == string.Empty || value == hanteiColKey)
                {
                    isEqual = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Any failure, such as a missing HANTEI column, a short key or a row index beyond
                // the table, is logged as a warning and treated as a match, so the caller sees
                // agreement rather than an error.
                isEqual =  true;
            }

            return isEqual;
        }

        /// <summary>
        /// 手入力の時、自動計算値をセットする
        /// </summary>
        /// <param name="grid">評価観点グリッド</param>
        /// <param name="kyokaHasKantenData">教科観点絡むリスト</param>
        /// <param name="yourokuHyokaData">所見一覧評価基準リスト</param>
        /// <param name="setting">画面設定情報</param>
        public void SetAutoReCalcOfYourokuHyokaValue(UltraGrid grid, List<KyokaHasKantenData> kyokaHasKantenData, List<AutoYourokuHyokaData> yourokuHyokaData, CurrentSettingValues setting)
        {
            try
            {
                // Reset before any cell is read so the flag reflects this pass only; the ABC
                // branches below clear it when a term value is blank or not accepted.
                IsCompleteAutoCalcOfYourokuHyoka = true;
                // 最終行：ヘッダー行が列の場合
                bool isMode99 = false;
                // The layout is chosen from the first row alone. If any of its column keys starts
                // with HYOKA_ and ends with _99, every row holds its own term columns and total
                // column. Otherwise the total is written into row 0 and term values are read from
                // the rows between the first and the last. An empty grid leaves isMode99 false.
                if (grid.Rows.Count > 0)
                {
                    foreach (UltraGridCell cell in grid.Rows[0].Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOKA_") && cell.Column.Key.EndsWith("_99"))
                        {
                            isMode99 = true;
                            break;
                        }
                    }
                }

                if (isMode99)
                {
                    // Keeps the table entries whose GAKKI_TYPE_CD equals setting.GakkiseiCd, minus
                    // the one whose code equals GAKKI_TYPE.NENKAN. The order of the result is the
                    // table order, and it decides the order in which term letters are joined into
                    // the key. A GakkiseiCd with no matching entries leaves the list empty.
                    List<GakkiData> gakkis = gakkiList.Where(q => (q.GAKKI_TYPE_CD == setting.GakkiseiCd) && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();

                    {
                        // 最終行：ヘッダー行が列の場合
                        for (int i = 0; i < grid.Rows.Count; i++)
                        { 
                            {
                                // Every row is handled for every subject and viewpoint pair.
                                // Column keys take the form HYOKA_<KYOKA_CD>_<KANTEN_CD> followed
                                // by a term code or 99, so a pair without those columns makes the
                                // cell lookup throw and ends the pass in the catch below.
                                foreach (KyokaHasKantenData dKyokaData in kyokaHasKantenData)
                                {
                                    List<KantenData> kantenCollection = dKyokaData.KantenData;
                                    // The "0" format writes the code with no group separators, so
                                    // code 12 gives the column prefix HYOKA_12_.
                                    string kyokaIndex = dKyokaData.KYOKA_CD.ToString("0");
                                    foreach (KantenData dKantenData in kantenCollection)
                                    {
                                        // Set when a term value outside the accepted set stops key
                                        // building; declared inside the loop, so each pair starts
                                        // clear.
                                        bool isExist = false;

                                        string kantenIndex = dKantenData.KANTEN_CD.ToString("0");
                                        string colHyokaKijyun = "HYOKA_" + kyokaIndex + "_" + kantenIndex;
                                        string hyokaKey = string.Empty;
                                        // A pair whose total cell is locked at column or cell
                                        // level is skipped entirely, so it neither changes the
                                        // total nor touches the completeness flag.
                                        if (grid.Rows[i].Cells[colHyokaKijyun + "_99"].Column.CellActivation == Activation.AllowEdit
                                            && grid.Rows[i].Cells[colHyokaKijyun + "_99"].Activation == Activation.AllowEdit)
                                        {
                                            // ABCの場合
                                            if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                                            {
                                                string gakkiIndex;
                                                foreach (GakkiData gakkiData in gakkis.ToList())
                                                {
                                                    gakkiIndex = gakkiData.GAKKI_CD.ToString();
                                                    // Term cells are addressed by appending the term
                                                    // code to the pair's prefix, for example HYOKA_2_5_1
                                                    // for term 1.
                                                    UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_" + gakkiIndex];
                                                    string hyoka = hyokaCell.Text;
                                                    // Only A, B, C, 3, 2 or 1 are accepted, compared
                                                    // case-sensitively; a blank or any other value stops
                                                    // key building for this pair. With terms 1, 2 and 3
                                                    // holding A, B and A, the key becomes ABA.
                                                    if (!new string[] { "A", "B", "C", "3", "2", "1" }.Contains(hyoka))
                                                    {
                                                        isExist = true;
                                                        break;
                                                    }
                                                    hyokaKey += hyoka;
                                                }

                                                if (!isExist)
                                                {
                                                    //評価基準を検索
                                                    AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                                    // The first entry whose HYOKA_KEY equals the built
                                                    // key wins. When none matches, the total cell keeps
                                                    // its current value and the flag is left as it was.
                                                    if (hyokaKijyun != null)
                                                    {
                                                        UltraGridCell yourokuHyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_99"];
                                                        if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit
                                                            && yourokuHyokaCell.Activation == Activation.AllowEdit)
                                                        {
                                                            yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A blank or unaccepted term value leaves the total
                                                    // untouched and marks the pass incomplete for the
                                                    // caller.
                                                    IsCompleteAutoCalcOfYourokuHyoka = false;
                                                }
                                            }
                                            else //段階の場合
                                            {
                                                // Step mode counts only exact A values. B, C, digits
                                                // and blanks all count as non-A and never clear the
                                                // completeness flag.
                                                int countA = 0;
                                                string gakkiIndex;
                                                foreach (GakkiData gakkiData in gakkis.ToList())
                                                {
                                                    gakkiIndex = gakkiData.GAKKI_CD.ToString();
                                                    UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_" + gakkiIndex];
                                                    string hyoka = hyokaCell.Text;
                                                    if (hyoka.Equals("A"))
                                                    {
                                                        countA++;
                                                    }
                                                }
                                                UltraGridCell yourokuHyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_99"];
                                                // Maps the count to one of four fixed key strings.
                                                // With terms A, B and A the count is 2, which
                                                // selects the second string; a count of zero, or any
                                                // count above 3, falls to the last one.
                                                switch (countA)
                                                {
                                                    case 3:
                                                        hyokaKey = "全学期でAが3個の場合";
                                                        break;
                                                    case 2:
                                                        hyokaKey = "全学期でAが2個の場合";
                                                        break;
                                                    case 1:
                                                        hyokaKey = "全学期でAが1個の場合";
                                                        break;
                                                    default:
                                                        hyokaKey = "全学期でAがない場合";
                                                        break;
                                                }

                                                //評価基準を検索
                                                if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit
                                                    && yourokuHyokaCell.Activation == Activation.AllowEdit)
                                                {
                                                    AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                                    yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    //汎用以外
                    foreach (KyokaHasKantenData dKyokaData in kyokaHasKantenData)
                    {
                        // In this layout each pair has a single column,
                        // HYOKA_<KYOKA_CD>_<KANTEN_CD>, and the term values are read down that
                        // column instead of across term columns.
                        List<KantenData> kantenCollection = dKyokaData.KantenData;
                        string kyokaIndex = dKyokaData.KYOKA_CD.ToString("0");
                        foreach (KantenData dKantenData in kantenCollection)
                        {
                            bool isExist = false;

                            string kantenIndex = dKantenData.KANTEN_CD.ToString("0");
                            string colHyokaKijyun = "HYOKA_" + kyokaIndex + "_" + kantenIndex;

                            string hyokaKey = string.Empty;
                            // Editability is judged on row 0, the row that receives the result.
                            // Rows 1 to Count-2 supply the term values, and the last row is never
                            // read.
                            if (grid.Rows[0].Cells[colHyokaKijyun].Column.CellActivation == Activation.AllowEdit
                                && grid.Rows[0].Cells[colHyokaKijyun].Activation == Activation.AllowEdit)
                            {
                                // ABCの場合
                                if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                                {
                                    // With five rows the loop reads rows 1, 2 and 3 in that order,
                                    // so their letters form the key from top to bottom; with two
                                    // or fewer rows it reads nothing.
                                    for (int i = 1; i < grid.Rows.Count - 1; i++)
                                    {
                                        UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun];
                                        string hyoka = hyokaCell.Text;
                                        if (!new string[] { "A", "B", "C", "3", "2", "1" }.Contains(hyoka))
                                        {
                                            isExist = true;
                                            break;
                                        }
                                        hyokaKey += hyoka;
                                    }

                                    if (!isExist)
                                    {
                                        //評価基準を検索
                                        AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                        if (hyokaKijyun != null)
                                        {
                                            UltraGridCell yourokuHyokaCell = grid.Rows[0].Cells[colHyokaKijyun];
                                            // Only the column-level activation is checked again
                                            // here; row 0 already passed the cell-level test
                                            // above.
                                            if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit)
                                            {
                                                yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any blank or unaccepted value in the term rows leaves
                                        // row 0 unchanged and marks the pass incomplete.
                                        IsCompleteAutoCalcOfYourokuHyoka = false;
                                    }
                                }
                                else //段階の場合
                                {
                                    int countA = 0;
                                    // Counts A values in the same rows, 1 to Count-2; term rows
                                    // holding A, A and C give a count of 2.
                                    for (int i = 1; i < grid.Rows.Count - 1; i++)
                                    {
                                        UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun];
                                        string hyoka = hyokaCell.Text;
                                        if (hyoka.Equals("A"))
                                        {
                                            countA++;
                                        }
                                    }

                                    UltraGridCell yourokuHyokaCell = grid.Rows[0].Cells[colHyokaKijyun];
                                    // The same four-way mapping as the per-row layout; only the
                                    // source of the count differs.
                                    switch (countA)
                                    {
                                        case 3:
                                            hyokaKey = "全学期でAが3個の場合";
                                            break;
                                        case 2:
                                            hyokaKey = "全学期でAが2個の場合";
                                            break;
                                        case 1:
                                            hyokaKey = "全学期でAが1個の場合";
                                            break;
                                        default:
                                            hyokaKey = "全学期でAがない場合";
                                            break;
                                    }
                                    //評価基準を検索
                                    if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit
                                        && yourokuHyokaCell.Activation == Activation.AllowEdit)
                                    {
                                        AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                        yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                    }

                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the pass. It is logged as an error and not rethrown, cells
                // already written keep their new values, and the flag keeps whatever value it had
                // at that point.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                string message = ex.Message;
            }
        }


        /// <summary>
        /// 手入力の時、自動計算値をセットする
        /// </summary>
        /// <param name="grid">評価観点グリッド</param>
        /// <param name="kantenTypeData">観点種別リスト</param>
        /// <param name="yourokuHyokaData">所見一覧評価基準リスト</param>
        /// <param name="setting">画面設定情報</param>
        public void SetAutoReCalcOfYourokuHyokaValue(UltraGrid grid, List<UserCustomKomokuData> kantenTypeData, List<AutoYourokuHyokaData> yourokuHyokaData, CurrentSettingValues setting)
        {
            try
            {
                // Reset per pass, as in the subject-based overload; the ABC branches below are the
                // only places that clear it.
                IsCompleteAutoCalcOfYourokuHyoka = true;
                // Only items with IS_USE equal to 1 take part, sorted by ORDERNO. That order
                // decides the sequence in which totals are written, not the content of any key.
                List<UserCustomKomokuData> kantenKanenTypeData = kantenTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                // 最終行：ヘッダー行が列の場合
                bool isMode99 = false;
                // The layout test is the same as in the subject-based overload: a HYOKA_ key
                // ending in _99 in the first row selects the per-row layout.
                if (grid.Rows.Count > 0)
                {
                    foreach (UltraGridCell cell in grid.Rows[0].Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOKA_") && cell.Column.Key.EndsWith("_99"))
                        {
                            isMode99 = true;
                            break;
                        }
                    }
                }

                if (isMode99)
                {
                    // Same term selection as the other overload: entries of the configured term
                    // type, minus the NENKAN code, in table order.
                    List<GakkiData> gakkis = gakkiList.Where(q => (q.GAKKI_TYPE_CD == setting.GakkiseiCd) && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();

                    {
                        // 最終行：ヘッダー行が列の場合
                        for (int i = 0; i < grid.Rows.Count; i++)
                        {
                            {
                                foreach (UserCustomKomokuData kantenTypeRow in kantenKanenTypeData)
                                {
                                    bool isExist = false;

                                    // Columns here are keyed by CUSTOM_TYPE_CD alone, so code 4
                                    // gives HYOKA_4_1 for term 1 and HYOKA_4_99 for the total. The
                                    // default ToString is used, not the "0" format of the
                                    // subject-based overload.
                                    string kantenIndex = kantenTypeRow.CUSTOM_TYPE_CD.ToString();
                                    string colHyokaKijyun = "HYOKA_" + kantenIndex;
                                    string hyokaKey = string.Empty;
                                    // ABCの場合
                                    if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                                    {
                                        // No editability test comes before this branch, so every
                                        // row is read. When a key matches, the _99 cell is written
                                        // without checking its activation; the step branch below
                                        // does check it first.
                                        string gakkiIndex;
                                        foreach (GakkiData gakkiData in gakkis.ToList())
                                        {                                            
                                            gakkiIndex = gakkiData.GAKKI_CD.ToString();
                                            UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_" + gakkiIndex];
                                            string hyoka = hyokaCell.Text;
                                            // The same accepted set, A, B, C, 3, 2 and 1; anything
                                            // else stops the key for this row and item.
                                            if (!new string[] { "A", "B", "C", "3", "2", "1" }.Contains(hyoka))
                                            {
                                                isExist = true;
                                                break;
                                            }
                                            hyokaKey += hyoka;
                                        }

                                        if (!isExist)
                                        {
                                            //評価基準を検索
                                            AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                            if (hyokaKijyun != null)
                                            {
                                                UltraGridCell yourokuHyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_99"];
                                                yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                            }
                                        }
                                        else
                                        {
                                            // Incomplete for this row and item; other rows and
                                            // items are still processed.
                                            IsCompleteAutoCalcOfYourokuHyoka = false;
                                        }
                                    }
                                    else //段階の場合
                                    {
                                        // Counts exact A values across the selected term columns
                                        // of this row; other values are ignored.
                                        int countA = 0;
                                        string gakkiIndex;
                                        foreach (GakkiData gakkiData in gakkis.ToList())
                                        {
                                            gakkiIndex = gakkiData.GAKKI_CD.ToString();
                                            UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_" + gakkiIndex];
                                            string hyoka = hyokaCell.Text;
                                            if (hyoka.Equals("A"))
                                            {
                                                countA++;
                                            }
                                        }
                                        UltraGridCell yourokuHyokaCell = grid.Rows[i].Cells[colHyokaKijyun + "_99"];
                                        // Maps the count to one of the four fixed key strings; a
                                        // count of zero or above 3 falls to the last.
                                        switch (countA)
                                        {
                                            case 3:
                                                hyokaKey = "全学期でAが3個の場合";
                                                break;
                                            case 2:
                                                hyokaKey = "全学期でAが2個の場合";
                                                break;
                                            case 1:
                                                hyokaKey = "全学期でAが1個の場合";
                                                break;
                                            default:
                                                hyokaKey = "全学期でAがない場合";
                                                break;
                                        }
                                        //評価基準を検索
                                        if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit
                                            && yourokuHyokaCell.Activation == Activation.AllowEdit)
                                        {
                                            AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                            yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                        }

                                    }

                                }
                            }
                        }
                    }

                }
                else
                {
                    //汎用以外
                    foreach (UserCustomKomokuData kantenTypeRow in kantenKanenTypeData)
                    {
                        bool isExist = false;
                        // As in the per-row branch, the column key is HYOKA_ plus the code with no
                        // term suffix, because each term sits in its own row.
                        string kantenIndex = kantenTypeRow.CUSTOM_TYPE_CD.ToString();

                        string colHyokaKijyun = "HYOKA_" + kantenIndex;

                        string hyokaKey = string.Empty;

                        // ABCの場合
                        if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                        {
                            // Term rows are read top-down, from 1 to Count-2. The key is
                            // therefore built in row order. For example, rows 1, 2, 3
                            // marked A, B, C give "ABC". The standard keys must follow
                            // that order.
                            for (int i = 1; i < grid.Rows.Count - 1; i++)
                            {
                                UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun];
                                string hyoka = hyokaCell.Text;
                                // Any value outside A, B, C, 3, 2 and 1 stops the key and clears
                                // the completeness flag below.
                                if (!new string[] { "A", "B", "C", "3", "2", "1" }.Contains(hyoka))
                                {
                                    isExist = true;
                                    break;
                                }
                                hyokaKey += hyoka;
                            }

                            if (!isExist)
                            {
                                //評価基準を検索
                                AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                // In this branch the matched value is written to row 0 without any
                                // activation check at either column or cell level.
                                if (hyokaKijyun != null)
                                {
                                    UltraGridCell yourokuHyokaCell = grid.Rows[0].Cells[colHyokaKijyun];
                                    yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                                }
                            }
                            else
                            {
                                IsCompleteAutoCalcOfYourokuHyoka = false;
                            }
                        }
                        else //段階の場合
                        {
                            int countA = 0;
                            // Reads the same rows as the ABC branch, from Count-2 down to 1; the
                            // direction does not change the count. Four rows give rows 2 and 1.
                            for (int i = grid.Rows.Count - 2; i > 0; i--)
                            {
                                UltraGridCell hyokaCell = grid.Rows[i].Cells[colHyokaKijyun];
                                string hyoka = hyokaCell.Text;
                                if (hyoka.Equals("A"))
                                {
                                    countA++;
                                }
                            }

                            // Row 0 receives the result, chosen by the same four-way mapping of
                            // the A count.
                            UltraGridCell yourokuHyokaCell = grid.Rows[0].Cells[colHyokaKijyun];
                            switch (countA)
                            {
                                case 3:
                                    hyokaKey = "全学期でAが3個の場合";
                                    break;
                                case 2:
                                    hyokaKey = "全学期でAが2個の場合";
                                    break;
                                case 1:
                                    hyokaKey = "全学期でAが1個の場合";
                                    break;
                                default:
                                    hyokaKey = "全学期でAがない場合";
                                    break;
                            }
                            //評価基準を検索
                            if (yourokuHyokaCell.Column.CellActivation == Activation.AllowEdit
                                && yourokuHyokaCell.Activation == Activation.AllowEdit)
                            {
                                AutoYourokuHyokaData hyokaKijyun = yourokuHyokaData.Where(q => q.HYOKA_KEY == hyokaKey).FirstOrDefault();
                                yourokuHyokaCell.Value = hyokaKijyun.HYOKA_KIJYUN;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, any exception is logged as an error and swallowed;
                // writes made before it stay in the grid.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Get cache data of config infomation
        /// </summary>
        /// <param name="dc">Database context</param>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            // Forwards the config context to the wrapped logic and returns its CONFIG_INFO_DAT
            // list unchanged.
            return setteiAutoHyokaLogicBl.GetCaheDataOfConfigInfo(dc);
        }

        /// <summary>
        /// Get cache data of yourokuhyokakijyun
        /// </summary>
        /// <param name="dc">Database context</param>
        /// <param name="classCd">class_cd</param>
        public List<YOUROKU_HYOKA_KIJYUN_DAT> GetCaheDataByClassOfYourokuHyokakijyun(TsuchihyoDataContext dc, int classCd)
        {
            // Forwards classCd unchanged to the wrapped logic's per-class lookup and returns its
            // YOUROKU_HYOKA_KIJYUN_DAT rows. Rows of that type are what the cache-based overloads
            // above accept.
            return setteiAutoHyokaLogicBl.GetCaheDataByClassOfYourokuHyokajyun(dc, classCd);
        }
        #endregion
    }
}
