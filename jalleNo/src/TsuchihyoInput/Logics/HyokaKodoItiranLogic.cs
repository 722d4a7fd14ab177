/*
 * Builds the column layout and the backing data table for a grid that shows one A/B/C mark per
 * student for each enabled observation item, along with per-student and per-item counts of those
 * marks, and writes the marks back to KODO_DAT. SetScaleOfGrid fills gridScaleData with sizes for
 * normal or large font mode. The AddDataColumn methods read those sizes and place each column by
 * an OriginXY (column, row) position and a SpanXY size. Every item-driven method keeps only items
 * with IS_USE == 1, sorted by ORDERNO, so item order matches across the layout, the data table and
 * the count list. CreateKodoForGridData fills the table, GetTotalCountEachOfKanten and
 * UpdataDataTableOfJido derive counts from its HYOKA_ columns, and SetHyokaData replaces the
 * stored records for the current class and term.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using jalleNo.Common.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 行動の記録グリッドの各カラムの設定情報を作成クラス
    /// </summary>
    public class HyokaKodoItiranLogic : BaseLogic, IHyokaKodoItiranLogic
    {
        #region ■メンバ変数

        /// <summary>
        /// 「行動の記録」の入力種別
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        #endregion


        /// <summary>
        /// 各列の表示倍率を設定する
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Each call replaces the previous GridScaleData, so every size below is set from
            // scratch. The layout methods read these values when they build column settings, so a
            // font mode change takes effect only for column settings built after this call. Widths
            // and heights grow by about half in large font mode: number 30 to 45, name 120 to 180,
            // term 45 to 68, row height 24 to 36.
            gridScaleData = new GridScaleData();

            // DUMMY_WIDTH and NARROW_HEIGHT do not depend on the font mode. The 1-pixel width
            // serves as a minimal label width for HEAD_KOMOKU and as a base for other label
            // widths, for example DUMMY_WIDTH * 6 = 6 for the A-count header in
            // AddDataColumnLeftB.
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;
            // DEFAULT_WIDTH and DEFAULT_HEIGHT size each item column and each one-row cell.
            // Multiples of DEFAULT_HEIGHT make the tall rotated headers: 24 * 7 = 168 in normal
            // mode, or 36 * 7 = 252 in large font mode.
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 36 : 24;
            gridScaleData.NARROW_HEIGHT = 21;
            // Font sizes are 9 for captions, numbers and names and 11 for the mark cells in normal
            // mode. In large font mode they rise to 14 and 16, so the marks stay two points larger
            // than the surrounding text.
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16 : 11;
        }


        /// <summary>
        /// 評価項目のグリッド列の生成処理[行動の観察一覧用]
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumn(List<UserCustomKomokuData> kodoTypeData)
        {
            // Each pair holds a column name and a header caption. Only the caption at index 1 of
            // the chosen pair is used, as the header of the JIDO_NAME column.
            string[][] captionList = new string[][]{
                    new string[]{ "JIDO_NAME", "名　前" },
                    new string[]{ "GAKKI_NAME", "学　期" } };

            // pageType starts as ITIRAN, which picks the name caption. Any other value of the
            // protected field picks the term caption instead.
            string[] target = (pageType == PAGE_INPUT_TYPE.ITIRAN) ? captionList[0] : captionList[1];

            List<AddGridColumnSetting> listColumns = new List<AddGridColumnSetting>();

            // cntKomoku is the current layout column. Entries added before it is incremented share
            // column 0.
            int cntKomoku = 0;

            //注意
            //表のコードで、現在行、現在列を管理して、ラベル位置、セルサイズ等が決定している。
            //たて方向のボタン列名の設定は格納処理側ですべて同じものを指定しているので、
            //仮に、列名で差し替えを行う場合は、たて方向部分は格納処理で順番を守った作りになっていないとずれるので注意が必要。

            //項目
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KOMOKU",
                HeaderCaption = "項目",
                OriginXY = new int[] { cntKomoku, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            //出欠番号
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO"
                , HeaderCaption = "番号"
                , OriginXY = new int[] { cntKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , TextHAlign = InfragisticsHAlign.Center
                , IsReadOnly = true
                , BackColor = Color.LightYellow
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                , CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // The number sits at (0,1) and the name moves to (1,1). HEAD_KOMOKU at (0,0) spans two
            // columns, so it covers both cells beneath it.
            cntKomoku += 1;

            //児童生徒名
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = target[1],
                OriginXY = new int[] { cntKomoku, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            //次回から内部データを使用するデータ
            string[] templateIgnoreColumns = {
                "JIDO_NAME"
                , "SYUSSEKI_BANGO"
            };

            //テンプレートのデータソースの作成
            Type jidoDataType = typeof(JidoData);
            // Reflection returns the public properties of JidoData. Each one, apart from the two
            // names above, becomes an inner entry with InnerFlg set and no position or caption, so
            // the column list carries every student field.
            var jidoPropertyNames = jidoDataType.GetProperties();

            foreach (var propertyName in jidoPropertyNames)
            {
                //次回から内部データを使用する列は通常の列としては追加しない
                if (templateIgnoreColumns.Contains(propertyName.Name))
                {
                    // Skipping these names avoids a second entry with the same column name,
                    // because JIDO_NAME and SYUSSEKI_BANGO were already added above with a layout
                    // position and size.
                    continue;
                }

                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = propertyName.Name
                    , HeaderCaption = string.Empty
                    , InnerFlg = true
                });
            }

            // The list holds the three positioned entries first, then one inner entry for each
            // remaining JidoData property, in the order reflection returned them.
            return listColumns;
        }


        /// <summary>
        /// 評価項目のグリッド列の生成処理(左)[行動の観察一覧用]
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeftB(List<UserCustomKomokuData> kodoTypeData)
        {
            //初期化
            List<AddGridColumnSetting> listColumns = new List<AddGridColumnSetting>();

            // The count cell spans the number and name columns together, less one pixel. That
            // gives 30 + 120 - 1 = 149 in normal mode and 45 + 180 - 1 = 224 in large font mode.
            int colWidth = gridScaleData.SYUSSEKIBANGO_WIDTH + gridScaleData.JIDO_NAME_WIDTH - 1;
            // All three entries sit in layout column 1, stacked in rows 0, 1 and 2 for A, B and C.
            int cntKomoku = 1;

            //注意
            //表のコードで、現在行、現在列を管理して、ラベル位置、セルサイズ等が決定している。
            //たて方向のボタン列名の設定は格納処理側ですべて同じものを指定しているので、
            //仮に、列名で差し替えを行う場合は、たて方向部分は格納処理で順番を守った作りになっていないとずれるので注意が必要。

            //Aの個数
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_A_COUNT_",
                HeaderCaption = "Aの個数",
                OriginXY = new int[] { cntKomoku, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(colWidth, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            //Bの個数
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_B_COUNT_",
                HeaderCaption = "Bの個数",
                OriginXY = new int[] { cntKomoku, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH + gridScaleData.SYUSSEKIBANGO_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            //Cの個数
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_C_COUNT_",
                HeaderCaption = "Cの個数",
                OriginXY = new int[] { cntKomoku, 2 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            cntKomoku += 1;

            // The entries come in A, B, C order at rows 0, 1 and 2. These match the row indexes
            // AddDataColumnRightB uses for each item's count labels, so the row captions line up
            // with the numbers shown beside them.
            return listColumns;
        }


        /// <summary>
        /// 記録データ情報のグリッド列の生成処理[行動の観察一覧]
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> kodoTypeData, bool isIchiran = false)
        {
            List<AddGridColumnSetting> listColumns = new List<AddGridColumnSetting>();
            // maxKomoku is the next free layout column. It advances once per item and once per
            // count column, so the totals land directly after the last item column.
            int maxKomoku = 0;

            //（列位置に注意 - 情報欄末尾で項目数を元に列位置合わせする処理を追加しているため、追加位置を合わせること）

            //項目の表示順序
            var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // Each enabled item adds two entries in the same layout column: a rotated header over
            // rows 0 and 1, and a one-row mark cell in row 2. The two are tied by the shared code
            // suffix, for example HEAD_HYOKA_7 and HYOKA_7 for code 7.
            foreach (var kodoType in listKomokuShort.ToList())
            {
                //◆◆◆行◆◆◆◆◆◆◆◆◆◆◆
                //項目のID
                string cdKomoku = kodoType.CUSTOM_TYPE_CD.ToString("0");

                // The header text is the item name cut by TrimText(11) with a leading space. The
                // label is seven rows tall and turned -90 degrees so the name runs vertically.
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_HYOKA_" + cdKomoku
                    //多い場合は下で強制切り落とし（縦表示になっているので）
                    , HeaderCaption = " " + kodoType.CUSTOM_TYPE_NAME.TrimText(11) ?? string.Empty
                    , OriginXY = new int[] { maxKomoku, 0 }
                    , SpanXY = new int[] { 1, 2 }
                    , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7)
                    , LabelPosition = InfragisticsLabelPosition.Default
                    , TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees
                    , HeaderTextVAlign = InfragisticsVAlign.Top
                    , HeaderTextHAlign = InfragisticsHAlign.Center
                    , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                //◆◆◆行◆◆◆◆◆◆◆◆◆◆◆
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HYOKA_" + cdKomoku
                    , HeaderCaption = string.Empty
                    , OriginXY = new int[] { maxKomoku, 2 }
                    , SpanXY = new int[] { 1, 1 }
                    , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                    , LabelPosition = InfragisticsLabelPosition.Left
                    , TextHAlign = InfragisticsHAlign.Center
                    , TextVAlign = InfragisticsVAlign.Middle
                    , BackColor = (isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White
                    , IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                    , CellFontName = @"ＭＳ ゴシック"
                    , CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // Worked layout for three items: the items occupy columns 0 to 2, and
                // HEAD_TOTAL_ABC starts at column 3 spanning four columns. The A, B and C count
                // columns follow at columns 4, 5 and 6.
                maxKomoku += 1;
            }

            //◆◆◆項目数◆◆◆◆◆◆◆
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_ABC"
                , HeaderCaption = "総ABC数"
                , OriginXY = new int[] { maxKomoku, 0 }
                , SpanXY = new int[] { 4, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Default
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // The count columns start one column past the HEAD_TOTAL_ABC origin, and their headers
            // sit in row 1 beneath it.
            maxKomoku += 1;

            // Each count column follows the item pattern, with a rotated header at row 1 and a
            // read-only light cyan cell at row 2. The cell names TOTAL_JIDO_COUNT_A, _B and _C are
            // the columns that CreateKodoForGridData and UpdataDataTableOfJido fill.
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_JIDO_COUNT_A"
                , HeaderCaption = "Aの個数"
                , OriginXY = new int[] { maxKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6)
                , LabelPosition = InfragisticsLabelPosition.Default
                , TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees
                , HeaderTextVAlign = InfragisticsVAlign.Top
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_A"
                , HeaderCaption = string.Empty
                , OriginXY = new int[] { maxKomoku, 2 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Left
                , TextHAlign = InfragisticsHAlign.Center
                , TextVAlign = InfragisticsVAlign.Middle
                , BackColor = Color.LightCyan
                , IsReadOnly = true
            });

            // Each count column takes the next layout column, so A, B and C stand side by side.
            maxKomoku += 1;

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_JIDO_COUNT_B"
                , HeaderCaption = "Bの個数"
                , OriginXY = new int[] { maxKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6)
                , LabelPosition = InfragisticsLabelPosition.Default
                , TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees
                , HeaderTextVAlign = InfragisticsVAlign.Top
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_B"
                , HeaderCaption = string.Empty
                , OriginXY = new int[] { maxKomoku, 2 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Left
                , TextHAlign = InfragisticsHAlign.Center
                , TextVAlign = InfragisticsVAlign.Middle
                , BackColor = Color.LightCyan
                , IsReadOnly = true
            });
            maxKomoku += 1;

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTAL_JIDO_COUNT_C"
                , HeaderCaption = "Cの個数"
                , OriginXY = new int[] { maxKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6)
                , LabelPosition = InfragisticsLabelPosition.Default
                , TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees
                , HeaderTextVAlign = InfragisticsVAlign.Top
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_C"
                , HeaderCaption = string.Empty
                , OriginXY = new int[] { maxKomoku, 2 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Left
                , TextHAlign = InfragisticsHAlign.Center
                , TextVAlign = InfragisticsVAlign.Middle
                , BackColor = Color.LightCyan
                , IsReadOnly = true
            });

            //テンプレートのデータソースの作成（次回から内部データを使用するデータを入れておく）-------------

            //出欠番号
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //児童生徒複合番号（校時で使わない）
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //児童生徒名
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //児童生徒コード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //クラスコード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //学期コード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //学期名
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            // The inner entries after the count columns carry the number, name, student, class and
            // term fields and have no layout position. JIDO_CD and CLASS_CD are the values
            // SetHyokaData later reads from each data row.
            return listColumns;
        }


        /// <summary>
        /// 記録データ情報のグリッド列の生成処理(右)[行動の観察一覧]
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<UserCustomKomokuData> kodoTypeData, DataTable kodoDataTable)
        {
            //初期化
            List<AddGridColumnSetting> listColumns = new List<AddGridColumnSetting>();

            //各総A数、総B数、総C数の取得
            List<int[]> grandTotalEachJidoFU = GetTotalCountEachOfKanten(kodoDataTable);
            // cntCol is the layout column and sakuinCnt is the index into the count list. numX is
            // both the row (0 = A, 1 = B, 2 = C) and the index into that item's count array, and
            // it is reset for each item.
            int cntCol = 0, sakuinCnt = 0, numX = 0;

            //項目の表示順序
            var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // grandTotalEachJidoFU holds one [A, B, C] array per HYOKA_ column, in the table's
            // column order. Indexing it by sakuinCnt assumes those columns follow the same
            // IS_USE/ORDERNO order as here, as CreateKodoForGridData builds them. If the list has
            // fewer arrays than there are items, it throws ArgumentOutOfRangeException.
            foreach (var kodoType in listKomokuShort.ToList())
            {
                numX = 0;

                //◆◆◆行◆◆◆◆◆◆◆◆◆◆◆
                //項目のID
                string cdKomoku = kodoType.CUSTOM_TYPE_CD.ToString("0");

                //Aの個数表示用
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_A_" + cdKomoku
                    , HeaderCaption = grandTotalEachJidoFU[sakuinCnt][numX].ToString()
                    , OriginXY = new int[] { cntCol, numX }
                    , SpanXY = new int[] { 1, 1 }
                    , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                    , LabelPosition = InfragisticsLabelPosition.Default
                    , HeaderTextVAlign = InfragisticsVAlign.Middle
                    , HeaderTextHAlign = InfragisticsHAlign.Center
                    , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    , HeaderBackColor = Color.LightCyan
                });
                // Because numX is used as both array index and row, the A, B and C counts line up
                // with the Aの個数, Bの個数 and Cの個数 rows from AddDataColumnLeftB.
                numX += 1;

                //Bの個数表示用
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_B_" + cdKomoku
                    , HeaderCaption = grandTotalEachJidoFU[sakuinCnt][numX].ToString()
                    , OriginXY = new int[] { cntCol, numX }
                    , SpanXY = new int[] { 1, 1 }
                    , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                    , LabelPosition = InfragisticsLabelPosition.Default
                    , HeaderTextVAlign = InfragisticsVAlign.Middle
                    , HeaderTextHAlign = InfragisticsHAlign.Center
                    , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    , HeaderBackColor = Color.LightCyan
                });
                numX += 1;

                //Cの個数表示用
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_C_" + cdKomoku
                    , HeaderCaption = grandTotalEachJidoFU[sakuinCnt][numX].ToString()
                    , OriginXY = new int[] { cntCol, numX }
                    , SpanXY = new int[] { 1, 1 }
                    , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                    , LabelPosition = InfragisticsLabelPosition.Default
                    , HeaderTextVAlign = InfragisticsVAlign.Middle
                    , HeaderTextHAlign = InfragisticsHAlign.Center
                    , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    , HeaderBackColor = Color.LightCyan
                });
                // The layout column and the count index advance together, which keeps each item
                // paired with its own totals.
                cntCol += 1;
                sakuinCnt += 1;
            }

            //ここに、クラス別合計表示用が入ります。
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "BRANK"
                , HeaderCaption = string.Empty
                , OriginXY = new int[] { cntCol, 0 }
                , SpanXY = new int[] { 3, 3 }
                , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 3, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Default
                , HeaderTextVAlign = InfragisticsVAlign.Top
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                , HeaderBackColor = Color.Gray
            });

            // The list ends with a caption-less gray entry at (item count, 0) spanning three
            // columns and three rows.
            return listColumns;
        }


        /// <summary>
        /// 取込（文字）用　評価項目のグリッド列の生成処理
        /// </summary>
        public virtual List<AddGridColumnSetting> AddDataColumnExcel(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting)
        {
            string[][] captionList = new string[][]{
                    new string[]{ "JIDO_NAME", "名　前" },
                    new string[]{ "GAKKI_NAME", "学　期" }};

            // The caption choice matches AddDataColumn: the name caption when pageType is ITIRAN,
            // and the term caption otherwise.
            string[] target = (pageType == PAGE_INPUT_TYPE.ITIRAN) ? captionList[0] : captionList[1];
            List<AddGridColumnSetting> listColumns = new List<AddGridColumnSetting>();
            // Unlike AddDataColumn, the number and name each get a header entry in row 1 and a
            // separate cell entry in row 2. Header and data therefore occupy distinct rows, and
            // item marks also sit in row 2.
            int cntKomoku = 0;

            //注意
            //表のコードで、現在行、現在列を管理して、ラベル位置、セルサイズ等が決定している。
            //たて方向のボタン列名の設定は格納処理側ですべて同じものを指定しているので、
            //仮に、列名で差し替えを行う場合は、たて方向部分は格納処理で順番を守った作りになっていないとずれるので注意が必要。

            //項目
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KOMOKU",
                HeaderCaption = "項目",
                OriginXY = new int[] { cntKomoku, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            //出欠番号(ヘッダ部)
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO"
                , HeaderCaption = "番号"
                , OriginXY = new int[] { cntKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Default
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            //出欠番号
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO"
                , HeaderCaption = "番号"
                , OriginXY = new int[] { cntKomoku, 2 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Left
                , TextHAlign = InfragisticsHAlign.Center
                , IsReadOnly = true
                , BackColor = Color.LightYellow
                , CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // The number pair sits in column 0, and the name pair takes column 1 next.
            cntKomoku += 1;

            //児童生徒名（ヘッダ部）
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_JIDO_NAME"
                , HeaderCaption = target[1]
                , OriginXY = new int[] { cntKomoku, 1 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Default
                , HeaderTextHAlign = InfragisticsHAlign.Center
                , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            //児童生徒名（児童生徒名の行）
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME"
                , OriginXY = new int[] { cntKomoku, 2 }
                , SpanXY = new int[] { 1, 1 }
                , PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                , LabelPosition = InfragisticsLabelPosition.Left
                , IsReadOnly = true
                , BackColor = Color.LightYellow
                , CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // Items start at column 2, after the number and name. With three items they take
            // columns 2, 3 and 4, each with a rotated header over rows 0 and 1 and a mark cell in
            // row 2.
            cntKomoku += 1;

            //項目の表示順序
            var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            //評価項目表示
            foreach (var kodoType in listKomokuShort.ToList())
            {
                //項目のID
                string cdKomoku = kodoType.CUSTOM_TYPE_CD.ToString("0");
                //◆◆◆行◆◆◆◆◆◆◆◆◆◆◆
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_HYOKA_" + cdKomoku
                    , HeaderCaption = " " + kodoType.CUSTOM_TYPE_NAME.TrimText(11) ?? string.Empty
                    , OriginXY = new int[] { cntKomoku, 0 }
                    , SpanXY = new int[] { 1, 2 }
                    , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7)
                    , LabelPosition = InfragisticsLabelPosition.Default
                    , TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees
                    , HeaderTextVAlign = InfragisticsVAlign.Top
                    , HeaderTextHAlign = InfragisticsHAlign.Center
                    , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                //◆◆◆行◆◆◆◆◆◆◆◆◆◆◆
                listColumns.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HYOKA_" + cdKomoku
                    , HeaderCaption = string.Empty
                    , OriginXY = new int[] { cntKomoku, 2 }
                    , SpanXY = new int[] { 1, 1 }
                    , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                    , LabelPosition = InfragisticsLabelPosition.Left
                    , TextHAlign = InfragisticsHAlign.Center
                    , TextVAlign = InfragisticsVAlign.Middle
                    , BackColor = (isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White
                    , IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                    , CellFontName = @"ＭＳ ゴシック"
                    , CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // There are no count columns after the items in this layout. The next free column
                // is simply one past the last item.
                cntKomoku += 1;
            }

            //児童生徒複合番号（校時で使わない）
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //児童生徒コード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //クラスコード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //学期コード
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            //学期名
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            // The per-student count fields appear here only as inner entries with no position. In
            // AddDataColumnRight they have their own header and cell.
            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_A"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_B"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            listColumns.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOTAL_JIDO_COUNT_C"
                , HeaderCaption = string.Empty
                , InnerFlg = true
            });

            // The list returns the positioned header and cell entries first, then the inner
            // entries for identifiers and counts.
            return listColumns;
        }


        #region 行動の記録設定情報の読込、作成

        /// <summary>
        /// 行動の記録グリッドに設定する情報を作成する[行動の観察一覧用]
        /// </summary>
        public DataTable CreateKodoForGridData(
                List<KODO_DAT> cacheData
                , List<UserCustomKomokuData> kodoTypeData
                , List<JidoData> jidoData
                , CurrentSettingValues setting
            )
        {
            // The table starts empty. Any failure while building it is logged and rethrown as
            // ApplicationException wrapping the original, so callers get either the full table or
            // an exception.
            var ret = new DataTable();

            try
            {
                // 行動の観察データ取得　※当学期
                var listKodoData = cacheData.Where(q => q.GAKKI_CD == setting.GakkiCd).ToList();

                // The fixed columns come first. JIDO_CD, CLASS_CD and the three totals are typed
                // int, which matches the (int) casts SetHyokaData applies to JIDO_CD and CLASS_CD.
                ret.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));

                //評価のカラムを追加
                var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                // One string-typed HYOKA_<code> column is added per enabled item, in ORDERNO
                // order, and GetTotalCountEachOfKanten's result follows this column order. Two
                // items sharing a CUSTOM_TYPE_CD would make Columns.Add throw
                // DuplicateNameException, which the catch below rethrows.
                foreach (var kodoType in listKomokuShort.ToList())
                {
                    string cdKomoku = kodoType.CUSTOM_TYPE_CD.ToString();
                    ret.Columns.Add("HYOKA_" + cdKomoku, typeof(string));
                }

                //行動記録情報の評価をグリッドに設定
                foreach (var jido in jidoData.ToList())
                {
                    // The counters restart for each student, so the totals are per row.
                    int totalJidoA = 0;
                    int totalJidoB = 0;
                    int totalJidoC = 0;

                    var rowNew = ret.NewRow();

                    rowNew["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    rowNew["CLASS_CD"] = jido.CLASS_CD;
                    rowNew["JIDO_CD"] = jido.JIDO_CD;
                    rowNew["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (var kodoType in listKomokuShort.ToList())
                    {
                        int cdKomoku = kodoType.CUSTOM_TYPE_CD;

                        // The cached records are narrowed only by term, so the match relies on
                        // JIDO_CD and item code. FirstOrDefault takes the first record for this
                        // student and item. When none exists, the HYOKA_ cell stays DBNull and
                        // nothing is counted.
                        var existsKodo = listKodoData.Where(q => q.JIDO_CD == jido.JIDO_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();
                        if (existsKodo != null)
                        {
                            var hyokaMark = GetDisplayHyokaMark(existsKodo.HYOKA);

                            rowNew["HYOKA_" + cdKomoku.ToString()] = hyokaMark;

                            // Only a mark equal to A, B or C after GetDisplayHyokaMark is counted.
                            // Any other value is still written to the cell but adds to no total.
                            // For example, marks A, B and A on three items give totals 2, 1 and 0.
                            switch (hyokaMark)
                            {
                                case "A":
                                    totalJidoA += 1;
                                    break;
                                case "B":
                                    totalJidoB += 1;
                                    break;
                                case "C":
                                    totalJidoC += 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    rowNew["TOTAL_JIDO_COUNT_A"] = totalJidoA;
                    rowNew["TOTAL_JIDO_COUNT_B"] = totalJidoB;
                    rowNew["TOTAL_JIDO_COUNT_C"] = totalJidoC;

                    // Rows follow jidoData order, and each student gets one row even with no
                    // records at all. In that case the totals are 0, 0 and 0.
                    ret.Rows.Add(rowNew);

                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", ex);
            }

            return ret;
        }

        /// <summary>
        /// 行動の記録グリッドに設定する情報を作成する[行動の観察一覧用]
        /// </summary>
        public DataTable CreateKodoForGridData(
                TsuchihyoDataContext dc
                , List<UserCustomKomokuData> kodoTypeData
                , List<JidoData> jidoData
                , CurrentSettingValues setting
            )
        {
            // This overload works like the cache-based one, except the records come from
            // dc.KODO_DAT for the current class and term, not from a list filtered only by term.
            var ret = new DataTable();

            try
            {
                // 行動の観察データ取得　※当学期
                var listKodoData = dc.KODO_DAT.FindLlstByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd);

                ret.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                ret.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));

                //評価のカラムを追加
                var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                // Columns are built the same way as in the cache-based overload, so both produce
                // the same column order for the count and layout methods.
                foreach (var kodoType in listKomokuShort.ToList())
                {
                    string cdKomoku = kodoType.CUSTOM_TYPE_CD.ToString();
                    ret.Columns.Add("HYOKA_" + cdKomoku, typeof(string));
                }

                //行動記録情報の評価をグリッドに設定
                foreach (var jido in jidoData.ToList())
                {
                    int totalJidoA = 0;
                    int totalJidoB = 0;
                    int totalJidoC = 0;
                    var rowNew = ret.NewRow();

                    rowNew["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    rowNew["CLASS_CD"] = jido.CLASS_CD;
                    rowNew["JIDO_CD"] = jido.JIDO_CD;
                    rowNew["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (var kodoType in listKomokuShort.ToList())
                    {
                        int cdKomoku = kodoType.CUSTOM_TYPE_CD;

                        // The lookup rule is the same: the first record matching student and item
                        // wins, and no match leaves the cell empty and uncounted.
                        var existsKodo = listKodoData.Where(q => q.JIDO_CD == jido.JIDO_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();
                        if (existsKodo != null)
                        {
                            var hyokaMark = GetDisplayHyokaMark(existsKodo.HYOKA);
                            rowNew["HYOKA_" + cdKomoku.ToString()] = hyokaMark;

                            switch (hyokaMark)
                            {
                                case "A":
                                    totalJidoA += 1;
                                    break;
                                case "B":
                                    totalJidoB += 1;
                                    break;
                                case "C":
                                    totalJidoC += 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    rowNew["TOTAL_JIDO_COUNT_A"] = totalJidoA;
                    rowNew["TOTAL_JIDO_COUNT_B"] = totalJidoB;
                    rowNew["TOTAL_JIDO_COUNT_C"] = totalJidoC;

                    // Each completed row, with its three totals, is added in jidoData order.
                    ret.Rows.Add(rowNew);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", ex);
            }

            return ret;
        }

        /// <summary>
        /// 表示データデータテーブルの各児童の評価表示用に各総A数、総B数、総C数を取得する
        /// </summary>
        /// <param name="kodoDataTable"></param>
        /// <returns></returns>
        public List<int[]> GetTotalCountEachOfKanten(DataTable kodoDataTable)
        {
            // Counts run down each column, not across a row. The result has one [A, B, C] array
            // per column whose name contains HYOKA_, in the table's column order.
            List<int[]> listCount = new List<int[]>();

            try
            {
                //各児童データの情報を1行取得し、A、B、Cの個数を数えていく
                foreach (DataColumn col in kodoDataTable.Columns)
                {
                    // The counters reset for each column. Columns without HYOKA_ in their name add
                    // nothing to the list, so its length equals the number of HYOKA_ columns.
                    int totalA = 0, totalB = 0, totalC = 0;

                    //「HYOKA_」の列の値なら抜き出していく
                    if (col.ColumnName.Contains("HYOKA_"))
                    {
                        //項目列で回す
                        foreach (DataRow rowKodoData in kodoDataTable.Rows)
                        {
                            //値取得
                            string recordValue = rowKodoData[col.ColumnName].ToString();

                            // Both letters and digit codes are accepted: A or 3 counts as A, B or
                            // 2 as B, and C or 1 as C. A DBNull cell becomes an empty string
                            // through ToString and falls into default. For example, a column
                            // holding A, 3, C and an empty cell gives [2, 0, 1].
                            switch (recordValue)
                            {
                                case "A":
                                case "3":
                                    totalA += 1;
                                    break;
                                case "B":
                                case "2":
                                    totalB += 1;
                                    break;
                                case "C":
                                case "1":
                                    totalC += 1;
                                    break;
                                default:
                                    break;
                            }
                        }

                        listCount.Add(new int[] { totalA, totalB, totalC });
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown as ApplicationException with the original
                // exception as inner.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("行動の記録データの取得処理に失敗しました。", ex);
            }

            return listCount;
        }

        /// <summary>
        /// 表示データデータテーブルの各児童の評価数表示用の列をデータとともに設定する
        /// </summary>
        public DataTable UpdataDataTableOfJido(
                DataTable kodoDataTable
                , List<UserCustomKomokuData> kodoTypeData
            )
        {
            //項目の表示順序
            var listKomokuShort = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            //各児童データの情報を1行取得し、A、B、Cの個数を数えていく
            foreach (DataRow dataRow in kodoDataTable.Rows)
            {
                //A、B、Cの個数を初期化
                int totalA = 0, totalB = 0, totalC = 0;

                //項目列で回す
                foreach (var kodoType in listKomokuShort.ToList())
                {
                    int cdKomoku = kodoType.CUSTOM_TYPE_CD;

                    // The HYOKA_<code> column of each enabled item must exist in the table, or the
                    // DataRow indexer throws ArgumentException. This method has no catch, so that
                    // exception reaches the caller.
                    string hyokaData = dataRow["HYOKA_" + cdKomoku.ToString()].ToString();

                    // Only the letters are counted here. GetTotalCountEachOfKanten also accepts 3,
                    // 2 and 1, so a row holding digit codes gets zero totals from this method.
                    switch (hyokaData)
                    {
                        case "A":
                            totalA++;
                            break;
                        case "B":
                            totalB++;
                            break;
                        case "C":
                            totalC++;
                            break;
                        default:
                            break;
                    }
                }

                // The totals overwrite whatever the row held before. This needs
                // TOTAL_JIDO_COUNT_A, _B and _C columns that accept int values, as
                // CreateKodoForGridData creates them.
                dataRow["TOTAL_JIDO_COUNT_A"] = totalA;
                dataRow["TOTAL_JIDO_COUNT_B"] = totalB;
                dataRow["TOTAL_JIDO_COUNT_C"] = totalC;
            }

            // The table is changed in place, and the same instance the caller passed in is
            // returned.
            return kodoDataTable;
        }


        /// <summary>
        /// 行動の記録情報を設定処理
        /// </summary>
        public bool SetHyokaData(
                TsuchihyoDataContext dc
                , DataTable jidoHyokaDataTable
                , CurrentSettingValues setting
            )
        {
            // The method returns true only when the delete and every insert succeed. A false
            // delete, a false insert or an exception makes it return false.
            bool ret = true;

            try
            {
                // 一旦削除
                if (!dc.KODO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                {
                    // Returning here means this call inserted nothing for the current class and
                    // term.
                    return false;
                }

                // SetPrepareOfInsert is called once before the loops, and
                // ExecuteParametrerOfInsert once per record, so all inserts share that
                // preparation.
                dc.KODO_DAT.SetPrepareOfInsert();

                foreach (DataRow row in jidoHyokaDataTable.Rows)
                {
                    // One KODO_DAT is inserted per student row for each HYOKA_ column. For
                    // example, 30 students with 5 items give 150 inserts.
                    foreach (DataColumn col in jidoHyokaDataTable.Columns)
                    {
                        //「HYOKA_」の列の値なら抜き出していく
                        if (col.ColumnName.Contains("HYOKA_"))
                        {
                            //項目idを切り出す
                            var data = col.ColumnName.Split('_');
                            // A column named HYOKA_12 splits into HYOKA and 12, so data[1] is 12.
                            // A column whose second part is not an integer makes int.Parse throw,
                            // and the catch turns that into a false result.
                            var cdKomoku = int.Parse(data[1]);
                            var cdKomokuChar = data[1];

                            //値取得
                            var kodoDat = new KODO_DAT();

                            // Grade and term come from setting, while class and student come from
                            // the row. The row's CLASS_CD and JIDO_CD must hold int values for
                            // these casts to succeed.
                            kodoDat.GAKUNEN_CD = setting.GakunenCd;
                            kodoDat.CLASS_CD = (int)row["CLASS_CD"];
                            kodoDat.GAKKI_CD = setting.GakkiCd;
                            kodoDat.JIDO_CD = (int)row["JIDO_CD"];
                            kodoDat.KODO_TYPE_CD = cdKomoku;

                            //空白データは更新しない
                            if (!Object.Equals(row["HYOKA_" + cdKomokuChar], null))
                            {
                                var record = row["HYOKA_" + cdKomokuChar].ToString();
                                // The cell text is converted by GetValueOfIndex and cast to byte?
                                // before it is stored as HYOKA.
                                kodoDat.HYOKA = (byte?)GetValueOfIndex(record);
                            }

                            // A failed insert returns at once. Records inserted before it stay,
                            // and no further ones are attempted.
                            if (!dc.KODO_DAT.ExecuteParametrerOfInsert(kodoDat))
                            {
                                return false;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns false after a failure partway
                // through, with the old records already deleted.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // The warning is logged with message and stack trace, and the false result tells
                // the caller the save did not complete.
                ret = false;
            }

            return ret;
        }

        #endregion

    }
}
