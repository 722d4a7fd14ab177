/*
 * Builds the grid layout, DataTables and lists behind the automatic Youroku evaluation settings
 * screen, and writes those settings back. A fixed table, hyokaList, holds the evaluation patterns,
 * each with a default result: per-term A/B/C combinations in ABC mode and A-count conditions in
 * ACount mode, for three-term and two-term years. Read methods filter that table by
 * setting.GakkiseiCd and mode and build a key for each row. They then look up a stored
 * YOUROKU_HYOKA_KIJYUN_DAT record with that HYOKA_KEY and the current screen key, and use
 * DEFAULT_VALUE when none matches. SetScaleOfGrid must run before AddDataColumnLeft, because
 * column sizes come from gridScaleData. The save methods delete and then reinsert a class's
 * records, and store the auto flag and display mode as class-level CONFIG_INFO_DAT entries whose
 * key names end with the screen key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;

using jalleNo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// Relies on the fields gakuki, gridScaleData and hanamaruCache and on helper conversions such
    /// as _GetDisplayHyokaMark. Several read methods write a resolved mode back into the caller's
    /// CurrentSettingValues, so calling them changes that object.
    /// </summary>
    public class SetteiAutoYourokuHyokaLogic : BaseLogic, ISetteiAutoYourokuHyokaLogic
    {
        /// <summary>
        /// 要録評価アチーブメント表示モード定数
        /// </summary>
        const string ModeOfABCPage_HyokaGakusyuYourokuItiran = "HyokaGakusyuYourokuItiran";
        /// <summary>
        /// Together with the constant above, these are the page names for which
        /// GetAutoYourokuHyoukaDataOfGakunen(cacheData, setting) resolves an unset mode to ABC. Any
        /// other TransitionsPageName resolves it to ACount instead.
        /// </summary>
        const string ModeOfABCPage_HyokaGakusyuYouroku = "HyokaGakusyuYouroku";

        #region [要録評価設定]自動評価画面で使う定数

        /// <summary>
        /// Header caption of the single condition column that AddDataColumnLeft adds when the mode
        /// is not ABC.
        /// </summary>
        const string HeaderOfAcount = "判定条件";

        /// <summary>
        /// Fixed lookup table of every evaluation pattern. In ABC mode a three-term year has 27
        /// rows (all 3×3×3 combinations of A/B/C in DISP_HYOKA_GAKKI_1..3) and a two-term year has
        /// 9 rows (DISP_HYOKA_GAKKI_4..5). In ACount mode there are 4 and 3 condition rows. Readers
        /// filter by MODE and GAKKI_TYPE_CD and sort by ORDERNO, which restarts at 1 in each group.
        /// Example: three-term ORDERNO 11 is A, B, C, which gives key "ABC" and default "B".
        /// </summary>
        AutoYourokuHyokaData[] hyokaList = new AutoYourokuHyokaData[] { 
            #region ABC表示モード時
            // 学期ABCモード時
	            // 3学期
	            new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "A", ORDERNO = 1 }                                                                                    
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "A", ORDERNO = 2 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "A", ORDERNO = 3 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "A", ORDERNO = 4 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 5 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 6 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 7 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 8 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 9 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 10 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 11 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 12 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 13 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 14 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 15 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 16 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 17 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 18 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 19 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "B", ORDERNO = 20 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "A", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 21 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "A", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "B", ORDERNO = 22 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "A", DEFAULT_VALUE = "B", ORDERNO = 23 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "B", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "C", ORDERNO = 24 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "B", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "C", ORDERNO = 25 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "B", DEFAULT_VALUE = "C", ORDERNO = 26 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_GAKKI_1 = "C", DISP_HYOKA_GAKKI_2 = "C", DISP_HYOKA_GAKKI_3 = "C", DEFAULT_VALUE = "C", ORDERNO = 27 }

            // 2学期
        ,   new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "A", DISP_HYOKA_GAKKI_5 = "A", DEFAULT_VALUE = "A", ORDERNO = 1 }                                                                                    
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "A", DISP_HYOKA_GAKKI_5 = "B", DEFAULT_VALUE = "B", ORDERNO = 2 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "B", DISP_HYOKA_GAKKI_5 = "A", DEFAULT_VALUE = "B", ORDERNO = 3 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "A", DISP_HYOKA_GAKKI_5 = "C", DEFAULT_VALUE = "B", ORDERNO = 4 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "C", DISP_HYOKA_GAKKI_5 = "A", DEFAULT_VALUE = "B", ORDERNO = 5 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "B", DISP_HYOKA_GAKKI_5 = "B", DEFAULT_VALUE = "B", ORDERNO = 6 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "B", DISP_HYOKA_GAKKI_5 = "C", DEFAULT_VALUE = "C", ORDERNO = 7 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "C", DISP_HYOKA_GAKKI_5 = "B", DEFAULT_VALUE = "C", ORDERNO = 8 }
            ,	new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ABC.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_GAKKI_4 = "C", DISP_HYOKA_GAKKI_5 = "C", DEFAULT_VALUE = "C", ORDERNO = 9 }
            #endregion

            #region 学年A個数表示モード時
	            // 3学期
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_CONDITION = "全学期でAが3個の場合", DEFAULT_VALUE = "A", ORDERNO = 1 }
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_CONDITION = "全学期でAが2個の場合", DEFAULT_VALUE = "A", ORDERNO = 2 }
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_CONDITION = "全学期でAが1個の場合", DEFAULT_VALUE = string.Empty, ORDERNO = 3 }
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_3, DISP_HYOKA_CONDITION = "全学期でAがない場合", DEFAULT_VALUE = string.Empty, ORDERNO = 4 }
	            // 2学期
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_CONDITION = "全学期でAが2個の場合", DEFAULT_VALUE = "A", ORDERNO = 1 }
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_CONDITION = "全学期でAが1個の場合", DEFAULT_VALUE = string.Empty, ORDERNO = 2 }
	            , new AutoYourokuHyokaData(){ MODE = YourokuHyokaModeEnum.ACount.ModeNo, GAKKI_TYPE_CD = (int)GAKKISEI_TYPE.GAKKI_TYPE_2, DISP_HYOKA_CONDITION = "全学期でAがない場合", DEFAULT_VALUE = string.Empty, ORDERNO = 3 }
            #endregion
        };
        #endregion

        /// <summary>
        /// グリッド表示寸法を取得
        /// </summary>
        /// <param name="setting">設定値</param>
        public override void SetScaleOfGrid(zaltaZo.Data.Entities.CurrentSettingValues setting)
        {
            // Replaces any earlier gridScaleData. AddDataColumnLeft reads its widths, heights and
            // font sizes, so this method must be called first.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            // Each value below picks the larger size when IsLargeFontMode is set; for example,
            // DEFAULT_WIDTH becomes 52 instead of 35 and DEFAULT_HEIGHT 35 instead of 30.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 38 : 25;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 30;
            // NARROW_HEIGHT and DUMMY_WIDTH stay the same in both font modes.
            gridScaleData.NARROW_HEIGHT = 21;

            // Name, number and caption fonts share one size: 14 in large-font mode, 9 otherwise.
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;

            // Score cells use a larger font than captions: 16 against 14 in large-font mode, 11
            // against 9 otherwise.
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// 動的列の追加（左）
        /// </summary>
        /// <param name="setting">設定値</param>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            // Visible columns are added first, in left-to-right order tracked by colCnt. The
            // hidden inner columns follow after them.
            List<AddGridColumnSetting> listColumn = new List<AddGridColumnSetting>();

            // Terms of the current term system, excluding the whole-year entry. Each term yields
            // one ABC column whose name embeds its GAKKI_CD, which must line up with the
            // DISP_HYOKA_GAKKI_n properties used in hyokaList.
            var gakkiList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();

            // colCnt is the x position in OriginXY; every visible column sits in row 1.
            int colCnt = 0;

            // 要録評価表示モードを反映
            setting.YourokuHyokaMode = setting.YourokuHyokaMode == YourokuHyokaModeEnum.None.ModeNo ? YourokuHyokaModeEnum.ABC.ModeNo : setting.YourokuHyokaMode;

            // The mode is written back to setting before this check, so an unset (None) mode
            // behaves as ABC here and in any later call that reads the same setting.
            if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
            {
                #region モードがABC時
                    // ①　学期評価表示設定列　
                    foreach (var gakki in gakkiList.ToList())
                    {
                        string headerCaption = gakki.GAKKI_NAME;
                        string gakkiCd = gakki.GAKKI_CD.ToString();

                        // ②　学期評価設定 -> 総合評価へ表示
                        listColumn.Add(new AddGridColumnSetting()
                        {
                            ColumnName = "DISP_HYOKA_GAKKI_"+gakkiCd,
                            HeaderCaption = headerCaption,
                            OriginXY = new int[] { colCnt, 1 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.None,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            BackColor = Color.LemonChiffon,
                            IsReadOnly = true,
                            CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });
                        // Each term column takes the next x position. With three terms, for
                        // example, the YOUROKU_HYOKA_KIJYUN column lands at x = 3, and every term
                        // column is two default widths wide (70, or 104 in large-font mode).
                        colCnt++;
                    }
                #endregion
            }
            else
            {
                #region 学年A個数表示モード時
                    // ① 判定条件項目
                    listColumn.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "DISP_HYOKA_CONDITION",
                        HeaderCaption = SetteiAutoYourokuHyokaLogic.HeaderOfAcount,
                        OriginXY = new int[] { colCnt, 1 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LemonChiffon,
                        IsReadOnly = true,
                        CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });
                    // Only one left column exists in this mode, so the YOUROKU_HYOKA_KIJYUN column
                    // lands at x = 1. The condition column is six default widths wide: 210, or 312
                    // in large-font mode.
                    colCnt++;
                #endregion
            }

            // ③ 要録評価列　
            listColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "YOUROKU_HYOKA_KIJYUN",
                HeaderCaption = "要録",
                OriginXY = new int[] { colCnt, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.White,
                IsReadOnly = false,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });



            // DataTable用列
            string[] innerColumns = new string[] { "GAKKI_CD", "GAKKI_TYPE_CD"};
            // The YOUROKU_HYOKA_KIJYUN column added above is the only editable visible column
            // (IsReadOnly false, white background); the term and condition columns are read-only.
            // The hidden columns come next, taken from the public properties of HyoteikijyunData.
            var tbl = typeof(HyoteikijyunData);

            PropertyInfo[] flds = tbl.GetProperties();
            foreach (PropertyInfo fld in flds)
            {
                // GAKKI_CD and GAKKI_TYPE_CD are skipped. Every other property becomes a column
                // with InnerFlg set and no caption, position or size.
                if (!innerColumns.Contains(fld.Name))
                {
                    listColumn.Add(new AddGridColumnSetting() { ColumnName = fld.Name, HeaderCaption = string.Empty, InnerFlg = true });
                }
            }
	        // Only the visible entries carry OriginXY and sizes; the inner ones carry just a name
	        // and InnerFlg.
	        return listColumn;
        }
        /// <summary>
        /// 動的列の追加（右）
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight()
        {
	        // No columns are added on the right side, so the list is always empty.
	        List<AddGridColumnSetting> listColumn = new List<AddGridColumnSetting>();

	        return listColumn;
        }




        /// <summary>
        /// 要録評価設定画面【自動評価設定】リストを取得
        /// </summary>
        /// <param name="cacheData">リスト（メモリキャッシュ）</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Produces one AutoYourokuHyokaData per pattern row, in ORDERNO order. Only HYOKA_KEY
            // and HYOKA_KIJYUN are filled.
            var _dataList = new List<AutoYourokuHyokaData>();

            // Any failure is logged and rethrown as an ApplicationException that wraps the
            // original, so callers see a single exception type.
            try
            {
                // キャッシュを取得
                var cacheList = cacheData;

                // 指定学期/Mode/Key
                var hyokaListOfGakkiOrModeOrKey = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == setting.YourokuHyokaMode)
                                                           .OrderBy(o => o.ORDERNO).ToList();
                // Uses setting.YourokuHyokaMode exactly as given, without resolving None as the
                // DataTable builders do. A mode with no rows in hyokaList therefore gives an empty
                // list.
                foreach (var hyoka in hyokaListOfGakkiOrModeOrKey.ToList())
                {
                    // 評価キーを取得(ABCは評価学期の3つを結合,Aカウントは判定条件を設定
                    string hyokaKey = string.Empty;
                    // Key examples: the three-term row B, A, C gives "BAC", and the two-term row
                    // A, C gives "AC". Any term system other than three-term takes the 4/5 branch.
                    if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo) 
                    {
                        hyokaKey = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                                    ? (hyoka.DISP_HYOKA_GAKKI_1 + hyoka.DISP_HYOKA_GAKKI_2 + hyoka.DISP_HYOKA_GAKKI_3).ToString()
                                    : (hyoka.DISP_HYOKA_GAKKI_4 + hyoka.DISP_HYOKA_GAKKI_5).ToString(); 
                    }
                    else
                    {
                        // In ACount mode the condition text itself is the key, so stored records
                        // must hold exactly the same text to match.
                        hyokaKey = hyoka.DISP_HYOKA_CONDITION;
                    }

                    // Records are kept per screen: only records whose SCREEN_KEY equals the
                    // current page key can match.
                    string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();

                    // 評価に設定された要録目標を取得
                    YOUROKU_HYOKA_KIJYUN_DAT kiData = cacheList.Where(q => q.HYOKA_KEY == hyokaKey
                            && q.SCREEN_KEY.Equals(screenKey)).FirstOrDefault();

                    // 評価インスタンスを生成
                    var _data = new AutoYourokuHyokaData();

                    _data.HYOKA_KEY = hyokaKey;
                    // FirstOrDefault takes the first of any duplicate matches. With no match, the
                    // pattern's DEFAULT_VALUE is shown; for some ACount rows that value is an
                    // empty string.
                    _data.HYOKA_KIJYUN = (kiData != null) ? _GetDisplayHyokaMark(kiData.HYOKA_KIJYUN) : hyoka.DEFAULT_VALUE;

                    _dataList.Add(_data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評定設定の初期化に失敗しました。", ex);
            }
            return _dataList;
        }

        /// <summary>
        /// 要録評価設定画面【自動評価設定】リストを取得
        /// </summary>
        /// <param name="dc">コネクション</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Gives the same output as the cache overload but reads the class's records from the
            // database. It always uses the ABC patterns, whatever setting.YourokuHyokaMode holds.
            var _dataList = new List<AutoYourokuHyokaData>();

            try
            {
                // キャッシュを取得
                var cacheList = dc.YOUROKU_HYOKA_KIJYUN_DAT.FindLlstByClassCd(setting.ClassCd);

                // 指定学期の取得
                var hyokaListOfGakki = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == YourokuHyokaModeEnum.ABC.ModeNo).OrderBy(o => o.ORDERNO).ToList();
                // Records come from FindLlstByClassCd for setting.ClassCd. Each ABC key is matched
                // against them together with the current screen key.
                foreach (var hyoka in hyokaListOfGakki.ToList())
                {
                    // 表示評価キーを生成
                    string hyokaKey = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                                    ? (hyoka.DISP_HYOKA_GAKKI_1 + hyoka.DISP_HYOKA_GAKKI_2 + hyoka.DISP_HYOKA_GAKKI_3).ToString()
                                    : (hyoka.DISP_HYOKA_GAKKI_4 + hyoka.DISP_HYOKA_GAKKI_5).ToString();

                    // The screen key is fetched again on each iteration and is the same value for
                    // every row.
                    string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
                    // 評価に設定された要録目標を取得
                    YOUROKU_HYOKA_KIJYUN_DAT kiData = cacheList.Where(q => q.HYOKA_KEY == hyokaKey
                            && q.SCREEN_KEY.Equals(screenKey)).FirstOrDefault();
                    // 評価インスタンスを生成
                    var _data = new AutoYourokuHyokaData();

                    _data.HYOKA_KEY = hyokaKey;
                    // A stored HYOKA_KIJYUN is converted to its display mark; otherwise the
                    // default is used, e.g. "C" for the two-term key "BC".
                    _data.HYOKA_KIJYUN = (kiData != null) ? _GetDisplayHyokaMark(kiData.HYOKA_KIJYUN) : hyoka.DEFAULT_VALUE;

                    _dataList.Add(_data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評定設定の初期化に失敗しました。", ex);
            }
            return _dataList;
        }

        /// <summary>
        /// 教科毎観点データ（ヘッダ＋データ）を取得
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">教科毎観点データ</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // The result order follows the list that GetKyokaDataByUseType returns for the
            // selected grade.
            var _dataList = new List<KyokaHasKantenData>();
            try
            {
                // 指定学年、教科を取得
                var targetKyokaList = GetKyokaDataByUseType(kyokaData.Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList(), KYOKA_USE_TYPE.ALL);

                // Only subjects whose GAKUNEN_CD equals setting.GakunenCd are passed in, filtered
                // with KYOKA_USE_TYPE.ALL.
                foreach (var kyoka in targetKyokaList)
                {
                    var data = new KyokaHasKantenData();

                    data.KYOKA_CD = kyoka.KYOKA_CD;
                    data.KYOKA_NAME = kyoka.KYOKA_NAME;

                    // 観点データを取得
                    data.KantenData = kantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD).OrderBy(o => o.YOROKU_ORDERNO).ToList();

                    // Each subject carries its own KantenData list sorted by YOROKU_ORDERNO. A
                    // subject with no matching viewpoints gets an empty list, not null.
                    _dataList.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科毎観点データの取得処理に失敗しました。", ex);
            }
            return _dataList;
        }

        /// <summary>
        /// 要録評価設定画面【自動評価設定】用の要素を取得
        /// </summary>
        /// <param name="cacheData">自動判定リスト（メモリキャッシュ）</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public DataTable GetAutoYourokuHyoukaDataOfGakunen(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Builds the grid's data source. The columns depend on the resolved mode, and each
            // pattern row becomes one DataRow whose YOUROKU_HYOKA_KIJYUN holds the stored mark or
            // the default.
            var dt = new DataTable();

            // An unset (None) mode is resolved from TransitionsPageName: either ABC page constant
            // selects ABC, and any other page selects ACount. The result is written back into
            // setting before it is used.
            try
            {
                // 要録評価表示モードを反映
                setting.YourokuHyokaMode = setting.YourokuHyokaMode == YourokuHyokaModeEnum.None.ModeNo
                                                ? setting.TransitionsPageName.Equals(ModeOfABCPage_HyokaGakusyuYourokuItiran)
                                                  || setting.TransitionsPageName.Equals(ModeOfABCPage_HyokaGakusyuYouroku)
                                                    ? YourokuHyokaModeEnum.ABC.ModeNo : YourokuHyokaModeEnum.ACount.ModeNo
                                                : setting.YourokuHyokaMode;

                #region モードがABC時
                // ABC branch: one string column per term, named from GAKKI_CD, followed by the
                // result column.
                if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                {
                    // 学期を取得
                    var gakkiList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();

                    // ①　学期評価表示設定列　
                    foreach (var gakki in gakkiList.ToList())
                    {
                        string headerCaption = gakki.GAKKI_NAME;
                        string gakkiCd = gakki.GAKKI_CD.ToString();

                        // ②　学期評価設定 -> 総合評価へ表示
                        dt.Columns.Add("DISP_HYOKA_GAKKI_"+gakkiCd, typeof(string));
                    }
                    // ③　要録評価要素を定義
                    dt.Columns.Add("YOUROKU_HYOKA_KIJYUN", typeof(string));


                    // キャッシュを取得
                    var cacheList = cacheData.ToList();
                    // 指定学期/Mode/Key
                    var hyokaListOfGakkiOrModeOrKey = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == setting.YourokuHyokaMode)
                                                               .OrderBy(o => o.ORDERNO).ToList();
                    // Patterns are filtered by the resolved mode and term system and taken in
                    // ORDERNO order, so rows appear in the same order as in hyokaList.
                    foreach (var hyoka in hyokaListOfGakkiOrModeOrKey.ToList())
                    {
                        // 評価レコードを追加
                        DataRow toAddedRow = dt.NewRow();

                        // condition is the concatenated mark key, e.g. "AAB" for three terms, and
                        // is matched against HYOKA_KEY in the cached records.
                        var condition = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                                    ? (hyoka.DISP_HYOKA_GAKKI_1 + hyoka.DISP_HYOKA_GAKKI_2 + hyoka.DISP_HYOKA_GAKKI_3).ToString() 
                                    : (hyoka.DISP_HYOKA_GAKKI_4 + hyoka.DISP_HYOKA_GAKKI_5).ToString();

                        // The row is written by fixed column names. The columns built from gakuki
                        // must therefore be named DISP_HYOKA_GAKKI_1..3 for three terms, or _4 and
                        // _5 otherwise; a missing name makes the DataRow indexer throw, which
                        // surfaces as ApplicationException.
                        if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                        {
                            toAddedRow["DISP_HYOKA_GAKKI_1"] = hyoka.DISP_HYOKA_GAKKI_1;
                            toAddedRow["DISP_HYOKA_GAKKI_2"] = hyoka.DISP_HYOKA_GAKKI_2;
                            toAddedRow["DISP_HYOKA_GAKKI_3"] = hyoka.DISP_HYOKA_GAKKI_3;
                        }
                        else
                        {
                            toAddedRow["DISP_HYOKA_GAKKI_4"] = hyoka.DISP_HYOKA_GAKKI_4;
                            toAddedRow["DISP_HYOKA_GAKKI_5"] = hyoka.DISP_HYOKA_GAKKI_5;
                        }

                        // Cache records are matched by key and by current screen key, and the
                        // first match wins.
                        string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
                        // 評価に設定された要録目標を取得
                        YOUROKU_HYOKA_KIJYUN_DAT kijyunData = cacheList.Where(q => q.HYOKA_KEY == condition
                                && q.SCREEN_KEY.Equals(screenKey)).FirstOrDefault();

                        // A stored HYOKA_KIJYUN is converted to its display mark. With no match
                        // the pattern default is used, e.g. "B" for key "AAC".
                        toAddedRow["YOUROKU_HYOKA_KIJYUN"] = kijyunData != null ? _GetDisplayHyokaMark(kijyunData.HYOKA_KIJYUN) : hyoka.DEFAULT_VALUE;

                        // テーブルレコードを追加
                        dt.Rows.Add(toAddedRow);
                    }
                }
                #endregion
                #region モードが学年カウント時
                else
                {
                    // ①　学年A判定要素を定義
                    dt.Columns.Add("DISP_HYOKA_CONDITION", typeof(string));
                    // ②　要録評価要素を定義
                    dt.Columns.Add("YOUROKU_HYOKA_KIJYUN", typeof(string));

                    // キャッシュを取得
                    var cacheList = cacheData.ToList();
                    // 指定学期/Mode/Key
                    var hyokaListOfGakkiOrModeOrKey = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == setting.YourokuHyokaMode)
                                                               .OrderBy(o => o.ORDERNO).ToList();
                    // ACount branch: two columns (condition text and result) and one row per
                    // condition in ORDERNO order, which is 4 rows for three terms and 3 for two.
                    foreach (var hyoka in hyokaListOfGakkiOrModeOrKey.ToList())
                    {
                        // 評価レコードを追加
                        DataRow toAddedRow = dt.NewRow();

                        // The condition text serves both as the displayed cell and as the lookup
                        // key.
                        var condition = hyoka.DISP_HYOKA_CONDITION;
                        toAddedRow["DISP_HYOKA_CONDITION"] = hyoka.DISP_HYOKA_CONDITION;

                        string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
                        // 評価に設定された要録目標を取得
                        YOUROKU_HYOKA_KIJYUN_DAT kijyunData = cacheList.Where(q => q.HYOKA_KEY == condition
                                && q.SCREEN_KEY.Equals(screenKey)).FirstOrDefault();
                        // Conditions whose DEFAULT_VALUE is empty show an empty result when
                        // nothing is stored for them.
                        toAddedRow["YOUROKU_HYOKA_KIJYUN"] = kijyunData != null ? _GetDisplayHyokaMark(kijyunData.HYOKA_KIJYUN) : hyoka.DEFAULT_VALUE;

                        // テーブルレコードを追加
                        dt.Rows.Add(toAddedRow);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評定設定の初期化に失敗しました。", ex);
            }
            return dt;
        }
        /// <summary>
        /// 要録評価設定画面【自動評価設定】用の要素を取得
        /// </summary>
        /// <param name="dc">コネクション</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public DataTable GetAutoYourokuHyoukaDataOfGakunen(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Database overload: always builds the ABC layout, whatever setting.YourokuHyokaMode
            // holds, using the class's records from FindLlstByClassCd.
            var dt = new DataTable();

            try
            {
                // 学期を取得
                var gakkiList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();

                // ①　学期評価表示設定列　
                foreach (var gakki in gakkiList.ToList())
                {
                    string headerCaption = gakki.GAKKI_NAME;
                    string gakkiCd = gakki.GAKKI_CD.ToString();

                    // ②　学期評価設定 -> 総合評価へ表示
                    dt.Columns.Add("DISP_HYOKA_GAKKI_" + gakkiCd, typeof(string));
                }
                // ③　要録評価要素を定義
                dt.Columns.Add("YOUROKU_HYOKA_KIJYUN", typeof(string));

                // キャッシュを取得
                var cacheList = dc.YOUROKU_HYOKA_KIJYUN_DAT.FindLlstByClassCd(setting.ClassCd);

                // 指定学期
                var hyokaListOfGakki = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == YourokuHyokaModeEnum.ABC.ModeNo).OrderBy(o => o.ORDERNO).ToList();
                // Rows follow the ABC patterns of the current term system in ORDERNO order.
                foreach (var hyoka in hyokaListOfGakki.ToList())
                {
                    // 評価レコードを追加
                    DataRow toAddedRow = dt.NewRow();

                    // Key example: the two-term row C, B gives "CB", whose default is "C".
                    var condition = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                                    ? (hyoka.DISP_HYOKA_GAKKI_1 + hyoka.DISP_HYOKA_GAKKI_2 + hyoka.DISP_HYOKA_GAKKI_3).ToString()
                                    : (hyoka.DISP_HYOKA_GAKKI_4 + hyoka.DISP_HYOKA_GAKKI_5).ToString();

                    // Three-term years fill columns 1 to 3 and two-term years fill columns 4 and
                    // 5, so the term codes used for the column names must match.
                    if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                    {
                        toAddedRow["DISP_HYOKA_GAKKI_1"] = hyoka.DISP_HYOKA_GAKKI_1;
                        toAddedRow["DISP_HYOKA_GAKKI_2"] = hyoka.DISP_HYOKA_GAKKI_2;
                        toAddedRow["DISP_HYOKA_GAKKI_3"] = hyoka.DISP_HYOKA_GAKKI_3;
                    }
                    else if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
                    {
                        toAddedRow["DISP_HYOKA_GAKKI_4"] = hyoka.DISP_HYOKA_GAKKI_4;
                        toAddedRow["DISP_HYOKA_GAKKI_5"] = hyoka.DISP_HYOKA_GAKKI_5;
                    }
                    else
                    {
                        toAddedRow["DISP_HYOKA_CONDITIONS"] = hyoka.DISP_HYOKA_GAKKI_4;
                    }

                    // Matching uses the string == operator, so a record with a null SCREEN_KEY
                    // simply does not match.
                    string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
                    // 評価に設定された要録目標を取得
                    YOUROKU_HYOKA_KIJYUN_DAT cacheData = cacheList.Where(q => q.HYOKA_KEY == condition
                            && q.SCREEN_KEY == screenKey).FirstOrDefault();
                    // The local named cacheData holds the matched database record. Its stored
                    // value is converted for display; otherwise the pattern default is shown.
                    toAddedRow["YOUROKU_HYOKA_KIJYUN"] = cacheData != null ? _GetDisplayHyokaMark(cacheData.HYOKA_KIJYUN) : hyoka.DEFAULT_VALUE;

                    // テーブルレコードを追加
                    dt.Rows.Add(toAddedRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評定設定の初期化に失敗しました。", ex);
            }
            return dt;
        }

        /// <summary>
        /// 要録評価設定画面【自動評価設定】用の要素を取得
        /// </summary>
        /// <param name="setting">現在(画面)の設定値</param>
        public DataTable GetInitAutoYourokuHyoukaData(CurrentSettingValues setting)
        {
            // Builds the same table shape as GetAutoYourokuHyoukaDataOfGakunen without reading any
            // stored records, so every result cell holds the pattern's DEFAULT_VALUE.
            var dt = new DataTable();

            try
            {
                // 要録評価表示モードを反映
                setting.YourokuHyokaMode = setting.YourokuHyokaMode == YourokuHyokaModeEnum.None.ModeNo
                                                ? YourokuHyokaModeEnum.ABC.ModeNo : setting.YourokuHyokaMode;

                #region モードがABC時
                // Here an unset mode is resolved to ABC, not from the page name, and is written
                // back to setting.
                if (setting.YourokuHyokaMode == YourokuHyokaModeEnum.ABC.ModeNo)
                {
                    // 学期を取得
                    var gakkiList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();
                    // ①　学期評価表示設定列　
                    foreach (var gakki in gakkiList.ToList())
                    {
                        string headerCaption = gakki.GAKKI_NAME;
                        string gakkiCd = gakki.GAKKI_CD.ToString();

                        // ②　学期評価設定 -> 総合評価へ表示
                        dt.Columns.Add("DISP_HYOKA_GAKKI_"+gakkiCd, typeof(string));
                    }
                    // ③　要録評価要素を定義
                    dt.Columns.Add("YOUROKU_HYOKA_KIJYUN", typeof(string));

                    // 指定学期/Mode/Key
                    var hyokaListOfGakkiOrModeOrKey = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == setting.YourokuHyokaMode)
                                                               .OrderBy(o => o.ORDERNO).ToList();
                    // Columns are named from the gakuki term codes while rows are filled by fixed
                    // names, so the same naming rule as in the cache-based builder applies.
                    foreach (var hyoka in hyokaListOfGakkiOrModeOrKey.ToList())
                    {
                        // 評価レコードを追加
                        DataRow toAddedRow = dt.NewRow();

                        var condition = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                                    ? (hyoka.DISP_HYOKA_GAKKI_1 + hyoka.DISP_HYOKA_GAKKI_2 + hyoka.DISP_HYOKA_GAKKI_3).ToString()
                                    : (hyoka.DISP_HYOKA_GAKKI_4 + hyoka.DISP_HYOKA_GAKKI_5).ToString();
                        
                        if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                        {
                            toAddedRow["DISP_HYOKA_GAKKI_1"] = hyoka.DISP_HYOKA_GAKKI_1;
                            toAddedRow["DISP_HYOKA_GAKKI_2"] = hyoka.DISP_HYOKA_GAKKI_2;
                            toAddedRow["DISP_HYOKA_GAKKI_3"] = hyoka.DISP_HYOKA_GAKKI_3;
                        }
                        else
                        {
                            toAddedRow["DISP_HYOKA_GAKKI_4"] = hyoka.DISP_HYOKA_GAKKI_4;
                            toAddedRow["DISP_HYOKA_GAKKI_5"] = hyoka.DISP_HYOKA_GAKKI_5;
                        }
                        // The result cell always takes DEFAULT_VALUE, e.g. "A" for the pattern B,
                        // A, A (ORDERNO 4).
                        toAddedRow["YOUROKU_HYOKA_KIJYUN"] = hyoka.DEFAULT_VALUE;

                        // テーブルレコードを追加
                        dt.Rows.Add(toAddedRow);
                    }
                }
                #endregion
                #region モードが学年カウント時
                else 
                {
                    // ①　学年A判定要素を定義
                    dt.Columns.Add("DISP_HYOKA_CONDITION", typeof(string));
                    // ②　要録評価要素を定義
                    dt.Columns.Add("YOUROKU_HYOKA_KIJYUN", typeof(string));

                    // 指定学期/Mode/Key
                    var hyokaListOfGakkiOrModeOrKey = hyokaList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.MODE == setting.YourokuHyokaMode)
                                                               .OrderBy(o => o.ORDERNO).ToList();
                    // ACount rows hold the condition text and its default; the default is "A" for
                    // the higher A counts and empty for the rest.
                    foreach (var hyoka in hyokaListOfGakkiOrModeOrKey.ToList())
                    {
                        // 評価レコードを追加
                        DataRow toAddedRow = dt.NewRow();

                        var condition = hyoka.DISP_HYOKA_CONDITION;
                        toAddedRow["DISP_HYOKA_CONDITION"] = hyoka.DISP_HYOKA_CONDITION;

                        toAddedRow["YOUROKU_HYOKA_KIJYUN"] = hyoka.DEFAULT_VALUE;

                        // テーブルレコードを追加
                        dt.Rows.Add(toAddedRow);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("要録用評価設定の初期化に失敗しました。", ex);
            }
            return dt;
        }

        /// <summary>
        /// Sum値で評定基準値で置き換え段階値を取得
        /// </summary>
        /// <param name="sokei">Sum値</param>
        /// <param name="omomi">重み付け値</param>
        public int GetSumHyoteiByKantenSokei(int sokei, int omomi)
        {
	        // Passes the sum and the weighting unchanged to GetValueOfOmomi, which holds the
	        // conversion rule.
	        return GetValueOfOmomi(sokei, omomi);
        }

        /// <summary>
        /// 設定値をDBへ設定 / Auto(単純評価系)
        /// </summary>
        /// <param name="dc">コネクション</param>
        /// <param name="autoHyokaDataTable">設定エリアで設定した評価情報（要録評価）</param>
        /// <param name="setting">CurrentSettingValues</param>
        public bool SetAutoYourokuHyokaData(TsuchihyoDataContext dc, System.Data.DataTable autoHyokaDataTable, CurrentSettingValues setting)
        {

            // Reports failure only through the return value: false when the delete or any insert
            // reports failure, or when any exception is caught.
            bool result = true;
            // The screen key scopes the delete, and inserted rows receive the same key, so a later
            // read on this screen finds them.
            string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
            // Order matters: all records for this class, mode and screen are deleted first, then
            // every grid row is inserted, so the stored set mirrors the submitted table and keys
            // no longer shown are dropped. If the delete reports failure, nothing is inserted.
            try
            {
                #region 指定学期・指定Modeを全削除
                // 指定学期・指定Modeを全削除
                if (!dc.YOUROKU_HYOKA_KIJYUN_DAT.DeleteByClassCd(setting.ClassCd, setting.YourokuHyokaMode, screenKey))
                {
                    return false;
                }
                #endregion

                #region 更新準備（インサート用）

                // Insert preparation has to happen before the first ExecuteParametrerOfInsert call
                // in the loop.
                dc.YOUROKU_HYOKA_KIJYUN_DAT.SetPrepareOfInsert();

                #endregion

                #region 設定値からインサート
                // ORDERNO is renumbered 1, 2, 3 and so on in the DataTable's row order; it is not
                // copied from hyokaList.
                var orderNo = 0;
                foreach (System.Data.DataRow row in autoHyokaDataTable.Rows)
                {
                    var newData = new YOUROKU_HYOKA_KIJYUN_DAT();
                    newData.MODE = setting.YourokuHyokaMode;
                    newData.CLASS_CD = setting.ClassCd;
                    // Same value as screenKey above, fetched again for each row.
                    newData.SCREEN_KEY = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
                    
                    // The key is rebuilt from the row's cells exactly as the read methods build
                    // it, so saved records match on the next load. For example, cells A, B, B in a
                    // three-term table give "ABB". The table must contain those column names.
                    if (newData.MODE == YourokuHyokaModeEnum.ABC.ModeNo)
                    {
                        newData.HYOKA_KEY = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3
                            ? row["DISP_HYOKA_GAKKI_1"].ToString() + row["DISP_HYOKA_GAKKI_2"].ToString() + row["DISP_HYOKA_GAKKI_3"].ToString()
                            : row["DISP_HYOKA_GAKKI_4"].ToString() + row["DISP_HYOKA_GAKKI_5"].ToString();
                    }
                    else
                    {
                        // In ACount mode the row's condition text is the key.
                        newData.HYOKA_KEY = row["DISP_HYOKA_CONDITION"].ToString();
                    }

                    // Looks up existing records with the same mode, class and key in
                    // setting.AppRecodeData.YourokuHyokakijyunData.
                    var yourokuKijyunData = setting.AppRecodeData.YourokuHyokakijyunData.Where(q => q.MODE == newData.MODE
                            && q.CLASS_CD.Equals(newData.CLASS_CD) && q.HYOKA_KEY.Equals(newData.HYOKA_KEY)).ToList();

                    if (yourokuKijyunData == null)
                    {
                        newData.HYOKA_KIJYUN = int.Parse(hyokaList.Where(q => q.MODE.Equals(newData.MODE) //DB登録用は、CLASS_CDを使わないから
                                            && q.HYOKA_KEY.Equals(newData.HYOKA_KEY)).ToString());
                    }
                    else
                    {
                        // A cell of at most one character, such as "A", is converted by
                        // GetValueOfIndex. A longer cell keeps the HYOKA_KIJYUN of the first
                        // existing record; if there is none, the index access throws and the catch
                        // returns false.
                        newData.HYOKA_KIJYUN = row["YOUROKU_HYOKA_KIJYUN"].ToString().Length > 1 ? yourokuKijyunData[0].HYOKA_KIJYUN : GetValueOfIndex(row["YOUROKU_HYOKA_KIJYUN"].ToString()).Value;
                    }

                    newData.ORDERNO = ++orderNo;

                    // 設定値でデータベースを登録（insert）
                    if (!dc.YOUROKU_HYOKA_KIJYUN_DAT.ExecuteParametrerOfInsert(newData))
                    {
                        // A failed insert returns false at once. Rows already inserted and the
                        // earlier delete are not undone in this method.
                        return false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged as errors and reported only through the false result.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ex.Message.ToString();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 自動処理設定/クラス別：要録評価設定画面【自動評価設定】を更新
        /// </summary>
        /// <param name="dc">マスターコンテキスト</param>
        /// <param name="isAuto">自動評価するか</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public bool SetAutoYourokuHyokaSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting)
        {
            // Returns false before touching the database when no screen key is available, because
            // the key name is built from it.
            bool result = true;
            string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
            if (string.IsNullOrEmpty(screenKey))
            {
                return false;
            }

            try
            {
                #region 更新準備（インサート/アップデート用）
                // Prepares the class-level insert-or-update that ExecuteParametrerOfUpdateOrInsert
                // runs below.
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByClass(); 
                #endregion

                #region 設定値から更新
                var data = new CONFIG_INFO_DAT();

                // A class-scoped entry: GAKUNEN_CD and TEACHER_CD are -1, and CLASS_CD identifies
                // the class.
                data.TYPE_CD = (int)CONFIG_INFO_TYPE.CLASS;
                data.GAKUNEN_CD = -1;
                data.CLASS_CD = setting.ClassCd;
                data.TEACHER_CD = -1;
                // One flag per screen: a screen key X gives KEY_NAME "IS_AUTO_YOUROKU_HYOKA_X"
                // with the value "1" or "0".
                data.KEY_NAME = string.Format("IS_AUTO_YOUROKU_HYOKA_{0}",screenKey);
                data.KEY_VALUE = isAuto ? "1" : "0";

                // 設定値でデータベースを登録（insert/update)
                if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(data))
                {
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and return false rather than throwing.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 要録評価設定画面【要録評価表示モード】を更新
        /// </summary>
        /// <param name="dc">マスターコンテキスト</param>
        /// <param name="isABC">ABC表示モードか</param>
        /// <param name="setting">現在(画面)の設定値</param>
        public bool SetModeYourokuHyokaSetting(ConfigDataContext dc, bool isABC, CurrentSettingValues setting)
        {
            bool result = true;
            string screenKey = hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey();
            // Same guard as SetAutoYourokuHyokaSetting: without a screen key, the per-screen key
            // name cannot be formed.
            if (string.IsNullOrEmpty(screenKey))
            {
                return false;
            }

            try
            {
                #region 更新準備（インサート/アップデート用）
                // Same class-level insert-or-update as SetAutoYourokuHyokaSetting; only the key
                // name and the value differ.
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByClass();
                #endregion

                #region 設定値から更新
                var data = new CONFIG_INFO_DAT();

                data.TYPE_CD = (int)CONFIG_INFO_TYPE.CLASS;
                data.GAKUNEN_CD = -1;
                data.CLASS_CD = setting.ClassCd;
                data.TEACHER_CD = -1;
                data.KEY_NAME = string.Format("YOUROKU_HYOKA_MODE_{0}",screenKey);
                // Stores the numeric ModeNo as text. isABC false always stores ACount, never None.
                data.KEY_VALUE = isABC ? YourokuHyokaModeEnum.ABC.ModeNo.ToString() : YourokuHyokaModeEnum.ACount.ModeNo.ToString();

                // 設定値でデータベースを登録（insert/update)
                if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(data))
                {
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs a warning and returns false, as SetAutoYourokuHyokaSetting does.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }
    }
}
