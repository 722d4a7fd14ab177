/*
 * Builds an attendance grid for one class and writes it back. SetScaleOfGrid fixes sizes and
 * fonts, AddDataColumnLeftTuki lays out the columns, GetJidoSidoTuutiData turns stored
 * SYUKKETU_DAT rows into JidoSidoTuutiData, CreateSyukketuForGridData fills one DataTable row per
 * child, and SetSyukketuData replaces the stored rows from that table. Layout, table and save
 * share one naming scheme: the item code, "_", setting.GakkiCd and "_" plus a two-digit month or
 * term code, along with item code plus "_NAME" or "_GAKKI_GOKEI". Rows with TUKI_CD 99 hold term
 * totals and remark text. In GAKKI_TYPE.NENKAN mode, per-term figures are summed and shown
 * read-only, and only remarks are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using jalleNo.Common.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// [ロジック層] 児童の出欠の確認 画面用処理クラス
    /// </summary>
    public class HyokaSyukketuItiranLogic : BaseLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaSyukketuItiranLogic
    {

        /// <summary>
        /// 基準となるグリッドのスケールを取得する
        /// </summary>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // --- 氏名項目の幅 ---
            gridScaleData = new GridScaleData();
            // A new GridScaleData is created on every call, so sizes from an earlier font mode
            // never carry over. AddDataColumnLeftTuki reads these fields, so this method runs
            // first if the font-mode sizes are to apply.
            gridScaleData.DUMMY_WIDTH = 1;

            // Large-font mode scales most sizes by about one and a half. For example, the number
            // column goes from 30 to 45 and the name column from 120 to 180.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;

            // 35 × 1.5 would be 52.5, and the large-font width is the whole number 52. Many item,
            // term and total columns use twice this width.
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // NARROW_HEIGHT stays at 21 in both font modes. DUMMY_HEIGHT, which the HEAD_DUMMY
            // label uses, is not set here.
            gridScaleData.NARROW_HEIGHT = 21;

            // Name, number and caption fonts share one size (9 or 14). Score cells get a larger
            // one (11 or 16).
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16.0f : 11.0f;
            // Replaces the field's initial 12-point font, so the remark-column width later
            // measured with defaultFont follows the caption size of the current font mode.
            this.defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_CAPTION, FontStyle.Regular);
        }

        /// <summary>
        /// 出欠項目リストを取得します
        /// </summary>
        /// <returns>出欠項目リスト</returns>
        public List<SyukketuKomokuDataList> GetSyukketuKomokuDataListBase()
        {
            // Fixed master list of the eleven attendance items. Its order sets the grid's row
            // order (rows 2 to 12) and the order of per-item DataTable columns. TEISI_KIBIKI_DAYS
            // and KESSEKI_DAYS are combined values that other methods derive or filter out.
            SyukketuKomokuDataList[] items = 
            {
                new SyukketuKomokuDataList { KOMOKU_CD = "JYUGYO_DAYS", KOMOKU_NAME = "授業日数" },
                new SyukketuKomokuDataList { KOMOKU_CD = "TEISI_KIBIKI_DAYS", KOMOKU_NAME = "出停・忌引" },
                new SyukketuKomokuDataList { KOMOKU_CD = "TEISI_DAYS", KOMOKU_NAME = "出席停止" },
                new SyukketuKomokuDataList { KOMOKU_CD = "KIBIKI_DAYS", KOMOKU_NAME = "忌引日数" },
                new SyukketuKomokuDataList { KOMOKU_CD = "YO_SYUSSEKI_DAYS", KOMOKU_NAME = "要出席数" },
                new SyukketuKomokuDataList { KOMOKU_CD = "KESSEKI_DAYS", KOMOKU_NAME = "欠席日数" },
                new SyukketuKomokuDataList { KOMOKU_CD = "KESSEKI_BYOKI_DAYS", KOMOKU_NAME = "欠席・病気" },
                new SyukketuKomokuDataList { KOMOKU_CD = "KESSEKI_KEGA_DAYS", KOMOKU_NAME = "欠席・事故" },
                new SyukketuKomokuDataList { KOMOKU_CD = "SYUSSEKI_DAYS", KOMOKU_NAME = "出席日数" },
                new SyukketuKomokuDataList { KOMOKU_CD = "TIKOKU_DAYS", KOMOKU_NAME = "遅刻" },
                new SyukketuKomokuDataList { KOMOKU_CD = "SOTAI_DAYS", KOMOKU_NAME = "早退" }
            };

            // A new list is built on each call, so callers may filter or change it without
            // affecting later calls.
            return items.ToList();
        }

        /// <summary>
        /// 出欠項目をイテレート処理するリストを取得する
        /// </summary>
        /// <returns>出欠項目リスト情報</returns>
        public List<SyukketuKomokuDataList> GetSyukketuKomokuDataList()
        {
            // Drops the two combined items. This leaves the nine items that are stored directly on
            // SYUKKETU_DAT.
            List<string> escapeList = new List<string>();
            escapeList.Add("TEISI_KIBIKI_DAYS");
            escapeList.Add("KESSEKI_DAYS");

            // Returns the same nine items that GetKomokuDataListWithNenkan returns outside NENKAN
            // mode.
            return this.GetSyukketuKomokuDataListBase().Where(q => !escapeList.Contains(q.KOMOKU_CD)).ToList();
        }

        /// <summary>
        /// 児童の出欠の確認用グリッドの固定ヘッダに必要な項目を固定ヘッダのカラムリストにセットする
        /// </summary>
        /// <param name="gakkiData">学期データ情報</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <param name="komokuDiffHeight">項目の高さ差</param>
        /// <returns>再設定したカラム設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftTuki(List<GakkiData> gakkiData, CurrentSettingValues setting, out int komokuDiffHeight)
        {
            // Each entry places one cell or label on a grid of cells. OriginXY is {column, row}
            // and SpanXY is {columns, rows}. Row 0 holds the top headers, row 1 the captions, and
            // rows 2 to 12 the eleven items.
            List<AddGridColumnSetting> colSettings = new List<AddGridColumnSetting>();

            // --- 固定ヘッダは1行目 ---
            bool isNenkan = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN;
            // originColumn moves right one step for each block that is added: number, name, item
            // captions, each month or term, the total, then remarks.
            int originColumn = 0;
            // komokuDiffHeight counts how many merge settings are on (0, 1 or 2). The caller gets
            // it through the out parameter.
            komokuDiffHeight = 0;

            // Items in this list get InnerFlg = true on every row built below. That is the same
            // flag given to the non-displayed key columns at the end. The list matches what
            // GetKomokuDataListWithNenkan leaves out in NENKAN mode.
            List<string> innerFlgKomokuList = new List<string>();
            // When MergeKibiki is YES, the separate stop and bereavement rows are flagged and the
            // combined TEISI_KIBIKI_DAYS row stays unflagged. When it is NO, the reverse holds.
            if (setting.MergeKibiki == BOOL_YES_NO.YES) {
                innerFlgKomokuList.Add("TEISI_DAYS");
                innerFlgKomokuList.Add("KIBIKI_DAYS");
                komokuDiffHeight++;
            }
            else {
                innerFlgKomokuList.Add("TEISI_KIBIKI_DAYS");
            }

            // Same rule for absences. MergeKesseki YES flags the illness and injury rows and keeps
            // KESSEKI_DAYS. NO flags KESSEKI_DAYS instead.
            if (setting.MergeKesseki == BOOL_YES_NO.YES) {
                innerFlgKomokuList.Add("KESSEKI_BYOKI_DAYS");
                innerFlgKomokuList.Add("KESSEKI_KEGA_DAYS");
                komokuDiffHeight++;
            }
            else {
                innerFlgKomokuList.Add("KESSEKI_DAYS");
            }

            // --- 学期のデータ ---
            GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);

            // --- 月のリストを作成（固定ヘッダLEFT用） ---
            List<TukiData> tukiList = this._GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);

            // --- 縦ヘッダが必要とする処理リスト ---
            List<SyukketuKomokuDataList> headerKomokuList = this.GetSyukketuKomokuDataListBase();

            // ------------------------------------------------------
            // 出欠グリッドの水平ヘッダの作成
            // ------------------------------------------------------
            string setWriteGakki = $"{setting.GakkiCd:0}";

            // --- 縦ヘッダの高さ ---
            int gridHeight = headerKomokuList.Count;
            // The HEAD_GAKKI caption spans this many columns. For example, a term of 4 months
            // gives 8. tukiList comes from the gakkiData entry whose GAKKI_CD equals
            // setting.GakkiCd. If there is no such entry, gakki is null and building tukiList
            // throws, because this method has no try block.
            int spanHeiht = tukiList.Count + 4;           // 学期＋４行分

            // --------------------------------------------------------
            // スケールを取得
            // --------------------------------------------------------
            Size scale = base.GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);

            // ------------------------------------------------------
            // 水平ヘッダのカラムを作成（この下の行にバインドはしない）
            // ------------------------------------------------------
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_DUMMY",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originColumn, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
            });

            //----------------------------------------------------
            // 番号用のカラムを追加
            //----------------------------------------------------
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { originColumn, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,    
            });

            // The number cell starts at row 2 and spans all eleven item rows. Each child therefore
            // shows one tall number cell beside its stack of item rows.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originColumn, 2 },
                SpanXY = new int[] { 1, gridHeight },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });
            // The number's caption and cell share column 0. The name block goes in column 1.
            originColumn++;

            //----------------------------------------------------
            // 名前用のカラムを追加
            //----------------------------------------------------
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new int[] { originColumn, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
            });

            // Like the number cell, the name spans all item rows and is read-only.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originColumn, 2 },
                SpanXY = new int[] { 1, gridHeight },
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });
            // Column 2 holds the item captions. The month or term columns start at column 3.
            originColumn++;

            //----------------------------------------------------
            // 項目名用のカラム追加
            //----------------------------------------------------
            int rowColumn;
            // The term name goes on row 0 above the caption column and the period columns. It has
            // no IsReadOnly setting because it is a header label only.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = gakki.GAKKI_NAME.ToString(),
                OriginXY = new int[] { originColumn, 0 },
                SpanXY = new int[] { spanHeiht, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
            });

            // Caption over the item-name column. It reads "学期別" in NENKAN mode and "出欠" otherwise.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_KIKAN",
                HeaderCaption = isNenkan ? "学期別" : "出欠",
                OriginXY = new int[] { originColumn, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH*2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
            });

            // rowColumn is raised before each add, so the first item lands on row 2, just below
            // the captions on row 1.
            rowColumn = 1;
            // One read-only caption cell per item. Its name is the item code plus "_NAME", which
            // matches the string column that CreateSyukketuForGridData fills with KOMOKU_NAME.
            foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
            {
                rowColumn++;
                colSettings.Add(new AddGridColumnSetting {
                    InnerFlg = innerFlgKomokuList.Contains(headerKomoku.KOMOKU_CD),
                    ColumnName = headerKomoku.KOMOKU_CD + "_NAME",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { originColumn, rowColumn },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH*2, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.LightCyan,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,   
                });
            }

            // ------------------------------------------------------
            // 月別
            // ------------------------------------------------------
            if (!isNenkan)
            {
                // Term mode gets one editable column per month of the term. For a term from April
                // to July, that is columns 3 to 6.
                foreach (TukiData tuki in tukiList.ToList())
                {
                    // rowColumn is reset for each new column, so each month's header sits on row 1
                    // and its items on rows 2 to 12.
                    rowColumn = 1;
                    originColumn++;
                    // Header names use the two-digit month, for example "HEAD_KIKAN_04" for April.
                    colSettings.Add(new AddGridColumnSetting {
                        ColumnName = "HEAD_KIKAN_" + tuki.TUKI_CD.ToString("00"),
                        HeaderCaption = tuki.TUKI_NAME,
                        OriginXY = new int[] { originColumn, rowColumn },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightYellow,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
                    });

                    foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                    {
                        // YO_SYUSSEKI_DAYS and SYUSSEKI_DAYS are shown gray and cannot be edited.
                        // All other monthly items can be edited unless isDataLock is set.
                        bool isReadOnly = headerKomoku.KOMOKU_CD == "YO_SYUSSEKI_DAYS" || headerKomoku.KOMOKU_CD == "SYUSSEKI_DAYS";

                        rowColumn++;
                        // The column name must match the DataTable column and the name that
                        // SetSyukketuData reads back. For GakkiCd 1 and month 4, the tardiness
                        // cell is "TIKOKU_DAYS_1_04".
                        colSettings.Add(new AddGridColumnSetting {
                            InnerFlg = innerFlgKomokuList.Contains(headerKomoku.KOMOKU_CD),
                            ColumnName = headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + tuki.TUKI_CD.ToString("00"),
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { originColumn, rowColumn },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Top,
                            TextHAlign = InfragisticsHAlign.Right,
                            BackColor = isDataLock ? Constants.DATALOCK_COLOR : isReadOnly ? Color.LightGray : Color.White,
                            IsReadOnly = isDataLock ? true : isReadOnly,
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                        });
                    }
                }
            }
            // ------------------------------------------------------
            // 学年
            // ------------------------------------------------------
            else
            {
                // Any GakkiseiCd other than GAKKI_TYPE_3 is treated as GAKKI_TYPE_2 when choosing
                // which terms get a column.
                GAKKISEI_TYPE kubun = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? GAKKISEI_TYPE.GAKKI_TYPE_3 : GAKKISEI_TYPE.GAKKI_TYPE_2;
                // The term columns come from GetGakkiDataByGakkisei, not from gakkiData. The
                // number of term columns therefore follows the term-system setting.
                List<GakkiData> useGakkiData = this.GetGakkiDataByGakkisei(kubun, false);
                foreach (GakkiData gakkiTop in useGakkiData.ToList())
                {
                    rowColumn = 1;
                    originColumn++;
                    // One double-width header per term, named with the two-digit term code, for
                    // example "HEAD_KIKAN_01".
                    colSettings.Add(new AddGridColumnSetting {
                        ColumnName = "HEAD_KIKAN_" + gakkiTop.GAKKI_CD.ToString("00"),
                        HeaderCaption = gakkiTop.GAKKI_NAME,
                        OriginXY = new int[] { originColumn, rowColumn },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightYellow,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
                    });

                    // Every term cell in NENKAN mode is gray and read-only, whatever isDataLock
                    // is. These values are sums built by GetJidoSidoTuutiData and are not saved.
                    foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                    {
                        rowColumn++;
                        // The name still carries setting.GakkiCd, the NENKAN code, as its middle
                        // part, followed by the term code. CreateSyukketuForGridData builds the
                        // same names.
                        colSettings.Add(new AddGridColumnSetting {
                            InnerFlg = innerFlgKomokuList.Contains(headerKomoku.KOMOKU_CD),
                            ColumnName = headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + gakkiTop.GAKKI_CD.ToString("00"),
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { originColumn, rowColumn },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Top,
                            TextHAlign = InfragisticsHAlign.Right,
                            BackColor = Color.LightGray,
                            IsReadOnly = true,
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                        });
                    }
                }
            }

            // ------------------------------------------------------
            // 学期合計もしくは年間ヘッダの追加
            // ------------------------------------------------------
            rowColumn = 1;
            // The total column comes right after the last month or term column.
            originColumn++;
            // The total header is captioned "年間" in NENKAN mode and "学期合計" otherwise. Its cells
            // are filled from the TUKI_CD 99 row.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_GAKKI_GOKEI",
                HeaderCaption = isNenkan ? "年間" : "学期合計",
                OriginXY = new int[] { originColumn, rowColumn },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.Cyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
            });

            // Total cells are read-only in both modes, but in term mode SetSyukketuData still
            // writes their values into the TUKI_CD 99 row.
            foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
            {
                rowColumn++;
                // Named item code plus "_GAKKI_GOKEI", for example "TIKOKU_DAYS_GAKKI_GOKEI".
                colSettings.Add(new AddGridColumnSetting {
                    InnerFlg = innerFlgKomokuList.Contains(headerKomoku.KOMOKU_CD),
                    ColumnName = headerKomoku.KOMOKU_CD + "_GAKKI_GOKEI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { originColumn, rowColumn },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
            }

            // ------------------------------------------------------
            // 備考
            //------------------------------------------------------
            originColumn++;
            // The remark column's width is scale.Width, taken from the base measurement of
            // defaultLineRows and defaultCols in defaultFont.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "HEAD_NAIYO",
                HeaderCaption = "備考内容",
                OriginXY = new int[] { originColumn, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(scale.Width, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.Cyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,   
            });

            // The remark cell spans all item rows, wraps multi-line text trimmed by character, and
            // switches the IME on. It stays editable in NENKAN mode unless isDataLock is set,
            // because remarks are the only thing saved there.
            colSettings.Add(new AddGridColumnSetting {
                ColumnName = "NAIYO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originColumn, 2 },
                SpanXY = new int[] { 1, gridHeight },
                PreferredCellSizeWH = new Size(scale.Width, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                CellMultiLine = InfragisticsDefaultableBoolean.True,
                CellTrimText = InfragisticsTextTrimming.Character,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Top,
                BackColor = isDataLock ? Constants.DATALOCK_COLOR : Color.White,
                IsReadOnly = isDataLock ? true : false,
                CellFontName = "ＭＳ ゴシック",
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                ImeMode = ImeMode.On, 
            });

            // ------------------------------------------------------
            // 出欠グリッドの非表示ヘッダの作成
            // ------------------------------------------------------
            colSettings.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // These key columns carry InnerFlg and no layout. Their values come from the
            // DataTable, and SetSyukketuData reads CLASS_CD and JIDO_CD back from it.
            colSettings.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            colSettings.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            colSettings.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });

            // The list order is the order in which the cells were added: fixed columns, item
            // captions, periods, total, remark, then the keys.
            return colSettings;
        }

        /// <summary>
        /// [CacheData使用版]
        /// 児童の出欠の確認データ（児童の出欠の確認テーブル）をリストで取得する
        /// </summary>
        /// <param name="cacheData">DBキャッシュ</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>児童の出欠の確認情報のリスト</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting)
        {
            // The same list is filled in both modes. In term mode it holds one entry per stored
            // row. In NENKAN mode it holds one sum per class, term and child, then one year total
            // per class and child.
            List<JidoSidoTuutiData> retLists = new List<JidoSidoTuutiData>();
            // Any failure is logged and rethrown as ApplicationException with the original as its
            // inner exception.
            try
            {
                // NENKAN mode is decided only by setting.GakkiCd. setting.GakkiseiCd is read
                // further down to pick which terms go into the year total.
                bool isNenkan = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN;
                // Works on a copy of cacheData. The method never filters by class; the caller's
                // cache decides the scope.
                List<SYUKKETU_DAT> oldjBikou = cacheData.ToList();

                // Term mode returns every cached row, of any term or month including 99, as a
                // one-to-one copy. CreateSyukketuForGridData later picks the rows for the current
                // term.
                if (!isNenkan)
                {
                    // --- 検索処理 ---
                    foreach (SYUKKETU_DAT gyo in oldjBikou.ToList())
                    {
                        // Only the nine stored items are copied. TEISI_KIBIKI_DAYS and
                        // KESSEKI_DAYS are not set in this branch.
                        JidoSidoTuutiData jido = new JidoSidoTuutiData();
                        jido.CLASS_CD = gyo.CLASS_CD;
                        jido.JIDO_CD = gyo.JIDO_CD;
                        jido.TUKI_CD = gyo.TUKI_CD;
                        jido.GAKKI_CD = gyo.GAKKI_CD;

                        // Nullable counts are copied as they are, so an item that was never
                        // entered stays null instead of becoming 0.
                        jido.JYUGYO_DAYS = gyo.JYUGYO_DAYS;
                        jido.TEISI_DAYS = gyo.TEISI_DAYS;
                        jido.KIBIKI_DAYS = gyo.KIBIKI_DAYS;
                        jido.YO_SYUSSEKI_DAYS = gyo.YO_SYUSSEKI_DAYS;
                        jido.KESSEKI_KEGA_DAYS = gyo.KESSEKI_KEGA_DAYS;
                        jido.KESSEKI_BYOKI_DAYS = gyo.KESSEKI_BYOKI_DAYS;
                        jido.SYUSSEKI_DAYS = gyo.SYUSSEKI_DAYS;
                        jido.TIKOKU_DAYS = gyo.TIKOKU_DAYS;
                        jido.SOTAI_DAYS = gyo.SOTAI_DAYS;

                        // Remark text and IS_USE are copied as well, so the TUKI_CD 99 row of each
                        // term brings its remark into the grid.
                        jido.NAIYO = gyo.NAIYO;
                        jido.IS_USE = gyo.IS_USE;
                        retLists.Add(jido);
                    }
                }
                else
                {
                    // --- 該当するデータを月ごとに集計する ---
                    var sumSyukketuById = from syukketu in oldjBikou.ToList()
                                          where !syukketu.TUKI_CD.Equals(99)
                                          group syukketu by new { syukketu.CLASS_CD, syukketu.GAKKI_CD, syukketu.JIDO_CD } into gp
                                          select new
                                          {
                                              // Monthly rows (TUKI_CD other than 99) are grouped
                                              // per class, term and child. Each item gets two
                                              // values: the sum with null taken as 0, and the
                                              // number of non-null months. For example, 3, null
                                              // and 2 give sum 5 and count 2. TUKI_CD is set to 0
                                              // for every group.
                                              CLASS_CD = gp.Key.CLASS_CD,
                                              GAKKI_CD = gp.Key.GAKKI_CD,
                                              JIDO_CD = gp.Key.JIDO_CD,
                                              TUKI_CD = 0,
                                              JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS ?? 0),
                                              TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS ?? 0),
                                              KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS ?? 0),
                                              YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS ?? 0),
                                              KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS ?? 0),
                                              KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS ?? 0),
                                              SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS ?? 0),
                                              TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS ?? 0),
                                              SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS ?? 0),

                                              JYUGYO_DAYS_COUNT = gp.Sum(p => (p.JYUGYO_DAYS.HasValue ? 1 : 0)),
                                              TEISI_DAYS_COUNT = gp.Sum(p => (p.TEISI_DAYS.HasValue ? 1 : 0)),
                                              KIBIKI_DAYS_COUNT = gp.Sum(p => (p.KIBIKI_DAYS.HasValue ? 1 : 0)),
                                              YO_SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                              KESSEKI_KEGA_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0)),
                                              KESSEKI_BYOKI_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0)),
                                              SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                              TIKOKU_DAYS_COUNT = gp.Sum(p => (p.TIKOKU_DAYS.HasValue ? 1 : 0)),
                                              SOTAI_DAYS_COUNT = gp.Sum(p => (p.SOTAI_DAYS.HasValue ? 1 : 0)),
                                          };
                    // One JidoSidoTuutiData per term and child. CreateSyukketuForGridData matches
                    // these by GAKKI_CD and JIDO_CD alone.
                    foreach (var gyo in sumSyukketuById.ToList())
                    {
                        JidoSidoTuutiData jido = new JidoSidoTuutiData();
                        jido.CLASS_CD = gyo.CLASS_CD;
                        jido.JIDO_CD = gyo.JIDO_CD;
                        jido.TUKI_CD = gyo.TUKI_CD;
                        jido.GAKKI_CD = gyo.GAKKI_CD;

                        // --- 該当する月のデータが1つ以上の場合のみ、合計を返す。合計が0の場合はnullを返す ---
                        jido.JYUGYO_DAYS = (gyo.JYUGYO_DAYS_COUNT > 0 ? gyo.JYUGYO_DAYS : (int?)null);
                        // The count check tells "never entered" from a real zero. A sum of 0 over
                        // entered months stays 0, while an item with no entered month becomes
                        // null.
                        jido.TEISI_DAYS = (gyo.TEISI_DAYS_COUNT > 0 ? gyo.TEISI_DAYS : (int?)null);
                        jido.KIBIKI_DAYS = (gyo.KIBIKI_DAYS_COUNT > 0 ? gyo.KIBIKI_DAYS : (int?)null);
                        jido.YO_SYUSSEKI_DAYS = (gyo.YO_SYUSSEKI_DAYS_COUNT > 0 ? gyo.YO_SYUSSEKI_DAYS : (int?)null);
                        jido.KESSEKI_KEGA_DAYS = (gyo.KESSEKI_KEGA_DAYS_COUNT > 0 ? gyo.KESSEKI_KEGA_DAYS : (int?)null);
                        jido.KESSEKI_BYOKI_DAYS = (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0 ? gyo.KESSEKI_BYOKI_DAYS : (int?)null);
                        jido.SYUSSEKI_DAYS = (gyo.SYUSSEKI_DAYS_COUNT > 0 ? gyo.SYUSSEKI_DAYS : (int?)null);
                        jido.TIKOKU_DAYS = (gyo.TIKOKU_DAYS_COUNT > 0 ? gyo.TIKOKU_DAYS : (int?)null);
                        jido.SOTAI_DAYS = (gyo.SOTAI_DAYS_COUNT > 0 ? gyo.SOTAI_DAYS : (int?)null);

                        // The combined stop and bereavement figure is set only if at least one of
                        // the two was entered. A missing part counts as 0. For example, stops 2
                        // with no bereavement data gives 2. If neither was entered, the field is
                        // left unset.
                        if ((gyo.TEISI_DAYS_COUNT > 0) || (gyo.KIBIKI_DAYS_COUNT > 0))
                        {
                            // Both parts are plain sums or 0 here, so the addition below always
                            // has values.
                            int? TeisiDays = (gyo.TEISI_DAYS_COUNT > 0 ? gyo.TEISI_DAYS : 0);
                            int? KibikiDays = (gyo.KIBIKI_DAYS_COUNT > 0 ? gyo.KIBIKI_DAYS : 0);

                            jido.TEISI_KIBIKI_DAYS = (TeisiDays == null || KibikiDays == null) ? (int?)null : (TeisiDays + KibikiDays);
                        }
                        // Same rule for the combined absence figure: illness plus injury, with a
                        // missing part counted as 0, set only when one of them has data.
                        if ((gyo.KESSEKI_KEGA_DAYS_COUNT > 0) || (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0))
                        {
                            int? KessekiKegaDays = (gyo.KESSEKI_KEGA_DAYS_COUNT > 0 ? gyo.KESSEKI_KEGA_DAYS : 0);
                            int? KessekiByokiDays = (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0 ? gyo.KESSEKI_BYOKI_DAYS : 0);

                            jido.KESSEKI_DAYS = (KessekiKegaDays == null || KessekiByokiDays == null) ? (int?)null : (KessekiKegaDays + KessekiByokiDays);
                        }
                        // The per-term sums are added before the year total, so the returned list
                        // holds those rows first.
                        retLists.Add(jido);
                    }

                    // --- 該当するデータを月ごとに集計する ---
                    int tiksekiFlg = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? 1 : 4;
                    // A three-term system sums terms 1, 2 and 3 into the year total. Any other
                    // GakkiseiCd sums terms 4 and 5.
                    List<int> useGakki = new List<int>();
                    // tiksekiFlg is 1 exactly when GakkiseiCd is GAKKI_TYPE_3, so this test
                    // repeats that choice.
                    if (tiksekiFlg == 1)
                    {
                        useGakki.Add(1);
                        useGakki.Add(2);
                        useGakki.Add(3);
                    }
                    else
                    {
                        useGakki.Add(4);
                        useGakki.Add(5);
                    }

                    // This second grouping is per class and child only, across the chosen terms.
                    // Each group yields one year row with the literal GAKKI_CD 9 and TUKI_CD 99.
                    // The same sum and count pairs are used.
                    var sumQuery2 = from syukketu in oldjBikou.ToList()
                                    where (useGakki.Contains(syukketu.GAKKI_CD) && !syukketu.TUKI_CD.Equals(99))
                                    group syukketu by new { syukketu.CLASS_CD, syukketu.JIDO_CD } into gp
                                    select new
                                    {
                                        // A monthly row whose GAKKI_CD is not in useGakki adds
                                        // nothing here, though it still counts in the per-term
                                        // sums above.
                                        CLASS_CD = gp.Key.CLASS_CD,
                                        GAKKI_CD = 9,
                                        JIDO_CD = gp.Key.JIDO_CD,
                                        TUKI_CD = 99,
                                        JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS ?? 0),
                                        TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS ?? 0),
                                        KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS ?? 0),
                                        YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS ?? 0),
                                        KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS ?? 0),
                                        KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS ?? 0),
                                        SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS ?? 0),
                                        TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS ?? 0),
                                        SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS ?? 0),

                                        JYUGYO_DAYS_COUNT = gp.Sum(p => (p.JYUGYO_DAYS.HasValue ? 1 : 0)),
                                        TEISI_DAYS_COUNT = gp.Sum(p => (p.TEISI_DAYS.HasValue ? 1 : 0)),
                                        KIBIKI_DAYS_COUNT = gp.Sum(p => (p.KIBIKI_DAYS.HasValue ? 1 : 0)),
                                        YO_SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                        KESSEKI_KEGA_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0)),
                                        KESSEKI_BYOKI_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0)),
                                        SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                        TIKOKU_DAYS_COUNT = gp.Sum(p => (p.TIKOKU_DAYS.HasValue ? 1 : 0)),
                                        SOTAI_DAYS_COUNT = gp.Sum(p => (p.SOTAI_DAYS.HasValue ? 1 : 0)),
                                    };

                    // If no monthly data exists for the chosen terms, the stored yearly month-99
                    // rows are returned with all counts set to null, so only their remarks
                    // remain.
                    if (sumQuery2.Count() > 0)
                    {
                        // The query is enumerated again here. The count check above only decided
                        // which branch runs.
                        foreach (var result in sumQuery2.ToList())
                        {
                            JidoSidoTuutiData jido = new JidoSidoTuutiData();
                            jido.CLASS_CD = result.CLASS_CD;
                            jido.JIDO_CD = result.JIDO_CD;
                            jido.TUKI_CD = result.TUKI_CD;
                            jido.GAKKI_CD = result.GAKKI_CD;

                            // The year total applies the same rule as the per-term sums: an item
                            // with no entered month becomes null, and entered zeros stay 0.
                            jido.JYUGYO_DAYS = (result.JYUGYO_DAYS_COUNT > 0 ? result.JYUGYO_DAYS : (int?)null);
                            jido.TEISI_DAYS = (result.TEISI_DAYS_COUNT > 0 ? result.TEISI_DAYS : (int?)null);
                            jido.KIBIKI_DAYS = (result.KIBIKI_DAYS_COUNT > 0 ? result.KIBIKI_DAYS : (int?)null);
                            jido.YO_SYUSSEKI_DAYS = (result.YO_SYUSSEKI_DAYS_COUNT > 0 ? result.YO_SYUSSEKI_DAYS : (int?)null);
                            jido.KESSEKI_KEGA_DAYS = (result.KESSEKI_KEGA_DAYS_COUNT > 0 ? result.KESSEKI_KEGA_DAYS : (int?)null);
                            jido.KESSEKI_BYOKI_DAYS = (result.KESSEKI_BYOKI_DAYS_COUNT > 0 ? result.KESSEKI_BYOKI_DAYS : (int?)null);
                            jido.SYUSSEKI_DAYS = (result.SYUSSEKI_DAYS_COUNT > 0 ? result.SYUSSEKI_DAYS : (int?)null);
                            jido.TIKOKU_DAYS = (result.TIKOKU_DAYS_COUNT > 0 ? result.TIKOKU_DAYS : (int?)null);
                            jido.SOTAI_DAYS = (result.SOTAI_DAYS_COUNT > 0 ? result.SOTAI_DAYS : (int?)null);

                            // Combined figures for the year follow the same rule as per term: set
                            // only when one part has data, and a missing part counts as 0.
                            if ((result.TEISI_DAYS_COUNT > 0) || (result.KIBIKI_DAYS_COUNT > 0))
                            {
                                int? TeisiDays = (result.TEISI_DAYS_COUNT > 0 ? result.TEISI_DAYS : 0);
                                int? KibikiDays = (result.KIBIKI_DAYS_COUNT > 0 ? result.KIBIKI_DAYS : 0);

                                jido.TEISI_KIBIKI_DAYS = (TeisiDays == null || KibikiDays == null) ? (int?)null : (TeisiDays + KibikiDays);
                            }
                            if ((result.KESSEKI_KEGA_DAYS_COUNT > 0) || (result.KESSEKI_BYOKI_DAYS_COUNT > 0))
                            {
                                int? KessekiKegaDays = (result.KESSEKI_KEGA_DAYS_COUNT > 0 ? result.KESSEKI_KEGA_DAYS : 0);
                                int? KessekiByokiDays = (result.KESSEKI_BYOKI_DAYS_COUNT > 0 ? result.KESSEKI_BYOKI_DAYS : 0);

                                jido.KESSEKI_DAYS = (KessekiKegaDays == null || KessekiByokiDays == null) ? (int?)null : (KessekiKegaDays + KessekiByokiDays);
                            }

                            // The year remark lives in the stored row with TUKI_CD 99 and GAKKI_CD
                            // NENKAN for that class and child. If there is none, NAIYO stays
                            // unset. IS_USE is not copied in this branch.
                            SYUKKETU_DAT gyo = oldjBikou.FirstOrDefault(q => q.CLASS_CD == result.CLASS_CD && q.JIDO_CD == result.JIDO_CD && q.TUKI_CD == 99 && q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN);
                            if (gyo != null)
                            {
                                jido.NAIYO = gyo.NAIYO;
                            }
                            // One year row per child who has monthly data in the chosen terms.
                            // Children without such data get no year row at all.
                            retLists.Add(jido);
                        }
                    }
                    else
                    {
                        // Only stored NENKAN rows with TUKI_CD 99 are used. Their GAKKI_CD and
                        // TUKI_CD are copied, so these rows keep the NENKAN code instead of 9.
                        foreach (SYUKKETU_DAT gyo in oldjBikou.Where(q => q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN && q.TUKI_CD.Equals(99)).ToList())
                        {
                            JidoSidoTuutiData jido = new JidoSidoTuutiData();
                            jido.CLASS_CD = gyo.CLASS_CD;
                            jido.JIDO_CD = gyo.JIDO_CD;
                            jido.TUKI_CD = gyo.TUKI_CD;
                            jido.GAKKI_CD = gyo.GAKKI_CD;

                            // Every count, including the two combined ones, is set to null
                            // explicitly, so the grid shows these children with empty cells.
                            jido.JYUGYO_DAYS = null;
                            jido.TEISI_DAYS = null;
                            jido.KIBIKI_DAYS = null;
                            jido.YO_SYUSSEKI_DAYS = null;
                            jido.KESSEKI_KEGA_DAYS = null;
                            jido.KESSEKI_BYOKI_DAYS = null;
                            jido.SYUSSEKI_DAYS = null;
                            jido.TIKOKU_DAYS = null;
                            jido.SOTAI_DAYS = null;

                            jido.TEISI_KIBIKI_DAYS = null;
                            jido.KESSEKI_DAYS = null;

                            // Remark and IS_USE come from the stored year row, so these children's
                            // remarks can still be edited and saved.
                            jido.NAIYO = gyo.NAIYO;
                            jido.IS_USE = gyo.IS_USE;
                            retLists.Add(jido);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before rethrowing, so the log keeps the
                // first cause even if the caller only shows the wrapper's text.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", ex);
            }

            // The list is complete only when no exception occurred; on failure the method throws
            // instead of returning part of it.
            return retLists;
        }

        /// <summary>
        /// [Query使用版]
        /// 児童の出欠の確認データ（児童の出欠の確認テーブル）をリストで取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>児童の出欠の確認情報のリスト</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Same logic as the cacheData overload. The only difference is that the rows are read
            // from the database.
            List<JidoSidoTuutiData> retLists = new List<JidoSidoTuutiData>();
            try
            {
                bool isNenkan = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN;
                // Reads the class's rows through FindLlstByClassCd with setting.ClassCd. The term
                // and month filtering below is the same as in the cache overload.
                List<SYUKKETU_DAT> oldjBikou = dc.SYUKKETU_DAT.FindLlstByClassCd(setting.ClassCd);

                // Term mode returns every loaded row one to one, including TUKI_CD 99 rows with
                // their remarks.
                if (!isNenkan)
                {
                    // --- 検索処理 ---
                    foreach (SYUKKETU_DAT gyo in oldjBikou.ToList())
                    {
                        JidoSidoTuutiData jido = new JidoSidoTuutiData();
                        jido.CLASS_CD = gyo.CLASS_CD;
                        jido.JIDO_CD = gyo.JIDO_CD;
                        jido.TUKI_CD = gyo.TUKI_CD;
                        jido.GAKKI_CD = gyo.GAKKI_CD;

                        jido.JYUGYO_DAYS = gyo.JYUGYO_DAYS;
                        jido.TEISI_DAYS = gyo.TEISI_DAYS;
                        jido.KIBIKI_DAYS = gyo.KIBIKI_DAYS;
                        jido.YO_SYUSSEKI_DAYS = gyo.YO_SYUSSEKI_DAYS;
                        jido.KESSEKI_KEGA_DAYS = gyo.KESSEKI_KEGA_DAYS;
                        jido.KESSEKI_BYOKI_DAYS = gyo.KESSEKI_BYOKI_DAYS;
                        jido.SYUSSEKI_DAYS = gyo.SYUSSEKI_DAYS;
                        jido.TIKOKU_DAYS = gyo.TIKOKU_DAYS;
                        jido.SOTAI_DAYS = gyo.SOTAI_DAYS;
                        
                        // The remark is copied so that CreateSyukketuForGridData can fill NAIYO
                        // from the term's TUKI_CD 99 row.
                        jido.NAIYO = gyo.NAIYO;
                        jido.IS_USE = gyo.IS_USE;
                        retLists.Add(jido);
                    }
                }
                else
                {
                    // --- 該当するデータを月ごとに集計する ---
                    var sumSyukketuById = from syukketu in oldjBikou.ToList()
                                   where !syukketu.TUKI_CD.Equals(99)
                                   group syukketu by new { syukketu.CLASS_CD, syukketu.GAKKI_CD, syukketu.JIDO_CD } into gp
                                   select new
                                   {
                                       // Monthly rows are grouped per class, term and child,
                                       // keeping both the null-as-zero sum and the count of
                                       // entered months for each item.
                                       CLASS_CD = gp.Key.CLASS_CD,
                                       GAKKI_CD = gp.Key.GAKKI_CD,
                                       JIDO_CD = gp.Key.JIDO_CD,
                                       TUKI_CD = 0,
                                       JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS ?? 0),
                                       TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS ?? 0),
                                       KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS ?? 0),
                                       YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS ?? 0),
                                       KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS ?? 0),
                                       KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS ?? 0),
                                       SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS ?? 0),
                                       TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS ?? 0),
                                       SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS ?? 0),

                                       JYUGYO_DAYS_COUNT = gp.Sum(p => (p.JYUGYO_DAYS.HasValue ? 1 : 0)),
                                       TEISI_DAYS_COUNT = gp.Sum(p => (p.TEISI_DAYS.HasValue ? 1 : 0)),
                                       KIBIKI_DAYS_COUNT = gp.Sum(p => (p.KIBIKI_DAYS.HasValue ? 1 : 0)),
                                       YO_SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                       KESSEKI_KEGA_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0)),
                                       KESSEKI_BYOKI_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0)),
                                       SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                       TIKOKU_DAYS_COUNT = gp.Sum(p => (p.TIKOKU_DAYS.HasValue ? 1 : 0)),
                                       SOTAI_DAYS_COUNT = gp.Sum(p => (p.SOTAI_DAYS.HasValue ? 1 : 0)),
                                   };
                    // One summary per term and child, with TUKI_CD set to 0.
                    foreach (var gyo in sumSyukketuById.ToList())
                    {
                        JidoSidoTuutiData jido = new JidoSidoTuutiData();
                        jido.CLASS_CD = gyo.CLASS_CD;
                        jido.JIDO_CD = gyo.JIDO_CD;
                        jido.TUKI_CD = gyo.TUKI_CD;
                        jido.GAKKI_CD = gyo.GAKKI_CD;

                        // --- 該当する月のデータが1つ以上の場合のみ、合計を返す。合計が0の場合はnullを返す ---
                        jido.JYUGYO_DAYS = (gyo.JYUGYO_DAYS_COUNT > 0 ? gyo.JYUGYO_DAYS : (int?)null);
                        jido.TEISI_DAYS = (gyo.TEISI_DAYS_COUNT > 0 ? gyo.TEISI_DAYS : (int?)null);
                        jido.KIBIKI_DAYS = (gyo.KIBIKI_DAYS_COUNT > 0 ? gyo.KIBIKI_DAYS : (int?)null);
                        jido.YO_SYUSSEKI_DAYS = (gyo.YO_SYUSSEKI_DAYS_COUNT > 0 ? gyo.YO_SYUSSEKI_DAYS : (int?)null);
                        jido.KESSEKI_KEGA_DAYS = (gyo.KESSEKI_KEGA_DAYS_COUNT > 0 ? gyo.KESSEKI_KEGA_DAYS : (int?)null);
                        jido.KESSEKI_BYOKI_DAYS = (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0 ? gyo.KESSEKI_BYOKI_DAYS : (int?)null);
                        jido.SYUSSEKI_DAYS = (gyo.SYUSSEKI_DAYS_COUNT > 0 ? gyo.SYUSSEKI_DAYS : (int?)null);
                        jido.TIKOKU_DAYS = (gyo.TIKOKU_DAYS_COUNT > 0 ? gyo.TIKOKU_DAYS : (int?)null);
                        jido.SOTAI_DAYS = (gyo.SOTAI_DAYS_COUNT > 0 ? gyo.SOTAI_DAYS : (int?)null);

                        // The combined stop and bereavement figure follows the same rule as in the
                        // cache overload.
                        if ((gyo.TEISI_DAYS_COUNT > 0) || (gyo.KIBIKI_DAYS_COUNT > 0))
                        {
                            int? TeisiDays = (gyo.TEISI_DAYS_COUNT > 0 ? gyo.TEISI_DAYS : 0);
                            int? KibikiDays = (gyo.KIBIKI_DAYS_COUNT > 0 ? gyo.KIBIKI_DAYS : 0);

                            jido.TEISI_KIBIKI_DAYS = (TeisiDays == null || KibikiDays == null) ? (int?)null : (TeisiDays + KibikiDays);
                        }
                        // The combined absence figure is likewise built only when the illness or
                        // injury figure was entered.
                        if ((gyo.KESSEKI_KEGA_DAYS_COUNT > 0) || (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0))
                        {
                            int? KessekiKegaDays = (gyo.KESSEKI_KEGA_DAYS_COUNT > 0 ? gyo.KESSEKI_KEGA_DAYS : 0);
                            int? KessekiByokiDays = (gyo.KESSEKI_BYOKI_DAYS_COUNT > 0 ? gyo.KESSEKI_BYOKI_DAYS : 0);

                            jido.KESSEKI_DAYS = (KessekiKegaDays == null || KessekiByokiDays == null) ? (int?)null : (KessekiKegaDays + KessekiByokiDays);
                        }
                        retLists.Add(jido);
                    }
                    
                    // --- 該当するデータを月ごとに集計する ---
                    int tiksekiFlg = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? 1 : 4;
                    List<int> useGakki = new List<int>();
                    if (tiksekiFlg == 1)
                    {
                        useGakki.Add(1);
                        useGakki.Add(2);
                        useGakki.Add(3);
                    }
                    else
                    {
                        useGakki.Add(4);
                        useGakki.Add(5);
                    }

                    // The year total uses the literal GAKKI_CD 9 and TUKI_CD 99, exactly as the
                    // cache overload does.
                    var sumQuery2 = from syukketu in oldjBikou.ToList()
                                   where (useGakki.Contains(syukketu.GAKKI_CD) && !syukketu.TUKI_CD.Equals(99))
                                   group syukketu by new { syukketu.CLASS_CD, syukketu.JIDO_CD } into gp
                                   select new
                                   {
                                       CLASS_CD = gp.Key.CLASS_CD,
                                       GAKKI_CD = 9,
                                       JIDO_CD = gp.Key.JIDO_CD,
                                       TUKI_CD = 99,
                                       JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS ?? 0),
                                       TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS ?? 0),
                                       KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS ?? 0),
                                       YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS ?? 0),
                                       KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS ?? 0),
                                       KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS ?? 0),
                                       SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS ?? 0),
                                       TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS ?? 0),
                                       SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS ?? 0),

                                       JYUGYO_DAYS_COUNT = gp.Sum(p => (p.JYUGYO_DAYS.HasValue ? 1 : 0)),
                                       TEISI_DAYS_COUNT = gp.Sum(p => (p.TEISI_DAYS.HasValue ? 1 : 0)),
                                       KIBIKI_DAYS_COUNT = gp.Sum(p => (p.KIBIKI_DAYS.HasValue ? 1 : 0)),
                                       YO_SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                       KESSEKI_KEGA_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0)),
                                       KESSEKI_BYOKI_DAYS_COUNT = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0)),
                                       SYUSSEKI_DAYS_COUNT = gp.Sum(p => (p.SYUSSEKI_DAYS.HasValue ? 1 : 0)),
                                       TIKOKU_DAYS_COUNT = gp.Sum(p => (p.TIKOKU_DAYS.HasValue ? 1 : 0)),
                                       SOTAI_DAYS_COUNT = gp.Sum(p => (p.SOTAI_DAYS.HasValue ? 1 : 0)),
                                   };

                    // The query is run once for the count and again for the loop.
                    if (sumQuery2.Count() > 0)
                    {
                        foreach (var result in sumQuery2.ToList())
                        {
                            JidoSidoTuutiData jido = new JidoSidoTuutiData();
                            jido.CLASS_CD = result.CLASS_CD;
                            jido.JIDO_CD = result.JIDO_CD;
                            jido.TUKI_CD = result.TUKI_CD;
                            jido.GAKKI_CD = result.GAKKI_CD;

                            jido.JYUGYO_DAYS = (result.JYUGYO_DAYS_COUNT > 0 ? result.JYUGYO_DAYS : (int?)null);
                            jido.TEISI_DAYS = (result.TEISI_DAYS_COUNT > 0 ? result.TEISI_DAYS : (int?)null);
                            jido.KIBIKI_DAYS = (result.KIBIKI_DAYS_COUNT > 0 ? result.KIBIKI_DAYS : (int?)null);
                            jido.YO_SYUSSEKI_DAYS = (result.YO_SYUSSEKI_DAYS_COUNT > 0 ? result.YO_SYUSSEKI_DAYS : (int?)null);
                            jido.KESSEKI_KEGA_DAYS = (result.KESSEKI_KEGA_DAYS_COUNT > 0 ? result.KESSEKI_KEGA_DAYS : (int?)null);
                            jido.KESSEKI_BYOKI_DAYS = (result.KESSEKI_BYOKI_DAYS_COUNT > 0 ? result.KESSEKI_BYOKI_DAYS : (int?)null);
                            jido.SYUSSEKI_DAYS = (result.SYUSSEKI_DAYS_COUNT > 0 ? result.SYUSSEKI_DAYS : (int?)null);
                            jido.TIKOKU_DAYS = (result.TIKOKU_DAYS_COUNT > 0 ? result.TIKOKU_DAYS : (int?)null);
                            jido.SOTAI_DAYS = (result.SOTAI_DAYS_COUNT > 0 ? result.SOTAI_DAYS : (int?)null);

                            if ((result.TEISI_DAYS_COUNT > 0) || (result.KIBIKI_DAYS_COUNT > 0))
                            {
                                int? TeisiDays = (result.TEISI_DAYS_COUNT > 0 ? result.TEISI_DAYS : 0);
                                int? KibikiDays = (result.KIBIKI_DAYS_COUNT > 0 ? result.KIBIKI_DAYS : 0);

                                jido.TEISI_KIBIKI_DAYS = (TeisiDays == null || KibikiDays == null) ? (int?)null : (TeisiDays + KibikiDays);
                            }
                            if ((result.KESSEKI_KEGA_DAYS_COUNT > 0) || (result.KESSEKI_BYOKI_DAYS_COUNT > 0))
                            {
                                int? KessekiKegaDays = (result.KESSEKI_KEGA_DAYS_COUNT > 0 ? result.KESSEKI_KEGA_DAYS : 0);
                                int? KessekiByokiDays = (result.KESSEKI_BYOKI_DAYS_COUNT > 0 ? result.KESSEKI_BYOKI_DAYS : 0);

                                jido.KESSEKI_DAYS = (KessekiKegaDays == null || KessekiByokiDays == null) ? (int?)null : (KessekiKegaDays + KessekiByokiDays);
                            }

                            // The year remark is taken from the stored NENKAN row with TUKI_CD 99,
                            // if that row exists.
                            SYUKKETU_DAT gyo = oldjBikou.FirstOrDefault(q => q.CLASS_CD == result.CLASS_CD && q.JIDO_CD == result.JIDO_CD && q.TUKI_CD == 99 && q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN);
                            if (gyo != null)
                            {
                                jido.NAIYO = gyo.NAIYO;
                            }
                            retLists.Add(jido);
                        }
                    }
                    else
                    {
                        // Fallback when no monthly data exists in the chosen terms: the stored
                        // year rows are returned with all counts set to null and only their
                        // remarks kept.
                        foreach (SYUKKETU_DAT gyo in oldjBikou.Where(q => q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN && q.TUKI_CD.Equals(99)).ToList())
                        {
                            JidoSidoTuutiData jido = new JidoSidoTuutiData();
                            jido.CLASS_CD = gyo.CLASS_CD;
                            jido.JIDO_CD = gyo.JIDO_CD;
                            jido.TUKI_CD = gyo.TUKI_CD;
                            jido.GAKKI_CD = gyo.GAKKI_CD;

                            jido.JYUGYO_DAYS = null;
                            jido.TEISI_DAYS = null;
                            jido.KIBIKI_DAYS = null;
                            jido.YO_SYUSSEKI_DAYS = null;
                            jido.KESSEKI_KEGA_DAYS = null;
                            jido.KESSEKI_BYOKI_DAYS = null;
                            jido.SYUSSEKI_DAYS = null;
                            jido.TIKOKU_DAYS = null;
                            jido.SOTAI_DAYS = null;

                            jido.TEISI_KIBIKI_DAYS = null;
                            jido.KESSEKI_DAYS = null;

                            jido.NAIYO = gyo.NAIYO;
                            jido.IS_USE = gyo.IS_USE;
                            retLists.Add(jido);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and wrapped with the same message as in the cache overload.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", ex);
            }

            return retLists;
        }

        /// <summary>
        /// 出欠グリッドに表示するデータを作成する
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童の出欠の確認のデータリスト</param>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="gakkiData">学期のデータリスト</param>
        /// <param name="setting">グローバル情報設定クラスのインスタンス</param>
        /// <param name="isExist">該当データが1件でも存在するか</param>
        /// <returns>出欠グリッド用のデータテーブル</returns>
        public DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist)
        {
            // The column names added below must match those from AddDataColumnLeftTuki so that the
            // grid can bind cells by name.
            DataTable ret = new DataTable();

            // Any failure, including a missing gakki entry, is logged and rethrown as
            // ApplicationException.
            try
            {
                // NENKAN mode decides whether the period columns are months or terms.
                bool isNenkan = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN;
                // The "0" format gives the plain integer text, for example 1 becomes "1" and 10
                // becomes "10". This is the middle part of each period column name.
                string setWriteGakki = $"{setting.GakkiCd:0}";

                // ------------------------------------
                // テーブルの定義を作成
                // ------------------------------------
                ret.Columns.Add("NENDO", typeof(int));
                // The key columns are int and the number and name are strings. SetSyukketuData
                // later casts CLASS_CD, GAKKI_CD and JIDO_CD straight to int.
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("GAKKI_CD", typeof(int));

                // One string column per item for its caption, all eleven including the two
                // combined items.
                List<SyukketuKomokuDataList> headerKomokuList = this.GetSyukketuKomokuDataListBase();
                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                {
                    ret.Columns.Add(headerKomoku.KOMOKU_CD + "_NAME", typeof(string));
                }

                // --- 学期の月のリストを作成 ---
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                // If no gakkiData entry has setting.GakkiCd, gakki is null and this line throws.
                // tukiList is built even in NENKAN mode, where it goes unused.
                List<TukiData> tukiList = this._GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);

                // ------------------------------------
                // グリッドのカラムを動的に追加
                // ------------------------------------
                if (!isNenkan)
                {
                    // Term mode adds eleven nullable int columns per month. For a four-month term
                    // that is 44 period columns.
                    foreach (TukiData tuki in tukiList.ToList())
                    {
                        string setColName2 = tuki.TUKI_CD.ToString("00");
                        foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                        {
                            // AllowDBNull stays true, so a cell with nothing entered holds DBNull.
                            // SetSyukketuData skips those cells, so the stored value stays unset.
                            ret.Columns.Add(headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + setColName2, typeof(int)).AllowDBNull = true;
                        }
                    }
                }
                else
                {
                    // NENKAN mode adds columns for every gakkiData entry except NENKAN itself. The
                    // layout shows only the terms from GetGakkiDataByGakkisei, so any extra
                    // columns stay unbound.
                    foreach (GakkiData gakkiTop in gakkiData.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                    {
                        string setColName2 = gakkiTop.GAKKI_CD.ToString("00");
                        foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                        {
                            // The name pattern matches the layout: item, NENKAN code, two-digit
                            // term code.
                            ret.Columns.Add(headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + setColName2, typeof(int)).AllowDBNull = true;
                        }
                    }
                }

                // Eleven nullable total columns, filled from the TUKI_CD 99 row.
                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                {
                    // These columns are filled in both modes but saved only in term mode.
                    ret.Columns.Add(headerKomoku.KOMOKU_CD + "_GAKKI_GOKEI", typeof(int)).AllowDBNull = true;
                }

                // --- 最後に非表示の備考カラムを追加 ---
                ret.Columns.Add("NAIYO", typeof(string));

                // ------------------------------------
                // テーブルに行データを作成しながら登録
                // ------------------------------------
                foreach (JidoData jido in jidoData)
                {
                    // One row per entry in jidoData, in that order. A child with no attendance
                    // data still gets a row with empty period cells.
                    DataRow setRow = ret.NewRow();
                    // NENDO, CLASS_CD and GAKKI_CD come from setting, not from the attendance
                    // rows. Each grid row therefore keys to the current year, class and term.
                    setRow["NENDO"] = setting.Nendo;
                    setRow["CLASS_CD"] = setting.ClassCd;
                    setRow["JIDO_CD"] = jido.JIDO_CD;
                    setRow["GAKKI_CD"] = setting.GakkiCd;
                    setRow["JIDO_NAME"] = jido.JIDO_NAME;
                    // SYUSSEKI_BANGO is stored as text, in line with its string column.
                    setRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO.ToString();

                    // --------------------------------------------------------------
                    // 月別
                    // --------------------------------------------------------------
                    if (!isNenkan)
                    {
                        // Months come from the term's start and end months, in calendar order with
                        // a wrap past December.
                        foreach (TukiData tuki in tukiList.ToList())
                        {
                            foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                            {
                                // Captions are written again on each month pass. The value is the
                                // same KOMOKU_NAME every time.
                                setRow[headerKomoku.KOMOKU_CD + "_NAME"] = headerKomoku.GetPropertyValue("KOMOKU_NAME");
                            }

                            // Two-digit month, so month 4 gives the column suffix "04".
                            string setColName2 = tuki.TUKI_CD.ToString("00");
                            // Takes the first entry for this term, month and child. Class is not
                            // part of the match, so the source list must hold one class only.
                            JidoSidoTuutiData hyokaGridData = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == tuki.TUKI_CD && q.JIDO_CD == jido.JIDO_CD);
                            if (hyokaGridData != null)
                            {
                                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                                {
                                    // Values are read by property name through GetPropertyValue.
                                    // Null items are skipped and the cell stays DBNull.
                                    if (!object.Equals(hyokaGridData.GetPropertyValue(headerKomoku.KOMOKU_CD), null))
                                    {
                                        // For the two combined items, the properties are set only
                                        // by GetJidoSidoTuutiData in NENKAN mode. The null check
                                        // above therefore matters for them in term mode.
                                        setRow[headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + setColName2] = hyokaGridData.GetPropertyValue(headerKomoku.KOMOKU_CD);
                                    }
                                }
                                // isExist is only ever set to true here. The caller's starting
                                // value survives when no child has any monthly data.
                                isExist = true;
                            }

                            // --- 学期の備考欄を取得するためだけの処理（画面に表示はしない） ---
                            JidoSidoTuutiData hyokaGridData2 = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == 99 && q.JIDO_CD == jido.JIDO_CD);
                            // The TUKI_CD 99 lookup does not depend on the month, so each month
                            // pass finds the same row and writes the same totals and remark.
                            if (hyokaGridData2 != null)
                            {
                                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                                {
                                    if (!object.Equals(hyokaGridData2.GetPropertyValue(headerKomoku.KOMOKU_CD), null))
                                    {
                                        // Totals go into the _GAKKI_GOKEI columns, with the same
                                        // null skip as the monthly cells.
                                        setRow[headerKomoku.KOMOKU_CD + "_GAKKI_GOKEI"] = hyokaGridData2.GetPropertyValue(headerKomoku.KOMOKU_CD);
                                    }
                                }
                                // NAIYO receives the stored remark, which SetSyukketuData writes
                                // back on the TUKI_CD 99 row.
                                setRow["NAIYO"] = hyokaGridData2.NAIYO;
                            }
                        }
                    }
                    // --------------------------------------------------------------
                    // 年間の場合
                    // --------------------------------------------------------------
                    else
                    {
                        // NENKAN mode walks every gakkiData entry except NENKAN and places each
                        // term's summary in its own column block.
                        foreach (GakkiData gakki2 in gakkiData.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                        {
                            foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                            {
                                setRow[headerKomoku.KOMOKU_CD + "_NAME"] = headerKomoku.GetPropertyValue("KOMOKU_NAME");
                            }

                            string setColName2 = gakki2.GAKKI_CD.ToString("00");
                            // Matches only on term and child, without TUKI_CD. It takes the first
                            // such entry, which for GetJidoSidoTuutiData's NENKAN output is the
                            // per-term sum with TUKI_CD 0.
                            JidoSidoTuutiData hyokaGridData = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki2.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                            if (hyokaGridData != null)
                            {
                                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                                {
                                    if (!object.Equals(hyokaGridData.GetPropertyValue(headerKomoku.KOMOKU_CD), null))
                                    {
                                        setRow[headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + setColName2] = hyokaGridData.GetPropertyValue(headerKomoku.KOMOKU_CD);
                                    }
                                }
                                // As in term mode, isExist becomes true as soon as any term
                                // summary is found for any child.
                                isExist = true;
                            }

                            // --- 学期の備考欄を取得するためだけの処理（画面に表示はしない） ---
                            JidoSidoTuutiData hyokaGridData2 = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == 99 && q.JIDO_CD == jido.JIDO_CD);
                            // The total lookup needs GAKKI_CD equal to setting.GakkiCd and TUKI_CD
                            // 99. Year rows built with the literal GAKKI_CD 9 are picked up only
                            // if that equals the NENKAN code.
                            if (hyokaGridData2 != null)
                            {
                                foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                                {
                                    if (!object.Equals(hyokaGridData2.GetPropertyValue(headerKomoku.KOMOKU_CD), null))
                                    {
                                        // Year totals and the year remark go into the same
                                        // _GAKKI_GOKEI and NAIYO columns that term mode uses.
                                        setRow[headerKomoku.KOMOKU_CD + "_GAKKI_GOKEI"] = hyokaGridData2.GetPropertyValue(headerKomoku.KOMOKU_CD);
                                    }
                                }
                                setRow["NAIYO"] = hyokaGridData2.NAIYO;
                            }
                        }
                    }
                    // The row is added only after all period and total cells are set. If an
                    // exception occurs, the wrapped exception replaces the table.
                    ret.Rows.Add(setRow);
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before the wrapped exception is thrown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("特別活動の記録のデータ取得に失敗しました。", ex);
            }
            // The table has one row per child, in jidoData order.
            return ret;
        }

        /// <summary>
        /// 児童の備考データ（児童の出欠の確認テーブル）をリストで取得する
        /// </summary>
        /// <param name="cacheData">DBキャッシュ</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>児童の備考データ情報のリスト</returns>
        public List<JidoSidoTuutiData> GetJidoNaiyoData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting)
        {
            // Returns only keys, remark text and IS_USE. No counts are copied.
            List<JidoSidoTuutiData> retLists = new List<JidoSidoTuutiData>();
            try
            {
                // Rows of the NENKAN term are dropped, so only ordinary terms' rows remain,
                // monthly and TUKI_CD 99 alike. setting is not read in this overload.
                List<SYUKKETU_DAT> oldjBikou = cacheData.Where(q => !q.GAKKI_CD.Equals((int)GAKKI_TYPE.NENKAN)).ToList();

                // --- 検索処理 ---
                foreach (SYUKKETU_DAT gyo in oldjBikou.ToList())
                {
                    // One entry per remaining row, with keys copied so the caller can match
                    // remarks by term, month and child.
                    JidoSidoTuutiData jido = new JidoSidoTuutiData();
                    jido.CLASS_CD = gyo.CLASS_CD;
                    jido.JIDO_CD = gyo.JIDO_CD;
                    jido.TUKI_CD = gyo.TUKI_CD;
                    jido.GAKKI_CD = gyo.GAKKI_CD;
                    // NAIYO may be null where no remark was stored.
                    jido.NAIYO = gyo.NAIYO;
                    jido.IS_USE = gyo.IS_USE;

                    retLists.Add(jido);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown with the remark-specific message.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の出欠の備考のデータ取得に失敗しました。", ex);
            }

            // Order follows cacheData.
            return retLists;
        }

        /// <summary>
        /// 児童の備考データ（児童の出欠の確認テーブル）をリストで取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>児童の備考データ情報のリスト</returns>
        public List<JidoSidoTuutiData> GetJidoNaiyoData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> retLists = new List<JidoSidoTuutiData>();
            try
            {
                // Same as the cache overload, except that the rows for setting.ClassCd are read
                // through FindLlstByClassCd before the NENKAN rows are dropped.
                List<SYUKKETU_DAT> oldjBikou = dc.SYUKKETU_DAT.FindLlstByClassCd(setting.ClassCd).Where(q => !q.GAKKI_CD.Equals((int)GAKKI_TYPE.NENKAN)).ToList();

                // --- 検索処理 ---
                foreach (SYUKKETU_DAT gyo in oldjBikou.ToList())
                {
                    JidoSidoTuutiData jido = new JidoSidoTuutiData();
                    jido.CLASS_CD = gyo.CLASS_CD;
                    jido.JIDO_CD = gyo.JIDO_CD;
                    jido.TUKI_CD = gyo.TUKI_CD;
                    jido.GAKKI_CD = gyo.GAKKI_CD;
                    jido.NAIYO = gyo.NAIYO;
                    jido.IS_USE = gyo.IS_USE;

                    retLists.Add(jido);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の出欠の備考のデータ取得に失敗しました。", ex);
            }

            return retLists;
        }

        /// <summary>
        /// 児童の出欠の確認用グリッドをDBへ登録する
        /// </summary>
        /// <param name="dc">注釈用入力データベースのデータコンテキスト</param>
        /// <param name="syukketuGridDataTable">出欠グリッドに表示されるデータ情報</param>
        /// <param name="gakkiData">学期データ情報</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>正常終了:true 異常:false</returns>
        public bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridDataTable, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Returns false, without throwing, on a failed delete, a failed insert or any
            // exception. Inserts already run before a failure are not undone by this method.
            bool ret = true;
            try
            {
                // Term mode rewrites all months of the term plus its TUKI_CD 99 row. NENKAN mode
                // rewrites only the year remark row.
                bool isNenkan = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN;

                // --- 学期の月のリストを作成 ---
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                // A missing gakki entry throws here, and the catch turns that into a false return.
                List<TukiData> tukiList = this._GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);

                // --- 固定ヘッダは1行目 ---
                List<SyukketuKomokuDataList> headerKomokuList = this.GetSyukketuKomokuDataListBase().Where(q => q.KOMOKU_CD != "TEISI_KIBIKI_DAYS" && q.KOMOKU_CD != "KESSEKI_DAYS").ToList();

                // --- 月別 ---
                if (!isNenkan)
                {
                    // --- その月のデータを削除 ---
                    if (!dc.SYUKKETU_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                    {
                        // Stored rows for this class and term are deleted first, so the inserts
                        // below replace them instead of adding duplicates.
                        return false;
                    }

                    // The insert is prepared once. Each ExecuteParametrerOfInsert call below then
                    // runs it with one SYUKKETU_DAT.
                    dc.SYUKKETU_DAT.SetPrepareOfInsert();
                    // setGyo is reused for each month and then for the total row of each child.
                    SYUKKETU_DAT setGyo = null;

                    // --- 行ごとに該当件数を登録していく ---
                    foreach (DataRow setSyukketu in syukketuGridDataTable.Rows)
                    {
                        // One insert per child per month, plus one total row. For example, 30
                        // children in a four-month term give 30 × (4 + 1) = 150 inserts.
                        foreach (TukiData tuki in tukiList.ToList())
                        {
                            setGyo = new SYUKKETU_DAT();
                            setGyo.GAKUNEN_CD = setting.GakunenCd;
                            setGyo.CLASS_CD = (int)setSyukketu["CLASS_CD"];
                            setGyo.GAKKI_CD = (int)setSyukketu["GAKKI_CD"];
                            setGyo.JIDO_CD = (int)setSyukketu["JIDO_CD"];
                            // The row's GAKKI_CD is overwritten with setting.GakkiCd, so the
                            // grid's hidden GAKKI_CD cell has no effect on what is stored.
                            setGyo.GAKKI_CD = setting.GakkiCd;
                            setGyo.TUKI_CD = tuki.TUKI_CD;
                            // IS_USE is always 1 on rows written here.
                            setGyo.IS_USE = (byte)1;

                            string setColName2 = tuki.TUKI_CD.ToString("00");
                            foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                            {
                                // Rebuilds the same column name the layout used, for example
                                // "SOTAI_DAYS_2_11" for term 2, November.
                                string setColName = headerKomoku.KOMOKU_CD + "_" + $"{setting.GakkiCd:0}" + "_" + setColName2;
                                // DBNull cells are skipped, so a blank cell leaves the property
                                // unset on the new row.
                                if (!object.Equals(setSyukketu[setColName], DBNull.Value))
                                {
                                    // The unboxing cast relies on the column being int, which
                                    // CreateSyukketuForGridData sets up. It is written by item
                                    // name through SetPropertyValue.
                                    setGyo.SetPropertyValue(headerKomoku.KOMOKU_CD, (int)setSyukketu[setColName]);
                                }
                            }

                            // The first failed insert ends the method with false. The remaining
                            // months and children are not written.
                            if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(setGyo))
                            {
                                // Rows inserted before this point and the earlier delete remain as
                                // they are.
                                return false;
                            }
                        }

                        // --- 学期のデータは次ぎの行に登録する ---
                        setGyo = new SYUKKETU_DAT();
                        // After a child's months comes one more row, with TUKI_CD 99, for that
                        // term's totals and remark.
                        setGyo.GAKUNEN_CD = setting.GakunenCd;
                        setGyo.CLASS_CD = (int)setSyukketu["CLASS_CD"];
                        setGyo.GAKKI_CD = (int)setSyukketu["GAKKI_CD"];
                        setGyo.JIDO_CD = (int)setSyukketu["JIDO_CD"];
                        setGyo.GAKKI_CD = setting.GakkiCd;
                        // TUKI_CD 99 marks the term total row that GetJidoSidoTuutiData and
                        // CreateSyukketuForGridData look up.
                        setGyo.TUKI_CD = 99;
                        setGyo.IS_USE = (byte)1;

                        foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                        {
                            // Totals are read from the _GAKKI_GOKEI cells, which are read-only in
                            // the grid. What is stored is what the table held when loaded or set
                            // by other code.
                            string setColName = headerKomoku.KOMOKU_CD + "_GAKKI_GOKEI";
                            if (!object.Equals(setSyukketu[setColName], DBNull.Value))
                            {
                                setGyo.SetPropertyValue(headerKomoku.KOMOKU_CD, (int)setSyukketu[setColName]);
                            }
                        }

                        // --- 備考 ---
                        setGyo.NAIYO = setSyukketu["NAIYO"].ToNullOrString();
                        // ToNullOrString turns the remark cell into a string or null before it is
                        // stored.
                        if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(setGyo))
                        {
                            return false;
                        }
                    }
                }
                // --- 年間の場合 ---
                else
                {
                    // --- その月のデータを削除 ---
                    if (!dc.SYUKKETU_DAT.DeleteByClassCdAndGakkiCdAndTukiCd(setting.ClassCd, (int)GAKKI_TYPE.NENKAN, 99))
                    {
                        // NENKAN mode deletes only the class's NENKAN rows with TUKI_CD 99.
                        // Monthly data of the single terms is left untouched.
                        return false;
                    }

                    // The insert is prepared once for all children's remark rows.
                    dc.SYUKKETU_DAT.SetPrepareOfInsert();
                    SYUKKETU_DAT setGyo = null;

                    // --- 行ごとに備考のみを更新 ---
                    foreach (DataRow setSyukketu in syukketuGridDataTable.Rows)
                    {
                        // One insert per child, with no count values, so only the remark is saved
                        // in NENKAN mode.
                        setGyo = new SYUKKETU_DAT();
                        setGyo.GAKUNEN_CD = setting.GakunenCd;
                        setGyo.CLASS_CD = (int)setSyukketu["CLASS_CD"];
                        // GAKKI_CD is set to NENKAN and then to setting.GakkiCd, which is the same
                        // value in this branch.
                        setGyo.GAKKI_CD = (int)GAKKI_TYPE.NENKAN;
                        setGyo.JIDO_CD = (int)setSyukketu["JIDO_CD"];
                        setGyo.GAKKI_CD = setting.GakkiCd;
                        setGyo.TUKI_CD = 99;
                        setGyo.IS_USE = (byte)1;

                        // --- 備考 ---
                        setGyo.NAIYO = setSyukketu["NAIYO"].ToNullOrString();
                        // As in term mode, the first failed insert ends the method with false.
                        if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(setGyo))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported to the caller as a failure.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // ret starts true and becomes false only here or through the early returns above.
                ret = false;
            }

            // true means every delete and insert reported success.
            return ret;
        }

        /// <summary>
        /// 該当カラム範囲のColumn名一覧を取得する
        /// </summary>
        /// <param name="isFirst">列範囲の始まり。一覧に含まれているならTrue</param>
        /// <param name="colKey">基準となるColumn</param>
        /// <param name="gakkiData">学期データ情報</param>
        /// <param name="setting">グローバル設定クラスのインスタンス</param>
        /// <returns>カラム範囲情報リスト</returns>
        public List<string> GetColumnKeyOfGridRange(bool isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Returns the editable monthly column names from a given cell onward. An unparsable
            // key or a missing gakki leaves it empty, because the catch only logs.
            List<string> colKeys = new List<string>();
            try
            {
                // --- 学期の月のリストを作成 ---
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> tukiList = this._GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);

                // --- グリッドの編集項目を取得（固定ヘッダのみ） ---
                List<SyukketuKomokuDataList> headerKomokuList = this.GetKomokuDataListWithNenkan(setting);

                // --- 学期のリスト ---
                string setWriteGakki = $"{setting.GakkiCd:0}";
                // The key's last "_" segment is the month. "TIKOKU_DAYS_1_05" gives 5. A key such
                // as "NAIYO" has no number there, so int.Parse throws.
                string[] getCols = colKey.Split('_');
                int getCellTuki = int.Parse(getCols[getCols.Length - 1]);
                // January to March are moved to 13 to 15 so that they sort after December.
                // February gives 14 and May stays 5.
                getCellTuki = (new int[] { 1, 2, 3 }).Contains(getCellTuki) ? (getCellTuki + 12) : getCellTuki;

                // tadasiTuki is 12 for January to March and 0 otherwise, so every term month is
                // compared on the same shifted scale as getCellTuki.
                int tadasiTuki = 0;
                if (isFirst)
                {
                    // With isFirst, items before the one that colKey starts with are skipped. Once
                    // that item is found, it and every later item are included.
                    bool isGetTarget = false;
                    foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                    {
                        // A prefix test is used. In the term-mode list no code is a prefix of a
                        // later code's key, so for example "YO_SYUSSEKI_DAYS_1_05" does not match
                        // "SYUSSEKI_DAYS".
                        if (colKey.StartsWith(headerKomoku.KOMOKU_CD)) { isGetTarget = true; }
                        if (isGetTarget)
                        {
                            foreach (TukiData tuki in tukiList.ToList())
                            {
                                tadasiTuki = (new int[] { 1, 2, 3 }).Contains(tuki.TUKI_CD) ? 12 : 0;
                                // Only months at or after the given cell's month are added. For a
                                // term of April to July, colKey "TIKOKU_DAYS_1_05" and isFirst,
                                // the result is TIKOKU_DAYS and SOTAI_DAYS for months 05, 06 and
                                // 07, six keys.
                                if (getCellTuki <= (tuki.TUKI_CD + tadasiTuki))
                                {
                                    colKeys.Add(headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + tuki.TUKI_CD.ToString("00"));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without isFirst, every item is included, still only from the given month
                    // onward.
                    foreach (SyukketuKomokuDataList headerKomoku in headerKomokuList.ToList())
                    {
                        foreach (TukiData tuki in tukiList.ToList())
                        {
                            tadasiTuki = (new int[] { 1, 2, 3 }).Contains(tuki.TUKI_CD) ? 12 : 0;
                            // The same shifted comparison is used, so a January cell in a term
                            // from October to March selects January, February and March.
                            if (getCellTuki <= (tuki.TUKI_CD + tadasiTuki))
                            {
                                colKeys.Add(headerKomoku.KOMOKU_CD + "_" + setWriteGakki + "_" + tuki.TUKI_CD.ToString("00"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as a warning only. The caller gets whatever keys were gathered
                // before the failure.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // The order is item by item, and within each item month by month.
            return colKeys;
        }

        /// <summary>
        /// 年間を含めた出欠項目リストを取得します
        /// </summary>
        /// <param name="setting">グローバル設定情報</param>
        /// <returns>出欠項目リスト</returns>
        public List<SyukketuKomokuDataList> GetKomokuDataListWithNenkan(CurrentSettingValues setting)
        {
            // Lists the items that are left out. The items that remain are the ones edited or
            // shown as separate rows.
            List<string> escapeLists = new List<string>();

            // In NENKAN mode the merge settings decide which of the separate or combined items are
            // removed. This matches the InnerFlg choice in AddDataColumnLeftTuki.
            if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
            {
                // MergeKibiki YES keeps only TEISI_KIBIKI_DAYS. NO keeps TEISI_DAYS and
                // KIBIKI_DAYS.
                if (setting.MergeKibiki == BOOL_YES_NO.YES)
                {
                    escapeLists.Add("TEISI_DAYS");
                    escapeLists.Add("KIBIKI_DAYS");
                }
                else
                {
                    escapeLists.Add("TEISI_KIBIKI_DAYS");
                }

                if (setting.MergeKesseki == BOOL_YES_NO.YES)
                {
                    escapeLists.Add("KESSEKI_BYOKI_DAYS");
                    escapeLists.Add("KESSEKI_KEGA_DAYS");
                }
                else
                {
                    escapeLists.Add("KESSEKI_DAYS");
                }
            }
            else
            {
                // Outside NENKAN mode both combined items are always removed, whatever the merge
                // settings.
                escapeLists.Add("TEISI_KIBIKI_DAYS");
                escapeLists.Add("KESSEKI_DAYS");
            }
            // The master order is kept, so callers walk the items in grid row order.
            return this.GetSyukketuKomokuDataListBase().Where(q => !escapeLists.Contains(q.KOMOKU_CD)).ToList();
        }

        /// <summary>
        /// 学期に必要な月データリストを取得する
        /// </summary>
        /// <param name="startTuki">開始月</param>
        /// <param name="endTuki">終了月</param>
        /// <returns>月データリスト</returns>
        private List<TukiData> _GetGakkiHasTukiData(int startTuki, int endTuki)
        {
            // Returns the term's months in order with wrap-around. On an exception it logs and
            // returns the months built so far.
            List<TukiData> tukiList = new List<TukiData>();
            try
            {
                // --- 学期の月のリストを作成（固定ヘッダLEFT用） ---
                const int JDG_TUKI = 0;
                // cntTuki is the number of steps from start to end. 9 to 12 gives 3. 10 to 3
                // crosses the year and gives (12 - 10) + 3 = 5. Equal start and end gives 0.
                int cntTuki = endTuki < startTuki ? (12 - startTuki) + endTuki : endTuki - startTuki;
                // keepTuki starts one below startTuki because the loop raises it before use.
                int keepTuki = startTuki - 1;
                // The loop runs cntTuki + 1 times, so both the start and end months are included.
                // 10 to 3 yields 10, 11, 12, 1, 2 and 3.
                for (int nowTuki = JDG_TUKI; nowTuki <= cntTuki; nowTuki++)
                {
                    keepTuki += 1;
                    // Month 13 wraps to 1, so codes stay between 1 and 12 as long as startTuki is
                    // in that range.
                    keepTuki = keepTuki > 12 ? 1 : keepTuki;

                    TukiData tuki = new TukiData();
                    tuki.TUKI_CD = keepTuki;
                    // The display name is the month number plus "月". Its TUKI_CD is used in column
                    // names formatted as two digits.
                    tuki.TUKI_NAME = keepTuki.ToString() + "月";
                    tukiList.Add(tuki);
                }
            }
            catch (Exception ex)
            {
                // Only a warning is logged, so callers get an empty or partial list rather than an
                // exception.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return tukiList;
        }

        /// <summary>
        /// defaultLineRows and defaultCols are passed, with defaultFont, to
        /// GetCellWidthAndHeightOfWinGrid to size the remark column.
        /// </summary>
        private int defaultLineRows = 9;
        private int defaultCols = 18;
        /// <summary>
        /// Initial 12-point font. SetScaleOfGrid replaces it with the caption size for the current
        /// font mode.
        /// </summary>
        private Font defaultFont = new Font("ＭＳ ゴシック", 12f, FontStyle.Regular);
    }
}
