/*
 * Builds the grid layouts and data tables for a list of each child's special-activity records by
 * school period, and saves the period-99 records back through the data context. A fixed period
 * table, keyed by the period-system code, decides how many rows each child gets: the code-99 entry
 * plus three terms or two halves, or only the entry matching Constants.GakkiCdYouroku when the
 * setting asks for it. AddDataColumnLeft lays out the fixed number, name and period part,
 * AddDataColumnRight the editable item part, and AddDataColumnExcel both in one layout for export.
 * CreateTokubetuKatudoGridData fills a table whose column names match those layouts, and
 * SetTokubetuKatudoData reads such a table back, deleting the class's existing period-99 rows
 * before inserting new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using zaltaZo.Common.Misc;
using zaltaZo.TsuchihyoInput.Logics;
using System.Drawing;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using System.Windows.Forms;
using System.Data;
using zaltaZo.Common.Utils;
using System.Reflection;
using zaltaZo.Data.Models;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価・特別活動の記録要録一覧画面のためのロジッククラスです
    /// </summary>
    public class HyokaTokubetuKatudoYourokuItiranLogic : HyokaTokubetuKatudoItiranLogic, IHyokaTokubetuKatudoYourokuItiranLogic
    {
        // 学期一覧リスト
        private GakkiData[] gakkiList =
        {
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaTokubetuKatudoYourokuItiranLogic()
        {
            // Each lock check in the column builders compares pageType with SHIDOU_YOUROKU. As
            // long as nothing reassigns pageType, cell color and read-only state therefore depend
            // on isDataLock alone.
            pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// 左側表作成
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(
            XElement xelm, CurrentSettingValues setting, out Size customSize, out int gakkiCount)
        {
            // defaultFont is a shared field that this method, AddDataColumnRight and
            // AddDataColumnExcel each overwrite, so whichever ran last decides its value. It
            // measures content cells, while captionFont measures header labels.
            defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var captionFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);

            // 学期データ取得
            var gakkiData = new List<GakkiData>();
            // Selects the period rows for the school's period system, setting.GakkiseiCd. With
            // GakkiseiCd 3 and all periods shown, this yields codes 99, 1, 2 and 3 in array order.
            // With YOUROKU_ONLY, only the entry whose code equals Constants.GakkiCdYouroku is
            // kept. A GakkiseiCd that matches no entry gives an empty list and a gakkiCount of 0.
            // The same selection is repeated in the other builders, so the rows per child agree
            // across them.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            // gakkiCount becomes the vertical span of the number and name cells, so one child's
            // number and name cover all of that child's period rows. It is also handed back
            // through the out parameter.
            gakkiCount = gakkiData.Count();

            // デフォルト設定データ
            var defaultSetting = GetDefaultSettingData();
            var retDataList = new List<AddGridColumnSetting>();
            // Returns null when there is no DEFAULT entry, and then the fallback values from
            // GetDefaultSettingData are used. When the entry exists, its LineCols attribute must
            // be present and numeric. Otherwise the Value access or int.Parse throws, and nothing
            // in this method catches it.
            var xelmDefault = GetValueOfCustomReportSetting(xelm, "DEFAULT");

            // Only the Height of this size is used below, as the label height of every header in
            // the left part.
            var defaultSize = GetCellWidthAndHeightOfWinGrid(defaultHeaderRows, 10, captionFont);
            // lineCols comes from the DEFAULT entry's LineCols attribute, or from DefaultLineRows
            // when there is no entry. It is the line-count argument for measuring customSize.
            var lineCols = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            // customSize is not used inside this method. It only tells the caller the size of a
            // content cell with lineCols lines in the content font.
            customSize = GetCellWidthAndHeightOfWinGrid(lineCols, 1, defaultFont);

            // colPos advances once per visible column: the number at 0, the name at 1 and the
            // period at 2.
            var colPos = 0;

            // 番号
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new[] { colPos, 0 },
                SpanXY = new[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, defaultSize.Height),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });
            // 児童名
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new int[] { ++colPos, 0 },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, defaultSize.Height),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME,
            });

            // 要録は学校期制にかかわらず学期を出す
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学 期",
                OriginXY = new int[] { ++colPos, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, defaultSize.Height),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // The period cells share column 2 with the period header, one per row starting at row
            // 0. With four periods, GAKKI_DISP_99, _1, _2 and _3 sit at rows 0 to 3. colPos is not
            // advanced after this loop.
            var gakkiRow = 0;
            foreach (var gakki in gakkiData.ToList())
            {
                // Each cell name ends in the period code. These match the GAKKI_DISP_ columns that
                // GetJidoData and CreateTokubetuKatudoGridData create and fill with the period
                // name.
                retDataList.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + gakki.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { colPos, gakkiRow },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow
                });
                gakkiRow++;
            }

            // アプリ内部で使用する関連データを非表示項目として追加
            var selectProperties = new[] { "JIDO_NAME", "SYUSSEKI_BANGO" };

            // Reflection adds a hidden column (InnerFlg) for every public property of JidoData, so
            // the grid can carry the rest of the child data without showing it. Adding a property
            // to JidoData therefore adds a hidden column here with no further change.
            var infoType = typeof(JidoData);

            // プロパティの情報を全て取る
            var infoMembers = infoType.GetProperties();

            foreach (var infoMember in infoMembers)
            {
                // JIDO_NAME and SYUSSEKI_BANGO already exist as visible columns above. Adding them
                // again would repeat a column name in the list.
                if (!selectProperties.Contains(infoMember.Name))
                {
                    retDataList.Add(new AddGridColumnSetting
                    {
                        ColumnName = infoMember.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }

            return retDataList;
        }

        /// <summary>
        /// 通知表の記載項目の項目名カラムデータ追加処理
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(
            List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out Size customSize, out List<GakkiData> gakkiData)
        {
            // Same period selection as in AddDataColumnLeft. The list is also returned through
            // gakkiData, so the caller knows which period rows the right part holds.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var captionFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);

            var retDataList = new List<AddGridColumnSetting>();

            // デフォルト設定データ
            var defaultSetting = GetDefaultSettingData();

            // カスタマイズ設定情報取得
            var xelmDefault = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // When the DEFAULT entry exists, lineRows and defaultCol both take its LineCols
            // attribute. Only when it is missing do they fall back to DefaultLineRows and
            // DefaultCols respectively.
            var lineRows = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            var defaultCol = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineCols").Value) : defaultSetting.DefaultCols;
            // Only defaultSize.Height is used: as the label height of every header and as the
            // height of the evaluation cells.
            var defaultSize = GetCellWidthAndHeightOfWinGrid(defaultHeaderRows, defaultCol, captionFont);
            var colPos = 0;

            // ラベル内容選定
            var customTypeData = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // 評価グリッド作成
            foreach (var custom in customTypeData.ToList())
            {
                // Each used item, in ORDERNO order, gets one narrow evaluation column. Its own
                // settings entry, NAIYO_KANTEN_ plus the item code, gives the line length, falling
                // back to DefaultCols. That length is measured with lineRows in the content font
                // to decide whether the column is shown.
                var custom_cd = custom.CUSTOM_TYPE_CD.ToString();
                xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + custom_cd);
                var lineCols = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols, defaultFont);

                // The header sits at row 0 with text rotated 90 degrees. InnerFlg hides the header
                // and its cells when the measured text width is zero or negative, even though the
                // evaluation cells themselves use DEFAULT_WIDTH.
                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "HEAD_HYOKA_" + custom_cd,
                    HeaderCaption = custom.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { colPos, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, defaultSize.Height),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                    HeaderTextVAlign = InfragisticsVAlign.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                });

                // Period cells start at row 1, below the header, one row per period in the same
                // order as the left part. For item code 3 and periods 99, 1, 2 and 3, this puts
                // HYOKA_3_99 at row 1 through HYOKA_3_3 at row 4.
                var row = 1;
                foreach (var gakki in gakkiData.ToList())
                {
                    var gakki_cd = gakki.GAKKI_CD.ToString();

                    // Evaluation cells become read-only with DATALOCK_COLOR when isDataLock is
                    // true and pageType is SHIDOU_YOUROKU. IME is disabled for these cells, while
                    // the text cells built below turn it on.
                    retDataList.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customSize.Width <= 0 ? true : false,
                        ColumnName = "HYOKA_" + custom_cd + "_" + gakki_cd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { colPos, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, defaultSize.Height),
                        TextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.None,
                        BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                        CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CellFontName = "ＭＳ ゴシック",
                        ImeMode = ImeMode.Disable
                    });

                    row++;
                }
                // Each item takes one column, so after this loop colPos equals the number of used
                // items. The text columns continue from there.
                colPos++;
            }

            // 当該項目名を出力するためのカラム設定
            foreach (var custom in customTypeData.ToList())
            {
                var custom_cd = custom.CUSTOM_TYPE_CD.ToString();
                // The second pass over the same items builds the wide text columns and re-reads
                // each item's line length. The header width here equals the measured content
                // width, so header and cells line up.
                xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + custom_cd);
                var lineCols = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols, defaultFont);

                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "HEAD_NAIYO_" + custom_cd,
                    HeaderCaption = custom.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { colPos, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(customSize.Width, defaultSize.Height),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                });

                // 内容
                var row = 1;
                foreach (var gakki in gakkiData.ToList())
                {
                    var gakki_cd = gakki.GAKKI_CD.ToString();

                    // Text cells are multi-line and top-left aligned, end in an ellipsis when the
                    // text does not fit, and turn IME on. Their NAIYO_ item _ period names are
                    // what SetTokubetuKatudoData later splits on underscores to recover the item
                    // and period codes.
                    retDataList.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customSize.Width <= 0 ? true : false,
                        ColumnName = "NAIYO_" + custom_cd + "_" + gakki_cd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { colPos, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        CellMultiLine = InfragisticsDefaultableBoolean.True,
                        CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                        LabelPosition = InfragisticsLabelPosition.None,
                        BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                        CellFontName = "ＭＳ ゴシック",
                        TextHAlign = InfragisticsHAlign.Left,
                        TextVAlign = InfragisticsVAlign.Top,
                        ImeMode = ImeMode.On,
                    });
                    row++;
                }
                // After the text columns, colPos points at the next free column, which the
                // activity column takes. With two items, that is column 4.
                colPos++;
            }

            // 活動の様子グリッド作成
            xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + 99);
            // The activity column always follows the item columns. It uses the fixed code 99 in
            // place of an item code, both for its settings entry NAIYO_KANTEN_99 and for its
            // column names. Its size is the last value assigned to customSize, so that is what the
            // caller receives through the out parameter.
            var lineCols99 = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
            customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols99, defaultFont);

            // Its header is fixed text rather than an item name, and the header width equals the
            // measured content width.
            retDataList.Add(new AddGridColumnSetting
            {
                InnerFlg = customSize.Width <= 0 ? true : false,
                ColumnName = "HEAD_NAIYO_" + 99,
                HeaderCaption = "活動のようす",
                OriginXY = new int[] { colPos, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(customSize.Width, defaultSize.Height),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            // For every period, this adds a hidden GAKKI_DISP_ column, so the right part carries
            // the same period-name columns the left part shows. It then adds the visible NAIYO_99_
            // cell at the next row, starting from row 1.
            var rows = 1;
            foreach (var gakki in gakkiData.ToList())
            {
                var gakki_cd = gakki.GAKKI_CD.ToString();

                retDataList.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + gakki_cd,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

                // Activity cells take the same lock state, multi-line text settings and IME mode
                // as the NAIYO_ cells of the items.
                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "NAIYO_99_" + gakki_cd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { colPos, rows },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                    BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                    IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    ImeMode = ImeMode.On,
                });
                rows++;
            }
            // Hidden key columns follow, so each row keeps the number, child code, class, period
            // and year values even though only the left part displays number and name. JIDO_CD is
            // the value SetTokubetuKatudoData reads from each row to key the saved record.
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // The list order is: evaluation headers and cells item by item, then text headers and
            // cells item by item, then the activity column with its hidden period names, then the
            // hidden key columns.
            return retDataList;
        }

        /// <summary>
        /// 通知表の記載項目の項目名カラムデータ追加処理（Excel出力用）
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnExcel(
            List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out Size customSize)
        {
            // Builds one layout combining the left and right parts with an extra header row.
            // HEAD_KOMOKU spans the first three columns at row 0, the number, name and period
            // labels sit at row 1, and data rows start at row 2. Item and activity headers instead
            // span rows 0 and 1.
            var retDataList = new List<AddGridColumnSetting>();

            // 学期データ取得
            List<GakkiData> gakkiData;
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            var gakkiCount = gakkiData.Count();

            // startIndexX and startIndexY stay 0 throughout, so adding them to the positions below
            // leaves those positions unchanged. rows is reset to 2 before each period loop.
            int startIndexX = 0;
            int startIndexY = 0;
            int colPos = 0;
            int rows = 0;

            // 項目表示
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KOMOKU",
                HeaderCaption = "項目",
                OriginXY = new[] { startIndexX, startIndexY },
                SpanXY = new[] { 3, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            // The number label sits at row 1. The number cell below it spans gakkiCount rows from
            // row 2, so one child's number covers all of that child's period rows.
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { colPos, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = null,
                OriginXY = new int[] { colPos, 2 },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // colPos moves from the number column 0 to the name column 1, and after the name to
            // the period column 2.
            colPos++;

            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new int[] { colPos, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = null,
                OriginXY = new int[] { colPos, 2 },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
            });
            colPos++;

            // 要録は学校期制にかかわらず学期を出す
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学 期",
                OriginXY = new int[] { colPos, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            // Period cells start at row 2 in column 2, under the period label. With the two-half
            // system and all periods shown, GAKKI_DISP_99, _4 and _5 sit at rows 2, 3 and 4.
            var gakkiRow = 2;
            foreach (var gakki in gakkiData.ToList())
            {
                retDataList.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + gakki.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { colPos, gakkiRow },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow
                });
                gakkiRow++;
            }

            // アプリ内部で使用する関連データを非表示項目として追加
            var selectProperties = new[] { "JIDO_NAME", "SYUSSEKI_BANGO" };

            var infoType = typeof(JidoData);

            // プロパティの情報を全て取る
            var infoMembers = infoType.GetProperties();

            // Same reflection step as in AddDataColumnLeft: every other JidoData property becomes
            // a hidden column.
            foreach (var infoMember in infoMembers)
            {
                if (!selectProperties.Contains(infoMember.Name))
                {
                    retDataList.Add(new AddGridColumnSetting
                    {
                        ColumnName = infoMember.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }

            // defaultFont is overwritten here as well. The sizing setup comes after the left
            // columns in this method; as in AddDataColumnRight, lineRows and defaultCol both read
            // LineCols when the DEFAULT entry exists.
            defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var captionFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);

            // デフォルト設定データ
            var defaultSetting = GetDefaultSettingData();

            // カスタマイズ設定情報取得
            var xelmDefault = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            var lineRows = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            var defaultCol = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineCols").Value) : defaultSetting.DefaultCols;
            var defaultSize = GetCellWidthAndHeightOfWinGrid(defaultHeaderRows, defaultCol, captionFont);

            // ラベル内容選定
            var customTypeData = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // Moves past the period column, so item columns start at 3. With items 1 and 2 and
            // three periods, HYOKA_1 and HYOKA_2 take columns 3 and 4, NAIYO_1 and NAIYO_2 take
            // columns 5 and 6, and NAIYO_99 takes column 7. Each has cells at rows 2 to 4.
            colPos++;

            // 評価グリッド作成
            foreach (var custom in customTypeData.ToList())
            {
                var custom_cd = custom.CUSTOM_TYPE_CD.ToString();
                xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + custom_cd);
                var lineCols = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols, defaultFont);

                // Item headers span rows 0 and 1, filling the height of the HEAD_KOMOKU row plus
                // the label row on the left.
                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "HEAD_HYOKA_" + custom_cd,
                    HeaderCaption = custom.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { colPos + startIndexX, 0 + startIndexY },
                    SpanXY = new int[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, defaultSize.Height),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                    HeaderTextVAlign = InfragisticsVAlign.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                rows = 2;
                foreach (var gakki in gakkiData.ToList())
                {
                    var gakki_cd = gakki.GAKKI_CD.ToString();

                    // These cells mirror AddDataColumnRight, except that rows start at 2 instead
                    // of 1.
                    retDataList.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customSize.Width <= 0 ? true : false,
                        ColumnName = "HYOKA_" + custom_cd + "_" + gakki_cd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { colPos + startIndexX, rows + startIndexY },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, defaultSize.Height),
                        TextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.None,
                        BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                        CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CellFontName = "ＭＳ ゴシック",
                        ImeMode = ImeMode.Disable
                    });
                    rows++;
                }
                colPos++;
            }


            // 当該項目名を出力するためのカラム設定
            foreach (var custom in customTypeData.ToList())
            {
                var custom_cd = custom.CUSTOM_TYPE_CD.ToString();
                xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + custom_cd);
                var lineCols = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
                customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols, defaultFont);

                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "HEAD_NAIYO_" + custom_cd,
                    HeaderCaption = custom.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { colPos + startIndexX, 0 + startIndexY },
                    SpanXY = new int[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(customSize.Width, defaultSize.Height),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                // The text pass restarts rows at 2 for each item, so each text cell lines up with
                // the evaluation cell of the same period.
                rows = 2;
                foreach (var gakki in gakkiData.ToList())
                {
                    var gakki_cd = gakki.GAKKI_CD.ToString();
                    retDataList.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customSize.Width <= 0 ? true : false,
                        ColumnName = "NAIYO_" + custom_cd + "_" + gakki_cd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { colPos + startIndexX, rows + startIndexY },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        CellMultiLine = InfragisticsDefaultableBoolean.True,
                        CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                        LabelPosition = InfragisticsLabelPosition.None,
                        BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                        CellFontName = "ＭＳ ゴシック",
                        TextHAlign = InfragisticsHAlign.Left,
                        TextVAlign = InfragisticsVAlign.Top,
                        ImeMode = ImeMode.On,
                    });
                    rows++;
                }
                colPos++;
            }

            // 活動の様子グリッド作成
            xelmDefault = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + 99);
            // Unlike AddDataColumnRight, no hidden GAKKI_DISP_ columns are added in this loop. The
            // visible period cells with those names were already created in column 2.
            var lineCols99 = (xelmDefault != null) ? int.Parse(xelmDefault.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
            customSize = GetCellWidthAndHeightOfWinGrid(lineRows, lineCols99, defaultFont);

            retDataList.Add(new AddGridColumnSetting
            {
                InnerFlg = customSize.Width <= 0 ? true : false,
                ColumnName = "HEAD_NAIYO_" + 99,
                HeaderCaption = "活動のようす",
                OriginXY = new int[] { colPos + startIndexX, 0 + startIndexY },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new Size(customSize.Width, defaultSize.Height),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            rows = 2;
            foreach (var gakki in gakkiData.ToList())
            {
                var gakki_cd = gakki.GAKKI_CD.ToString();
                retDataList.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width <= 0 ? true : false,
                    ColumnName = "NAIYO_99_" + gakki_cd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { colPos + startIndexX, rows + startIndexY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                    BackColor = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                    IsReadOnly = isDataLock == true && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    ImeMode = ImeMode.On,
                });
                rows++;
            }
            // 関連情報を初期化した行に持たせる
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // These two hidden columns close the list. The other child fields came from the
            // reflection step above.
            retDataList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return retDataList;
        }

        /// <summary>
        /// 学期一覧DataTableセット
        /// </summary>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // 「学期」文字列のデータテーブル
            var retDataTable = new DataTable();

            // Builds a small table of period names, reusing the column names SYUSSEKI_BANGO and
            // JIDO_NAME for a running number and the name. It does not look at DispGakkiAll, so
            // all periods of the system are listed. With GakkiseiCd 2, there are three rows
            // numbered 1 to 3, for codes 99, 4 and 5.
            try
            {
                retDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));    // 並べ替え用
                retDataTable.Columns.Add("JIDO_NAME", typeof(string));      // 学期名

                var gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // i is pre-incremented, so numbering starts at 1 and follows the order of the
                // period array.
                var i = 0;
                foreach (var gakki in gakkiData)
                {
                    var r = retDataTable.NewRow();
                    r["SYUSSEKI_BANGO"] = ++i;
                    r["JIDO_NAME"] = gakki.GAKKI_NAME;
                    retDataTable.Rows.Add(r);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown wrapped in an ApplicationException, with the
                // original exception kept as InnerException.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }
            return retDataTable;
        }

        /// <summary>
        /// 児童データを取得する
        /// </summary>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Builds the table behind the left part: one row per child with number, code and name,
            // plus one period-name column per selected period. Exceptions are not caught here and
            // reach the caller unchanged.
            try
            {
                List<GakkiData> gakkiData;
                if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
                {
                    gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }

                // Infragisiticsの表作成処理のためにデータテーブルを作成する

                var dataTable = new DataTable();
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));
                foreach (var gakki in gakkiData.ToList())
                {
                    // These column names match the GAKKI_DISP_ cells produced by AddDataColumnLeft
                    // and the hidden ones in AddDataColumnRight.
                    dataTable.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD, typeof(string));
                }
                // 児童の情報をセットする
                foreach (var jido in jidoData.ToList())
                {
                    var row = dataTable.NewRow();
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    foreach (var gakki in gakkiData.ToList())
                    {
                        // Every child gets the same period names, so with four periods each row
                        // holds the same four names.
                        row["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;
                    }
                    dataTable.Rows.Add(row);
                }
                return dataTable;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 特別活動の記録Putテーブル作成
        /// </summary>
        public DataTable CreateTokubetuKatudoGridData(
            List<JidoSidoTuutiData> jidoSidoTuutiData,
            List<UserCustomKomokuData> tokubetuKatudoTypeData,
            List<JidoData> jidoData,
            CurrentSettingValues setting,
            bool isJidoAll)
        {
            // Builds the table behind the item part, which SetTokubetuKatudoData later reads. It
            // has key columns, then, per period, the evaluation and text columns per item, the
            // activity column and the period name. Rows hold one child each, with cells filled
            // from the stored records.
            var dataTable = new DataTable();
            try
            {
                // 学期取得
                List<GakkiData> gakkiData;
                if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
                {
                    gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }

                // データテーブル作成
                dataTable.Columns.Add("NENDO", typeof(int));
                // An empty tokubetuKatudoTypeData list still yields the key columns plus one
                // activity and one period-name column per period.
                dataTable.Columns.Add("CLASS_CD", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));

                // カラム名作成
                // 内容を左から右に作成する
                var customTypeData = tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                // グリッドパネル表示テーブル
                foreach (var gakki in gakkiData.ToList())
                {
                    // 学期を左から右に作成する
                    var gakki_cd = gakki.GAKKI_CD.ToString();

                    // 評価作成する
                    foreach (var custom in customTypeData.ToList())
                    {
                        // 通知表内容区分を左から右に作成する
                        var custom_cd = custom.CUSTOM_TYPE_CD.ToString();

                        // Columns are grouped by period. For period 99 and items 1 and 2, the
                        // order is HYOKA_1_99, HYOKA_2_99, NAIYO_1_99, NAIYO_2_99, NAIYO_99_99,
                        // GAKKI_DISP_99, and then the same for the next period. Columns.Add throws
                        // DuplicateNameException if a name repeats, for example when two used
                        // items share a code; the catch below wraps that.
                        dataTable.Columns.Add("HYOKA_" + custom_cd + "_" + gakki_cd, typeof(string));
                    }

                    // 内容作成する
                    foreach (var custom in customTypeData.ToList())
                    {
                        // 通知表内容区分を左から右に作成する
                        var custom_cd = custom.CUSTOM_TYPE_CD.ToString();

                        dataTable.Columns.Add("NAIYO_" + custom_cd + "_" + gakki_cd, typeof(string));
                    }
                    // 活動様子
                    dataTable.Columns.Add("NAIYO_99_" + gakki_cd, typeof(string));
                    // Built from GAKKI_CD directly, which gives the same text as gakki_cd above.
                    dataTable.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
                }

                // グリッド表示用テーブルにデータを格納
                foreach (var jido in jidoData.ToList())
                {
                    // NENDO and CLASS_CD come from the current setting and are the same for every
                    // row. SYUSSEKI_BANGO and JIDO_SYUSSEKI_BANGO both receive the child's number.
                    var row = dataTable.NewRow();
                    row["NENDO"] = setting.Nendo;
                    row["CLASS_CD"] = setting.ClassCd;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (var gakki in gakkiData.ToList())
                    {
                        var gakki_cd = gakki.GAKKI_CD.ToString();

                        row["GAKKI_DISP_" + gakki_cd] = gakki.GAKKI_NAME;

                        // 評価作成する
                        foreach (var custom in customTypeData.ToList())
                        {
                            // 通知表内容区分を左から右に作成する
                            var custom_cd = custom.CUSTOM_TYPE_CD.ToString();
                            // Looks up the stored record for this period, child and item. When
                            // several match, the first one wins; when none matches, both cells
                            // stay DBNull.
                            var sido = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);
                            if (sido != null)
                            {
                                row["NAIYO_" + custom_cd + "_" + gakki_cd] = sido.NAIYO_CUSTOM;
                                // The stored evaluation is converted for display by
                                // GetDisplayHyokaMark. When saving, SetTokubetuKatudoData turns
                                // the cell text into a value with GetValueOfIndex.
                                row["HYOKA_" + custom_cd + "_" + gakki_cd] = GetDisplayHyokaMark(sido.HYOKA_CUSTOM);
                            }
                        }
                        // The activity text is stored under the fixed item code 99 and has no
                        // evaluation, so only the NAIYO_99_ cell is filled.
                        var sidoYouroku = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == 99);
                        if (sidoYouroku != null)
                        {
                            row["NAIYO_99_" + gakki_cd] = sidoYouroku.NAIYO_CUSTOM;
                        }
                    }
                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Failures, including duplicate column names, are logged and rethrown as an
                // ApplicationException, so the partially built table is not returned.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("特別活動の記録の項目データの取得に失敗しました。", ex);
            }
            return dataTable;
        }

        /// <summary>
        /// 特別活動の記録を登録する
        /// </summary>
        public ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, DataTable tokubetuKatudoGridDataTable, CurrentSettingValues setting)
        {
            // Saves only the period-99 cells. It deletes the class's existing period-99 rows,
            // prepares the insert, then inserts one record per child for each period-99 NAIYO_
            // column. Any failure, whether the delete, an insert or an exception, ends the save
            // with ExceedColumnWordCount. Success returns ProcessingSuccess.
            var result = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // 要録はその年度の学級コードの登録を、消してから登録する
                if (!dc.TOKUBETU_KATUDO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
                {
                    // When the delete reports failure, nothing is inserted and the method returns
                    // at once.
                    result = ResultEnumStatus.ExceedColumnWordCount;
                    return result;
                }

                // Prepared once before the loop; each record is then written through
                // ExecuteParametrerOfInsert.
                dc.TOKUBETU_KATUDO_DAT.SetPrepareOfInsert();

                // Each table row is one child, so a table with 30 children and two items produces
                // up to 30 × 3 inserts: two item texts plus the activity text.
                foreach (DataRow dr in tokubetuKatudoGridDataTable.Rows)
                {
                    // 画面の項目名カスタム数分だけ登録する
                    foreach (DataColumn dc1 in tokubetuKatudoGridDataTable.Columns)
                    {
                        // Only columns whose names contain NAIYO_ drive inserts. Each HYOKA_ value
                        // is read through its matching NAIYO_ column, so an item's evaluation is
                        // saved only together with its text column.
                        if (dc1.ColumnName.Contains("NAIYO_"))
                        {
                            // Splitting NAIYO_3_99 on underscores gives NAIYO, 3 and 99: item code
                            // 3 and period 99. NAIYO_99_99 gives item 99, the activity
                            // description. A name whose second or third part is not a number makes
                            // int.Parse throw, which the catch turns into the failure status.
                            var data = dc1.ColumnName.Split('_');
                            var custom_cd = int.Parse(data[1]);
                            var gakki_cd = int.Parse(data[2]);
                            var custom = data[1];

                            // 学期が要録(99)の場合のみデータを登録する
                            if (gakki_cd == 99)
                            {
                                // GAKUNEN_CD and CLASS_CD come from the current setting, not from
                                // the row, so every inserted record belongs to the setting's grade
                                // and class.
                                var tokubetuKatudoItem = new TOKUBETU_KATUDO_DAT();
                                tokubetuKatudoItem.GAKUNEN_CD = setting.GakunenCd;
                                tokubetuKatudoItem.CLASS_CD = setting.ClassCd;
                                tokubetuKatudoItem.GAKKI_CD = gakki_cd;
                                // JIDO_CD must hold a boxed int. DBNull or another type makes the
                                // cast throw, and the save ends in the catch.
                                tokubetuKatudoItem.JIDO_CD = (int)dr["JIDO_CD"];
                                tokubetuKatudoItem.TOKUBETU_KATUDO_TYPE_CD = custom_cd;
                                // DBNull becomes null; any other value is stored as its string
                                // form.
                                tokubetuKatudoItem.NAIYO = !object.Equals(dr["NAIYO_" + custom + "_99"],  DBNull.Value) ? dr["NAIYO_" + custom + "_99"].ToString() : null;

                                // 評価
                                if (custom != "99" && !object.Equals(dr["HYOKA_" + custom + "_99"], null))
                                {
                                    // For real items, the evaluation text of the same item and
                                    // period is converted with GetValueOfIndex and cast to byte?.
                                    // For the activity column, item 99, HYOKA stays unset.
                                    var HYOKA = dr["HYOKA_" + custom + "_99"].ToString();
                                    tokubetuKatudoItem.HYOKA = (byte?)GetValueOfIndex(HYOKA);
                                }

                                // A failed insert ends the save immediately with the failure
                                // status, and the remaining columns and children are not
                                // processed.
                                if (!dc.TOKUBETU_KATUDO_DAT.ExecuteParametrerOfInsert(tokubetuKatudoItem)) {
                                    result = ResultEnumStatus.ExceedColumnWordCount;
                                    return result;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported through the same status as the other failures
                // instead of being rethrown, unlike the table-building methods above.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                result = ResultEnumStatus.ExceedColumnWordCount;
                return result;
            }
            return result;
        }
    }
}
