/*
 * Builds and saves the grid of special-activity records for one class and term. SetScaleOfGrid
 * fixes pixel and font sizes, and the two AddDataColumn methods turn those sizes and an optional
 * layout XML into column definitions. GetValidateInputLength derives the text limits for the same
 * columns from that XML. Records arrive as TOKUBETU_KATUDO_DAT rows, either from a cached list or
 * from the data context. They are flattened to JidoSidoTuutiData, which
 * CreateTokubetuKatudoGridData pivots into one DataTable row per child, while
 * SetTokubetuKatudoData writes the table back by deleting the class-term rows and inserting them
 * again. The grid, the limits, the table and the save step match each other only through the
 * HYOKA_/NAIYO_ name prefixes and the same IS_USE/ORDERNO filter, and the column builders read
 * gridScaleData, which SetScaleOfGrid fills, and overwrite the shared defaultFont field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Common.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 【ロジック】児童の特別活動の記録入力
    /// </summary>
    public class HyokaTokubetuKatudoItiranLogic : BaseLogic, IHyokaTokubetuKatudoItiranLogic
    {
        /// <summary>
        /// 通知表種別
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        /// <summary>
        /// デフォールトの１枠当りの行数(ヘッダー)
        /// </summary>
        protected int defaultHeaderRows = 10;

        /// <summary>
        /// デフォールトのフォント
        /// </summary>
        protected Font defaultFont = new Font("ＭＳ ゴシック", 12.0f, FontStyle.Regular);

        /// <summary>
        /// デフォールトの1枠当りの行数(本文)
        /// </summary>
        private int defaultLineRows = 4;

        /// <summary>
        /// デフォールトの１枠当りの列の大きさ
        /// </summary>
        private int defaultCols = 34;

        /// <summary>
        /// デフォールトの評価を除く文字数
        /// </summary>
        private int defaultValidMaxLength = 255;

        /// <summary>
        /// 画面サイズ取得
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // 初期設定
            gridScaleData = new GridScaleData();
            // DUMMY_WIDTH and NARROW_HEIGHT are fixed, and every other size depends on large-font
            // mode; for example the name column goes from 120 to 180 pixels and the row height
            // from 25 to 30.
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            gridScaleData.NARROW_HEIGHT = 21;
            // Name, number and caption fonts share one size, 9 or 14 points, while text cells use
            // the larger score size of 11 or 16 points, which the column builders also use to
            // measure text cell sizes.
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16.0f : 11.0f;
        }

        /// <summary>
        /// カスタム表示位置取得
        /// </summary>
        /// <returns>表示位置</returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // A new object is built on each call from the int fields, so a caller may change it
            // without affecting this logic; with the defaults a text cell is 4 lines tall and 34
            // columns wide.
            var ls = new DefaultCustomSettingData();
            ls.DefaultLineRows = defaultLineRows;
            ls.DefaultCols = defaultCols;
            return ls;
        }

        /// <summary>
        /// 文字数の上限を取得する
        /// </summary>
        /// <param name="xparams">XML</param>
        /// <param name="customType">種類リスト</param>
        /// <returns>文字数の上限リスト</returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            // Keys take the form NAIYO_KANTEN_<type code>, the same names the layout XML uses, so
            // the override pass below can find them.
            List<ValidateData> reuslt = new List<ValidateData>();

            // Any exception is only logged as a warning, so the caller gets whatever entries were
            // added before it, possibly an empty list, for example when customType is null.
            try
            {
                // Only types with IS_USE == 1, in ORDERNO order, so the entries line up with the
                // NAIYO_ columns built in AddDataColumnRight.
                List<UserCustomKomokuData> lst = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                foreach (UserCustomKomokuData cstm in lst.ToList())
                {
                    ValidateData vd = new ValidateData();
                    string typeCd = cstm.CUSTOM_TYPE_CD.ToString();
                    vd.KEY = "NAIYO_KANTEN_" + typeCd;
                    // Each active type starts at the default of 255 characters; only a matching
                    // XML element can change it.
                    vd.VALUE = defaultValidMaxLength.ToString();
                    vd.CAPTION = cstm.CUSTOM_TYPE_NAME;
                    reuslt.Add(vd);
                }
                //活動の様子
                {
                    // Type code 99 is the free-text activity entry and is added whatever the type
                    // list holds, also with a limit of 255.
                    ValidateData vd = new ValidateData();
                    vd.KEY = "NAIYO_KANTEN_99";
                    vd.VALUE = "255";
                    vd.CAPTION = "活動のようす";
                    reuslt.Add(vd);
                }

                //カスタム設定
                if (xparams != null)
                {
                    // The DEFAULT element holds layout defaults rather than a column, so it takes
                    // no part in the overrides.
                    foreach (XElement xelm in xparams.Elements().Where(q => (string)q.Attribute("Name") != "DEFAULT").AsEnumerable())
                    {
                        // Elements whose Name matches no entry, such as a type not in use, are
                        // ignored; if two entries share a key only the first is updated.
                        ValidateData vd = reuslt.Where(q => q.KEY == xelm.Attribute("Name").Value).FirstOrDefault();
                        if (vd != null)
                        {
                            // MaxLength and Caption are copied as plain strings; if either
                            // attribute is missing the access throws, and the catch ends the pass,
                            // skipping later overrides.
                            vd.VALUE = xelm.Attribute("MaxLength").Value;
                            vd.CAPTION = xelm.Attribute("Caption").Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return reuslt;
        }

        /// <summary>
        /// 検索対象項目の取得
        /// </summary>
        /// <param name="validateData">コメントの入力制限</param>
        /// <param name="keyName">key</param>
        /// <returns>検索対象項目</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // Returns a new ValidateData copied from the first entry whose KEY matches, so the
            // caller can change it without altering the list; it is null when nothing matches or
            // when validateData is null, the latter through the logged exception.
            ValidateData result = null;
            try
            {
                ValidateData vd = validateData.Where(q => q.KEY == keyName).FirstOrDefault();
                if (vd != null)
                {
                    result = new ValidateData();
                    result.KEY = vd.KEY;
                    result.VALUE = vd.VALUE;
                    result.CAPTION = vd.CAPTION;
                }

            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return result;
        }

        #region グリッドカラムの作成
        /// <summary>
        /// 左側のデータ列を作成する
        /// </summary>
        /// <param name="xelm">項目情報</param>
        /// <param name="customSize">個別のセルの大きさ</param>
        /// <returns>カラムリスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize)
        {


            // Replaces the shared defaultFont field with the score size from gridScaleData;
            // AddDataColumnRight does the same, so the order of the two calls does not change the
            // font.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            Font headerFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);

            // Only the caption is taken from this table; the column keeps the name JIDO_NAME
            // whichever row is chosen.
            string[][] dummyOfJidoName = { new string[] { "JIDO_NAME", "名　前" }, new string[] { "GAKKI_NAME", "学　期" } };
            DefaultCustomSettingData ls = GetDefaultSettingData();

            string[] jidoNames = pageType == PAGE_INPUT_TYPE.ITIRAN ? dummyOfJidoName[0] : dummyOfJidoName[1];

            List<AddGridColumnSetting> colsSetting = new List<AddGridColumnSetting>();
            int cols = 0;

            // The DEFAULT element of the layout XML, or null when absent, decides how many text
            // lines tall a row is.
            XElement xelmCusmterm = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // Label size for 10 header rows by 10 columns of the caption font; only its height is
            // used here, for the header labels.
            Size size = GetCellWidthAndHeightOfWinGrid(defaultHeaderRows, 10, headerFont);
            // The line count is read from the LineCols attribute, or 4 without a DEFAULT element;
            // a non-numeric value throws and this method does not catch it.
            int lineRows = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineCols").Value) : ls.DefaultLineRows;
            // Measured one column wide because only the height is used: it makes the number and
            // name cells as tall as the text cells on the right, and the size is passed back
            // through customSize.
            customSize = GetCellWidthAndHeightOfWinGrid(lineRows, 1, defaultFont);

            #region 児童情報
            // cols is a running X index: the number sits at 0 and the name at 1, both on row 0.
            colsSetting.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",                                      //カラム名
                HeaderCaption = "番号",                                             //見出し文
                OriginXY = new int[] { cols, 0 },                                   //配置場所X Y
                SpanXY = new int[] { 1, 1 },                                        //占有列数行数
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),  //Cellの大きさWidth Height
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, size.Height), //Labelの大きさWidth Height
                HeaderTextHAlign = InfragisticsHAlign.Center,                       //見出し文横位置
                TextHAlign = InfragisticsHAlign.Center,                             //文字横位置
                IsReadOnly = true,                                                  //編集不可
                BackColor = Color.LightYellow,                                      //背景色
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,                   //キャプションの文字サイズ
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO               //Cellの文字サイズ
            });

            colsSetting.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",                                           //カラム名
                HeaderCaption = jidoNames[1],                                       //見出し文
                OriginXY = new int[] { ++cols, 0 },                                 //配置場所X Y
                SpanXY = new int[] { 1, 1 },                                        //占有列数行数
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, customSize.Height), //Cellの大きさWidth Height
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, size.Height), //Labelの大きさWidth Height
                HeaderTextHAlign = InfragisticsHAlign.Center,                       //見出し文横位置
                IsReadOnly = true,                                                  //編集不可
                BackColor = Color.LightYellow,                                      //背景色
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,                   //キャプションの文字サイズ
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME                    //Cellの文字サイズ
            });
            #endregion 児童情報

            #region 地の情報列(テーブルのカラム列を参照するが、グリッドカラムを設定する)
            // Every other public property of JidoData becomes a hidden column with no position, so
            // its bound values stay in the grid without being shown; the order follows what
            // reflection returns.
            string[] fixedCols = { "JIDO_NAME", "SYUSSEKI_BANGO" };
            Type type = typeof(JidoData);
            foreach (System.Reflection.PropertyInfo prop in type.GetProperties())
            {
                if (!fixedCols.Contains(prop.Name))
                {
                    colsSetting.Add(new AddGridColumnSetting
                    {
                        ColumnName = prop.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }
            #endregion 地の情報列

            return colsSetting;
        }

        /// <summary>
        /// 右側のデータ列を作成する
        /// </summary>
        /// <param name="customType">カスタム種類</param>
        /// <param name="xelm">項目情報</param>
        /// <param name="customSize">サイズ</param>
        /// <returns>カラムリスト</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size customSize)
        {
            // Same font reset as in AddDataColumnLeft, and likewise it needs the sizes filled in
            // by SetScaleOfGrid.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            Font headerFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);

            List<AddGridColumnSetting> colsSetting = new List<AddGridColumnSetting>();
            DefaultCustomSettingData ls = GetDefaultSettingData();

            XElement xelmCusmterm = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // lineRows and the first value of cols both come from the DEFAULT element's LineCols
            // attribute; cols here only sizes the header labels, and each type below replaces it
            // with its own LineLength.
            int lineRows = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineCols").Value) : ls.DefaultLineRows;
            int cols = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineCols").Value) : ls.DefaultCols;
            // Header label size for 10 rows at that width; its height is shared by every header
            // label and also used as the height of the HYOKA cells.
            Size size = GetCellWidthAndHeightOfWinGrid(defaultHeaderRows, cols, headerFont);

            int col = 0;
            // Same IS_USE == 1 filter and ORDERNO order as GetValidateInputLength and
            // CreateTokubetuKatudoGridData, so names and order agree across the grid, the limits
            // and the DataTable.
            List<UserCustomKomokuData> lst = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            #region ヘッダー部
            // The first pass lays out one narrow mark column per type, and col keeps counting into
            // the second pass; with two active types the HYOKA columns sit at X 0 and 1, the NAIYO
            // columns at 2 and 3, and NAIYO_99 at 4.
            foreach (UserCustomKomokuData cstm in lst.ToList())
            {
                string typeCd = cstm.CUSTOM_TYPE_CD.ToString();
                xelmCusmterm = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + typeCd);
                // The width comes from the LineLength attribute of NAIYO_KANTEN_<code>, default
                // 34; in this pass it only decides whether the pair is hidden, since the mark cell
                // itself uses the fixed DEFAULT_WIDTH.
                cols = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineLength").Value) : ls.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, cols, defaultFont);

                // Header and cell form a pair on rows 0 and 1 of the same X; when the computed
                // text width is zero or less, both become inner (hidden) columns.
                colsSetting.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                    ColumnName = "HEAD_HYOKA_" + typeCd,                //カラム名
                    HeaderCaption = cstm.CUSTOM_TYPE_NAME,              //見出し文
                    OriginXY = new int[] { col, 0 },                    //配置場所X Y
                    SpanXY = new int[] { 1, 1 },                        //占有列数行数
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, size.Height),         //Cellの大きさWidth Height
                    LabelPosition = InfragisticsLabelPosition.Top,      //見出し文位置
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, //キャプションの文字の方向(クリック時にも回転しないように)
                    HeaderTextVAlign = InfragisticsVAlign.Top,          //見出し文縦位置
                    HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文横位置
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   //見出し文の文字サイズ
                });

                // The mark cell uses the header height rather than customSize; it is read-only and
                // shown in the lock colour only when isDataLock is set on the ITIRAN page, and the
                // IME is disabled for it.
                colsSetting.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                    ColumnName = "HYOKA_" + typeCd,                     //カラム名
                    HeaderCaption = string.Empty,                       //見出し文
                    OriginXY = new int[] { col, 1 },                    //配置場所X Y
                    SpanXY = new int[] { 1, 1 },                        //占有列数行数
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, size.Height), //Cellの大きさWidth Height
                    TextHAlign = InfragisticsHAlign.Center,             //文字横位置
                    LabelPosition = InfragisticsLabelPosition.Default,  //見出し文位置
                    BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? Constants.DATALOCK_COLOR : Color.White,  //背景色
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN,  //編集不可（データロック＆通知表）
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,    //見出し文の文字サイズ
                    CellFontName = "ＭＳ ゴシック",                   //見出し文のフォント
                    ImeMode = ImeMode.Disable                          //半角英数固定
                });
                col++;
            }
            #endregion

            #region 入力部
            // The second pass repeats the same lookups, but here customSize.Width sets the width
            // of the text header and cell.
            foreach (UserCustomKomokuData cstm in lst.ToList())
            {
                string typeCd = cstm.CUSTOM_TYPE_CD.ToString();
                xelmCusmterm = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + typeCd);
                cols = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineLength").Value) : ls.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, cols, defaultFont);

                colsSetting.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                    ColumnName = "HEAD_NAIYO_" + typeCd,                //カラム名
                    HeaderCaption = cstm.CUSTOM_TYPE_NAME,              //見出し文
                    OriginXY = new int[] { col, 0 },                    //配置場所X Y
                    SpanXY = new int[] { 1, 1 },                        //占有列数行数
                    PreferredLabelSizeWH = new Size(customSize.Width, size.Height), //Cellの大きさWidth Height
                    LabelPosition = InfragisticsLabelPosition.Top,      //見出し文位置
                    HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文横位置
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   //見出し文の文字サイズ
                });

                // A multi-line text cell sized to LineLength columns by lineRows lines; longer
                // text is cut with an ellipsis on display only, and the IME is left on for kana
                // input.
                colsSetting.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                    ColumnName = "NAIYO_" + typeCd,                     //カラム名
                    HeaderCaption = string.Empty,                       //見出し文
                    OriginXY = new int[] { col, 1 },                    //配置場所X Y
                    SpanXY = new int[] { 1, 1 },                        //占有列数行数
                    PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),    //Cellの大きさWidth Height
                    HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文横位置
                    CellMultiLine = InfragisticsDefaultableBoolean.True,    //複数行OK
                    CellTrimText = InfragisticsTextTrimming.EllipsisWord,   //「...」で表示
                    LabelPosition = InfragisticsLabelPosition.Default,      //見出し文位置
                    BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? Constants.DATALOCK_COLOR : Color.White,  //背景色
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN,      //編集不可（データロック＆通知表）
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,      //見出し文の文字サイズ
                    CellFontName = "ＭＳ ゴシック",                     //見出し文のフォント
                    TextHAlign = InfragisticsHAlign.Left,               //左寄せ
                    TextVAlign = InfragisticsVAlign.Top,                //垂直方向 上
                    ImeMode = ImeMode.On                                //かな入力OK
                });
                col++;
            }
            #endregion

            // The activity column 99 is appended after all typed columns and sized from
            // NAIYO_KANTEN_99; this last assignment is the customSize returned to the caller,
            // whether or not any type is active.
            xelmCusmterm = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_99");
            cols = xelmCusmterm != null ? int.Parse(xelmCusmterm.Attribute("LineLength").Value) : ls.DefaultCols;
            customSize = GetCellWidthAndHeightOfWinGrid(lineRows, cols, defaultFont);

            #region ヘッダー部
            colsSetting.Add(new AddGridColumnSetting()
            {
                InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                ColumnName = "HEAD_NAIYO_99",                       //カラム名
                HeaderCaption = "活動のようす",                      //見出し文
                OriginXY = new int[] { col, 0 },                    //配置場所X Y
                SpanXY = new int[] { 1, 1 },                        //占有列数行数
                PreferredLabelSizeWH = new Size(customSize.Width, size.Height), //Cellの大きさWidth Height
                LabelPosition = InfragisticsLabelPosition.Top,      //見出し文位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文横位置
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION    //見出し文の文字サイズ
            });
            #endregion

            #region 入力部
            // Unlike the typed columns, code 99 has no HYOKA cell; only text is entered for it.
            colsSetting.Add(new AddGridColumnSetting()
            {
                InnerFlg = customSize.Width <= 0 ? true : false,    //内部列
                ColumnName = "NAIYO_99",                            //カラム名
                HeaderCaption = string.Empty,                       //見出し文
                OriginXY = new int[] { col, 1 },                    //配置場所X Y
                SpanXY = new int[] { 1, 1 },                        //占有列数行数
                PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),    //Cellの大きさWidth Height
                CellMultiLine = InfragisticsDefaultableBoolean.True,    //複数行OK
                CellTrimText = InfragisticsTextTrimming.EllipsisWord,   //「...」で表示
                BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? Constants.DATALOCK_COLOR : Color.White,  //背景色
                IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN,      //編集不可（データロック＆通知表）
                CellFontSize = gridScaleData.FONT_SIZE_SCORE,      //見出し文の文字サイズ
                CellFontName = "ＭＳ ゴシック",                     //見出し文のフォント
                LabelPosition = InfragisticsLabelPosition.Default,  //見出し文位置
                TextHAlign = InfragisticsHAlign.Left,               //左寄せ
                TextVAlign = InfragisticsVAlign.Top,                //垂直方向 上
                ImeMode = ImeMode.On                                //かな入力OK
            });
            #endregion

            #region 地の情報列(テーブルのカラム列を参照するが、グリッドカラムを設定する)
            // Hidden columns that keep the identifying values of each row by name without showing
            // them.
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });//おそらく登場しない
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            colsSetting.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            #endregion 地の情報列

            return colsSetting;
        }
        #endregion グリッドカラムの作成

        #region データの取得とデータテーブルの作成
        /// <summary>
        /// 児童の特別活動の記録データをシステムデータベースより抽出する（テンポラリー側を参照）
        /// </summary>
        /// <param name="cacheData">テンポラリー</param>
        /// <param name="setting">画面設定</param>
        /// <returns>特別活動の記録</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<TOKUBETU_KATUDO_DAT> cacheData, CurrentSettingValues setting)
        {
            // Each record is copied field by field, with the type code moved to CUSTOM_TYPE_CD, so
            // cached and stored records end up in one shape for CreateTokubetuKatudoGridData.
            List<JidoSidoTuutiData> jidoSidoTuutiData = new List<JidoSidoTuutiData>();
            try
            {
                // Iterates a ToList copy; a null list, like any other failure here, is logged and
                // rethrown as ApplicationException with the original as inner exception.
                foreach (TOKUBETU_KATUDO_DAT dat in cacheData.ToList())
                {
                    JidoSidoTuutiData tuutiData = new JidoSidoTuutiData();
                    tuutiData.CLASS_CD = dat.CLASS_CD;
                    tuutiData.JIDO_CD = dat.JIDO_CD;
                    tuutiData.GAKKI_CD = dat.GAKKI_CD;
                    tuutiData.CUSTOM_TYPE_CD = dat.TOKUBETU_KATUDO_TYPE_CD;
                    tuutiData.NAIYO_CUSTOM = dat.NAIYO;
                    tuutiData.HYOKA_CUSTOM = dat.HYOKA;
                    jidoSidoTuutiData.Add(tuutiData);

                }
            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                // エラーを通知する。
                throw new ApplicationException("児童の特別活動の記録のデータ取得に失敗しました。", e);
            }
            return jidoSidoTuutiData;
        }

        /// <summary>
        /// 児童の特別活動の記録データをシステムデータベースより抽出する
        /// </summary>
        /// <param name="dc">DC</param>
        /// <param name="setting">画面設定</param>
        /// <returns>児童別通知表記入</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> jidoSidoTuutiData = new List<JidoSidoTuutiData>();
            try
            {
                // Loads the records of the class for all terms; the term is filtered later, in
                // CreateTokubetuKatudoGridData.
                List<TOKUBETU_KATUDO_DAT> tkDatas = dc.TOKUBETU_KATUDO_DAT.FindLlstByClassCd(setting.ClassCd);
                foreach (TOKUBETU_KATUDO_DAT dat in tkDatas.ToList())
                {
                    JidoSidoTuutiData tuutiData = new JidoSidoTuutiData();
                    tuutiData.CLASS_CD = dat.CLASS_CD;
                    tuutiData.JIDO_CD = dat.JIDO_CD;
                    tuutiData.GAKKI_CD = dat.GAKKI_CD;
                    tuutiData.CUSTOM_TYPE_CD = dat.TOKUBETU_KATUDO_TYPE_CD;
                    tuutiData.NAIYO_CUSTOM = dat.NAIYO;
                    tuutiData.HYOKA_CUSTOM = dat.HYOKA;
                    jidoSidoTuutiData.Add(tuutiData);

                }
            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                // エラーを通知する。
                throw new ApplicationException("児童の特別活動の記録のデータ取得に失敗しました。", e);
            }
            return jidoSidoTuutiData;
        }
        #endregion データの取得

        #region 特別活動の記録データテーブルの作成
        /// <summary>
        /// 特別活動の記録データテーブルの作成
        /// </summary>
        /// <param name="jidoSidoTuutiData">特別活動の記録DAT</param>
        /// <param name="tokubetuKatudoTypeData">種類リストデータ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">画面設定</param>
        /// <returns>特別活動の記録データテーブル</returns>
        public DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Columns are added in this order: identifying columns, one HYOKA_<code> per active
            // type, one NAIYO_<code> per active type, then NAIYO_99; SetTokubetuKatudoData finds
            // its data by these names. Two active types with the same code would add one column
            // twice and throw, which is wrapped below.
            DataTable dt = new DataTable();
            try
            {
                //通知表列
                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));
                List<UserCustomKomokuData> lst = tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                foreach (UserCustomKomokuData cstm in lst.ToList())
                {
                    string typeCd = cstm.CUSTOM_TYPE_CD.ToString();
                    dt.Columns.Add("HYOKA_" + typeCd, typeof(string));
                }
                foreach (UserCustomKomokuData cstm in lst.ToList())
                {
                    string typeCd = cstm.CUSTOM_TYPE_CD.ToString();
                    dt.Columns.Add("NAIYO_" + typeCd, typeof(string));
                }
                dt.Columns.Add("NAIYO_99", typeof(string));

                // One row per child, in the order of jidoData; NENDO, CLASS_CD and GAKKI_CD come
                // from the current setting, not from the records.
                foreach (JidoData jido in jidoData)
                {
                    //児童情報設定
                    DataRow row = dt.NewRow();
                    row["NENDO"] = setting.Nendo;
                    row["CLASS_CD"] = setting.ClassCd;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["GAKKI_CD"] = setting.GakkiCd;

                    //カスタム表示設定
                    foreach (UserCustomKomokuData custom in tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        string typeCd = custom.CUSTOM_TYPE_CD.ToString();

                        // Takes the first record for the current term, this child and this type;
                        // records for other terms or for unused types never reach the table, and a
                        // missing record leaves both cells DBNull. Each lookup scans the whole
                        // list, so the cost grows as children × types × records.
                        JidoSidoTuutiData jd = jidoSidoTuutiData.Where(q =>
                                q.GAKKI_CD == setting.GakkiCd
                                && q.JIDO_CD == jido.JIDO_CD
                                && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD).FirstOrDefault();

                        if (jd != null)
                        {
                            row["NAIYO_" + typeCd] = jd.NAIYO_CUSTOM;
                            // The stored value is turned into its display mark by
                            // GetDisplayHyokaMark before it goes into the cell.
                            row["HYOKA_" + typeCd] = GetDisplayHyokaMark(jd.HYOKA_CUSTOM);
                        }
                    }
                    // Code 99 carries only text, so only NAIYO_99 is filled, and only when a
                    // record exists for this term and child.
                    JidoSidoTuutiData jd99 = jidoSidoTuutiData.Where(q =>
                                q.GAKKI_CD == setting.GakkiCd
                                && q.JIDO_CD == jido.JIDO_CD
                                && q.CUSTOM_TYPE_CD == 99).FirstOrDefault();
                    if (jd99 != null)
                    {
                        row["NAIYO_99"] = jd99.NAIYO_CUSTOM;
                    }

                    dt.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                // エラーを通知する。
                throw new ApplicationException("特別活動の記録の項目データの取得に失敗しました。", e);
            }

            return dt;
        }

        /// <summary>
        /// 特別活動の記録データテーブルの作成
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tokubetuKatudoGridDataTable">特別活動の記録DataTable</param>
        /// <param name="setting">CurrenSettingValues</param>
        /// <returns>実行結果</returns>
        public ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, DataTable tokubetuKatudoGridDataTable, CurrentSettingValues setting)
        {
            // Saving replaces rather than merges: all records of the class and term are deleted,
            // then every table row is inserted again.
            ResultEnumStatus result = ResultEnumStatus.ProcessingSuccess;
            try
            {

                //Delete Trunscate
                if (!dc.TOKUBETU_KATUDO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                {
                    // A failed delete returns before any insert; every failure path in this method
                    // reports the same status, ExceedColumnWordCount.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                // Insert preparation runs once before the loop, and each record then goes through
                // ExecuteParametrerOfInsert.
                dc.TOKUBETU_KATUDO_DAT.SetPrepareOfInsert();
                foreach (DataRow row in tokubetuKatudoGridDataTable.Rows)
                {
                    foreach (DataColumn dc2 in tokubetuKatudoGridDataTable.Columns)
                    {
                        // One record is inserted per child for each column whose name contains
                        // NAIYO_; with two active types each row gives three inserts, the two type
                        // codes and 99.
                        if (dc2.ColumnName.Contains("NAIYO_"))
                        {
                            // Splitting NAIYO_12 on '_' gives [NAIYO, 12], so the code is 12; a
                            // matching name whose second part is not a number makes int.Parse
                            // throw, and the catch returns ExceedColumnWordCount.
                            string[] tmp = dc2.ColumnName.Split('_');
                            int typeCd = int.Parse(tmp[1]);
                            string typeCdString = tmp[1];

                            TOKUBETU_KATUDO_DAT tkd = new TOKUBETU_KATUDO_DAT();
                            tkd.GAKUNEN_CD = setting.GakunenCd;
                            tkd.CLASS_CD = setting.ClassCd;
                            tkd.GAKKI_CD = setting.GakkiCd;
                            // JIDO_CD must hold an int; a DBNull there throws and ends the save
                            // through the catch.
                            tkd.JIDO_CD = (int)row["JIDO_CD"];
                            tkd.TOKUBETU_KATUDO_TYPE_CD = typeCd;
                            // An empty (DBNull) text cell is saved as null, not as an empty
                            // string.
                            tkd.NAIYO = !object.Equals(row["NAIYO_" + typeCdString], DBNull.Value) ? row["NAIYO_" + typeCdString].ToString() : null;
                            // Code 99 has no HYOKA column, so its HYOKA is left unset.
                            if (typeCdString != "99")
                            {
                                if (!object.Equals(row["HYOKA_" + typeCdString], null))
                                {
                                    // The cell text is mapped to a stored value by
                                    // GetValueOfIndex, and the result is saved as a nullable byte.
                                    string value = row["HYOKA_" + typeCdString].ToString();
                                    tkd.HYOKA = (byte?)GetValueOfIndex(value) ?? null;
                                }
                            }

                            // On a failed insert the method returns at once; nothing here reverses
                            // the delete or the records already inserted.
                            if (!dc.TOKUBETU_KATUDO_DAT.ExecuteParametrerOfInsert(tkd))
                            {
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // ログ出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Exceptions do not propagate: they are logged and reported as
                // ExceedColumnWordCount, like the other failures.
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            // ProcessingSuccess is returned only when the delete and every insert have succeeded.
            return result;
        }

        #endregion 特別活動の記録データテーブルの作成

    }
}
