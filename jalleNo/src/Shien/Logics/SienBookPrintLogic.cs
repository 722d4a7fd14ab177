/*
 * Builds the unit list for a print screen and describes the grid that shows it.
 * AddDataColumnBottom lays out a two-row grid: a header row of five captions, a detail row of five
 * cells, and ten hidden columns. GetTangenDataTable fills a DataTable whose column names match the
 * detail and hidden settings, so each table column binds to one grid setting. It keeps only the
 * units for the selected subject and grade, orders them by term and numbers them. It also unpacks
 * each unit's item string into up to three viewpoint codes and an item count.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Data;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace jalleNo.Shien.Logics
{
    /// <summary>
    /// Overrides two hooks of SienPrintLogicBase. The column names returned by the layout method
    /// must stay identical to those added to the DataTable, or a table column has no matching grid
    /// setting.
    /// </summary>
    public class SienBookPrintLogic : SienPrintLogicBase
    {

        #region OverrideMethod

        /// <summary>単元グリッドの列幅を定義して返却</summary>
        /// <returns></returns>
        public override List<AddGridColumnSetting> AddDataColumnBottom()
        {
            // Returns 20 settings in this order: 5 header captions at row 0, 5 detail cells at row
            // 1, then 10 hidden columns with no position.
            List<AddGridColumnSetting> settings = new List<AddGridColumnSetting>();

            #region ヘッダ部分

            // columnCount is the X and rowCount the Y in each OriginXY. Each setting reads the
            // counters before they are incremented, so the first header sits at {0,0} and the
            // fifth at {4,0}.
            int columnCount = 0;
            int rowCount = 0;

            // 1列目
            settings.Add(new AddGridColumnSetting { ColumnName = "HEAD_IS_CREATE", HeaderCaption = "生成", OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.IS_USE_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Top, HeaderTextHAlign = InfragisticsHAlign.Center, TextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            // Advance to the next grid column only after the previous setting has captured the
            // current value.
            columnCount++;

            // 2列目
            settings.Add(new AddGridColumnSetting { ColumnName = "HEAD_NO", HeaderCaption = "No", OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Top, HeaderTextHAlign = InfragisticsHAlign.Center, TextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            columnCount++;

            // 3列目
            settings.Add(new AddGridColumnSetting { ColumnName = "HEAD_GAKKI", HeaderCaption = "学期", OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Top, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            columnCount++;

            // 4列目
            settings.Add(new AddGridColumnSetting { ColumnName = "HEAD_TANGEN", HeaderCaption = "単元名", OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Top, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            columnCount++;

            // 5列目
            settings.Add(new AddGridColumnSetting { ColumnName = "HEAD_STATUS", HeaderCaption = "ステータス（プリント生成）", OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH2, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Top, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            #endregion

            #region 明細部分

            // Restarting at column 0 on row 1 puts each detail cell under its header. For example,
            // GAKKI lands at {2,1}, directly below HEAD_GAKKI at {2,0}.
            columnCount = 0;
            rowCount++;

            // 1列目
            settings.Add(new AddGridColumnSetting { ColumnName = "IS_CREATE", HeaderCaption = string.Empty, OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Left, HeaderTextHAlign = InfragisticsHAlign.Center, TextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL });

            // IS_CREATE above is the only detail column not marked IsReadOnly, so it is the one
            // cell in a row the user can change.
            columnCount++;

            // 2列目
            settings.Add(new AddGridColumnSetting { ColumnName = "NO", HeaderCaption = string.Empty, OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Left, HeaderTextHAlign = InfragisticsHAlign.Center, TextHAlign = InfragisticsHAlign.Center, HeaderBackColor = Color.LightCyan, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, IsReadOnly = true });

            columnCount++;

            // 3列目
            settings.Add(new AddGridColumnSetting { ColumnName = "GAKKI", HeaderCaption = string.Empty, OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Left, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, IsReadOnly = true });

            columnCount++;

            // 4列目
            settings.Add(new AddGridColumnSetting { ColumnName = "TANGEN_NAME", HeaderCaption = string.Empty, OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Left, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, IsReadOnly = true });

            columnCount++;

            // 5列目
            settings.Add(new AddGridColumnSetting { ColumnName = "STATUS", HeaderCaption = string.Empty, OriginXY = new int[] { columnCount, rowCount }, SpanXY = new int[] { 1, 1 }, PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH2, gridScaleData.NARROW_HEIGHT), LabelPosition = InfragisticsLabelPosition.Left, HeaderTextHAlign = InfragisticsHAlign.Center, HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL, IsReadOnly = true });

            #endregion

            #region 非表示用情報

            // 6列目以降は表外

            // 発行校コード
            settings.Add(new AddGridColumnSetting { ColumnName = "HAKKO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // 単元コード
            settings.Add(new AddGridColumnSetting { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // 教科コード
            settings.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // 順教科コード
            settings.Add(new AddGridColumnSetting { ColumnName = "JYUNKYO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // 観点1
            settings.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_1", HeaderCaption = string.Empty, InnerFlg = true });
            // 観点2
            settings.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_2", HeaderCaption = string.Empty, InnerFlg = true });
            // 観点3
            settings.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_3", HeaderCaption = string.Empty, InnerFlg = true });
            // 要素数
            settings.Add(new AddGridColumnSetting { ColumnName = "SYOMON_COUNT", HeaderCaption = string.Empty, InnerFlg = true });
            // 学年コード
            settings.Add(new AddGridColumnSetting { ColumnName = "GAKUNEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // 学期コード
            settings.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });

            #endregion

            // The hidden InnerFlg entries carry codes that the grid keeps per row but does not lay
            // out.
            return settings;
        }

        /// <summary>単元情報よりDataTable作成</summary>
        /// <param name="tangenData"></param>
        /// <param name="settings"></param>
        /// <param name="jidoData"></param>
        /// <param name="tokutenData"></param>
        /// <param name="tokutenSyosetumonData"></param>
        /// <param name="tangenSyosetumonList"></param>
        /// <returns></returns>
        public override DataTable GetTangenDataTable(List<TangenData> tangenData, CurrentSettingValues settings, List<JidoData> jidoData, List<TOKUTEN_DAT> tokutenData, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData, List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonList)
        {
            // グリッドデータ用 DataTable
            var tangenDataTable = new DataTable();

            // カラム定義
            tangenDataTable.Columns.Add("IS_CREATE", typeof(bool));             // 印刷対象フラグ
            // NO is typed int, but it is filled with a string. DataRow converts the value to the
            // column type when it is assigned.
            tangenDataTable.Columns.Add("NO", typeof(int));                     // 単元の通し番号
            tangenDataTable.Columns.Add("GAKKI", typeof(string));               // 学期(表示用)
            tangenDataTable.Columns.Add("TANGEN_NAME", typeof(string));         // 単元名(表示用)
            tangenDataTable.Columns.Add("STATUS", typeof(string));              // 採点ステータス

            // From here on, the columns match the hidden InnerFlg settings and are not laid out in
            // the grid.
            tangenDataTable.Columns.Add("HAKKO_CD", typeof(int));               // 発行校コード
            tangenDataTable.Columns.Add("TANGEN_CD", typeof(string));           // 単元コード
            tangenDataTable.Columns.Add("KYOKA_CD", typeof(string));            // 教科コード
            tangenDataTable.Columns.Add("JYUNKYO_CD", typeof(string));          // 順教科コード
            tangenDataTable.Columns.Add("KANTEN_CD_1", typeof(string));         // 観点1
            tangenDataTable.Columns.Add("KANTEN_CD_2", typeof(string));         // 観点2
            tangenDataTable.Columns.Add("KANTEN_CD_3", typeof(string));         // 観点3
            // Holds the total number of entries in the unit's item string, including entries that
            // repeat a viewpoint.
            tangenDataTable.Columns.Add("SYOMON_COUNT", typeof(string));        // 要素数

            // The grade and term codes are kept next to their display values so later logic can
            // use the codes without parsing the term name.
            tangenDataTable.Columns.Add("GAKUNEN_CD", typeof(string));          // 学年コード
            tangenDataTable.Columns.Add("GAKKI_CD", typeof(string));            // 学期コード

            // 一旦学期順にして、且つ選択条件教科/学年に合う単元を抽出
            var orderedList = tangenData.FindAll(q => q.KYOKA_CD == settings.KyokaCd && q.GAKUNEN_CD == settings.GakunenCd).OrderBy(q => q.GAKKI_CD);

            // 表示用No
            int number = 1;

            // The ordered query is deferred and runs once, here.
            foreach (var tangen in orderedList)
            {
                // 行作成
                var row = tangenDataTable.NewRow();

                // First throws when gakuki holds no entry for this unit's term code, so every term
                // used by the units must be present there.
                var gakki = gakuki.First(q => q.GAKKI_CD == tangen.GAKKI_CD);

                // Every row starts unselected, so nothing prints until the user ticks IS_CREATE.
                row["IS_CREATE"] = false;
                // Numbers follow the filtered, sorted order. Three matching units get 1, 2 and 3,
                // whatever their position in tangenData.
                row["NO"] = number.ToString();
                row["GAKKI"] = gakki.GAKKI_NAME;
                row["GAKUNEN_CD"] = tangen.GAKUNEN_CD;
                row["GAKKI_CD"] = tangen.GAKKI_CD;
                row["TANGEN_NAME"] = tangen.TANGEN_NAME;
                // The status text is computed per unit from the student, score and per-item score
                // lists, together with the current selection.
                row["STATUS"] = GetSaitenStatus(settings, jidoData, tokutenData, tokutenSyosetumonData, tangen);

                row["HAKKO_CD"] = tangen.HAKKO_CD;
                row["TANGEN_CD"] = tangen.TANGEN_CD;
                row["KYOKA_CD"] = tangen.KYOKA_CD;
                row["JYUNKYO_CD"] = tangen.JYUNKYO_CD;

                #region 非表示列観点設定

                // 当該単元に紐付く要素情報を取得
                var itemData = tangenSyosetumonList.FirstOrDefault(x => x.TANGEN_CD == tangen.TANGEN_CD);

                // Only the first item entry with this unit code is used. With no entry, the
                // viewpoint and count columns stay DBNull.
                if (itemData != null)
                {
                    // The item string is split on commas. Each entry's viewpoint is the text
                    // before its first colon: "A:1,A:2,B:3" gives A, A and B.
                    var syomonDataArray = itemData.SYOSETUMON_DATA.Split(',');
                    int index = 1;
                    // backKanten starts empty, so the first non-empty viewpoint always fills
                    // KANTEN_CD_1.
                    string backKanten = string.Empty;

                    // Repeats are skipped only when they are adjacent. "A:1,A:2,B:3" fills
                    // KANTEN_CD_1=A and KANTEN_CD_2=B, while "A:1,B:2,A:3" fills A, B and A into
                    // columns 1 to 3.
                    foreach (var kanten in syomonDataArray.Select(x => x.Split(':')[0]))
                    {
                        // 観点が被っていなかったら次観点として追加
                        if (!backKanten.Equals(kanten))
                        {
                            // Only KANTEN_CD_1 to KANTEN_CD_3 exist in the table, so the item
                            // string may change viewpoint at most three times. A fourth change
                            // names a column the row does not have, and the indexer throws.
                            string KantenColumnName = string.Format("KANTEN_CD_{0}", index);

                            row[KantenColumnName] = kanten;

                            backKanten = kanten;

                            // index moves on only when a new viewpoint is written, so the columns
                            // fill without gaps from 1 upward.
                            index++;
                        }
                    }

                    // Counts every entry, not just distinct viewpoints. "A:1,A:2,B:3" stores 3
                    // here but fills only two viewpoint columns.
                    row["SYOMON_COUNT"] = syomonDataArray.Count();
                }

                #endregion

                // The counter advances only after a row is built, keeping NO consecutive.
                number++;

                // 行をデータに追加
                tangenDataTable.Rows.Add(row);
            }

            // Rows appear in the same term-sorted order they were numbered in.
            return tangenDataTable;
        }

        #endregion

    }
}
