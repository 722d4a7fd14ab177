/*
 * Builds the grid layout and backing data tables for entering foreign language activity text by
 * student, term and custom item, and saves the year-end entries back through the data context. A
 * fixed term table is filtered by the setting's term system, and when the display setting is
 * YOUROKU_ONLY, also down to the Constants.GakkiCdYouroku term. That filter is repeated in
 * AddDataColumnLeft, AddDataColumnRight, GetJidoData and CreateCustomTuutiKomokuForGridData, and
 * the layouts and tables line up only while these copies agree. The left layout holds number, name
 * and term labels, and the right layout holds one content column per custom item and term. Both
 * carry column names that the data tables reuse. SetGaikokugoKatudoData reads the NAIYO_CUSTOM_
 * columns of the data table back and stores only the term 99 entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Drawing;

namespace jalleNo.TsuchihyoInput.Logics
{
    public class HyokaGaikokugoKatudoYourokuItiranLogic : HyokaGaikokugoKatudoItiranLogic, IHyokaGaikokugoKatudoYourokuItiranLogic
    {
        /// <summary>
        /// Fixed term table keyed by term system (GAKKI_TYPE_CD). System 3 gives terms 99, 1, 2 and
        /// 3, and system 2 gives terms 99, 4 and 5. The entry with code 99 comes first in each
        /// system, so after filtering it is always the top term row in the grid and the first term
        /// column in the data tables.
        /// </summary>
        GakkiData[] gakkiList = new GakkiData[]
        {
		    new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99 ,GAKKI_NAME = "要録" },
		    new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1 ,GAKKI_NAME = "1学期" },
		    new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2 ,GAKKI_NAME = "2学期" },
		    new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3 ,GAKKI_NAME = "3学期" },
		    new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99 ,GAKKI_NAME = "要録" },
		    new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4 ,GAKKI_NAME = "前期" },
		    new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5 ,GAKKI_NAME = "後期" }
        };

        public HyokaGaikokugoKatudoYourokuItiranLogic()
        {
            // Marks this page as the year-end record page. The data lock check in
            // AddDataColumnRight compares against this page type, so locked data is coloured and
            // read-only here.
            this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// Lays out the fixed left block: number at x 0, name at x 1, and the term header plus one
        /// label per term at x 2. It returns the term count and a one-column cell size so the
        /// caller can size the rows. For example, system 3 without YOUROKU_ONLY gives 4 terms, so
        /// number and name each span 4 rows and the labels GAKKI_DISP_99, _1, _2 and _3 sit at y 1
        /// to 4.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out Size customSize, out int gakkiCount)
        {
            List<GakkiData> gakkiData;

            // With YOUROKU_ONLY, only the entry whose code equals Constants.GakkiCdYouroku in the
            // current system survives. If no entry matches, gakkiData is empty, the name and
            // number columns get a span of zero and no term labels are added.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            // This count sets the vertical span of the number and name cells, so they cover every
            // term row of one student.
            gakkiCount = gakkiData.Count();

            // The font is stored on the instance rather than kept local, and AddDataColumnRight
            // replaces it the same way. Cell size calculations use whichever call ran last.
            this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            var defaultSetting = this.GetDefaultSettingData();
            var newGridColumn = new List<AddGridColumnSetting>();
            // When a DEFAULT custom setting exists, it must have a LineCols attribute holding an
            // integer, or int.Parse throws. Without the setting, the default row count is used.
            var headerCellSizeSetting = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");

            int rows = headerCellSizeSetting != null ? int.Parse(headerCellSizeSetting.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            customSize = this.GetCellWidthAndHeightOfWinGrid(rows, 1, this.defaultFont);

            // LineCount is the x position in the layout. Each fixed column takes the next one, so
            // number, name and term end up at 0, 1 and 2.
            int LineCount = 0;

            //番号   
            newGridColumn.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new[] { LineCount, 0 },
                SpanXY = new[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            LineCount += 1;
            newGridColumn.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new[] { LineCount, 0 },
                SpanXY = new[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
            });


            LineCount += 1;
            newGridColumn.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学 期",
                OriginXY = new[] { LineCount, 0 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.GAKKI_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // Term label cells are stacked downward: the first term is placed at y 1, below the
            // term header, the next at y 2, and so on, in the same order as gakkiData.
            int b = 1;
            foreach (var dt in gakkiData.ToList())
            {
                newGridColumn.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + dt.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { LineCount, b },
                    SpanXY = new[] { 1, 1 },
                    PreferredCellSizeWH = new Size(this.gridScaleData.GAKKI_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow,
                });
                b++;
            }

            // 仮項目を追加する
            string[] targetNames = { "JIDO_NAME", "SYUSSEKI_BANGO" };
            // Adds a hidden column for every public property of JidoData except the name and
            // number that are already shown. Property names become column names, so renaming a
            // JidoData property renames its hidden grid column.
            var jidoDataList = typeof(JidoData);
            var jidoDataProperties = jidoDataList.GetProperties();
            foreach (var prop in jidoDataProperties)
            {
                if (targetNames.Contains(prop.Name)) continue;
                newGridColumn.Add(new AddGridColumnSetting
                {
                    ColumnName = prop.Name,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }
            return newGridColumn;
        }

        /// <summary>
        /// Lays out the content block: one x position per used custom item in ORDERNO order, with a
        /// header at y 0 and one content cell per term at y 1 and below. The term order matches the
        /// left block's labels, so each content cell sits beside its term label. It returns the
        /// filtered term list and the DEFAULT-based header size to the caller.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out List<GakkiData> gakkiData, out Size headerSize)
        {
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.YOUROKU_ONLY)
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            var newGridColumnIns = new List<AddGridColumnSetting>();
            var setting1 = this.GetDefaultSettingData();
            XElement xelm1;
            int rows, cols;

            // 内容欄の内部情報
            xelm1 = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // Rows and columns both come from the LineCols attribute when DEFAULT exists, so the
            // header size is square in lines. Otherwise separate default rows and columns are
            // used.
            rows = xelm1 != null ? int.Parse(xelm1.Attribute("LineCols").Value) : setting1.DefaultLineRows;
            cols = xelm1 != null ? int.Parse(xelm1.Attribute("LineCols").Value) : setting1.DefaultCols;
            headerSize = this.GetCellWidthAndHeightOfWinGrid(rows, cols, this.defaultFont);

            var LineCount = 0;

            // Only items with IS_USE equal to 1 get columns, and their ORDERNO decides
            // left-to-right order. CreateCustomTuutiKomokuForGridData applies the same filter and
            // order, so the data table has a matching NAIYO_CUSTOM_ column for each cell.
            var customTypeLine = customType
                .Where(q => q.IS_USE == 1)
                .OrderBy(o => o.ORDERNO).ToList();
            foreach (var item in customTypeLine)
            {
                string customTypeCdWord = item.CUSTOM_TYPE_CD.ToString();
                //外活動文字サイズ
                xelm1 = this.GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + customTypeCdWord);
                // Each item's width comes from the LineLength attribute of its own NAIYO_KANTEN_
                // setting, falling back to the default columns. The row count stays the DEFAULT
                // one computed above.
                cols = xelm1 != null ? int.Parse(xelm1.Attribute("LineLength").Value) : setting1.DefaultCols;
                Size customCellSize = this.GetCellWidthAndHeightOfWinGrid(rows, cols, this.defaultFont);

                // If the computed width is zero or less, the header and every content cell of this
                // item become inner columns instead of visible ones.
                newGridColumnIns.Add(new AddGridColumnSetting
                {
                    InnerFlg = customCellSize.Width > 0 ? false : true,
                    ColumnName = "HEAD_CUSTOM_" + customTypeCdWord,
                    HeaderCaption = item.CUSTOM_TYPE_NAME,
                    OriginXY = new[] { LineCount, 0 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(customCellSize.Width, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                int b = 1;
                foreach (var dt in gakkiData.ToList())
                {
                    var gakkiCd = dt.GAKKI_CD.ToString();

                    // A hidden GAKKI_DISP_ column is added for each term under each custom item,
                    // so these names repeat once per used item.
                    newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_DISP_" + gakkiCd, HeaderCaption = string.Empty, InnerFlg = true });

                    // The content column name takes the form NAIYO_CUSTOM_{item}_{term}, for
                    // example NAIYO_CUSTOM_5_99. SetGaikokugoKatudoData later splits this name on
                    // underscores, so the item and term codes must not contain underscores. When
                    // data lock is on and the page type is the year-end record page, the cell
                    // turns read-only with the lock colour. Otherwise it is editable white with
                    // IME on.
                    newGridColumnIns.Add(new AddGridColumnSetting
                    {
                        InnerFlg = customCellSize.Width > 0 ? false : true,
                        ColumnName = "NAIYO_CUSTOM_" + customTypeCdWord + "_" + gakkiCd,
                        HeaderCaption = string.Empty,
                        OriginXY = new[] { LineCount, b },
                        SpanXY = new[] { 1, 1 },
                        PreferredCellSizeWH = new Size(customCellSize.Width, headerSize.Height),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        CellMultiLine = InfragisticsDefaultableBoolean.True,
                        CellTrimText = InfragisticsTextTrimming.Word,
                        LabelPosition = InfragisticsLabelPosition.Left,
                        BackColor = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                        CellFontName = "ＭＳ ゴシック",
                        TextHAlign = InfragisticsHAlign.Left,
                        TextVAlign = InfragisticsVAlign.Top,
                        ImeMode = System.Windows.Forms.ImeMode.On,
                    });
                    b++;
                }
                // The next used item moves one x position to the right and reuses the same term
                // rows.
                LineCount++;
            }

            // 項目を追加する
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            // These trailing inner columns keep key values such as student, class and year in the
            // grid without showing them. JIDO_CD is later read back by SetGaikokugoKatudoData.
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            // The trailing space keeps this column name distinct from "CUSTOM_TYPE_CD", in
            // case that exact name already exists.
            newGridColumnIns.Add(new AddGridColumnSetting { ColumnName = "CUSTOM_TYPE_CD" + " ", HeaderCaption = string.Empty, InnerFlg = true });

            return newGridColumnIns;
        }

        /// <summary>
        /// Returns one row per term of the current system and ignores YOUROKU_ONLY. SYUSSEKI_BANGO
        /// is a running number starting at 1 and JIDO_NAME holds the term name. For system 2, this
        /// gives rows 1 with label 99, 2 with label 4 and 3 with label 5. Any failure is logged and
        /// rethrown as ApplicationException wrapping the original.
        /// </summary>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable dt = new DataTable();
            try
            {
                // データテーブルの型作成
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));

                var gakkiData = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                int cnt = 0;
                foreach (var gakki in gakkiData)
                {
                    var rw = dt.NewRow();
                    rw["SYUSSEKI_BANGO"] = ++cnt;
                    rw["JIDO_NAME"] = gakki.GAKKI_NAME;
                    dt.Rows.Add(rw);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }
            return dt;
        }

        /// <summary>
        /// Builds the left block's data: one row per student with number, code and name, plus one
        /// GAKKI_DISP_ column per filtered term. Every term column holds that term's name, so each
        /// student row carries the same labels. An empty student list gives a table with columns
        /// but no rows.
        /// </summary>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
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


            // データテーブルの型作成
            var dt = new DataTable();
            dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            dt.Columns.Add("JIDO_CD", typeof(int));
            dt.Columns.Add("JIDO_NAME", typeof(string));
            foreach (var gakki in gakkiData)
            {
                dt.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
            }

            foreach (var jido in jidoData)
            {
                var rw = dt.NewRow();
                rw["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                rw["JIDO_CD"] = jido.JIDO_CD;
                rw["JIDO_NAME"] = jido.JIDO_NAME;
                foreach (var gakki in gakkiData)
                {
                    rw["GAKKI_DISP_" + gakki.GAKKI_CD.ToString()] = gakki.GAKKI_NAME;
                }
                dt.Rows.Add(rw);

            }
            return dt;
        }

        /// <summary>
        /// Builds the right block's data: one row per student with year and class from the setting,
        /// key values, and for each filtered term a GAKKI_DISP_ column and one
        /// NAIYO_CUSTOM_{item}_{term} column per used item. Stored text fills the content columns.
        /// Any failure is logged and rethrown as ApplicationException.
        /// </summary>
        public DataTable CreateCustomTuutiKomokuForGridData(
            List<JidoSidoTuutiData> jidoSidoTuutiData
            , List<UserCustomKomokuData> customTypeData
            , List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            var dt = new DataTable();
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

                // データテーブルの型作成
                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                var CustomTypeList = customTypeData
                    .Where(q => q.IS_USE == 1)
                    .OrderBy(o => o.ORDERNO).ToList();

                //内容欄と学期分繰り返し
                foreach (var gakki in gakkiData)
                {
                    // Columns are added term by term. For terms 99 and 1 with items 5 and 7, the
                    // order is GAKKI_DISP_99, NAIYO_CUSTOM_5_99, NAIYO_CUSTOM_7_99, GAKKI_DISP_1
                    // and so on. A duplicate term or item code would make Columns.Add throw, which
                    // the catch turns into ApplicationException.
                    string gakkiCd = gakki.GAKKI_CD.ToString();
                    dt.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
                    foreach (var custom in CustomTypeList)
                    {
                        var customCd = custom.CUSTOM_TYPE_CD.ToString();
                        dt.Columns.Add("NAIYO_CUSTOM_" + customCd + "_" + gakkiCd, typeof(string));
                    }
                }
                foreach (var jido in jidoData.ToList())
                {
                    var rw = dt.NewRow();

                    rw["NENDO"] = setting.Nendo;
                    rw["CLASS_CD"] = setting.ClassCd;

                    rw["JIDO_CD"] = jido.JIDO_CD;
                    rw["JIDO_NAME"] = jido.JIDO_NAME;
                    rw["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    rw["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;

                    foreach (var gakki in gakkiData.ToList())
                    {
                        var gakkiCd = gakki.GAKKI_CD.ToString();

                        foreach (var custom in CustomTypeList)
                        {
                            var customCd = custom.CUSTOM_TYPE_CD.ToString();
                            // Looks up the stored record by term, student and item. When several
                            // records match, only the first one is used. The search runs once per
                            // cell over the whole list, so cost grows with students times terms
                            // times items times records.
                            JidoSidoTuutiData jidoSidoGaikokugoHyouka =
                                jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD
                                && q.JIDO_CD == jido.JIDO_CD
                                && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);
                            // Without a matching record, the content cell stays DBNull, which the
                            // save step turns into a null NAIYO.
                            if (jidoSidoGaikokugoHyouka != null)
                            {
                                rw["NAIYO_CUSTOM_" + customCd + "_" + gakkiCd] = jidoSidoGaikokugoHyouka.NAIYO_CUSTOM;
                            }
                        }

                        rw["GAKKI_DISP_" + gakki.GAKKI_CD.ToString()] = gakki.GAKKI_NAME;
                    }
                    dt.Rows.Add(rw);
                }
                return dt;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("外国語活動の記録のデータの取得に失敗しました。", e);
            }
        }

        /// <summary>
        /// 外国語活動の記録（要録）を登録する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridDataTable"></param>
        /// <param name="setting"></param>
        /// <returns> 処理結果 </returns>
        public ResultEnumStatus SetGaikokugoKatudoData(
            TsuchihyoDataContext dc,
            DataTable customGridDataTable,
            CurrentSettingValues setting
            )
        {
            // Any failure, whether delete, insert or exception, returns ExceedColumnWordCount.
            // ProcessingSuccess comes back only when all steps complete.
            ResultEnumStatus result = ResultEnumStatus.ProcessingSuccess;

            try
            {
                // Existing records for this class and term 99 are removed before inserting, so
                // saving again replaces the year-end entries instead of adding a second copy. If
                // the delete reports false, nothing is inserted.
                if (!dc.GAIKOKUGO_KATUDO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
                {
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                //リストの全行を処理する
                dc.GAIKOKUGO_KATUDO_DAT.SetPrepareOfInsert();
                // Every cell of every row is visited, but only content columns of the year-end
                // term produce inserts. That gives one insert per student per used item. For
                // example, 30 students and 2 items give 60 inserts.
                foreach (DataRow rw in customGridDataTable.Rows)
                {
                    foreach (DataColumn cl in customGridDataTable.Columns)
                    {
                        if (cl.ColumnName.StartsWith("NAIYO_"))
                        {
                            // Splitting NAIYO_CUSTOM_5_99 on underscores gives NAIYO, CUSTOM, 5
                            // and 99, so index 2 is the item code and index 3 the term code. Any
                            // other column starting with NAIYO_ must have at least four parts with
                            // integers at these positions, or it throws and the catch returns
                            // ExceedColumnWordCount.
                            var a = cl.ColumnName.Split('_');

                            var customTypeCd = int.Parse(a[2]);
                            int gakkiCd = int.Parse(a[3]);
                            // Entries for other terms are shown in the grid but not saved here.
                            if (gakkiCd == Constants.GakkiCdYouroku)
                            {
                                var customTypeStr = a[2];
                            GAIKOKUGO_KATUDO_DAT feilds;
                            feilds = new GAIKOKUGO_KATUDO_DAT();
                            feilds.GAKUNEN_CD = setting.GakunenCd;
                            feilds.CLASS_CD = setting.ClassCd;
                            feilds.GAKKI_CD = gakkiCd;
                            // The cast needs JIDO_CD to hold a boxed int. The table from
                            // CreateCustomTuutiKomokuForGridData declares it as int, and a DBNull
                            // there would throw.
                            feilds.JIDO_CD = (int)rw["JIDO_CD"];
                            // The text is read from the column built with a literal 99 suffix, not
                            // from the current column. DBNull becomes null, and anything else is
                            // stored as its string form.
                            feilds.GAIKOKUGO_KATUDO_TYPE_CD = customTypeCd;

                            //入力値の補正
                            feilds.NAIYO = !Object.Equals(rw["NAIYO_CUSTOM_" + customTypeStr + "_99"], System.DBNull.Value) ? rw["NAIYO_CUSTOM_" + customTypeStr + "_99"].ToString() : null;
                            // A false result from the insert stops the loop at once and returns
                            // ExceedColumnWordCount. Inserts already executed before that point
                            // are not undone by this method.
                            if (!dc.GAIKOKUGO_KATUDO_DAT.ExecuteParametrerOfInsert(feilds))
                            {
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged only as warnings and are not rethrown. The caller sees the
                // same status as a failed delete or insert.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return result;
        }
    }
}
