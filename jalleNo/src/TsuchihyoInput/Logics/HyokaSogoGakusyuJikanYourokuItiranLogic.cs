/*
 * Builds the grid layout and the data tables for a screen where each child gets one free-text cell
 * per custom study item and per term, and saves the edited text back. AddDataColumnLeft lays out
 * the fixed left pane (number, name, term label per row), and AddDataColumnRight lays out one
 * column per used custom item with one input cell per term. GetJidoData and
 * CreateCustomTuutiKomokuForGridData fill tables whose column names match those layouts, so the
 * naming scheme GAKKI_DISP_<term> and NAIYO_CUSTOM_<item>_<term> must stay identical across all of
 * them. The terms always come from the private gakkiList array, filtered by setting.GakkiseiCd and
 * setting.DispGakkiAll. SetSogoGakusyuJikanData parses those same column names to decide what to
 * insert.
 */
using jalleNo.Common;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合学習時間記録一覧画面のロジッククラスです。
    /// </summary>
    public class HyokaSogoGakusyuJikanYourokuItiranLogic : HyokaSogoGakusyuJikanItiranLogic, IHyokaSogoGakusyuJikanYourokuItiranLogic
    {
        #region "データ取得（総合的な活動の取得）"
        /// <summary>
        /// 学期の初期データ（設定初期値など）を取得します。
        /// </summary>
        /// <param name="xelm">帳票設定情報を持つXML情報</param>
        /// <param name="setting">現在の画面制御情報</param>
        /// <param name="gakkiCount">学期数を返却</param>
        /// <param name="customSize">カスタム項目のカラム幅を返却</param>
        /// <returns>UltraGridに表示させるカラム情報リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out int gakkiCount, out System.Drawing.Size customSize)
        {
            // The inherited defaultFont field is replaced on every call; both layout methods
            // reassign it before measuring cells, so either can run first.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            // With GAKKI_ALL only the term whose code equals Constants.GakkiCdYouroku is kept;
            // otherwise every term of the selected term system is kept in array order. For
            // example, GakkiseiCd 3 without GAKKI_ALL gives codes 99, 1, 2, 3, so gakkiCount is 4.
            var gakkiData = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                ? gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
                : gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

            // gakkiCount is handed back so the caller knows how many stacked rows each child
            // occupies in the grid.
            gakkiCount = gakkiData.Count();
            var initValue = GetDefaultSettingData();
            var columns = new List<AddGridColumnSetting>();

            XElement ItemSetting = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The DEFAULT setting's LineCols attribute is parsed with int.Parse, so a missing
            // attribute or a non-numeric value throws here; without any DEFAULT element the
            // default line-row value is used instead.
            int colCount = ItemSetting != null ? int.Parse(ItemSetting.Attribute("LineCols").Value) : initValue.DefaultLineRows;
            // The size is measured for colCount characters and a single line, and is returned
            // through customSize.
            customSize = GetCellWidthAndHeightOfWinGrid(colCount, 1, defaultFont);
            var tempHeight = defaultFontHeight;
            // cellX is the horizontal grid position; it is pre-incremented for each fixed column,
            // so number, name and term label land at columns 0, 1 and 2.
            int cellX = 0;
            // ■■■ 画面左側に表示するカラム ■■■
            // 番号を表示する列
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { cellX, 0 },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // 名前を表示する列
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new int[] { ++cellX, 0 },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            // 学期名を表示する列
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学 期",
                OriginXY = new int[] { ++cellX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // 学期項目文字
            var tempRows = 1;
            // Term labels stack vertically in column 2 starting at row 1, below the HEAD_GAKKI
            // header at row 0. With four terms they occupy rows 1 to 4, while number and name span
            // gakkiCount rows starting at row 0.
            foreach (GakkiData item in gakkiData.ToList())
            {
                // The column name carries the term code so it matches the GAKKI_DISP_ columns
                // created by GetJidoData and CreateCustomTuutiKomokuForGridData.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + item.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { cellX, tempRows },
                    SpanXY = new int[] { 1, 1 },

                    PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),

                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow
                });
                // tempRows advances once per term, so the row order follows the order of
                // gakkiData.
                tempRows++;
            }

            // DataColumn登録
            string[] UltraColumnList = { "JIDO_NAME", "SYUSSEKI_BANGO" };
            // Every public JidoData property gets a hidden column (InnerFlg true) so the bound
            // data can carry it without showing it.
            Type dataType = typeof(JidoData);
            PropertyInfo[] propertyList = dataType.GetProperties();
            foreach (PropertyInfo info in propertyList)
            {
                // The two visible properties are skipped because they were already added above as
                // displayed columns; adding them again would register the same name twice.
                if (!UltraColumnList.Contains(info.Name))
                    columns.Add(new AddGridColumnSetting { ColumnName = info.Name, HeaderCaption = string.Empty, InnerFlg = true });
            }
            // The list holds the visible columns first, then the hidden property columns.
            return columns;
        }

        /// <summary>
        ///  学期の初期データ（設定初期値など）を取得します。
        /// </summary>
        /// <param name="customType">総合的登録項目のデータがすべて含まれた情報</param>
        /// <param name="xelm">帳票設定情報を持つXML情報</param>
        /// <param name="setting">現在の画面制御情報</param>
        /// <param name="gakkiData">表示対象の学期データを返却</param>
        /// <param name="headerSize">入力欄のサイズに関する情報を返却</param>
        /// <returns>UltraGridに表示させるカラム情報リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting,
             out List<GakkiData> gakkiData, out Size headerSize)
        {
            // The same term filter as AddDataColumnLeft is used, so the left and right panes have
            // the same number of rows per child.
            gakkiData = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                ? gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
                : gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var columns = new List<AddGridColumnSetting>();
            var initValue = GetDefaultSettingData();
            XElement ItemSetting = GetValueOfCustomReportSetting(xelm, "DEFAULT");

            // 各カラムの標準値を設定
            int colCount = ItemSetting != null ? int.Parse(ItemSetting.Attribute("LineCols").Value) : initValue.DefaultLineRows;
            // rowCount reads the same LineCols attribute as colCount when the DEFAULT setting
            // exists; only the fallback differs (DefaultCols instead of DefaultLineRows).
            int rowCount = ItemSetting != null ? int.Parse(ItemSetting.Attribute("LineCols").Value) : initValue.DefaultCols;
            // headerSize's height is reused below as the height of every input cell, whatever line
            // count each item sets for itself.
            headerSize = GetCellWidthAndHeightOfWinGrid(colCount, rowCount, defaultFont);
            // tempCols is the horizontal position; each used custom item takes exactly one column.
            var tempCols = 0;

            // 総合的な登録項目カスタムをヘッダにセット(ハードコード部分)
            foreach (UserCustomKomokuData custom in customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
            {
                // The item code becomes part of the column names, for example HEAD_CUSTOM_5 and
                // NAIYO_CUSTOM_5_1.
                string customIdName = custom.CUSTOM_TYPE_CD.ToString();
                XElement HeaderSetting = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + customIdName);
                // Each item may set its own LineLength in a NAIYO_KANTEN_<code> element; that
                // value affects only this item's width, while its height stays at
                // headerSize.Height.
                rowCount = HeaderSetting != null ? int.Parse(HeaderSetting.Attribute("LineLength").Value) : initValue.DefaultCols;
                // A measured width of zero or less marks the header and input cells as hidden
                // through InnerFlg.
                var customSize = GetCellWidthAndHeightOfWinGrid(colCount, rowCount, defaultFont);
                var tempHeight = defaultFontSize;
                // The header sits at row 0 of the item's column, above the term input cells that
                // start at row 1 to line up with the left pane's term labels.
                columns.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0,
                    ColumnName = "HEAD_CUSTOM_" + customIdName,
                    HeaderCaption = custom.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { tempCols, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(customSize.Width, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // 入力項目
                var tempRows = 1;
                // One input cell is added per term in the same order as the left pane, so row n on
                // the right belongs to the term label at row n on the left.
                foreach (GakkiData item in gakkiData.ToList())
                {
                    string gakkiId = item.GAKKI_CD.ToString();
                    // A hidden GAKKI_DISP_ column is registered here, inside the item loop, so it
                    // is added once per item for each term.
                    columns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_DISP_" + gakkiId, HeaderCaption = string.Empty, InnerFlg = true });
                    // The cell name NAIYO_CUSTOM_<item>_<term> must match the columns made in
                    // CreateCustomTuutiKomokuForGridData and the split done in
                    // SetSogoGakusyuJikanData.
                    columns.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customSize.Width <= 0,
                        ColumnName = "NAIYO_CUSTOM_" + customIdName + "_" + gakkiId,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { tempCols, tempRows },
                        SpanXY = new int[] { 1, 1 },
                        //複数行入力
                        PreferredCellSizeWH = new System.Drawing.Size(customSize.Width, headerSize.Height),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        CellMultiLine = InfragisticsDefaultableBoolean.True,
                        CellTrimText = InfragisticsTextTrimming.NoneWithLineLimit,
                        LabelPosition = InfragisticsLabelPosition.Left,
                        BackColor = (isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = (isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? true : false,
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                        CellFontName = "ＭＳ ゴシック",
                        TextHAlign = InfragisticsHAlign.Left,
                        TextVAlign = InfragisticsVAlign.Top,
                        ImeMode = System.Windows.Forms.ImeMode.On

                    });
                    // The input cell is read-only and tinted only when the inherited isDataLock
                    // flag is set and pageType is ITIRAN; in every other case it is white and
                    // editable.
                    tempRows++;
                }
                // The next custom item starts one column to the right.
                tempCols++;
            }

            // These hidden columns carry the key fields of each row (year, class, child, term) so
            // they stay bound without being shown.
            columns.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "CUSTOM_TYPE_CD ", HeaderCaption = string.Empty, InnerFlg = true });

            // The list holds the item headers and term cells first, then the hidden key columns.
            return columns;
        }
        #endregion

        #region "データ取得（総合的な活動の記録テーブルから取得・編集）"

        /// <summary>
        /// 総合的な活動の記録テーブルから学期データを取得します。
        /// </summary>
        /// <param name="setting">現在の画面制御情報</param>
        /// <returns>学期データ</returns>
        public System.Data.DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // This table has one row per term, not per child: the term name goes into the
            // JIDO_NAME column and SYUSSEKI_BANGO holds a running number.
            var dtGakki = new System.Data.DataTable();

            try
            {
                // 字カラム作成
                dtGakki.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
                dtGakki.Columns.Add("JIDO_NAME", typeof(string));

                // Unlike the other methods, DispGakkiAll is ignored here, so every term of the
                // selected term system is listed.
                var gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                // Num starts at 0 and is pre-incremented, so the first term gets 1. For term
                // system 2 the rows are numbered 1, 2 and 3 for codes 99, 4 and 5.
                int Num = 0;
                foreach (var gakki in gakkiData)
                {
                    var targetRow = dtGakki.NewRow();
                    targetRow["SYUSSEKI_BANGO"] = ++Num;
                    targetRow["JIDO_NAME"] = gakki.GAKKI_NAME;
                    dtGakki.Rows.Add(targetRow);
                }
            }
            catch (Exception ex)
            {
                // エラー時
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception is logged and kept as the inner exception of the
                // ApplicationException.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            // The table holds the two created columns and one row per term.
            return dtGakki;
        }

        /// <summary>
        /// 総合的な活動の記録テーブルから総合的な学習時間児童データを取得します。
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の画面制御情報</param>
        /// <returns>総合的な学習時間児童情報</returns>
        public System.Data.DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The filter matches the layout methods, so the GAKKI_DISP_ columns created below
            // match the columns the grid expects.
            var gakkiData = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                ? gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
                : gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

            // The table holds one row per child with fixed identity columns and one label column
            // per term.
            var dtSource = new System.Data.DataTable();

            dtSource.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
            dtSource.Columns.Add("JIDO_CD", typeof(Int32));
            dtSource.Columns.Add("JIDO_NAME", typeof(string));

            // 学期数文のカラム作成
            foreach (GakkiData item in gakkiData.ToList())
            {
                dtSource.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
            }

            // Children keep the order of the jidoData list; nothing is sorted here.
            foreach (JidoData jido in jidoData.ToList())
            {
                var targetRow = dtSource.NewRow();
                targetRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                targetRow["JIDO_CD"] = jido.JIDO_CD;
                targetRow["JIDO_NAME"] = jido.JIDO_NAME;

                // 学期数文の表示名をセット
                foreach (GakkiData item in gakkiData.ToList())
                {
                    // Every child row gets the same term names, because the left pane shows the
                    // term label on each child's rows.
                    targetRow["GAKKI_DISP_" + item.GAKKI_CD] = item.GAKKI_NAME;
                }
                // An empty jidoData gives a table with all its columns but no rows.
                dtSource.Rows.Add(targetRow);
            }

            // Errors here are not caught, unlike GetGakkiListData.
            return dtSource;
        }


        /// <summary>
        /// 総合的な学習時間のデータ取得（総合的な活動の記録テーブルから取得・編集）
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童指導通知表データ</param>
        /// <param name="customTypeData">総合的項目のカスタムデータ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の画面制御情報</param>
        /// <param name="isJidoAll">過年度児童分も取得するか(true:過年度児童分も取得する)</param>
        /// <returns>総合的な学習時間児童データ情報</returns>
        public System.Data.DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData,
            List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // This table has one row per child and, for each term, a label column plus one text
            // column per used custom item.
            var dt = new System.Data.DataTable();

            try
            {
                // 字カラム作成
                var gakkiData = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                    ? gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
                    : gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // The key columns NENDO, CLASS_CD and JIDO_CD are typed Int32;
                // SetSogoGakusyuJikanData casts JIDO_CD back to int.
                dt.Columns.Add("NENDO", typeof(Int32));
                dt.Columns.Add("CLASS_CD", typeof(Int32));
                dt.Columns.Add("JIDO_CD", typeof(Int32));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(Int32));
                dt.Columns.Add("JIDO_NAME", typeof(string));

                // Only items with IS_USE equal to 1 are kept, ordered by ORDERNO as in
                // AddDataColumnRight, so the column order matches the layout.
                var customTypeList = customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                // Columns are created term by term, for example GAKKI_DISP_1, NAIYO_CUSTOM_5_1,
                // NAIYO_CUSTOM_7_1, then GAKKI_DISP_2 and so on.
                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    var gakkiId = gakki.GAKKI_CD.ToString();
                    dt.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD, typeof(string));
                    foreach (var custom in customTypeList.ToList())
                    {
                        var customId = custom.CUSTOM_TYPE_CD.ToString();
                        dt.Columns.Add("NAIYO_CUSTOM_" + customId + "_" + gakkiId, typeof(string));
                    }
                }

                foreach (var jido in jidoData.ToList())
                {
                    var targetRow = dt.NewRow();
                    // Year and class come from the screen settings, not from the child data, so
                    // every row gets the same values.
                    targetRow["NENDO"] = setting.Nendo;
                    targetRow["CLASS_CD"] = setting.ClassCd;
                    targetRow["JIDO_CD"] = jido.JIDO_CD;
                    targetRow["JIDO_NAME"] = jido.JIDO_NAME;
                    targetRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    // The attendance number is written to both SYUSSEKI_BANGO and
                    // JIDO_SYUSSEKI_BANGO because both exist as hidden grid columns.
                    targetRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;

                    foreach (GakkiData gakki in gakkiData.ToList())
                    {
                        var gakkiId = gakki.GAKKI_CD.ToString();
                        targetRow["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;

                        // ハードコード(カスタム登録項目)
                        foreach (var custom in customTypeList.ToList())
                        {
                            var customId = custom.CUSTOM_TYPE_CD.ToString();

                            // The first record matching term, child and item is used; any later
                            // duplicates are ignored. Each cell scans the whole list, so cost
                            // grows with children times terms times items times records.
                            var customData = jidoSidoTuutiData
                                .FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);

                            // When no record matches, the cell stays DBNull, which the grid shows
                            // as empty.
                            if (customData != null)
                            {
                                targetRow["NAIYO_CUSTOM_" + customId + "_" + gakkiId] = customData.NAIYO_CUSTOM;
                            }
                        }
                    }
                    dt.Rows.Add(targetRow);
                }

                // The filled table is returned from inside the try, so any failure is reported
                // only through the ApplicationException below.
                return dt;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is logged, then rethrown with the original exception kept as inner.
                throw new System.ApplicationException("総合的な活動の記録のデータの取得に失敗しました。", ex);
            }
        }

        #region 総合的な学習時間用学期定数リスト

        /// <summary>
        /// 学期データリスト
        /// </summary>
        /// <remarks>
        /// ※：値を変更するならDB必須
        /// SELECT * FROM HANAMARU.MGAKKI WHERE GAKKI_TYPE_CD =3;
        /// </remarks>
        GakkiData[] gakkiList = new GakkiData[]
        {
            //新規学期
            new GakkiData(){ GAKKI_TYPE_CD=3,GAKKI_CD=99,GAKKI_NAME="要録" },
            new GakkiData(){ GAKKI_TYPE_CD=3,GAKKI_CD=1,GAKKI_NAME="1学期" },
            new GakkiData(){ GAKKI_TYPE_CD=3,GAKKI_CD=2,GAKKI_NAME="2学期" },
            new GakkiData(){ GAKKI_TYPE_CD=3,GAKKI_CD=3,GAKKI_NAME="3学期" },

            //従来学期
            new GakkiData(){ GAKKI_TYPE_CD=2,GAKKI_CD=99,GAKKI_NAME="要録" },
            new GakkiData(){ GAKKI_TYPE_CD=2,GAKKI_CD=4,GAKKI_NAME="前期" },
            new GakkiData(){ GAKKI_TYPE_CD=2,GAKKI_CD=5,GAKKI_NAME="後期" },
        };
        #endregion
        #endregion

        #region "データ登録"
        /// <summary>
        /// 総合的な学習時間のデータを登録します。
        /// </summary>
        /// <param name="dc">総合的な活動の記録のDBアクセサ</param>
        /// <param name="customGridDataTable">学期データ</param>
        /// <param name="setting">現在の画面制御情報</param>
        /// <returns></returns>
        /// <remarks>
        /// 総合的な活動の記録修正から取ってきたもの。
        /// </remarks>
        public ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, System.Data.DataTable customGridDataTable, CurrentSettingValues setting)
        {
            // The result stays ProcessingSuccess unless one of the early returns below is taken.
            var result = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // 当該データを削除
                if (!dc.SOGO_GAKUSYU_JIKAN_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
                {
                    // The delete failure is reported with the same status as every other failure
                    // in this method.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                // 保存処理（管理項目に関わるデータ）
                dc.SOGO_GAKUSYU_JIKAN_DAT.SetPrepareOfInsert();
                // Every row and column is visited; only columns whose names start with NAIYO_ lead
                // to an insert.
                foreach (System.Data.DataRow dr in customGridDataTable.Rows)
                {
                    // 総合入力項目カスタムの取得
                    foreach (System.Data.DataColumn dt in customGridDataTable.Columns)
                    {
                        if (dt.ColumnName.StartsWith("NAIYO_"))
                        {
                            // The name is split on underscores: NAIYO_CUSTOM_5_99 gives NAIYO,
                            // CUSTOM, 5 and 99, so index 2 is the item code and index 3 is the
                            // term code. A name with fewer parts, or non-numeric parts, throws and
                            // is caught below.
                            var customData = dt.ColumnName.Split(new char[] { '_' });
                            var customTypeCd = int.Parse(customData[2]);
                            var gakkiCd = int.Parse(customData[3]);
                            // Only the term whose code equals Constants.GakkiCdYouroku is saved;
                            // text in the other term columns is read into the table but never
                            // written.
                            if (gakkiCd == Constants.GakkiCdYouroku)
                            {
                                var customIdName = customData[2];
                                // The text is always read from the column whose name ends in the
                                // literal _99, built from the item code and not from the current
                                // column name. A DBNull value is stored as null.
                                var mgakki = new SOGO_GAKUSYU_JIKAN_DAT
                                {
                                    GAKUNEN_CD = setting.GakunenCd,
                                    CLASS_CD = setting.ClassCd,
                                    GAKKI_CD = gakkiCd,
                                    JIDO_CD = (int)dr["JIDO_CD"],
                                    SOGO_GAKUSYU_JIKAN_TYPE_CD = customTypeCd,
                                    NAIYO = dr["NAIYO_CUSTOM_" + customIdName + "_99"] != DBNull.Value ? dr["NAIYO_CUSTOM_" + customIdName + "_99"].ToString() : null
                                };
                                // The first failed insert stops the loop and returns at once,
                                // leaving any rows already inserted in place.
                                if (!dc.SOGO_GAKUSYU_JIKAN_DAT.ExecuteParametrerOfInsert(mgakki))
                                {
                                    return ResultEnumStatus.ExceedColumnWordCount;
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception is logged only as a warning and turned into a status, so callers
                // must check the return value instead of catching.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            // Success is returned only after every row has been inserted.
            return result;
        }
        #endregion
    }
}
