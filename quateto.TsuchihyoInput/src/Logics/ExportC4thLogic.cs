/*
 * Produces Excel exports of per-student evaluation data and keeps the export settings (subject
 * order and renames, evaluation-symbol mappings) in an XML settings element. The Get…XML methods
 * read those settings, or build defaults, into lists that the caller assigns to ConvertKyokaData
 * and ConvertHyokaSymbolData; the Set…XML methods write them back. CreateC4thWorkBook builds one
 * worksheet per subject by rebuilding the shared myGrid with AddDataColumnOfC4th, binding it to
 * the table from GetC4thExportData and exporting it. OutputCustomExcelFile fills "$"-prefixed
 * placeholders of a template and reuses the workBook field, which it loads before
 * GetSchemaOfWorkBook scans it. EditCustomExcel shifts six-column student blocks leftward in the
 * first sheet of a saved workbook.
 */
namespace quateto.TsuchihyoInput.Logics
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Infragistics.Documents.Excel;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinGrid.ExcelExport;
    using NPOI.SS.UserModel;
    using global::quateto.Common.Logics;
    using zaltaZo.Common.Misc;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.TsuchihyoInput.Logics;

    /// <summary>
    /// 通知表Excel出力C4th用
    /// </summary>
    public class ExportC4thLogic
    {
        #region コンストラクタ

        /// <summary>
        /// 初期化子
        /// </summary>
        public ExportC4thLogic()
        {
            // ColProp is created here so AddDataColumnOfC4th can read ColProp.Kanten.TextHAlign
            // with no null check; setting the property to null afterwards makes that read throw.
            ColProp = new C4thColumnProperties();
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// グリッドコントロールを取得または設定します。
        /// </summary>
        /// <value>My grid.</value>
        public UltraGrid myGrid { get; set; }

        #region Excel出力用データ設定
        /// <summary>
        /// 変換後教科データリストを取得または設定します。(Excel出力用)
        /// </summary>
        /// <value>変換後教科データリスト</value>
        public List<KyokaData> ConvertKyokaData { get; set; }

        /// <summary>
		/// 変換後評価記号データリストを取得または設定します。(Excel出力用)
		/// </summary>
		/// <value>変換後評価記号データリスト</value>
        public List<HyokaSymbolData> ConvertHyokaSymbolData { get; set; }
        #endregion

        /// <summary>
        /// 生データ用の、設定用クラス
        /// </summary>
        public C4thColumnProperties ColProp { get; set; }
        #endregion
        #region privateメンバ

        /// <summary>
        /// The work book
        /// </summary>
        private Workbook workBook = new Workbook();
        #endregion

        #region  定数
        /// <summary>
        /// The dollar mark
        /// </summary>
        public const string DollarMark = "$";
        #endregion
        #region メソッド

        /// <summary>
        /// Excelシンボル設定XMLから評価記号データリストを取得します(Excel出力C4th用)
        /// </summary>
        /// <param name="xelm">Excelシンボル設定XML</param>
        /// <param name="setting">設定グループ</param>
        /// <returns>評価記号データリスト</returns>
        public List<HyokaSymbolData> GetExcelHyokaSymbolDataXML(XElement xelm, CurrentSettingValues setting)
        {
            // The result holds either one entry per excelsymbol/setting element, in document
            // order, or the three defaults below when there are none.
            List<HyokaSymbolData> rtnLst = new List<HyokaSymbolData>();
            // The defaults form an identity mapping, so the later symbol lookups leave A, B and C
            // unchanged when no settings exist.
            List<string> defLst = new List<string> { "A", "B", "C" };

            try
            {
                // The settings count as missing both when xelm is null and when it has no setting
                // child under any excelsymbol element; Elements on the sequence flattens across
                // every excelsymbol element present.
                var isNotFoundXml = true;
                if (xelm != null)
                {
                    isNotFoundXml = xelm.Elements("excelsymbol").Elements("setting").Count() > 0 ? false : true;
                }

                // Example of the fallback: the result is A→A, B→B, C→C.
                if (isNotFoundXml)
                {
                    //ExcelシンボルXMLが見つからない場合は、既定の評価記号をそのまま使用する

                    foreach (var item in defLst.ToList())
                    {
                        var symbolData = new HyokaSymbolData();
                        symbolData.symbolKey = item;
                        symbolData.symbolValue = item;

                        rtnLst.Add(symbolData);
                    }
                }
                else
                {
                    var excelSymbols = xelm.Elements("excelsymbol").Elements("setting");

                    foreach (XElement excelSymbol in excelSymbols)
                    {
                        var symbolData = new HyokaSymbolData();
                        // Attribute returns null when the attribute is absent, so reading Value
                        // then throws; that exception lands in the catch below.
                        symbolData.symbolKey = excelSymbol.Attribute("symbolKey").Value;
                        symbolData.symbolValue = excelSymbol.Attribute("symbolValue").Value;

                        rtnLst.Add(symbolData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged, then rethrown as an ApplicationException with the
                // original as inner exception, so callers only need to catch one type.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("Excel出力用評価マークの取得に失敗しました。", ex);
            }

            return rtnLst;
        }

        /// <summary>
        /// Excelシンボル設定XMLから評価記号データリストを取得します(Excel出力C4th用)
        /// </summary>
        /// <param name="xelm">Excelシンボル設定XML</param>
        /// <param name="setting">設定グループ</param>
        /// <returns>評価記号データリスト</returns>
        public List<HyokaSymbolData> GetExcelHyokaSymbolDataXMLForKodo(XElement xelm, CurrentSettingValues setting)
        {
            // Same logic as GetExcelHyokaSymbolDataXML, but it reads the separate excelsymbol_kodo
            // section, so the two symbol mappings are kept apart.
            List<HyokaSymbolData> rtnLst = new List<HyokaSymbolData>();
            List<string> defLst = new List<string> { "A", "B", "C" };

            try
            {
                var isNotFoundXml = true;
                if (xelm != null)
                {
                    // excelsymbol_kodo is the section that SetC4thKyokaAndSymbolDataXMLForKodo
                    // writes, so a saved mapping reads back through this check.
                    isNotFoundXml = xelm.Elements("excelsymbol_kodo").Elements("setting").Count() > 0 ? false : true;
                }

                if (isNotFoundXml)
                {
                    //ExcelシンボルXMLが見つからない場合は、既定の評価記号をそのまま使用する

                    foreach (var item in defLst.ToList())
                    {
                        var symbolData = new HyokaSymbolData();
                        symbolData.symbolKey = item;
                        symbolData.symbolValue = item;

                        rtnLst.Add(symbolData);
                    }
                }
                else
                {
                    var excelSymbols = xelm.Elements("excelsymbol_kodo").Elements("setting");

                    foreach (XElement excelSymbol in excelSymbols)
                    {
                        var symbolData = new HyokaSymbolData();
                        symbolData.symbolKey = excelSymbol.Attribute("symbolKey").Value;
                        symbolData.symbolValue = excelSymbol.Attribute("symbolValue").Value;

                        rtnLst.Add(symbolData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("Excel出力用評価マークの取得に失敗しました。", ex);
            }

            return rtnLst;
        }

        /// <summary>
        /// Excel教科設定XMLから教科データリストを取得します(Excel出力C4th用)
        /// </summary>
        /// <param name="xelm">Excelシンボル設定XML</param>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="setting">設定グループ</param>
        /// <returns>教科データリスト</returns>
        public List<KyokaData> GetC4thExcelKyokaDataXML(XElement xelm, List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // Returns the subjects to export, in export order, with their export name in
            // KYOKA_C4TH_NAME; the result becomes the input for CreateGridDataOfC4thKyoka and
            // ConvertKyokaData.
            var rtnLst = new List<KyokaData>();
            try
            {
                var isNotFoundXml = true;
                if (xelm != null)
                {
                    // Missing settings mean a null xelm or no excelkyoka/setting elements at all;
                    // either case falls back to the master subject list.
                    isNotFoundXml = xelm.Elements("excelkyoka").Elements("setting").Count() > 0 ? false : true;
                }

                // In the fallback, subjects follow ORDERNO and the export name starts equal to the
                // master name, so unchanged settings export under the master names.
                if (isNotFoundXml)
                {
                    //教科設定XMLが見つからない場合は、教科データから取得する

                    foreach (var item in kyokaData.OrderBy(o => o.ORDERNO).ToList())
                    {
                        // Subject code 12 is left out here and in the XML branch, so it never
                        // appears in the result whichever source is used.
                        if (new List<int> { 12 }.Contains(item.KYOKA_CD)) continue;

                        KyokaData wkKydata = new KyokaData();
                        wkKydata.KYOKA_CD = item.KYOKA_CD;
                        wkKydata.KYOKA_NAME = item.KYOKA_NAME;
                        wkKydata.KYOKA_C4TH_NAME = item.KYOKA_NAME;
                        wkKydata.GAKUNEN_USE_LIST = item.GAKUNEN_USE_LIST;
                        rtnLst.Add(wkKydata);
                    }
                }
                else
                {
                    //教科表示順設定と教科データから教科データリストを作成する

                    var excelKyokas = xelm.Elements("excelkyoka").Elements("setting").OrderBy(o => o.Attribute("orderno").Value);

                    // The settings are sorted by the orderno attribute as strings, which gives the
                    // right order as long as the values keep the two-digit form written by
                    // SetC4thKyokaAndSymbolDataXML (01, 02, … 10).
                    foreach (XElement excelKyoka in excelKyokas)
                    {
                        // A non-numeric kyokacd makes Int32.Parse throw FormatException, which the
                        // catch below logs and wraps.
                        var kyokaCd = Int32.Parse(excelKyoka.Attribute("kyokacd").Value);

                        if (new List<int> { 12 }.Contains(kyokaCd)) continue;

                        // The first master entry with the same code supplies the master name and
                        // grade list; null when the code is no longer in the master data.
                        var item = kyokaData.FirstOrDefault(q => q.KYOKA_CD == kyokaCd);

                        KyokaData data = new KyokaData();
                        data.KYOKA_CD = kyokaCd;
                        // Subjects in the XML but no longer in the master data keep their export
                        // name, but get an empty name and a null grade list.
                        // CreateGridDataOfC4thKyoka leaves such subjects unchecked.
                        data.KYOKA_NAME = item != null ? item.KYOKA_NAME : string.Empty;
                        data.KYOKA_C4TH_NAME = excelKyoka.Attribute("kyokaname").Value;
                        data.GAKUNEN_USE_LIST = item != null ? item.GAKUNEN_USE_LIST : null;

                        rtnLst.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("C4th用教科データの取得に失敗しました。", ex);
            }

            return rtnLst;
        }

        /// <summary>
        /// Excel教科設定XMLから教科データリストを取得します(Excel出力C4th用)
        /// </summary>
        /// <param name="xelm">Excelシンボル設定XML</param>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="setting">設定グループ</param>
        /// <returns>教科データリスト</returns>
        public List<KyokaData> GetC4thExcelKyokaDataXMLForKodoYourokuItiran(XElement xelm, List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // The body matches GetC4thExcelKyokaDataXML step for step: it reads the excelkyoka
            // section, skips code 12 and falls back to the master list ordered by ORDERNO.
            var rtnLst = new List<KyokaData>();
            try
            {
                var isNotFoundXml = true;
                if (xelm != null)
                {
                    // Checks the excelkyoka section, the same one that
                    // SetC4thKyokaAndSymbolDataXML writes.
                    isNotFoundXml = xelm.Elements("excelkyoka").Elements("setting").Count() > 0 ? false : true;
                }

                if (isNotFoundXml)
                {
                    //教科設定XMLが見つからない場合は、教科データから取得する

                    foreach (var item in kyokaData.OrderBy(o => o.ORDERNO).ToList())
                    {
                        // Code 12 is skipped in the fallback branch as well.
                        if (new List<int> { 12 }.Contains(item.KYOKA_CD)) continue;

                        KyokaData wkKydata = new KyokaData();
                        wkKydata.KYOKA_CD = item.KYOKA_CD;
                        wkKydata.KYOKA_NAME = item.KYOKA_NAME;
                        wkKydata.KYOKA_C4TH_NAME = item.KYOKA_NAME;
                        wkKydata.GAKUNEN_USE_LIST = item.GAKUNEN_USE_LIST;
                        rtnLst.Add(wkKydata);
                    }
                }
                else
                {
                    //教科表示順設定と教科データから教科データリストを作成する

                    var excelKyokas = xelm.Elements("excelkyoka").Elements("setting").OrderBy(o => o.Attribute("orderno").Value);

                    foreach (XElement excelKyoka in excelKyokas)
                    {
                        var kyokaCd = Int32.Parse(excelKyoka.Attribute("kyokacd").Value);

                        if (new List<int> { 12 }.Contains(kyokaCd)) continue;

                        var item = kyokaData.FirstOrDefault(q => q.KYOKA_CD == kyokaCd);

                        KyokaData data = new KyokaData();
                        data.KYOKA_CD = kyokaCd;
                        // With no master entry the name is empty and the grade list below is null,
                        // so CreateGridDataOfC4thKyoka shows that subject unchecked.
                        data.KYOKA_NAME = item != null ? item.KYOKA_NAME : string.Empty;
                        data.KYOKA_C4TH_NAME = excelKyoka.Attribute("kyokaname").Value;
                        data.GAKUNEN_USE_LIST = item != null ? item.GAKUNEN_USE_LIST : null;

                        rtnLst.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("C4th用教科データの取得に失敗しました。", ex);
            }

            return rtnLst;
        }

        /// <summary>
        /// C4th通知表用のエクセルブック作成
        /// </summary>
        /// <param name="savePath">保存先パス</param>
        /// <param name="expoter">エクスポートインスタンス</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="kyokaHasKantenData">教科観点データ</param>
        /// <param name="gridData">グリッドデータ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>True：作成成功、False：作成失敗</returns>
        public bool CreateC4thWorkBook(string savePath, UltraGridExcelExporter expoter, List<JidoData> jidoData, List<KyokaHasKantenData> kyokaHasKantenData, DataTable gridData, CurrentSettingValues setting)
        {
            // The grid is hidden while its columns and data source are replaced once per subject;
            // the book is a local workbook, separate from the workBook field used for custom
            // templates.
            var grid = this.myGrid;
            grid.Visible = false;
            Workbook book = new Workbook();

            // One worksheet per subject, in the order of kyokaHasKantenData; the ToList copy means
            // the loop iterates a snapshot of the list.
            foreach (var kyoka in kyokaHasKantenData.ToList())
            {
                // ConvertKyokaData must be assigned before this call; the lookup matches on
                // subject code only.
                var kyokaData = ConvertKyokaData.FirstOrDefault(q => q.KYOKA_CD == kyoka.KYOKA_CD);

                // A subject missing from ConvertKyokaData is still exported, under its master
                // name; a subject found there is exported only when IsOutput is set.
                if (kyokaData == null || kyokaData.IsOutput)
                {
                    var sheetName = kyokaData != null ?
                                     kyokaData.KYOKA_C4TH_NAME :
                                     kyoka.KYOKA_NAME;

                    // Export用データ作成
                    DataTable exportData = null;

                    // Clearing DataSource detaches the previous subject's table before the band's
                    // columns are redefined for this subject.
                    grid.DataSource = null;

                    // Full-width slashes in the name become "・" before it is used as the sheet
                    // name; the new sheet is always the last one, which the export below relies
                    // on.
                    book.Worksheets.Add(sheetName.Replace("／", "・"));

                    // The first band is reused for every subject and switched to column layout
                    // before AddDataColumnOfC4th adds the columns with their origin and span
                    // settings.
                    var basedBand = grid.DisplayLayout.Bands[0];
                    basedBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                    // グリッド列設定
                    this.AddDataColumnOfC4th(basedBand, null, false, false, kyoka.KantenData, setting);

                    // Empty rows are turned on for the grid layout before the data is bound.
                    grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

                    // Export用データの取得
                    exportData = this.GetC4thExportData(gridData, jidoData, kyoka.KantenData, setting);

                    // The column keys of exportData match the column names just added to the band,
                    // so each value lands under its header.
                    grid.DataSource = new BindingSource(exportData, null);

                    // Exports into the sheet added in this iteration, starting at row 0, column 0.
                    expoter.Export(grid, book.Worksheets[book.Worksheets.Count - 1], 0, 0);
                }
            }

            try
            {
                // The file is written once, after every subject sheet is built; any save failure
                // is logged and rethrown, so a failure reaches the caller as an exception rather
                // than as a return value.
                book.Save(savePath);

                return true;
            }
            catch (IOException ex)
            {
                // Both handlers log and use a bare throw, which keeps the original stack trace.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// グリッド列定義
        /// </summary>
        /// <param name="band">グリッドのband</param>
        /// <param name="rightAdjust">右寄せの余白</param>
        /// <param name="isTotal">合計フラグ</param>
        /// <param name="light">ライトフラグ</param>
        /// <param name="kantenData">観点データリスト</param>
        /// <param name="settings">設定データ</param>
        public void AddDataColumnOfC4th(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<KantenData> kantenData, CurrentSettingValues settings)
        {
            // Every column gets the same preferred size, 32 × 4 = 128 by 18.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();
            var cellWidth = 32;
            var cellHeight = 18;
            var originX = 0;
            var headerBackColor = Color.LightCyan;

            // Five fixed student columns take x positions 0 to 4; originX then points at the first
            // free position.
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_KANRI_CD",
                HeaderCaption = "生徒管理コード",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = headerBackColor
            });
            originX++;

            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKUNEN_NAME",
                HeaderCaption = "学年",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = headerBackColor
            });
            originX++;
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_NAME",
                HeaderCaption = "組",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] {1, 1}, 
                PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight), 
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = headerBackColor
            });
            originX++;
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] {1, 1}, 
                PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight), 
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                HeaderBackColor = headerBackColor
            });
            originX++;
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "氏名",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = headerBackColor
            });
            originX++;

            // C4th用　要録の場合はヘッダー名のキー作成処理を「GetKeyName」から「GetKeyNameForYouroku」に切り替える
            Func<KantenData, string> hyokaNameFunc;
            // The key format chosen here must be the same one GetC4thExportData uses, or the
            // band's columns and the table's columns will not match.
            if (settings.GakkiCd == Constants.GakkiCdYouroku)
            {
                hyokaNameFunc = GetKeyNameForYouroku;
            }
            else
            {
                hyokaNameFunc = GetKeyName;
            }

            foreach (var kanten in kantenData.ToList())
            {
                // The header falls back to KANTEN_NAME when the export name is null or empty.
                var headerName = !string.IsNullOrEmpty(kanten.KANTEN_C4TH_NAME) ? kanten.KANTEN_C4TH_NAME : kanten.KANTEN_NAME;
                // Example: KYOKA_CD 3, GAKKI_CD 1, KANTEN_CD 2 give "HYOKA_3_1_2" normally and
                // "HYOKA_3_2_1" in the Youroku case.
                var colKey = hyokaNameFunc.Invoke(kanten);

                columns.Add(new AddGridColumnSetting(){ ColumnName = colKey,
                                                        HeaderCaption = headerName,
                                                        OriginXY = new int[] { originX, 0 },
                                                        SpanXY = new int[]{1,1},
                                                        PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight),
                                                        LabelPosition = InfragisticsLabelPosition.Left,
                                                        HeaderTextHAlign = InfragisticsHAlign.Center,
                                                        TextHAlign = ColProp.Kanten.TextHAlign,
                                                        HeaderBackColor = headerBackColor});
                // Each evaluation point takes the next x position, so with N points the HYOTEI
                // column sits at 5 + N and SYOKEN at 6 + N.
                originX++;
            }

            // The HYOTEI and SYOKEN keys match the last two columns that GetC4thExportData adds.
            columns.Add(new AddGridColumnSetting(){ ColumnName = "HYOTEI",
                                                    HeaderCaption = "評定",
                                                    OriginXY = new int[] { originX, 0 },
                                                    SpanXY = new int[]{1,1},
                                                    PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight),
                                                    LabelPosition = InfragisticsLabelPosition.Left,
                                                    HeaderTextHAlign = InfragisticsHAlign.Center,
                                                    TextHAlign = InfragisticsHAlign.Center,
                                                    HeaderBackColor = headerBackColor});
            originX++;
            columns.Add(new AddGridColumnSetting(){ ColumnName = "SYOKEN",
                                                    HeaderCaption = "所見",
                                                    OriginXY = new int[] { originX, 0 },
                                                    SpanXY = new int[]{1,1},
                                                    PreferredCellSizeWH = new Size(cellWidth * 4, cellHeight), 
                                                    LabelPosition = InfragisticsLabelPosition.Left,
                                                    HeaderTextHAlign = InfragisticsHAlign.Center,
                                                    TextHAlign = InfragisticsHAlign.Center,
                                                    HeaderBackColor = headerBackColor});
            // The column settings are all collected in the list first; the band itself is only
            // changed by the AddUnboundGridColumn call that follows.
            originX++;

            // Grid列を追加
            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, !light, isTotal, light);
            
            // 行高設定
            band.Override.DefaultRowHeight = cellHeight;
        }
        
        /// <summary>
        /// C4th通知表出力用のデータテーブル作成
        /// </summary>
        /// <param name="gridData">グリッドデータ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>Excel出力用データ</returns>
        public DataTable GetC4thExportData(DataTable gridData, List<JidoData> jidoData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Export用データ取得
            DataTable exportData = new DataTable();
            // These keys and types match the fixed columns of AddDataColumnOfC4th; SYUSSEKI_BANGO
            // is numeric, unlike the other four.
            exportData.Columns.Add("JIDO_KANRI_CD", typeof(String));
            exportData.Columns.Add("GAKUNEN_NAME", typeof(String));
            exportData.Columns.Add("CLASS_NAME", typeof(String));
            exportData.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
            exportData.Columns.Add("JIDO_NAME", typeof(String));

            Func<KantenData, string> hyokaNameFunc;
            Func<List<KantenData>, string> hanteiNameFunc;

            // The same Youroku test as in AddDataColumnOfC4th picks both key makers, so column
            // names agree between grid, export table and gridData.
            if (setting.GakkiCd == Constants.GakkiCdYouroku)
            {
                hyokaNameFunc = GetKeyNameForYouroku;
                hanteiNameFunc = GetHanteiKeyNameForYouroku;
            }
            else
            {
                hyokaNameFunc = GetKeyName;
                hanteiNameFunc = GetHanteiKeyName;
            }

            // 観点
            foreach (var kanten in kantenData.ToList())
            {
                var name = hyokaNameFunc.Invoke(kanten);
                // DataTable rejects duplicate column names, so two evaluation points that yield
                // the same key make this Add throw.
                exportData.Columns.Add(name, typeof(String));
            }

            // 評定
            exportData.Columns.Add("HYOTEI", typeof(String));

            // 所見
            exportData.Columns.Add("SYOKEN", typeof(String));

            // 生データからExcel出力用の内容に読み替える
            var newRow = exportData.NewRow();

            // One export row per gridData row whose JIDO_CD is found in jidoData; rows with no
            // matching student are skipped.
            foreach (DataRow item in gridData.Rows)
            {
                newRow = exportData.NewRow();
                // The cast requires JIDO_CD to hold a boxed Int32; DBNull or another numeric type
                // throws InvalidCastException.
                int jidoCd = (int)item["JIDO_CD"];
                JidoData jidodata = jidoData.FirstOrDefault(q => q.JIDO_CD == jidoCd);

                if (jidodata != null)
                {
                    newRow["JIDO_KANRI_CD"] = jidodata.JIDO_KANRI_CD ?? string.Empty;
                    // Grade and class come from the settings, not from each student, so every row
                    // shows the same values; for example GakunenCd 2 and ClassId 1 give "2年" and
                    // "1組".
                    newRow["GAKUNEN_NAME"] = setting.GakunenCd + "年";
                    newRow["CLASS_NAME"] = setting.ClassId + "組";
                    // The string form of the number is converted by the DataTable into the Int32
                    // column.
                    newRow["SYUSSEKI_BANGO"] = jidodata.SYUSSEKI_BANGO.ToString();
                    newRow["JIDO_NAME"] = jidodata.JIDO_NAME;

                    // 観点
                    foreach (var kanten in kantenData.ToList())
                    {
                        var name = hyokaNameFunc.Invoke(kanten);

                        // 評価記号の置換え
                        var hyoka = item[name].ToNullOrString();
                        var toHyoka = ConvertHyokaSymbolData.FirstOrDefault(q => q.symbolKey == hyoka);
                        // A value with no matching symbolKey passes through unchanged; with the
                        // default identity mapping, "A" stays "A" and "/" stays "/".
                        hyoka = toHyoka != null ? toHyoka.symbolValue : hyoka;
                        newRow[name] = hyoka;
                    }

                    // 評定セット
                    newRow["HYOTEI"] = setting.IsDispHyotei ? (item[hanteiNameFunc.Invoke(kantenData)].ToNullOrString() ?? string.Empty).Replace("-", string.Empty) : string.Empty;

                    // Only rows for matched students are added, so the export can have fewer rows
                    // than gridData.
                    exportData.Rows.Add(newRow);
                }
            }

            return exportData;
        }

        /// <summary>
        /// グリッド列定義（教科）
        /// </summary>
        /// <param name="band">グリッドのband</param>
        /// <param name="rightAdjust">右寄せの余白</param>
        /// <param name="isTotal">合計フラグ</param>
        /// <param name="light">ライトフラグ</param>
        public void AddDataColumnOfC4thKyoka(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // Sizes for the subject selection grid: 37-wide units, 25-high rows and 12-point
            // fonts.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();
            int cellWidth = 37;
            int cellHeight = 23;
            int rowHeight = 25;
            int fontSize = 12;
            int originX = 0;

            // The check column is sized cellHeight by rowHeight, 23 by 25, narrower than the name
            // columns.
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_CHECK",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(cellHeight, rowHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderFontSize = fontSize,
                CellFontSize = fontSize,
                BackColor = Color.LightGray,
                HeaderBackColor = Color.LightCyan
            });
            originX++;
            // The master name is read-only and grey; the next column, holding the export name, is
            // the editable one.
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_NAME",
                HeaderCaption = "教科名",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                IsReadOnly = true,
                PreferredCellSizeWH = new Size(cellWidth * 2, rowHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderFontSize = fontSize,
                CellFontSize = fontSize,
                BackColor = Color.LightGray,
                HeaderBackColor = Color.LightCyan
            });
            originX++;
            // The export name column is the one whose edited value goes back into KYOKA_C4TH_NAME
            // and into the saved settings.
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_C4TH_NAME",
                HeaderCaption = "変換後",
                OriginXY = new int[] { originX, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(cellWidth * 2, rowHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderFontSize = fontSize,
                CellFontSize = fontSize,
                HeaderBackColor = Color.LightCyan
            });

            // KYOKA_CD is added with InnerFlg and no caption or position; it binds to the KYOKA_CD
            // column of CreateGridDataOfC4thKyoka's table.
            columns.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // Grid列を追加
            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, !light, isTotal, light);
            
            // 行高設定
            band.Override.DefaultRowHeight = rowHeight;
        }

        /// <summary>
        /// グリッドデータを作成する(教科)
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>データテーブル</returns>
        public DataTable CreateGridDataOfC4thKyoka(List<KyokaData> kyokaData, int gakunenCd)
        {
            // The column names match the keys defined in AddDataColumnOfC4thKyoka.
            var rtnData = new DataTable();

            rtnData.Columns.Add("KYOKA_CHECK", typeof(Boolean));
            rtnData.Columns.Add("KYOKA_CD", typeof(Int32));
            rtnData.Columns.Add("KYOKA_NAME", typeof(String));
            rtnData.Columns.Add("KYOKA_C4TH_NAME", typeof(String));

            DataRow newRow;

            // Rows follow the order of kyokaData, which keeps the order produced by the
            // Get…KyokaData methods.
            foreach (var item in kyokaData)
            {
                newRow = rtnData.NewRow();
                // Checked when the subject is used in the given grade. A null GAKUNEN_USE_LIST
                // leaves it unchecked.
                newRow["KYOKA_CHECK"] = item.GAKUNEN_USE_LIST == null || item.GAKUNEN_USE_LIST.Where(q => q == gakunenCd).ToList().Count == 0 ? false : true;
                newRow["KYOKA_CD"] = item.KYOKA_CD;
                newRow["KYOKA_NAME"] = item.KYOKA_NAME;
                newRow["KYOKA_C4TH_NAME"] = item.KYOKA_C4TH_NAME;
                rtnData.Rows.Add(newRow);
            }

            return rtnData;
        }

        /// <summary>
        /// 教科情報評価記号情報設定XML情報の設定
        /// </summary>
        /// <param name="xelm">設定XML</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="hyokaSymbolData">評価下限値マスタの評価記号リスト</param>
        /// <param name="setting">グリッド設定</param>
        /// <returns>生成成功：True、生成失敗：False</returns>
        public bool SetC4thKyokaAndSymbolDataXML(XElement xelm, List<KyokaData> kyokaData, List<HyokaSymbolData> hyokaSymbolData, CurrentSettingValues setting)
        {
            var result = false;

            // Removing the old sections first means a repeated save replaces the subject and
            // symbol settings instead of adding a second copy.
            try
            {
                // Excel出力用の教科を格納するタグを一旦削除
                xelm.Elements("excelkyoka").Remove();

                // Excelシンボルを格納するタグを一旦削除
                xelm.Elements("excelsymbol").Remove();

                // Excel出力用の教科を格納するタグを生成
                xelm.Add(new XElement("excelkyoka"));

                // The counter becomes orderno in "00" format (01, 02, …), so the string sort in
                // the getters gives back this list order.
                var i = 1;

                // Excel出力用の教科情報を保存
                foreach (var item in kyokaData.ToList())
                {
                    var kyokaCd = item.KYOKA_CD;
                    var kyokaName = item.KYOKA_C4TH_NAME;

                    // XAttribute rejects a null value, so a subject whose KYOKA_C4TH_NAME is null
                    // throws here; by then the old sections are already removed and only part of
                    // the new list is written.
                    var element = new XElement("setting",
                        new XAttribute("kyokacd", kyokaCd),
                        new XAttribute("kyokaname", kyokaName),
                        new XAttribute("orderno", i.ToString("00")));

                    // After the Remove above there is exactly one excelkyoka element, the one just
                    // added, so FirstOrDefault finds it.
                    xelm.Elements("excelkyoka").FirstOrDefault().Add(element);

                    i++;
                }

                // Excel出力用のシンボルを格納するタグを生成
                xelm.Add(new XElement("excelsymbol"));

                // Excel出力用のシンボル情報を保存
                foreach (var item in hyokaSymbolData.ToList())
                {
                    // Each mapping becomes one setting element with symbolKey and symbolValue, the
                    // attributes GetExcelHyokaSymbolDataXML reads back.
                    var data = new XElement("setting",
                        new XAttribute("symbolKey", item.symbolKey),
                        new XAttribute("symbolValue", item.symbolValue));

                    xelm.Elements("excelsymbol").FirstOrDefault().Add(data);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged as warnings and not rethrown, so xelm may be left with
                // partly written sections.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 教科情報評価記号情報設定XML情報の設定
        /// </summary>
        /// <param name="xelm">設定XML</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="hyokaSymbolData">評価下限値マスタの評価記号リスト</param>
        /// <param name="setting">グリッド設定</param>
        /// <returns>生成成功：True、生成失敗：False</returns>
        public bool SetC4thKyokaAndSymbolDataXMLForKodo(XElement xelm, List<KyokaData> kyokaData, List<HyokaSymbolData> hyokaSymbolData, CurrentSettingValues setting)
        {
            // Writes the kodo variants: subjects go under excelkyoka_kodo with yourokucd and
            // yourokuname attributes, and symbols go under excelsymbol_kodo.
            var result = false;

            try
            {
                // Excel出力用の教科を格納するタグを一旦削除
                xelm.Elements("excelkyoka_kodo").Remove();

                // Excelシンボルを格納するタグを一旦削除
                xelm.Elements("excelsymbol_kodo").Remove();

                // Excel出力用の教科を格納するタグを生成
                xelm.Add(new XElement("excelkyoka_kodo"));

                // The same two-digit orderno numbering as in SetC4thKyokaAndSymbolDataXML.
                var i = 1;

                // Excel出力用の教科情報を保存
                foreach (var item in kyokaData.ToList())
                {
                    var kyokaCd = item.KYOKA_CD;
                    var kyokaName = item.KYOKA_C4TH_NAME;

                    var element = new XElement("setting",
                        new XAttribute("yourokucd", kyokaCd),
                        new XAttribute("yourokuname", kyokaName),
                        new XAttribute("orderno", i.ToString("00")));

                    // The only excelkyoka_kodo element is the one just added, so FirstOrDefault
                    // finds it.
                    xelm.Elements("excelkyoka_kodo").FirstOrDefault().Add(element);

                    i++;
                }

                // Excel出力用のシンボルを格納するタグを生成
                xelm.Add(new XElement("excelsymbol_kodo"));

                // Excel出力用のシンボル情報を保存
                foreach (var item in hyokaSymbolData.ToList())
                {
                    var data = new XElement("setting",
                        new XAttribute("symbolKey", item.symbolKey),
                        new XAttribute("symbolValue", item.symbolValue));

                    // excelsymbol_kodo is the section GetExcelHyokaSymbolDataXMLForKodo reads.
                    xelm.Elements("excelsymbol_kodo").FirstOrDefault().Add(data);
                }
            }
            catch (Exception ex)
            {
                // As in the non-kodo version, errors are logged as warnings and the method still
                // returns normally.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 評価記号を置き換える
        /// </summary>
        public void ToConvertHyokaSymbol(DataTable gridData)
        {
            // Rewrites gridData in place; ConvertHyokaSymbolData must be assigned before this
            // call.
            foreach (DataRow row in gridData.Rows)
            {
                foreach (DataColumn col in gridData.Columns)
                {
                    // Any column whose name contains "HYOKA_" is rewritten, for example
                    // "HYOKA_3_1_2", whichever key format produced it.
                    if (col.ColumnName.Contains("HYOKA_"))
                    {
                        // DBNull.ToString gives an empty string, so an empty cell is looked up as
                        // "" and stays "" unless some mapping has that key.
                        string hyoka = row[col.ColumnName].ToString();
                        var toHyoka = ConvertHyokaSymbolData.FirstOrDefault(q => q.symbolKey == hyoka);
                        row[col.ColumnName] =
                                    toHyoka != null ? toHyoka.symbolValue : hyoka;
                    }
                }
            }
        }

        /// <summary>
        /// カスタム出力設定を読み込む
        /// </summary>
        /// <param name="xmlFile">カスタム出力設定XML</param>
        /// <param name="currentGrade">現在の学年</param>
        /// <param name="currentSemester">現在の学期</param>
        /// <param name="settingfolderPath">設定フォルダのパス</param>
        /// <param name="deleteFlag">削除フラグ</param>
        /// <returns>現在の学年学期と一致するテンプレートファイルのパス、無い場合はnull</returns>
        public string readCustomExcelExportXml(XElement xmlFile, string currentGrade, string currentSemester, string settingfolderPath, ref string deleteFlag)
        {
            // Keeps the path elements under a setting whose gakunencd equals the grade, a template
            // whose type is "0" and a gakkicd equal to the semester; a missing attribute on any of
            // these elements throws, and this method does not catch it.
            IEnumerable<XElement> fileNames = xmlFile.Elements("setting").Where(setting => setting.Attribute("gakunencd").Value.Equals(currentGrade)).Elements("template").Where(template => template.Attribute("type").Value.Equals("0")).Elements("path").Where(path => path.Attribute("gakkicd").Value.Equals(currentSemester));

            //選択できない場合強制的に削除する
            XElement delFlg = xmlFile.Elements("deleteflag").Elements("value").FirstOrDefault();
            // deleteFlag becomes "1" when there is no deleteflag/value element or when that
            // element has no delete attribute; otherwise it takes the attribute's value.
            if (xmlFile.Elements("deleteflag").Elements("value").FirstOrDefault() != null)
            {
                deleteFlag = delFlg.Attribute("delete") != null ? xmlFile.Elements("deleteflag").Elements("value").FirstOrDefault().Attribute("delete").Value.ToString() : "1";
            }
            else
            {
                deleteFlag = "1"; 
            }

            //カスタム出力ファイル名がXMLで指定されている場合
            if (fileNames.Any())
            {
                //通知表が置いてある場所を取得する
                var startUpDir = Util.GetUserReportPath();
                // With no user report path, the parent folder of the application's startup folder
                // is used, since GetDirectoryName drops the last segment.
                if (startUpDir == null)
                {
                    startUpDir = Path.GetDirectoryName(Application.StartupPath);
                }
                //パスを作成する
                string customExcelExportPath = Path.Combine(startUpDir + settingfolderPath, fileNames.FirstOrDefault().Value);

                //取得したパスにファイルが存在する場合は、パスを返す
                if (File.Exists(customExcelExportPath))
                {
                    return customExcelExportPath;
                }
                else
                {
                    // A grade or semester of "0" appears as "全" in the log message.
                    LoggerWrap.Error(string.Format("{0}学年・{1}学期のテンプレートファイルのパスが不正です。",
                                                    currentGrade.Equals("0") ? "全" : currentGrade,
                                                    currentSemester.Equals("0") ? "全" : currentSemester));
                }
            }
            // Returns null both when no path element matches and when the matched file does not
            // exist.
            return null;
        }

        /// <summary>
        /// カスタムエクセルファイルの構成をリストで取得する
        /// </summary>
        /// <returns>データを書き込む箇所のシートインデックス、データ、セルのインデックス、仕様変更した場合はここをいじる</returns>
        private List<ExcelPlotData> GetSchemaOfWorkBook()
        {
            // Scans every cell of every sheet in the workBook field, so OutputCustomExcelFile must
            // load the template into that field first.
            List<ExcelPlotData> scheme = new List<ExcelPlotData>();
            foreach (Worksheet sheet in this.workBook.Worksheets)
            {
                foreach (WorksheetRow row in sheet.Rows)
                {
                    foreach (WorksheetCell cell in row.Cells)
                    {
                        // Only unlocked cells can be placeholders; locked cells are skipped even
                        // if their text starts with "$".
                        if (cell.CellFormat.Locked == ExcelDefaultableBoolean.False)
                        {
                            string cellValue = cell.Value.ToNullOrString();
                            // The "$" test runs before trimming, so a value with leading spaces
                            // such as " $KEY" is not taken as a placeholder.
                            if (cell.Formula == null && cellValue != null && cellValue.StartsWith(DollarMark)) //入力されているものが式でなく、$で始まっている
                            {
                                var data = new ExcelPlotData();
                                // Every "$" is removed after trimming; for example "$HYOKA_3_1_2 "
                                // gives the key "HYOKA_3_1_2".
                                string key = cellValue.Trim().Replace("$", string.Empty);
                                // Sheet index, row and column are stored so OutputCustomExcelFile
                                // can write back into the same cell.
                                data.SHEET_INDEX = sheet.Index;
                                data.DATA_COLUMN_KEY = key;
                                data.POINT_COL = cell.ColumnIndex;
                                data.POINT_ROW = cell.RowIndex;
                                scheme.Add(data);
                            }
                        }
                    }
                }
            }
            return scheme;
        }
        /// <summary>
        /// Loads the template into the workBook field, overwrites each placeholder with its value
        /// or with an empty string, and saves the result to savePath, leaving filePath unchanged.
        /// Any exception, from the load through to the save, is logged and reported as false.
        /// </summary>
        public bool OutputCustomExcelFile(string filePath, Dictionary<string, string> exportDataDic, string savePath)
        {
            var result = true;

            try
            {
                // Loading must come before GetSchemaOfWorkBook, which reads the workBook field.
                this.workBook = Workbook.Load(filePath);
                var scheme = this.GetSchemaOfWorkBook();

                foreach (var plot in scheme)
                {
                    // The query matches the sheet by index and is run when FirstOrDefault is
                    // called below.
                    var sheet = from worksheet in this.workBook.Worksheets
                                where worksheet.Index == plot.SHEET_INDEX
                                select worksheet;

                    //対応するデータがある場合
                    if (exportDataDic.ContainsKey(plot.DATA_COLUMN_KEY))
                    {
                        // The dictionary is looked up by the placeholder key with "$" removed.
                        var value = exportDataDic[plot.DATA_COLUMN_KEY].ToNullOrString();

                        //シンボル置き換え
                        if (plot.DATA_COLUMN_KEY.Contains("SYUKEI") || plot.DATA_COLUMN_KEY.Contains("HYOKA"))
                        {
                            //A,B,Cは出力用の記号に置き換え、/と-はそのまま出力する。それ以外は空
                            switch (value)
                            {
                                // A, B and C are mapped through ConvertHyokaSymbolData; if no
                                // entry has the key, FirstOrDefault gives null and the cell is set
                                // to null.
                                case "A":
                                case "B":
                                case "C":
                                    var ExcelSymbol = from symbol in this.ConvertHyokaSymbolData
                                                      where symbol.symbolKey.Equals(value)
                                                      select symbol.symbolValue;
                                    value = ExcelSymbol.FirstOrDefault();
                                    break;
                                // "/" and "-" are written unchanged.
                                case "/":
                                case "-":
                                    break;
                                // Any other value, including numbers and empty text, is cleared
                                // for these keys.
                                default:
                                    value = string.Empty;
                                    break;
                            }
                        }
                        // The value replaces the placeholder text in the same cell.
                        sheet.FirstOrDefault().Rows[plot.POINT_ROW].Cells[plot.POINT_COL].Value = value;
                    }
                    //ない場合は空にする
                    else
                    {
                        // A placeholder with no data is cleared, so no "$" text is left in the
                        // saved file.
                        sheet.FirstOrDefault().Rows[plot.POINT_ROW].Cells[plot.POINT_COL].Value = string.Empty;
                    }

                }
                // The saved file goes to savePath; the template at filePath is not written to.
                this.workBook.Save(savePath);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                result = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 複数児童を出力するカスタムExcelの児童列を詰める
        /// </summary>
        /// <param name="Path">Excelファイルのパス</param>
        /// <param name="jidodataList">児童データリスト</param>
        public void EditCustomExcel(string Path, List<JidoData> jidodataList)
        {
            // Works on the first sheet, where row 1 holds one header cell per student block:
            // blocks are six columns wide starting at column 7. Empty blocks are filled by
            // shifting later blocks left, and the columns past the last student are cleared.
            try
            {
                #region 定義

                // timingCheck turns on once the last student's number has been copied; flg3
                // selects removal instead of shifting; flg4 selects removal of the surplus blocks;
                // flg5 marks the current block for processing.
                bool timingCheck = false;//チェック用
                bool flg3 = false;//境目の線
                bool flg4 = false;//伸長空白欄
                bool flg5 = false;
                int pointColumn = 0;//現時点開始位置
                int moveNum = 0;//項目移動用
                int tmpColumn = 0;//結合セル移動用

                IWorkbook workbook = null;
                // The last student's number, as text, is compared with the copied cell text to
                // detect when the last block has been moved; an empty list makes LastOrDefault
                // return null, and the exception is logged by the catch below.
                string lastSyussekiBango = jidodataList.LastOrDefault().SYUSSEKI_BANGO.ToString();//最後の出席番号

                #endregion

                //ファイルを読み込む
                using (FileStream fs = File.OpenRead(Path))
                {
                    // WorkbookFactory picks the workbook format from the stream; the whole book is
                    // in memory once the stream is closed.
                    workbook = WorkbookFactory.Create(fs);
                    fs.Close();
                }

                ISheet sheet = workbook.GetSheetAt(0);
                IRow row = sheet.GetRow(1);
                // Counts the blocks after column 7; for example a LastCellNum of 67 gives (67 − 7)
                // / 6 = 10, and the loop visits j = 0 to 10.
                int nowCellCnt = (row.LastCellNum - 7) / 6;//列数

                for (int j = 0; j <= nowCellCnt; j++)
                {
                    //セル位置を出す
                    int colIdx = (j * 6) + 7;
                    // Example: j = 0 gives column 7, j = 1 column 13, j = 2 column 19.
                    pointColumn = colIdx;

                    // Until the last student has been moved, only blocks whose header cell is
                    // empty are processed.
                    if (!timingCheck)
                    {
                        //空欄の場合
                        if (row.GetCell(colIdx).StringCellValue == string.Empty)//未入力の場合
                        {
                            //終了判断用
                            flg5 = true;

                            //その後のデータin有無チェック
                            for (int k = 1; k < (nowCellCnt - j); k++)
                            {
                                int colMove2 = k * 6;

                                //データあり
                                if (row.GetCell(pointColumn + colMove2).StringCellValue != string.Empty)
                                {
                                    //ずらし分
                                    moveNum = colMove2;
                                    break;
                                }
                            }
                            //データが見つからなかった場合
                            if (moveNum == 0)
                            {
                                flg3 = true;//境目の線用
                                flg4 = true;//伸長空白用
                            }
                        }
                    }
                    else
                    {
                        //終了判断用
                        flg5 = true;
                    }
                    // A block is processed when it was empty or when the last student has already
                    // been reached.
                    if (flg5)
                    {
                        string syusekiBango = string.Empty;

                        //行ごとに処理する
                        for (int i = 0; i <= sheet.LastRowNum; i++)
                        {
                            IRow sheetRow = sheet.GetRow(i);

                            //列ごとに処理する
                            for (int j2 = pointColumn; j2 <= pointColumn + 5; j2++)
                            {
                                //入ってたらずらす
                                if (!flg3)
                                {
                                    //IRowに結合したセルがある場合削除とコピーが無理なので削除をしてからコピーする
                                    sheetRow.RemoveCell(sheetRow.GetCell(j2)); ;
                                    // The target cell is removed and created again before copying,
                                    // because the row may contain merged cells at that position.
                                    sheetRow.CreateCell(j2);

                                    //移動させる値をコピー先に入れて、値をコピー元から削除して値に移動させる
                                    ICell cell1 = sheetRow.GetCell(j2);
                                    // The source is the same column offset by moveNum, in the
                                    // later filled block.
                                    tmpColumn = j2 + moveNum;

                                    //移動させたら値は消して削除する(Nullの場合セルのスタイルがコピーされないため値を空白入れて判断させる)
                                    cell1.SetCellValue(sheetRow.GetCell(tmpColumn).StringCellValue);
                                    var cellStyle = sheetRow.GetCell(tmpColumn).CellStyle;
                                    cell1.CellStyle = cellStyle;
                                    sheetRow.RemoveCell(sheetRow.GetCell(tmpColumn));
                                    sheetRow.CreateCell(tmpColumn);

                                    // Every copied cell is compared, so any cell in the moved
                                    // block whose text equals the last student's number ends the
                                    // shifting.
                                    syusekiBango = cell1.StringCellValue;

                                    //最後の値と一致した場合、終了フラグを立てる
                                    if (syusekiBango == lastSyussekiBango)
                                    {
                                        timingCheck = true;
                                    }
                                }
                                else
                                {
                                    // Removes the same column in each surplus block; for example,
                                    // with 10 blocks and 7 students it clears j2, j2 + 6 and j2 +
                                    // 12.
                                    if (flg4)
                                    {
                                        //多めに入ってしまうので、オーバー分消す
                                        var moveOvers = nowCellCnt - jidodataList.Count();
                                        for (int i2 = 0; i2 < moveOvers; i2++)
                                        {
                                            sheetRow.RemoveCell(sheetRow.GetCell(j2 + (6 * i2 )));
                                        }
                                    }

                                    //空の列は削除
                                    else
                                    {
                                        // Outside the surplus case, only the current column is
                                        // removed.
                                        sheetRow.RemoveCell(sheetRow.GetCell(j2));
                                    }
                                }
                            }

                        }

                        // The workbook is written back to the same path after each processed
                        // block, replacing the old file contents.
                        using (FileStream writer = new FileStream(Path, FileMode.Create, FileAccess.Write))
                        {
                            workbook.Write(writer);
                            writer.Close();
                        }

                        // Once the last student's block has been moved, every later block is
                        // removed instead of shifted.
                        if (timingCheck)
                        {
                            //最後の児童まで移動した場合は、以降の列を削除対象にする
                            flg3 = true;
                        }
                    }

                    // flg5 is reset for each block, but timingCheck and flg3 stay set once they
                    // are turned on.
                    flg5 = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller is not told; the file may
                // already hold the blocks written before the failure.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /*
         * ここからprivateメソッド
         */

        /// <summary>
        /// C4th通知表Excel出力用の評価名称（キー）作成
        /// </summary>
        /// <param name="kanten">観点データ</param>
        /// <returns>観点（キー）</returns>
        private string GetKeyName(KantenData kanten)
        {
            // Key order is subject, term, point; for example KYOKA_CD 3, GAKKI_CD 1, KANTEN_CD 2
            // give "HYOKA_3_1_2".
            return string.Format("HYOKA_{0}_{1}_{2}", kanten.KYOKA_CD, kanten.GAKKI_CD, kanten.KANTEN_CD);
        }

        /// <summary>
        /// C4th通知表Excel出力用の評価名称（キー）作成
        /// </summary>
        /// <param name="kanten">観点データ</param>
        /// <returns>観点（キー）</returns>
        private string GetKeyNameForYouroku(KantenData kanten)
        {
            // Term and point are swapped compared with GetKeyName; the same values give
            // "HYOKA_3_2_1".
            return string.Format("HYOKA_{0}_{1}_{2}", kanten.KYOKA_CD, kanten.KANTEN_CD, kanten.GAKKI_CD);
        }

        /// <summary>
        /// C4th通知表Excel出力用の判定名称（キー）作成
        /// </summary>
        /// <param name="kantenData">観点データ</param>
        /// <returns>判定（キー）</returns>
        private string GetHanteiKeyName(List<KantenData> kantenData)
        {
            // Uses the subject code of the first point only, so the list must be non-empty; an
            // empty list makes the indexer throw ArgumentOutOfRangeException. For subject 3 the
            // key is "HANTEI_3".
            return "HANTEI_" + kantenData[0].KYOKA_CD.ToString();
        }

        /// <summary>
        /// C4th通知表Excel出力用の判定名称（キー）作成
        /// </summary>
        /// <param name="kantenData">観点データ</param>
        /// <returns>判定（キー）</returns>
        private string GetHanteiKeyNameForYouroku(List<KantenData> kantenData)
        {
            // Like GetHanteiKeyName, but with "_" and Constants.GakkiCdYouroku appended to the
            // subject code.
            return "HANTEI_" + kantenData[0].KYOKA_CD.ToString() + "_" + Constants.GakkiCdYouroku;
        }
        #endregion
    }
}
