/*
 * Builds the grid layout and row data for a screen where each TANGEN's OMOMI (重み) is edited, and
 * writes the edited values back. SetScaleOfGrid fills the shared gridScaleData field, and
 * AddDataColumnLeft reads every width, height and font size from it, so SetScaleOfGrid must run
 * first. GetTangenDataForGrid filters TangenData by the current ClassCd, GakkiCd and KyokaCd,
 * joins it with TANGEN_JYUNKYO_MST for a name and maps each match to a SetteiOmomiGridData row.
 * GetJyunkyoName supplies the caption that AddDataColumnLeft takes. SetTangenOmomiData saves rows
 * one update at a time; the other methods log failures and rethrow them as ApplicationException,
 * while the save returns false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Base.Extensions;
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定画面：単元重み設定のビジネスロジッククラス
    /// </summary>
    public class SetteiOmomiLogic : BaseLogic, ISetteiOmomiLogic
    {
        /// <summary>
        /// グリッドの各表示寸法値を設定する
        /// </summary>
        /// <param name="setting">現在の設定値群</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A fresh GridScaleData replaces any earlier one on every call, and most sizes switch
            // on IsLargeFontMode. For example, DEFAULT_WIDTH is 52 in large mode against 35
            // otherwise, so a column sized DEFAULT_WIDTH * 7 below is 364 wide instead of 245.
            this.gridScaleData = new GridScaleData();
            this.gridScaleData.DUMMY_WIDTH = 1;
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 38 : 25;
            this.gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 30;
            // NARROW_HEIGHT is the only height that stays the same in both font modes.
            this.gridScaleData.NARROW_HEIGHT = 21;
            this.gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16 : 11;
        }
        /// <summary>
        /// グリッドに列を左側に追加生成する
        /// </summary>
        /// <param name="jyunkyoName">順境区分名</param>
        /// <returns>データ列設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(string jyunkyoName)
        {
            //データ列設定リスト
            List<AddGridColumnSetting> ret = new List<AddGridColumnSetting>();
            // curColmIndex is the x of each OriginXY. Every block puts a header label at y = 0 and
            // a data cell at y = 1 in the same column, then moves one column right. The result is
            // column 0 test type, column 1 JYUNKYO name, column 2 TANGEN name and column 3 OMOMI.
            int curColmIndex = 0;
            //テーブルのスペーサー
            {
                // Label-only header spanning both rows, with its text turned 90 degrees and DUMMY
                // sizes so it takes up almost no width.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TEST_TYPE",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { curColmIndex, 0 },
                    SpanXY = new int[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    BackColor = Color.LightYellow
                });
                // Read-only cell, two default widths wide, that shows the TEST_OTHER_NAME text
                // produced by GetTangenDataForGrid.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TEST_OTHER_NAME",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { curColmIndex, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 2), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                curColmIndex++;
            }
            //主要な単元用のスペーサー
            {
                // The header caption is the jyunkyoName argument, such as the string
                // GetJyunkyoName returns. That string can be "未設定" or empty.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TANGEN_JYUNKYO",
                    HeaderCaption = jyunkyoName,
                    OriginXY = new int[] { curColmIndex, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                // Read-only and trimmed with an ellipsis, so a long name is cut off rather than
                // widening the seven-width column.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TANGEN_JYUNKYO_NAME",
                    HeaderCaption = "区分",
                    OriginXY = new int[] { curColmIndex, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Left,
                    CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                    BackColor = Color.LightGray,
                    IsReadOnly = true,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                // Moves to column 2 for the 評価 header and the TANGEN_NAME cell.
                curColmIndex++;
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TANGEN",
                    HeaderCaption = "評価",
                    OriginXY = new int[] { curColmIndex, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TANGEN_NAME",
                    HeaderCaption = "テスト単元名",
                    OriginXY = new int[] { curColmIndex, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 7), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Left,
                    CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                    BackColor = Color.LightYellow,
                    IsReadOnly = true,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                // Moves to column 3. No increment follows the OMOMI pair because it is the last
                // positioned column.
                curColmIndex++;
                // OMOMI below is the only column here not marked read-only. Its mask "999" allows
                // up to three digits, and MinValue 1 with MaxValue 200 bound the accepted range. A
                // value such as 0 or 250 therefore falls outside it.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_OMOMI",
                    HeaderCaption = "重み設定",
                    OriginXY = new int[] { curColmIndex, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 2), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                //重み
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "OMOMI",
                    HeaderCaption = "重み",
                    OriginXY = new int[] { curColmIndex, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 2), this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((this.gridScaleData.DEFAULT_WIDTH * 2), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    MinLength = 1,
                    MinValue = 1,
                    MaxValue = 200,
                    MaskInput = "999",
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });

                // The three settings flagged InnerFlg get no origin or size. They carry
                // TEST_OTHER_CD, TANGEN_CD and ORDERNO with each row. TANGEN_CD is the key that
                // SetTangenOmomiData uses when saving.
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TEST_OTHER_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TANGEN_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
                ret.Add(new AddGridColumnSetting()
                {
                    ColumnName = "ORDERNO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }
            // Returns eleven settings in the order added: eight positioned headers and cells, then
            // the three InnerFlg ones.
            return ret;
        }
        /// <summary>
        /// テスト単元データを、重みの初期値でセットする
        /// </summary>
        /// <param name="tangenData">単元得点データのリスト</param>
        /// <param name="setting">現在の設定値群</param>
        public List<TangenData> GetTangenInitOmomiData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Produces one output record per input record, in input order. An empty list gives an
            // empty result.
            List<TangenData> ret = new List<TangenData>();
            try
            {
                //データ取得
                foreach (TangenData td in tangenData.ToList())
                {
                    TangenData tmp = new TangenData();
                    //詰め替え
                    tmp = td.DeepCopy();
                    // Sets the starting OMOMI by category: NORMAL gets 100, PRETEST 20 and TASSEI
                    // 10. A record with any other TEST_OTHER_CD keeps whatever OMOMI DeepCopy
                    // carried over.
                    if (td.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.NORMAL)
                    {
                        tmp.OMOMI = 100;
                    }
                    if (td.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.PRETEST)
                    {
                        tmp.OMOMI = 20;
                    }
                    if (td.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.TASSEI)
                    {
                        tmp.OMOMI = 10;
                    }
                    ret.Add(tmp);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure, including a null tangenData list, is logged and rethrown as
                // ApplicationException with the original as its inner exception.
                throw new ApplicationException("初期単元重みデータの取得に失敗しました。", ex);
            }
            return ret;
        }
        /// <summary>
        /// グリッドに設定する単元得点情報を取得する
        /// </summary>
        /// <param name="tangenData">単元得点データのリスト</param>
        /// <param name="tangenJyunkyoMaster">単元順境マスタのリスト</param>
        /// <param name="setting">現在の設定値群</param>
        /// <returns>グリッド用単元重みデータのリスト</returns>
        public List<SetteiOmomiGridData> GetTangenDataForGrid(List<TangenData> tangenData, List<TANGEN_JYUNKYO_MST> tangenJyunkyoMaster, CurrentSettingValues setting)
        {
            //返却値
            List<SetteiOmomiGridData> ret = new List<SetteiOmomiGridData>();
            // The query keeps only records matching setting.ClassCd, GakkiCd and KyokaCd. It sorts
            // them by TEST_OTHER_CD, then ORDERNO, and left-joins them to the master on
            // TANGEN_JYUNKYO_CD. DefaultIfEmpty keeps a record that has no master row, with item
            // set to null. A master code that appears twice yields two rows for the same TANGEN.
            try
            {
                //データ取得
                var rowData = (from tangen in tangenData.Where(
                                        q => q.CLASS_CD == setting.ClassCd &&
                                             q.GAKKI_CD == setting.GakkiCd &&
                                             q.KYOKA_CD == setting.KyokaCd).OrderBy(q => q.TEST_OTHER_CD).ThenBy(q => q.ORDERNO).ToList()
                               join tmpDept in tangenJyunkyoMaster.ToList()
                               on tangen.TANGEN_JYUNKYO_CD equals tmpDept.TANGEN_JYUNKYO_CD
                               into d
                               from item in d.DefaultIfEmpty()
                               select new
                               {
                                   // When the join found no master row, TANGEN_JYUNKYO_NAME is
                                   // null here, and the loop below replaces it by category.
                                   TANGEN_CD = tangen.TANGEN_CD,
                                   TANGEN_NAME = tangen.TANGEN_NAME,
                                   TANGEN_JYUNKYO_NAME = item != null ? item.TANGEN_JYUNKYO_NAME : null,
                                   TEST_TYPE_CD = tangen.TEST_TYPE_CD,
                                   TEST_OTHER_CD = tangen.TEST_OTHER_CD,
                                   ORDERNO = tangen.ORDERNO,
                                   OMOMI = tangen.OMOMI
                               }).ToList();

                foreach (var row in rowData)
                {
                    SetteiOmomiGridData data = new SetteiOmomiGridData();
                    data.TANGEN_CD = row.TANGEN_CD;
                    data.TANGEN_NAME = row.TANGEN_NAME;
                    string jyunkyoStr = row.TANGEN_JYUNKYO_NAME;
                    // The fallback name depends only on TEST_OTHER_CD. A code outside NORMAL,
                    // PRETEST and TASSEI leaves the name null.
                    if (jyunkyoStr == null)
                    {
                        if (row.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.NORMAL)
                        {
                            jyunkyoStr = "自作";
                        }
                        if (row.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.PRETEST)
                        {
                            jyunkyoStr = "プレテスト";
                        }
                        if (row.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.TASSEI)
                        {
                            jyunkyoStr = "達成";
                        }
                    }
                    data.TANGEN_JYUNKYO_NAME = jyunkyoStr;
                    data.TEST_OTHER_CD = row.TEST_OTHER_CD;
                    // TEST_OTHER_NAME is indexed by code minus one, so code 1 reads element 0. A
                    // code of 0 or below gives an empty string. A code past the array's end
                    // throws, and the catch turns that into ApplicationException.
                    data.TEST_OTHER_NAME = (row.TEST_OTHER_CD > 0) ? SetteiOmomiLogicProperty.TEST_OTHER_NAME[row.TEST_OTHER_CD - 1] : string.Empty;
                    // Casting the OMOMI value to int throws when it is null. That also ends up as
                    // ApplicationException from the catch below.
                    data.OMOMI = (int)row.OMOMI;
                    data.ORDERNO = row.ORDERNO;
                    ret.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("グリッド用単元重みデータの取得に失敗しました。", ex);
            }
            return ret;
        }
        /// <summary>
        /// 初期重み値を取得する
        /// </summary>
        /// <param name="omomiData">単元重みデータのリスト</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns>初期重み値</returns>
        public int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd)
        {
            // 100 is the result when no record has the given tangenCd.
            int? ret = 100;
            try
            {
                var bFind = from o in omomiData.Where(q => q.TANGEN_CD == tangenCd).ToList() select o;
                TangenData bData = bFind.FirstOrDefault();
                // With duplicate TANGEN_CD entries, the first in list order wins. A match whose
                // OMOMI is null makes .Value throw, which is rethrown as ApplicationException.
                ret = bData != null ? bData.OMOMI.Value : 100;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("初期単元重み値の取得に失敗しました。", ex);
            }
            return (int)ret;
        }
        /// <summary>
        /// 選択した学習区分に対応する順境区分名を取得する
        /// </summary>
        /// <param name="testSetteiData">TestSetteiDataリスト</param>
        /// <param name="jyunkyoMaster">順境区分マスタ</param>
        /// <param name="setting">現在の設定値群</param>
        /// <returns>順境区分名</returns>
        public string GetJyunkyoName(List<TestSettingData> testSetteiData, List<JYUNKYO_MST> jyunkyoMaster, CurrentSettingValues setting)
        {
            // "未設定" is returned when no TestSettingData matches GakunenCd and KyokaCd.
            string ret = "未設定";
            try
            {
                var bFind = from o in testSetteiData.Where(q => q.GAKUNEN_CD == setting.GakunenCd && q.KYOKA_CD == setting.KyokaCd).ToList() select o;
                TestSettingData bData = bFind.FirstOrDefault();
                if (bData != null)
                {
                    int jyunkyoCd = bData.JYUNKYO_CD;
                    JYUNKYO_MST jyunkyo = jyunkyoMaster.FirstOrDefault(q => q.JYUNKYO_CD == jyunkyoCd);
                    // A found setting whose JYUNKYO_CD has no master row gives an empty string,
                    // not "未設定". Callers can therefore tell "no setting" from "no master name".
                    ret = jyunkyo != null ? jyunkyo.JYUNKYO_NAME : string.Empty;

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの得点データ情報の取得処理に失敗しました。", ex);
            }
            return ret;
        }
        /// <summary>
        /// グリッドの単元得点情報をもとに、得点情報テーブルを更新登録する
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="setteiOmomiData">得点一覧のグリッドデータ</param>
        /// <param name="setting">現在の設定値群</param>
        /// <returns>更新に失敗した場合はfalse</returns>
        public bool SetTangenOmomiData(ShukeiDataContext dc, List<SetteiOmomiGridData> setteiOmomiData, CurrentSettingValues setting)
        {
            bool ret = true;
            try
            {
                // Runs once, ahead of every per-row ExecuteParametrerOfUpdate call in the loop
                // below.
                dc.TANGEN_DAT.SetPrepareOfUpdateByOmomi();

                foreach (SetteiOmomiGridData item in setteiOmomiData.ToList())
                {
                    // Each update is keyed by setting.ClassCd plus the row's TANGEN_CD, and only
                    // OMOMI is carried as the new value. An empty list performs no updates and
                    // returns true.
                    TANGEN_DAT tangen = new TANGEN_DAT();
                    tangen.CLASS_CD = setting.ClassCd;
                    tangen.TANGEN_CD = item.TANGEN_CD;
                    tangen.OMOMI = item.OMOMI;
                    // The first failed update returns false at once, and the remaining rows are
                    // skipped. This method does nothing to undo rows already written before the
                    // failure.
                    if (!dc.TANGEN_DAT.ExecuteParametrerOfUpdate(tangen))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged as a warning, and the method returns false so the
                // caller can tell it apart from a successful save.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }
            return ret;
        }
    }

}
