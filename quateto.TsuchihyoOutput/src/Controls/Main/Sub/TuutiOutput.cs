/*
 * Builds the report preview for one class and term and hands it to the print dialog.
 * InitializeLoadData picks the layout files and loads one data table for the class.
 * InitializePreview runs every layout in use against that table and interleaves their pages into
 * _TuutiBaseRpt, one block per row. UpdatePreview then copies the block or blocks for the chosen
 * print mode into a fresh report and puts it in the viewer. A class or term change in the left
 * navigation reruns all three steps in that order, while a change of the selected pupil reruns
 * only UpdatePreview on the existing pages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;

using zaltaZo;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

using zaltaZo.Common;
using zaltaZo.Common.Utils;

using quateto.Common;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.TsuchihyoOutput.Reports;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using System.Diagnostics;
using System.Data;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// _TuutiBaseRpt, _dtTuutiSidoData and PAGE_COUNT must agree with each other, or the page
    /// arithmetic in UpdatePreview lands on the wrong pages or past the end.
    /// </summary>
    public class TuutiOutput : SubReportBase
    {
        /// <summary>
        /// Pages per row block, which is the number of layouts in use. InitializeLoadData sets it
        /// to the count of all layout files, and UpdatePreview recomputes it from the IS_USE
        /// entries. That matches the number of reports InitializePreview ran as long as
        /// SelectReportPage is not changed between the two calls.
        /// </summary>
        private int PAGE_COUNT = 0;
        /// <summary>
        /// Layout paths returned by GetTuutiRpxPath. The print command refuses to open the dialog
        /// when this is empty.
        /// </summary>
        private string[] _reportFiles = null;
        /// <summary>
        /// Data table bound to every layout. InitializePreview takes page i of each report for row
        /// i, so it relies on each layout printing exactly one page per row. UpdatePreview also
        /// looks up JIDO_CD and SYUSSEKI_BANGO in it.
        /// </summary>
        private DataTable _dtTuutiSidoData;
        private RightNaviReport _rightNavi;
        private System.ComponentModel.IContainer components = null;
        private string CustomFilePath = Application.StartupPath + @"\..\Reports\Custom\";
        private string DefaultFilePath = Application.StartupPath + @"\..\Reports\";
        /// <summary>
        /// 全児童(0)か選択児童(1)か出席番号指定(2)か
        /// 13/04/24 追加
        /// </summary>
        public int JidoAll { set; get; }

        /// <summary>
        /// 起点児童
        /// 13/04/24 追加
        /// </summary>
        public int JidoFrom { set; get; }

        /// <summary>
        /// 終点児童
        /// 13/04/24 追加
        /// </summary>
        public int JidoTo { set; get; }

        /// <summary>
        /// Passed to TuutiSetteiLogic.GetTuutiConfigFilePath in InitializeControl to find the
        /// settings file read into _TuutiSetteiDat.
        /// </summary>
        private string DefaultConfigName = "rptTuutiConfig.xml";
        /// <summary>
        /// Holds the merged pages for all rows. It is replaced on every InitializePreview and
        /// disposed there and in finishControllerFilter. UpdatePreview adds its page objects to a
        /// new report rather than rerunning the layouts.
        /// </summary>
        private RptTuutiBase _TuutiBaseRpt = new RptTuutiBase();
        /// <summary>
        /// Settings read in InitializeControl. They are passed to GetTuutiData, so they shape the
        /// data table that every layout binds to.
        /// </summary>
        public TuutiSetteiData _TuutiSetteiDat = new TuutiSetteiData();
        /// <summary>
        /// Set to true at the start of each UpdatePreview and to false when it fails or finds no
        /// pupil in the range. ReportPrintRequest returns null to the dialog when it is false.
        /// </summary>
        private bool _isPrintCommand = true;

        /// <summary>
        /// ユーザ指定の用紙サイズ
        /// 2015/01/28 場当的対応
        /// </summary>
        private System.Drawing.Printing.PaperKind printerPaperKind = System.Drawing.Printing.PaperKind.A4;
        /// <summary>
        /// Both printer fields are taken from the last layout run in InitializePreview.
        /// UpdatePreview copies them onto its report and into PrintCustomInfo. Until
        /// InitializePreview has run, they stay A4 and portrait.
        /// </summary>
        private bool printerLandscape = false;

        /// <summary>
        /// TuutiSidoLogic finds layout files, builds the data table and maps numbers to page
        /// indexes. TuutiSetteiLogic locates and reads the settings file.
        /// </summary>
        TuutiSidoLogic TuutiSidoLogic = new TuutiSidoLogic(zaltaZo.Data.Enums.BLCLSID.TuutiSidoLogic);
        TuutiSetteiLogic TuutiSetteiLogic = new TuutiSetteiLogic(zaltaZo.Data.Enums.BLCLSID.TuutiSetteiLogic);

        /// <summary>
        /// Keeps both navigation controls for the Initialize*Navi overrides. The default print mode
        /// is the selected pupil.
        /// </summary>
        public TuutiOutput(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            InitializeComponent();

            _useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.TSUCHIHYO;
            TitleName = "通知表";
            pnlSubControl.Visible = false;
            pnlSubHeader.Visible = true;
            IsUnderDevelopmentFunc = false;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _PrintDialog = new PrintDialog();
            //13/04/24 変更
            JidoAll = (int)PRINT_SELECT_TYPE.SELECT;

            // Both handlers stay attached for the control's lifetime; nothing in this file
            // detaches them.
            base.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            base.RightNaviChanged += new EventHandler(OnRightNaviChanged);
        }

        /// <summary>
        /// Reads the settings file and then snapshots the current settings. RpxType is set after
        /// SetCurrentSettingValues, and later steps pass _CurrentSettingValues to GetTuutiRpxPath
        /// and GetTuutiData. An ArgumentException is shown as a notification and any other failure
        /// through the general exception dialog. Either way, _TuutiSetteiDat keeps its previous
        /// value if the read fails.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                _TitleInfoItems = new int[0];
                // No extra title items are passed, so only TitleName goes into MakeTitleInfo.
                base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));

                // 設定ファイル読込
                string configFilePath = TuutiSetteiLogic.GetTuutiConfigFilePath(DefaultConfigName);
                _TuutiSetteiDat = TuutiSetteiLogic.readTuutiProperty(configFilePath);

                SetCurrentSettingValues();

                _CurrentSettingValues.RpxType = zaltaZo.Data.Enums.RPX_TEMPLATE_TYPE.TUUTI_RPX;
            }
            catch (ArgumentException ae)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ae.Message, ae.StackTrace);
                ShowNotifyErrorMessage(ae.Message);
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The whole navigation setup is skipped when IsUnderDevelopmentFunc is set. The
            // constructor sets it to false.
            if (false == IsUnderDevelopmentFunc)
            {
                base.InitializeLeftNavi();
                // suspendMode is on only while the grids are toggled. It is cleared before
                // ResetGakunenOfCurrentClass, so that call runs with it off.
                _leftNavi.suspendMode = true;
                //学年非表示
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Hidden;
                //クラス表示
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                //教科非表示
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Hidden;
                //学期表示
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                //単元非表示
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Hidden;

                // The pupil grid stays visible because a JIDO_CHANGE event drives the single-pupil
                // preview in OnLeftNaviChanged.
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;

                _leftNavi.HasNenkanGakkiListBox(false);
                _leftNavi.suspendMode = false;

                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        public override void InitializeRightNavi()
        {
            // The same suspendMode bracketing is used as in the left navigation. Only print and
            // the character-setting button are left visible.
            _rightNavi.suspendMode = true;

            // 登録(保存)ボタンは無効
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
            // 印刷ボタン有効
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            //文字設定ボタン有効 
            _rightNavi.fncSetteiHyoka.Visibility = System.Windows.Visibility.Visible;
            // 所見取込ボタンは無効 
            _rightNavi.fncImportSyosiki.Visibility = System.Windows.Visibility.Collapsed;
            // 印刷児童一覧ボタンは無効
            _rightNavi.fncOutputSidoItiran.Visibility = System.Windows.Visibility.Collapsed;
            // Excel出力ボタンは無効
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.suspendMode = false;
        }

        /// <summary>
        /// 初期データ(ゲッタ)を取る
        /// 2013/03/15 場当的対応
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Writes the current managed heap size to the console. Passing false reads it
                // without forcing a collection first.
                Console.WriteLine(GC.GetTotalMemory(false));

                // 個別に保存したユーザレポートを検索し、存在すればそれをレポートファイルパスに設定
                // なければ、フルクラスのレポートファイルパスを設定
                string documentRoot = Util.GetUserReportPath();
                // The first lookup searches under the user report folder. If it finds nothing, the
                // same call is repeated with an empty root. Both ask for attendance-number order.
                _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, (int)DISP_ORDER.SYUSSEKI_BANGO, documentRoot, _CurrentSettingValues);
                if (_reportFiles.Count() == 0)
                {
                    // 個別に保存したユーザレポートがなければ、フルクラスのレポートファイルパスを設定
                    _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, (int)DISP_ORDER.SYUSSEKI_BANGO, "", _CurrentSettingValues);
                }

                // ReportFilesCount and PAGE_COUNT both start as the count of all files. Later,
                // UpdatePreview counts only the entries still marked IS_USE.
                PrintCustomInfo.ReportFilesCount = _reportFiles.Count();
                PAGE_COUNT = _reportFiles.Count();
                // Every file starts out marked IS_USE. The print dialog is given PrintCustomInfo,
                // and InitializePreview runs only the entries still marked.
                PrintCustomInfo.SelectReportPage = new List<ReportFileData>();
                ReportFileData data;
                foreach (string element in _reportFiles)
                {
                    data = new ReportFileData();
                    data.FILENAME = element;
                    data.IS_USE = true;
                    PrintCustomInfo.SelectReportPage.Add(data);
                }
                // Gathers each base-class cache getter into one object, so GetTuutiData gets the
                // class data in a single argument.
                TuutiCacheDataOfClass cache = new TuutiCacheDataOfClass();
                cache.CacheOfCustomTuutiKomokuData = base.GetCacheOfCustomTuutiKomokuData;
                cache.CacheOfGakusyuData = base.GetCacheOfGakusyuData;
                cache.CacheOfDoutokuData = base.GetCacheOfDoutokuData;
                cache.CacheOfGaikokugoKatudoData = base.GetCacheOfGaikokugoKatudoData;
                cache.CacheOfSogoGakusyuJikanData = base.GetCacheOfSogoGakusyuJikanData;
                cache.CacheOfTokubetuKatudoData = base.GetCacheOfTokubetuKatudoData;
                cache.CacheOfKodoData = base.GetCacheOfKodoData;
                cache.CacheOfSogoSyokenData = base.GetCacheOfSogoSyokenData;
                cache.CacheOfSyukketuData = base.GetCacheOfSyukketuData;
                _dtTuutiSidoData = TuutiSidoLogic.GetTuutiData(
                    cache,
                    _reportFiles, base.GetCacheOfJidoData, this._TuutiSetteiDat, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown. OnLeftNaviChanged still goes on to
                // InitializePreview afterwards.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Nothing is refreshed here; the buttons set in InitializeRightNavi stay as they are.
        /// </summary>
        protected override void RefreshRightNavi()
        {
        }

        /// <summary>
        /// 設定値で使っている全てのキャッシュを取る
        /// </summary>
        public override void SetCurrentSettingValues()
        {
            // Copies school, term, teacher, class, subject and pupil keys from the cache and the
            // base getters. Every later data and layout lookup reads them from
            // _CurrentSettingValues.
            try
            {
                _CurrentSettingValues.GakkoName = _quatetoCache.AppConfigInfo.GAKKO_NAME;
                _CurrentSettingValues.Nendo = base.GetCacheOfNendo;
                _CurrentSettingValues.GakkiseiCd = base.GetCacheOfGakkiseiCd;
                _CurrentSettingValues.TeacherCd = base.GetTeacherCd;
                _CurrentSettingValues.TeacherName = _quatetoCache.LoginInfo.TEACHER_NAME;
                _CurrentSettingValues.TeacherFukuName = _quatetoCache.LoginInfo.TEACHER_FUKU_NAME;
                _CurrentSettingValues.ClassCd = base.GetClassCd;
                _CurrentSettingValues.ClassId = _quatetoCache.LeftNaviInfo.CLASS_ID;
                _CurrentSettingValues.ClassName = _quatetoCache.LeftNaviInfo.CLASS_NAME;
                _CurrentSettingValues.ClassBaseName = _quatetoCache.LeftNaviInfo.CLASS_NAME_ONLY;
                _CurrentSettingValues.GakunenCd = base.GetGakunenCd;
                _CurrentSettingValues.GakkiCd = base.GetGakkiCd;
                _CurrentSettingValues.KyokaCd = base.GetKyokaCd;
                _CurrentSettingValues.KyokaName = base.GetKyokaName;
                _CurrentSettingValues.TangenCd = base.GetTangenCd;
                _CurrentSettingValues.JidoCd = base.GetJidoCd;
                _CurrentSettingValues.GengoKanten = base.GetCacheOfConfigInfoDataByGengoBunkatu;
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is rethrown as an ApplicationException with the original as its
                // inner exception. InitializeControl catches it in its general branch.
                // OnLeftNaviChanged does not catch it, so it leaves that event handler.
                throw new ApplicationException("パラメータの取得に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 印刷(プレビュー確認)制御
        /// </summary>
        public override void btnPrint_Click(object sender)
        {
            // Only refreshes the preview. The print dialog is opened by the PRINT command in
            // OnRightNaviChanged.
            PreviewData();
        }

        /// <summary>
        /// Shows the preview with no page settings and no reduction. UpdatePreview handles its own
        /// failures, so these catches see only what escapes it.
        /// </summary>
        protected override void PreviewData()
        {
            try
            {
                UpdatePreview(null, false);
                Console.WriteLine(GC.GetTotalMemory(false));
            }
            catch (ApplicationException ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
                return;
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// DataSourceのセットと総ページ数を取得
        /// 2013/03/15 場当的対応
        /// </summary>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {
            base.ForceGarbageCollection();

            FrmProgress frmProg = null;
            try
            {
                // The old merged report is disposed first. A dispose failure is only logged as a
                // warning, and the field is reassigned below anyway.
                if (_TuutiBaseRpt != null)
                {
                    try
                    {
                        _TuutiBaseRpt.Dispose();
                        _TuutiBaseRpt = null;
                    }
                    catch (Exception exx)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Warning(exx.Message, exx.StackTrace);
                    }
                }

                // Show and then Refresh paint the progress form before the layouts run.
                frmProg = new FrmProgress();
                frmProg.Show();
                frmProg.Refresh();

                List<JidoData> lstJido = base.GetCacheOfJidoData.Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD).ToList();
                if (lstJido == null || lstJido.Count == 0)
                {
                    lstJido.Add(base.GetCacheOfJidoData.FirstOrDefault());
                }

                // The merged report gets the same page settings and reduction as each layout
                // report.
                _TuutiBaseRpt = new RptTuutiBase();

                if (PageSettings != null)
                {
                    SetPageSettings(_TuutiBaseRpt, PageSettings);
                }
                if (IsReduce)
                {
                    SetIsReduce(_TuutiBaseRpt);
                }

                // Collects the reports in SelectReportPage order. That order decides the page
                // order inside each row block.
                List<SectionReport> lstReports = new List<SectionReport>();

                foreach (var rptPath in PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).ToList())
                {
                    var rpt = new RptTuutiBase();
                    {
                        // Each reader is disposed after its layout is loaded and run.
                        using (var layout = System.Xml.XmlReader.Create(rptPath.FILENAME))
                        {
                            rpt.LoadLayout(layout);
                            // DataSource is set only when rows exist. With zero rows, the merge
                            // loop below adds no pages.
                            if (_dtTuutiSidoData.Rows.Count > 0)
                            {
                                rpt.DataSource = _dtTuutiSidoData;
                            }
                            if (PageSettings != null)
                            {
                                SetPageSettings(rpt, PageSettings);
                            }
                            if (IsReduce)
                            {
                                SetIsReduce(rpt);
                            }
                            // Run renders all pages now, so they can be taken by index in the
                            // merge loop.
                            rpt.Run();
                            lstReports.Add(rpt);


                            // These are overwritten for each layout, so the last layout run
                            // decides the paper used in UpdatePreview.
                            printerLandscape = rpt.Document.Printer.Landscape;
                            printerPaperKind = rpt.Document.Printer.PaperKind = rpt.Document.Printer.PaperKind;
                        }
                    }
                }

                // Merges the pages row by row: for each row i, page i of every report in turn. For
                // example, 3 layouts A, B and C with 2 rows give A0, B0, C0, A1, B1, C1. Row j
                // (counted from 1) then occupies pages (j-1)*3 through j*3-1, which is the
                // arithmetic UpdatePreview relies on.
                int k = 0;
                int k2 = 0;
                // Starts the new merged report with no pages.
                _TuutiBaseRpt.Document.Pages.Clear();
                for (int i = 0; i < _dtTuutiSidoData.Rows.Count; i++)
                {
                    k = 0;
                    k2 = lstReports.Count;
                    for (; k < k2; k++)
                    {
                        _TuutiBaseRpt.Document.Pages.Add(lstReports[k].Document.Pages[i]);
                    }
                }
                lstReports = null;

            }
            catch (System.ArgumentOutOfRangeException)
            {
            }
            catch (System.NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                // Other failures are only logged, with no message shown. The two exception types
                // caught above end the build without logging and keep the pages added so far. The
                // progress form is closed in finally in every case.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (frmProg != null)
                {
                    try { frmProg.Close(); }
                    catch (Exception exx)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                    }
                    try { frmProg.Dispose(); }
                    catch (Exception exx)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// プレビューを更新する
        /// 13/04/24 番号指定印刷処理追加
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="IsReduce"></param>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            // Never reruns the layouts. It picks pages out of _TuutiBaseRpt, so InitializePreview
            // must already have built it.
            FrmProgress frmProg = null;
            _isPrintCommand = true;

            try
            {
                Viewer viewer = null;
                // With no pupil entered, the viewer is emptied and the method returns before any
                // progress form opens. _isPrintCommand stays true on this path.
                bool isNotEntry = IsNotEntryJido();
                if (isNotEntry)
                {
                    viewer = GetPreview();
                    viewer.Document = null;
                    return;
                }
                frmProg = new FrmProgress();
                frmProg.Show();
                frmProg.Refresh();

                int startPageNum = 0;
                int endPageNum = 0;

                // A new report is built on each call, so the viewer never holds _TuutiBaseRpt
                // itself. It gets a report that shares its pages.
                var _rptTuuti = new RptTuutiBase();
                _rptTuuti.Document.Printer.PaperKind = printerPaperKind;
                _rptTuuti.Document.Printer.Landscape = printerLandscape;
                PrintCustomInfo.PaperKind = printerPaperKind;
                // Orientation is stored as 2 for landscape and 1 otherwise.
                PrintCustomInfo.Orientatio = printerLandscape ? 2 : 1;
                if (pageSettings != null)
                {
                    SetPageSettings(_rptTuuti, pageSettings);
                }
                if (IsReduce)
                {
                    SetIsReduce(_rptTuuti);
                }
                PAGE_COUNT = PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).Count();
                // A JidoAll value matching no case leaves _rptTuuti empty, and the empty report is
                // still put in the viewer.
                switch (this.JidoAll)
                {
                    //1ツーチツウチニ指定クラスの全児童を印刷
                    case (int)PRINT_SELECT_TYPE.ALL:
                        // Copies every merged page, so all rows appear in data-table order.
                        _rptTuuti.Document.Pages.AddRange(_TuutiBaseRpt.Document.Pages);
                        break;
                    //2ツーチツウチニ指定クラスで指定した個人の通知表印刷
                    case (int)PRINT_SELECT_TYPE.SELECT:
                        int jidoIndex;
                        // Finds the first row whose JIDO_CD matches the pupil selected in the left
                        // navigation and takes its attendance number.
                        var syusseki = _dtTuutiSidoData.AsEnumerable().Where(row => (int)row["JIDO_CD"] == _quatetoCache.LeftNaviInfo.JIDO_CD)
                            .Select(row => new { SyussekiNo = row["SYUSSEKI_BANGO"] }).FirstOrDefault();

                        // If the selected pupil has no row in the data table, the first pupil
                        // (index 1) is shown instead. The unboxing casts here and at 457 need the
                        // JIDO_CD and SYUSSEKI_BANGO columns to hold int values. Otherwise the
                        // catch below reports the InvalidCastException and blocks printing.
                        jidoIndex = syusseki != null ? TuutiSidoLogic.GetJidoIndex(base.GetCacheOfJidoData, (int)syusseki.SyussekiNo) : 1;
                        // jidoIndex counts from 1. For example, with PAGE_COUNT 3 and jidoIndex 2,
                        // start is 3 and end is 6, so pages 3, 4 and 5 are copied.
                        startPageNum = (jidoIndex * PAGE_COUNT) - PAGE_COUNT;
                        endPageNum = jidoIndex * PAGE_COUNT;

                        for (int i = startPageNum; i < endPageNum; i++)
                        {
                            // The pages come from _TuutiBaseRpt, so InitializePreview must have
                            // built it first. An index past its last page throws, and the catch
                            // below reports the error and blocks printing.
                            _rptTuuti.Document.Pages.Add(_TuutiBaseRpt.Document.Pages[i]);
                        }
                        break;
                    //3ツーチツウチニ出席番号で指定した個人の通知表印刷
                    case (int)PRINT_SELECT_TYPE.FROM_TO:
                        int startSyukketuTo = 0;
                        int endSyukkethuTo = 0;
                        // Fills the start and end positions for the JidoFrom to JidoTo range
                        // through the ref arguments. It returns false when no pupil falls in the
                        // range.
                        if (TuutiSidoLogic.IsGetRangeJidoSyussekiToPage(base.GetCacheOfJidoData, this.JidoFrom, this.JidoTo, ref startSyukketuTo, ref endSyukkethuTo))
                        {
                            // For example, start 2, end 4 and PAGE_COUNT 3 give pages 3 through
                            // 11: nine pages covering three row blocks.
                            startPageNum = (startSyukketuTo * PAGE_COUNT) - PAGE_COUNT;
                            endPageNum = endSyukkethuTo * PAGE_COUNT;

                            for (int i = startPageNum; i < endPageNum; i++)
                            {
                                _rptTuuti.Document.Pages.Add(_TuutiBaseRpt.Document.Pages[i]);
                            }
                        }
                        else
                        {
                            //ヒットしないなら終了
                            if (frmProg != null)
                            {
                                try { frmProg.Close(); }
                                catch (Exception exx)
                                {
                                    zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                                }
                                try { frmProg.Dispose(); }
                                catch (Exception exx)
                                {
                                    zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                                }
                            }
                            // The dialog's callback then gets null instead of a document.
                            _isPrintCommand = false;
                            ShowNotifyErrorMessage("出席番号の範囲内の児童が見つかりませんでした");
                            return;
                        }
                        break;
                }
                viewer = GetPreview();
                viewer.ViewType = GrapeCity.Viewer.Common.Model.ViewType.Normal;
                // With no layout files, the pages of the viewer's current document are cleared
                // before it is replaced.
                if (PrintCustomInfo.ReportFilesCount < 1)
                {
                    viewer.Document.Pages.Clear();
                }
                if (_rptTuuti != null)
                {
                    // SetPreviewDocument throws an ApplicationException when no viewer exists. It
                    // is handled below with the notification message.
                    SetPreviewDocument(_rptTuuti);
                    if (viewer.Document.Pages.Count > 0)
                    {
                        // The zoom is set only when the new document has pages.
                        viewer.ReportViewer.Zoom = -1;
                    }
                }
            }
            catch (ApplicationException ex)
            {
                // Both catch branches clear _isPrintCommand. An ApplicationException shows its
                // text after a fixed prefix, and anything else goes to the general exception
                // dialog.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                _isPrintCommand = false;
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                _isPrintCommand = false;
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Close and Dispose each have their own try, so Dispose still runs when Close
                // fails.
                if (frmProg != null)
                {
                    try { frmProg.Close(); }
                    catch (Exception exx)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                    }
                    try { frmProg.Dispose(); }
                    catch (Exception exx)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(exx.Message, exx.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// レポートをプレビューの描画領域にセットする
        /// </summary>
        /// <param name="rpt"></param>
        private void SetPreviewDocument(SectionReport rpt)
        {
            // Only swaps the viewer's document. The previous document is not disposed here.
            Viewer viewer = null;

            viewer = GetPreview();

            if (Equals(viewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }
            viewer.Document = rpt.Document;
        }

        //ナビ制御

        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Every navigation change resets the mode to the selected pupil, so a range chosen in
            // the print dialog does not carry over. The settings are refreshed before any reload.
            if (false == IsUnderDevelopmentFunc)
            {
                //選択児童を対象にする
                JidoAll = (int)PRINT_SELECT_TYPE.SELECT;
                SetCurrentSettingValues();
                // The cast assumes the base class always raises this event with NaviEventArgs; any
                // other type throws InvalidCastException.
                NaviEventArgs naviLeft = (NaviEventArgs)e;

                switch (naviLeft.eventCommand)
                {
                    // A class or term change reloads the data, rebuilds the merged pages and then
                    // shows the preview. Each step reads fields the previous one set, so this
                    // order must be kept. Layout of the body panel is suspended around the
                    // rebuild.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        InitializeLoadData();
                        pnlSubBody.SuspendLayout();
                        var preview = GetPreview();
                        InitializePreview(null, false);
                        PreviewData();
                        pnlSubBody.ResumeLayout(false);
                        break;
                    // A pupil change reuses the merged pages and only reselects the block.
                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        PreviewData();
                        break;
                }
                // The title is updated for every command, including ones not handled above.
                base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));
            }
        }

        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Only the PRINT command is handled; others fall through and do nothing.
            NaviEventArgs naviRight = (NaviEventArgs)e;
            switch (naviRight.eventCommand)
            {
                //印刷
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                    //17/07/14 ADD 児童がいない場合は印刷で終了
                    if (IsNotEntryJido())
                    { 
                        return; 
                    }
                    Viewer previewPrintDialog = null;
                    previewPrintDialog = GetPreview();
                    // _reportFiles comes from the last InitializeLoadData.
                    if (_reportFiles.Count() < 1)
                    {
                        ShowNotifyErrorMessage("印刷対象がありません");
                        return;
                    }

                    // The dialog gets the current viewer document, the shared PrintCustomInfo and
                    // _PrintDialog. Through ReportPrintRequest it can rebuild the pages with its
                    // own settings. The form is disposed when the using block ends.
                    using (var frm = new FrmPrintPage())
                    {
                        frm.QuatetoCache = _quatetoCache;

                        PrintCustomInfo.PdfSaveName = "通知表";
                        frm.PrintCustomInfo = PrintCustomInfo;
                        frm.IsSelectPage = true;
                        frm.ARDocument = previewPrintDialog.Document;
                        frm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                        frm.MyPrintDialog = _PrintDialog;
                        DialogResult dr = frm.ShowDialog();
                    }
                    break;
            }

        }

        /// <summary>
        /// Called back by the print dialog with the chosen mode and range. The values are stored on
        /// the properties that UpdatePreview reads, and the viewer's document is returned, or null
        /// when the range matched no pupil or the preview failed.
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            this.JidoAll = JidoAll;
            this.JidoFrom = from;
            this.JidoTo = to;
            // InitializePreview has to run first. It rebuilds the merged pages with the dialog's
            // page settings and reduction, and UpdatePreview then copies them for the chosen
            // range.
            InitializePreview(pageSettings, isReduce);
            UpdatePreview(pageSettings, isReduce);
            if (!_isPrintCommand) { return null; }
            var viewer = GetPreview();
            return viewer.Document;
        }

        /// <summary>
        /// 終了処理
        /// 2013/04/02 場当的対応
        /// </summary>
        public override void finishControllerFilter()
        {
            // Releases the merged report and then the viewer. The viewer's pages are cleared
            // before its document is disposed, and the viewer is disposed last.
            if (_TuutiBaseRpt != null)
            {
                _TuutiBaseRpt.Dispose();
                _TuutiBaseRpt = null;
            }

            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = GetPreview();
            if (viewer != null)
            {
                if (viewer.Document != null)
                {
                    viewer.Document.Pages.Clear();
                    viewer.Document.Dispose();
                }
                viewer.Document = null;
                viewer.Dispose();
                viewer = null;
            }
        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The usual designer pattern: the component container is disposed only when disposing
            // is true, and the base class always gets the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the component container. The constructor calls it before anything else.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
