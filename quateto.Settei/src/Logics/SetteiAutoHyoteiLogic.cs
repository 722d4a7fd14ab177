/*
 * Wraps an ISetteiAutoHyoteiLogic implementation, created from a BLCLSID through the BL factory,
 * and forwards most calls to it unchanged. It adds grid code that recomputes a row's HANTEI cell
 * from the HYOKA cells of the same row. Column keys are split on underscores, the second part is
 * parsed as the kyoka code, and a trailing "_99" marks a separate set of columns.
 * SetAutoCalcOfHyoteiValue runs one edited cell through GetColmunByKyoka, IsFillHyokaValueByKyoka,
 * GetAutoCalcOfHyoteiValueByKyoka and SetValueOfHyotei in that order, and
 * SetAutoReCalcOfHyoteiValue runs the same chain across a whole grid. The grid helpers catch their
 * own exceptions, log them through LoggerWrap and return a fallback value instead of throwing.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Utils;
using System.Xml.Linq;
using zaltaZo.Settei.Logics;
using System.Data;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 自動評定ビジネスロジック処理クラス
    /// </summary>
    public class SetteiAutoHyoteiLogic
    {
        /// <summary>
        /// Row height that AddDataColumnLeft applies to the band after its columns have been added.
        /// </summary>
        private const int GridDefCellHeight = 30;
        private const int YourokuKantenElementsCount = 3;
        /// <summary>
        /// Set only in the constructor; every delegating method below calls through it.
        /// </summary>
        private ISetteiAutoHyoteiLogic setteiAutoHyoteiLogicBl;

        /// <summary>
        /// 自動評定ビジネスロジック処理クラスのコンストラクタ
        /// </summary>
        /// <param name="logicId">処理実体の識別子</param>
        public SetteiAutoHyoteiLogic(BLCLSID logicId)
        {
            // The factory result is cast directly, so an object that does not implement
            // ISetteiAutoHyoteiLogic raises InvalidCastException here rather than on a later call.
            this.setteiAutoHyoteiLogicBl = (ISetteiAutoHyoteiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// プレビューのレイアウト調整を行います。
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.setteiAutoHyoteiLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 成績列（左側）を追加します。
        /// </summary>
        /// <param name="band">設定するグリッドの列帯</param>
        /// <param name="rightAdjust">右寄せかどうか</param>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // The column definitions come from the implementation, based on setting; this side
            // only applies them to the band.
            var addColumnSetting = this.setteiAutoHyoteiLogicBl.AddDataColumnLeft(setting);

            // light is passed once as-is and once negated, so exactly one of those two flags is
            // true on any call.
            FormCommonLogic.AddUnboundGridColumn(addColumnSetting, band, rightAdjust, !light, isTotal, light);

            // Set after the columns are added. AddDataColumnRight does not touch the row height,
            // so a band that only gets right columns keeps its existing height.
            band.Override.DefaultRowHeight = GridDefCellHeight;
        }



        /// <summary>
        /// 成績列（右側）を追加します。
        /// </summary>
        /// <param name="band">設定するグリッドの列帯</param>
        /// <param name="rightAdjust">右寄せかどうか</param>
        public void AddDataColumnRight(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // Unlike the left side, the right-side definitions are requested without any setting.
            var addColumnSetting = this.setteiAutoHyoteiLogicBl.AddDataColumnRight();

            FormCommonLogic.AddUnboundGridColumn(addColumnSetting, band, rightAdjust, !light, isTotal, light);
        }

        /// <summary>
        /// 観点存在教科データリストを取得し返します。
        /// </summary>
        /// <param name="xelm">XMLElement</param>
        /// <param name="kyokaData">教科情報歴データリスト </param>
        /// <param name="kantenData">観点情報歴データリスト </param>
        /// <param name="setting">画面の前回表示情報</param>
        /// <returns>観点存在教科データリスト</returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode)
        {
            return this.setteiAutoHyoteiLogicBl.GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting, isGengoMode);
        }

        /// <summary>
        /// 教科ごとに評定基準データリストを取得し返します。
        /// </summary>
        /// <param name="cacheData">評定基準テーブルデータ</param>
        /// <param name="kyokaData">観点存在教科データリスト</param>
        /// <param name="setting">画面の前回表示情報</param>
        /// <returns>教科ごとに評定基準データリスト</returns>
        public List<HyoteikijyunData> GetAutoHyoteiKijyunData(List<HYOTEI_KIJYUN_DAT> cacheData, List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting)
        {
            return this.setteiAutoHyoteiLogicBl.GetAutoHyoteiKijyunData(cacheData, kyokaData, setting);
        }

        /// <summary>
        /// 指定した条件から、評定データ（自動計算用）を取得します。
        /// </summary>
        /// <param name="hyoteiKijyunData">教科ごとに評定基準データリスト</param>
        /// <param name="kyokaCd">コース群教科コード</param>
        /// <param name="hyokaCount">観点の評価合計</param>
        /// <param name="setting">画面の前回表示情報</param>
        /// <returns>評定値</returns>
        public string GetValueHyoteiByAutoCalc(List<HyoteikijyunData> hyoteiKijyunData, int kyokaCd, int hyokaCount, CurrentSettingValues setting)
        {
            // GetAutoCalcOfHyoteiValueByKyoka calls this with the running total of the visible
            // filled columns as hyokaCount.
            return this.setteiAutoHyoteiLogicBl.GetValueHyoteiByAutoCalc(hyoteiKijyunData, kyokaCd, hyokaCount, setting);
        }

        /// <summary>
        /// 各学年の評定データ（自動計算用）を取得します。
        /// </summary>
        /// <param name="cacheData">評定基準テーブルデータ</param>
        /// <param name="kyokaData">観点存在教科データリスト</param>
        /// <param name="setting">画面の前回表示情報</param>
        /// <returns>各学年の自動評定データ</returns>
        public DataTable GetAutoHyoteiDataEachOfGakunen(List<HYOTEI_KIJYUN_DAT> cacheData, List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting)
        {
            return setteiAutoHyoteiLogicBl.GetAutoHyoteiDataEachOfGakunen(cacheData, kyokaData, setting);
        }

        /// <summary>
        /// 参照区分：あてはめDATA.5段階でデフォルトの評定基準を取得します。
        /// </summary>
        /// <param name="setting">画面の前回表示情報</param>
        /// <returns>評定基準値</returns>
        public int[] GetDefaultHyoteiKijyunByStage(CurrentSettingValues setting)
        {
            return this.setteiAutoHyoteiLogicBl.GetDefaultHyoteiKijyunByStage(setting);
        }

        /// <summary>
        /// 教科末に指定された評定区分を、必要に応じて「丸め」区分を加味して、実際の評定値を取得します。
        /// </summary>
        /// <param name="sokei">合計値</param>
        /// <param name="omomi">重み付</param>
        /// <returns>実際の評定値</returns>
        public int GetSumHyoteiByKantenSokei(int sokei, int omomi)
        {
            return this.setteiAutoHyoteiLogicBl.GetSumHyoteiByKantenSokei(sokei, omomi);
        }

        /// <summary>
        /// 自動評定DATAを設定します。
        /// </summary>
        /// <param name="autoHyotei">自動評定データテーブル</param>
        /// <returns>処理成功フラグ</returns>
        public bool SetAutoHyoteiData(TsuchihyoDataContext dc, DataTable autoHyotei, CurrentSettingValues setting)
        {
            return setteiAutoHyoteiLogicBl.SetAutoHyoteiData(dc, autoHyotei, setting);
        }

        /// <summary>
        /// 自動評定SETTINGを設定します。
        /// </summary>
        /// <param name="isAuto">チェックフラグ</param>
        /// <returns>処理成功フラグ</returns>
        public bool SetAutoHyoteiSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting)
        {
            return this.setteiAutoHyoteiLogicBl.SetAutoHyoteiSetting(dc, isAuto, setting);
        }

        #region グリッドセルイベント　共有メソッド

        /// <summary>
        /// Collects the row's columns that belong with the given cell: same first two key parts,
        /// filtered by the row's GAKKI_CD and by the _99 suffix. Any exception is logged, and the
        /// method returns whatever was collected before it.
        /// </summary>
        public List<UltraGridColumn> GetColmunByKyoka(UltraGridCell cell)
        {
            var result = new List<UltraGridColumn>();
            try
            {

                // keys[0] and keys[1] must exist. A key with no underscore throws
                // IndexOutOfRangeException before the loop, which yields an empty list.
                string[] keys = cell.Column.Key.Split('_');
                // The prefix shared by the group, e.g. cell key HYOKA_12_1_3 gives HYOKA_12_.
                var colValue = string.Format("{0}_{1}_", keys[0], keys[1]);

                //対象行学期・学年コードを取得する
                var gakki = cell.Row.Cells["GAKKI_CD"].Value;

                //検索対象学期・学年キーを生成する
                var gakkiKey = string.Format(colValue + "{0}", gakki);
                // Continuing the example, GAKKI_CD 1 gives gakkiKey HYOKA_12_1 and nenkanKey
                // HYOKA_12_9.
                var nenkanKey = colValue + "9";


                //対象列の評価かどうか判定を行う
                Func<string, bool> colFunc = (columnkey) => {

                    // 学期・学年列キー生成してみて、存在するれば列取得する
                    if (gakki != null)
                    {
                        // TryParse leaves gakkiCd at 0 on failure, so a non-numeric GAKKI_CD falls
                        // through to the prefix check below. A value of 99 accepts every column
                        // that shares colValue.
                        int gakkiCd;
                        if (int.TryParse(gakki.ToString(), out gakkiCd) && gakkiCd == 99)
                        {
                            //-- 学年参照モード
                            return true;
                        }

                        //-- 学期参照モード
                        if (!columnkey.StartsWith(gakkiKey) && !columnkey.StartsWith(nenkanKey) && gakkiCd != 9)
                        {
                            // With GAKKI_CD 1, HYOKA_12_1_4 and HYOKA_12_9_4 pass and HYOKA_12_2_3
                            // is rejected. GAKKI_CD 9 skips this rejection entirely, and a null
                            // GAKKI_CD skips the whole check.
                            return false;
                        }
                    }

                    //トータルの場合トータルキーを対象列にする
                    if (cell.Column.Key.EndsWith("_99"))
                    {
                        // When the edited column is a _99 column, only other _99 columns count.
                        // The reverse case is not filtered here, so a non-_99 cell can still pick
                        // up _99 columns that pass the checks above.
                        return columnkey.EndsWith("_99");
                    }

                    return true;
                };

                
                // Cells are scanned in the row's order, so the list keeps that order and includes
                // the edited column itself when it passes the filter.
                foreach (UltraGridCell rowCell in cell.Row.Cells)
                {
                    if (rowCell.Column.Key.StartsWith(colValue) && colFunc(rowCell.Column.Key))
                    {
                        result.Add(rowCell.Column);
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when columns is non-empty, no listed column in the row has empty text,
        /// and the passed cell is AllowEdit. An exception is logged and leaves the result as it
        /// stood, which is true unless a failing column was already found.
        /// </summary>
        public bool IsFillHyokaValueByKyoka(UltraGridCell cell, List<UltraGridColumn> columns)
        {
            var result = true;
            try
            {
                // An empty list from GetColmunByKyoka, including one left after a failure there,
                // stops any calculation.
                if (columns.Count == 0)
                {
                    return false;
                }

                //空はダメ
                //編集可能列ではないとダメ
                foreach (var item in columns)
                {
                    // The activation test does not depend on item, so a non-editable cell fails on
                    // the first pass. The first empty column also ends the loop.
                    if (cell.Row.Cells[item.Key].Text == string.Empty ||
                                    cell.Activation != Infragistics.Win.UltraWinGrid.Activation.AllowEdit)
                    {
                        result = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Returns null when columns is empty, when no listed column is both filled and visible, or
        /// when keys[1] is not an integer. In that last case int.Parse throws before the loop and
        /// the catch leaves result at null.
        /// </summary>
        public string GetAutoCalcOfHyoteiValueByKyoka(UltraGridCell cell, List<UltraGridColumn> columns, 
                                    List<HyoteikijyunData> hyoteiKijyunData, CurrentSettingValues setting)
        {
            string result = null;
            try
            {
                if (columns.Count < 1)
                {
                    return result;
                }

                string[] keys = cell.Column.Key.Split('_');

                var currentRow = cell.Row;
                int totalValue = 0;
                var kyokaColumnValue = keys[1];
                var kyokaCd = int.Parse(kyokaColumnValue);


                // Example: two visible filled columns whose values GetValueOfIndex maps to 3 and 2
                // give totalValue 5, and the grade for the kyoka code is looked up with 5. A null
                // from GetValueOfIndex adds 0 through Convert.ToInt32.
                foreach (var item in columns)
                {
                    // The running total adds every filled column that is shown.
                    if (currentRow.Cells[item.Key].Text != string.Empty)
                    {
                        //対象列が表示中の場合だけ計算処理を行う
                        if (!currentRow.Band.Columns[item.Key].Hidden)
                        {
                            //値計算
                            totalValue += Convert.ToInt32(
                                                    this.GetValueOfIndex(currentRow.Cells[item.Key].Value.ToString()));

                            // The grade is worked out again after each visible column, so the
                            // returned value uses the total of all visible filled columns.
                            // Scores in hidden columns are left out. If every column is hidden,
                            // the result is null.
                            result = this.GetValueHyoteiByAutoCalc(hyoteiKijyunData, kyokaCd, totalValue, setting);
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                // A failure in the middle of the loop returns the grade for the total reached so
                // far, not null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Compares value with the HANTEI_ column of dt at the grid row's Index, so dt rows must
        /// line up one-to-one with grid rows. An empty stored value counts as equal, and so does
        /// any exception, such as a missing column or an index out of range.
        /// </summary>
        public bool IsEqualAutoCalcValueOfHyotei(UltraGridCell cell, string value, System.Data.DataTable dt)
        {
            bool result = false;
            try
            {
                string[] keys = cell.Column.Key.Split('_');
                var kyokaCd = keys[1];
                // The column name never has the _99 suffix, so _99 cells are also compared against
                // the plain HANTEI_ column.
                var currentHyotei = dt.Rows[cell.Row.Index]["HANTEI_" + kyokaCd].ToString();
                if (currentHyotei == String.Empty || value == currentHyotei)
                {
                    result = true;
                }

            }
            catch (Exception ex)
            {

                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                //エラーの時もセットしておく
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Writes value into the row's HANTEI_ column for the same kyoka code, and null is written
        /// as-is. For example, HYOKA_12_1_3 writes HANTEI_12 and HYOKA_12_1_99 writes HANTEI_12_99.
        /// </summary>
        public void SetValueOfHyotei(UltraGridCell cell, string value)
        {
            try
            {
                string[] keys = cell.Column.Key.Split('_');
                var kyokaCd = keys[1];

                var lastColumn = cell.Column.Key.EndsWith("_99") ?
                    "HANTEI_" + kyokaCd + "_99" :
                    "HANTEI_" + kyokaCd;

                // Any exception from the split or this lookup is logged as a warning and leaves
                // the row unchanged.
                cell.Row.Cells[lastColumn].Value = value;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Handles one edited cell. The HANTEI cell is overwritten only when every related column
        /// is filled and the cell is editable; otherwise its previous value stays.
        /// </summary>
        public void SetAutoCalcOfHyoteiValue(UltraGridCell cell, List<HyoteikijyunData> hyoteiKijyunData, CurrentSettingValues setting)
        {
            try
            {

                //変更列の取得
                var columns = this.GetColmunByKyoka(cell);

                //自動計算の対象であるかの判断
                if (this.IsFillHyokaValueByKyoka(cell, columns))
                {

                    //自動計算
                    var resultValue = this.GetAutoCalcOfHyoteiValueByKyoka(cell, columns, hyoteiKijyunData, setting);

                    //評定値の設定
                    this.SetValueOfHyotei(cell, resultValue);

                }

            }
            catch (Exception ex)
            {
                // The helpers catch their own exceptions, so this error log is reached only by
                // failures outside them.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }



        /// <summary>
        /// 成績画面自動評定再計算
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="hyoteiKijyunData"></param>
        /// <param name="setting"></param>
        public void SetAutoReCalcOfHyoteiValue(UltraGrid grid, List<KyokaHasKantenData> kyokaHasKantenData,
                                               List<HyoteikijyunData> hyoteiKijyunData, CurrentSettingValues setting)
        {
            // Recomputes the HANTEI cells for every kyoka that has kanten data. Each kyoka's first
            // kanten picks one HYOKA cell, which stands for its whole group through
            // GetColmunByKyoka.
            try
            {

                // The layout is detected from the first row only. The first editable HYOKA_ cell
                // whose key ends with _99 or has exactly three parts decides; editable cells of
                // other shapes are skipped, and with no rows both flags stay false.
                bool isTotalExists = false;
                bool isNenkanExists = false;

                if (grid.Rows.Count > 0)
                {
                    foreach (var col in grid.Rows[0].Cells)
                    {
                        if (col.Activation == Infragistics.Win.UltraWinGrid.Activation.AllowEdit
                            && col.Column.Key.StartsWith("HYOKA_"))
                        {
                            // _99 is tested first, so a three-part key such as HYOKA_12_99 sets
                            // the total flag, not the three-part one.
                            if (col.Column.Key.EndsWith("_99"))
                            {
                                isTotalExists = true;
                                break;
                            }

                            //このロジックによると観点別学期
                            if (col.Column.Key.Split('_').Count() == 3)
                            {
                                isNenkanExists = true;
                                break;
                            }
                        }
                    }

                }

                foreach (var row in grid.Rows)
                {
                    //学期・学年コードを取得する
                    var gakki = row.Cells["GAKKI_CD"].Value ;
                    if (gakki == null)
                    {
                        gakki = setting.GakkiCd;
                    }


                    foreach (var item in kyokaHasKantenData)
                    {
                        var kantenData = item.KantenData;

                        if (kantenData.Count > 0)
                        {
                            var keyValue = string.Empty;
                            var keyValue2 = string.Format("_{0}", item.KYOKA_CD);

                            if (isNenkanExists)
                            {
                                // Three-part layout: KYOKA_CD 12 and KANTEN_CD 3 give HYOKA_12_3,
                                // with HANTEI_12 checked.
                                keyValue = string.Format("_{0}_{1}", item.KYOKA_CD, kantenData[0].KANTEN_CD);
                            }

                            else if (isTotalExists)
                            {
                                // Total layout: the same codes give HYOKA_12_3_99, and the check
                                // moves to HANTEI_12_99.
                                keyValue = string.Format("_{0}_{1}_99", item.KYOKA_CD, kantenData[0].KANTEN_CD);
                                keyValue2 = string.Format("_{0}_99", item.KYOKA_CD);
                            }
                            else
                            {
                                // Default layout: GAKKI_CD 1 with the same codes gives
                                // HYOKA_12_1_3, with HANTEI_12 checked.
                                keyValue = string.Format("_{0}_{1}_{2}", item.KYOKA_CD, kantenData[0].GAKKI_CD, kantenData[0].KANTEN_CD);
                            }


                            var key = string.Format("HYOKA{0}", keyValue);
                            // Any exception from these lookups reaches the outer catch and ends
                            // the whole pass, so later kyoka and rows are not recomputed.
                            var cell = row.Cells[key];

                            var columns = this.GetColmunByKyoka(cell);

                            var hantei = row.Cells[string.Format("HANTEI{0}", keyValue2)];

                            // A Disabled HANTEI column is left alone even when its HYOKA cells are
                            // complete.
                            if (hantei.Column.CellActivation != Infragistics.Win.UltraWinGrid.Activation.Disabled
                                && this.IsFillHyokaValueByKyoka(cell, columns))
                            {

                                var resltValue = this.GetAutoCalcOfHyoteiValueByKyoka(cell, columns, hyoteiKijyunData, setting);

                                this.SetValueOfHyotei(cell, resltValue);
                            }

                        }
                    }

                    // In the three-part layout only the first row is processed.
                    if (isNenkanExists)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }



        #endregion

        #region 設定値ロード、セーブ　共有メソッド

        /// <summary>
        /// 指定された子供要素データ名称のファイルパスを取得する
        /// </summary>
        /// <param name="fileName">子供要素データ名称</param>
        /// <returns>ファイルパス</returns>
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            return this.setteiAutoHyoteiLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }

        /// <summary>
        /// 指定された子供要素データ名称のファイルパスを取得する
        /// </summary>
        /// <param name="fileName">子供要素データ名称</param>
        /// <returns>ファイルパス</returns>
        public string GetXMLPathOfHyokaItemSetting(string fileName)
        {
            return this.setteiAutoHyoteiLogicBl.GetXMLPathOfHyokaItemSetting(fileName);
        }

        /// <summary>
        /// 入力された値に基づく、sampleXML設定ファイルをXElementClassとしてロード、 
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>sampleXML設定ファイルのロード結果（クラス、XElement）</returns>
        public XElement GetSettingXML(string path)
        {
            return this.setteiAutoHyoteiLogicBl.GetSettingXML(path);
        }

        #endregion

        #region 単データ取得、削除、挿入　共有メソッド

        /// <summary>
        /// 通知表コントロールデータよりキャッシュデータを返します。
        /// </summary>
        /// <param name="dc">通知表コントロールデータベース</param>
        /// <returns>キャッシュ通信表コントロール</returns>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            return this.setteiAutoHyoteiLogicBl.GetCaheDataOfConfigInfo(dc);
        }

        /// <summary>
        /// 自動評定基準データよりキャッシュデータを返します。
        /// </summary>
        /// <param name="dc">通知表データベース</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>キャッシュ自動評定基準データ</returns>
        public List<HYOTEI_KIJYUN_DAT> GetCaheDataByClassOfHyoteikijyun(TsuchihyoDataContext dc, int classCd)
        {
            return this.setteiAutoHyoteiLogicBl.GetCaheDataByClassOfHyoteikijyun(dc, classCd);
        }


        /// <summary>
        /// 連続値型の文字列に一致する値を返す。
        /// </summary>
        /// <param name="value">連続値型の文字列。</param>
        /// <returns>値またはnull</returns>
        public int? GetValueOfIndex(string value)
        {
            // GetAutoCalcOfHyoteiValueByKyoka sums these results over a row's visible filled
            // columns, and a null result adds 0 to that sum.
            return this.setteiAutoHyoteiLogicBl.GetValueOfIndex(value);
        }

        #endregion
    }
}
