/*
 * Builds and shows a printable preview assembled from one or more report layout files, and hands
 * it to a print dialog. InitializeControl reads the config file and the current selection into
 * _CurrentSettingValues. InitializeLoadData then collects the layout paths and fills
 * _dtTuutiSidoData from cached data. InitializePreview runs every layout marked IS_USE against
 * that table and interleaves their pages, one block per table row, into _TuutiBaseRpt, recording
 * the printer paper and orientation. UpdatePreview copies a slice of those pages (all, the current
 * JIDO_CD's block, or an attendance-number range) into a new report and puts it in the viewer. The
 * order load data, then InitializePreview, then UpdatePreview must hold, because each step reads
 * fields the previous one sets; ReportPrintRequest and OnLeftNaviChanged both follow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Reports;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// 補助簿 出力画面
    /// </summary>
    public partial class TuutiHojyobo : SubReportBase
    {
        #region メンバ変数

        /// <summary>
        /// Right navigation panel passed in by the constructor; InitializeRightNavi sets which of
        /// its buttons are visible.
        /// </summary>
        private RightNaviReport _rightNavi;
        /// <summary>
        /// Holds every generated page, grouped by row of _dtTuutiSidoData. It is rebuilt by
        /// InitializePreview and sliced by UpdatePreview, and disposed in InitializePreview and
        /// finishControllerFilter.
        /// </summary>
        private RptTuutiBase _TuutiBaseRpt = new RptTuutiBase();
        /// <summary>
        /// Pages per row block. It is set to the total file count on load, then recounted in
        /// UpdatePreview as the number of IS_USE layouts, which matches the reports
        /// InitializePreview actually ran.
        /// </summary>
        private int PAGE_COUNT;
        /// <summary>
        /// Layout file paths from InitializeLoadData; an empty array makes the right-navigation
        /// PRINT command stop with a message.
        /// </summary>
        private string[] _reportFiles;
        /// <summary>
        /// Settings read from the config file in InitializeControl and passed to GetHojyoboData
        /// when the table is built.
        /// </summary>
        public TuutiSetteiData _TuutiSetteiDat = new TuutiSetteiData();
        /// <summary>
        /// One row per record to print; its row count fixes how many page blocks InitializePreview
        /// builds.
        /// </summary>
        private DataTable _dtTuutiSidoData;
        private string DefaultConfigName = "rptTuutiConfig.xml";

        /// <summary>
        /// Cleared when UpdatePreview fails or finds no records in the requested range, so that
        /// ReportPrintRequest returns null instead of a document.
        /// </summary>
        private bool _isPrintCommand = true;

        /// <summary>
        /// Holds a PRINT_SELECT_TYPE value (ALL, SELECT or FROM_TO) that chooses which page blocks
        /// UpdatePreview copies; it resets to SELECT on every left-navigation change.
        /// </summary>
        public int JidoAll { get; set; }

        /// <summary>
        /// Attendance-number bounds for FROM_TO, set by ReportPrintRequest and turned into block
        /// indexes by IsGetRangeJidoSyussekiToPage.
        /// </summary>
        public int JidoFrom { get; set; }

        public int JidoTo { get; set; }

        /// <summary>
        /// Copied from the last layout run in InitializePreview and applied to the preview report
        /// and PrintCustomInfo in UpdatePreview.
        /// </summary>
        private bool printerLandscape = false;

        private PaperKind printerPaperKind = PaperKind.A4;

        #endregion

        #region ロジック定義
        /// <summary>
        /// Business logic objects built once per screen and used for loading data, layout paths and
        /// record indexes.
        /// </summary>
        private TuutiHojoboLogic TuutiHojoboLogic = new TuutiHojoboLogic(BLCLSID.TuutiHojoboLogic);
        private TuutiSetteiLogic TuutiSetteiLogic = new TuutiSetteiLogic(BLCLSID.TuutiSetteiLogic);
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲーション</param>
        /// <param name="uctlRightNavi">右ナビゲーション</param>
        public TuutiHojyobo(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            // Creates the designer container before any base-class state or navigation fields are
            // set.
            InitializeComponent();
            //ファンクションコードを指定する
            base._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // Used together with MakeTitleInfo whenever the title bar is refreshed.
            this.TitleName = "補助簿";

            //右ユーザコントロールを非表示
            this.pnlSubControl.Visible = false;

            //左ユーザコントロールを表示
            this.pnlSubHeader.Visible = true;

            //未開発機能の場合
            base.IsUnderDevelopmentFunc = false;

            // Navi
            this._leftNavi = uctlLeftNavi;
            // Both navigation panels must be stored before the handlers below can fire, since
            // those handlers read them.
            this._rightNavi = uctlRightNavi;

            // This dialog instance is handed to every FrmPrintPage, so printer choices carry over
            // between print requests.
            this._PrintDialog = new PrintDialog();
            // Default selection is the record currently chosen in the left navigation.
            JidoAll = (int)PRINT_SELECT_TYPE.SELECT;
            // 左ナビゲーション制御イベント（基底クラスのイベントを使用）
            this.LeftNaviChanged += new System.EventHandler(this.OnLeftNaviChanged);

            // 右ナビゲーション制御イベント（基底クラスのイベントを使用）
            this.RightNaviChanged += this.OnRightNaviChanged;
            
        }
        #endregion

        #region 初期処理

        #region コントロール初期化
        /// <summary>
        /// コントロールおよびレポートの初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            // An ArgumentException is shown as a plain notice. Any other failure, including the
            // ApplicationException thrown by SetCurrentSettingValues, goes through
            // ShowExceptionMessage.
            try
            {
                // 固有情報の配列リセット
                this._TitleInfoItems = new int[] { };

                // 設定ファイル情報取得
                string strFileName = TuutiSetteiLogic.GetTuutiConfigFilePath(this.DefaultConfigName);
                // The config path is resolved from DefaultConfigName before the settings are read,
                // so a missing or unreadable file surfaces here.
                _TuutiSetteiDat = TuutiSetteiLogic.readTuutiProperty(strFileName);

                // 設定系基本情報取得＆設定
                this.SetCurrentSettingValues();
                
                //_CurrentSettingValues.RpxType = 通知ﾃﾞｰﾀごとに異なる
                this._CurrentSettingValues.RpxType = RPX_TEMPLATE_TYPE.HOJOBO_RPX;

                // タイトル表示の更新
                base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (ArgumentException argex)
            {
                // Logged first, then shown; the control stays open with whatever settings were
                // already loaded.
                LoggerWrap.Error(argex.Message, argex.StackTrace);
                base.ShowNotifyErrorMessage(argex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region 左ナビゲーションのコントロール処理
        /// <summary>
        /// 左ナビゲーションのコントロール処理
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //未開発機能の場合は、左ナビゲーションを制御しない
            if (!this.IsUnderDevelopmentFunc)
            {
                //基本の制御
                base.InitializeLeftNavi();

                // The visibility changes below are bracketed by suspendMode, which is switched off
                // again before ResetGakunenOfCurrentClass runs.
                this._leftNavi.suspendMode = true;
                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;

                // Shows only the class, term and record selectors; grade, subject and unit
                // selectors are hidden for this screen.
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.HasNenkanGakkiListBox(false);
                this._leftNavi.suspendMode = false;

                // Runs after suspendMode is back to false, so the grade reset happens with the
                // navigation in its normal mode.
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }
        #endregion

        #region 右ナビゲーションのコントロール処理
        /// <summary>
        /// 右ナビゲーションのコントロール処理
        /// </summary>
        public override void InitializeRightNavi()
        {
            
            // Only the print and settings buttons stay visible; save, import and export commands
            // are hidden for this screen.
            this._rightNavi.suspendMode = true;
            this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncSetteiHyoka.Visibility = System.Windows.Visibility.Visible;

            this._rightNavi.fncImportSyosiki.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncOutputSidoItiran.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.suspendMode = false;
            
        }
        #endregion

        #region データ取得
        /// <summary>
        /// 画面表示データの初期化
        /// テンプレートの読み込みもここ
        /// </summary>
        protected override void InitializeLoadData()
        {

            // Any failure is logged and shown without rethrowing, so a failed load leaves the
            // previous _reportFiles and _dtTuutiSidoData in place.
            try
            {

                // RPX取得
                string dataPath = Util.GetUserReportPath();
                // Layouts are looked up in the user report path first; an empty result triggers
                // the second lookup below.
                string[] arrPath = this.TuutiHojoboLogic.GetTuutiRpxPath(true, 0, dataPath, this._CurrentSettingValues);
                if (arrPath.Count() == 0)
                {
                    // Fallback lookup with an empty data path; if this is also empty, later steps
                    // see zero files and PRINT reports nothing to print.
                    arrPath = this.TuutiHojoboLogic.GetTuutiRpxPath(true, 0, "", this._CurrentSettingValues);
                }
                // From here on, the file list, PAGE_COUNT and the page selection all come from
                // this array.
                this._reportFiles = arrPath;

                // LeftNaviの件数
                this.PrintCustomInfo.ReportFilesCount = this._reportFiles.Count();
                // Provisional value; UpdatePreview recounts it from the IS_USE flags before
                // slicing pages.
                this.PAGE_COUNT = this._reportFiles.Count();
                // 印刷ページ選択の初期化とReportの件数を取得
                this.PrintCustomInfo.SelectReportPage = new List<ReportFileData>();
                // Every layout starts selected, so any page selection made earlier is dropped on
                // each reload.
                foreach (string reportFile in this._reportFiles)
                {
                    ReportFileData file = new ReportFileData();
                    file.FILENAME = reportFile;
                    file.IS_USE = true;
                    this.PrintCustomInfo.SelectReportPage.Add(file);
                }
                // Gathers the cached data sets the logic needs to build one table across all
                // layout files.
                TuutiCacheDataOfClass cacheClass = new TuutiCacheDataOfClass();
                cacheClass.CacheOfCustomTuutiKomokuData = this.GetCacheOfCustomTuutiKomokuData;
                cacheClass.CacheOfGakusyuData = this.GetCacheOfGakusyuData;
                cacheClass.CacheOfDoutokuData = this.GetCacheOfDoutokuData;
                cacheClass.CacheOfGaikokugoKatudoData = this.GetCacheOfGaikokugoKatudoData;
                cacheClass.CacheOfSogoGakusyuJikanData = this.GetCacheOfSogoGakusyuJikanData;
                cacheClass.CacheOfTokubetuKatudoData = this.GetCacheOfTokubetuKatudoData;
                cacheClass.CacheOfKodoData = this.GetCacheOfKodoData;
                cacheClass.CacheOfSogoSyokenData = this.GetCacheOfSogoSyokenData;
                cacheClass.CacheOfSyukketuData = this.GetCacheOfSyukketuData;

                // The record list is passed separately from the other cached data, together with
                // the config settings and current selection.
                _dtTuutiSidoData = this.TuutiHojoboLogic.GetHojyoboData(cacheClass, this._reportFiles, this.GetCacheOfJidoData, _TuutiSetteiDat, _CurrentSettingValues);

                // Writes the current managed heap size to the console after the table is built.
                Console.WriteLine(GC.GetTotalMemory(false));
            }
            catch (Exception ex)
            {
                // Errors are logged and shown here rather than rethrown, so callers such as
                // OnLeftNaviChanged go on to build the preview anyway.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }



        /// <summary>
        /// 右ナビゲーションの更新処理
        /// </summary>
        protected override void RefreshRightNavi()
        {
            // do nothing
        }
        #endregion

        #region 画面表示の設定値(パラメータ)設定処理
        /// <summary>
        /// 画面表示の設定値(パラメータ)設定処理
        /// </summary>
        public override void SetCurrentSettingValues()
        {
            // Values come from the cache and the left-navigation getters, so this must be called
            // again whenever the navigation selection changes, as OnLeftNaviChanged does.
            try
            {
                this._CurrentSettingValues.GakkoName = this._quatetoCache.AppConfigInfo.GAKKO_NAME;
                this._CurrentSettingValues.Nendo = this.GetCacheOfNendo;
                this._CurrentSettingValues.GakkiseiCd = this.GetCacheOfGakkiseiCd;
                this._CurrentSettingValues.TeacherCd = this.GetTeacherCd;
                this._CurrentSettingValues.TeacherName = this._quatetoCache.LoginInfo.TEACHER_NAME;
                this._CurrentSettingValues.TeacherFukuName = this._quatetoCache.LoginInfo.TEACHER_FUKU_NAME;
                this._CurrentSettingValues.ClassCd = this.GetClassCd;
                this._CurrentSettingValues.ClassId = this._quatetoCache.LeftNaviInfo.CLASS_ID;
                this._CurrentSettingValues.ClassName = this._quatetoCache.LeftNaviInfo.CLASS_NAME;
                this._CurrentSettingValues.ClassBaseName = this._quatetoCache.LeftNaviInfo.CLASS_NAME_ONLY;
                this._CurrentSettingValues.GakunenCd = this.GetGakunenCd;
                this._CurrentSettingValues.GakkiCd = this.GetGakkiCd;
                this._CurrentSettingValues.KyokaCd = this.GetKyokaCd;
                this._CurrentSettingValues.KyokaName = this.GetKyokaName;
                this._CurrentSettingValues.TangenCd = this.GetTangenCd;
                this._CurrentSettingValues.JidoCd = this.GetJidoCd;
                //元号表示区分
                this._CurrentSettingValues.GengoKanten = this.GetCacheOfConfigInfoDataByGengoBunkatu;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rewrapped with a fixed message and the original as inner exception;
                // InitializeControl reports it through its general catch.
                throw new ApplicationException("パラメータの取得に失敗しました。",ex);
            }
        }
        #endregion
        #endregion

        #region 帳票印刷系処理
        /// <summary>
        /// 帳票印刷ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        public override void btnPrint_Click(object sender)
        {
            // The print button only refreshes the preview; the actual print goes through the
            // right-navigation PRINT command.
            PreviewData();
        }

        #region プレビュー表示

        /// <summary>
        /// プレビュー表示
        /// </summary>
        protected override void PreviewData()
        {
            // Calls UpdatePreview with no page settings and no reduction; UpdatePreview handles
            // its own exceptions, so these catches only see what escapes it.
            try
            {
                //プレビュー表示
                UpdatePreview(null,false);
            }
            catch (ApplicationException ex)
            {
                // ApplicationException messages are shown to the user as a notice; any other
                // exception type goes to the general exception display.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Runs each selected layout once over the whole table, then rebuilds _TuutiBaseRpt with
        /// pages grouped by row. With 3 used layouts and 2 rows the order is L0p0, L1p0, L2p0,
        /// L0p1, L1p1, L2p1, so row k occupies pages k*3 to k*3+2.
        /// </summary>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {
            // Memory is reclaimed before the previous report is released and a new full set of
            // pages is generated.
            base.ForceGarbageCollection();
            FrmProgress dialog = null;
            try
            {
                // The previous page set is released first; a failure while disposing is only
                // logged as a warning and does not stop the rebuild.
                if (_TuutiBaseRpt != null)
                {
                    try
                    {
                        _TuutiBaseRpt.Dispose();
                        _TuutiBaseRpt = null;
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }

                // The progress window is shown and repainted before the slow layout runs, and is
                // closed in the finally block on every path.
                dialog = new FrmProgress();
                dialog.Show();
                dialog.Refresh();

                // Selects the cached records whose JIDO_CD equals the one in the left navigation.
                List<JidoData> jido = base.GetCacheOfJidoData.Where(q => q.JIDO_CD == this._quatetoCache.LeftNaviInfo.JIDO_CD)
                    .ToList();
                if (jido == null || jido.Count == 0)
                {
                    jido.Add(base.GetCacheOfJidoData.FirstOrDefault());
                }

                //通知表を受け取る器
                _TuutiBaseRpt = new RptTuutiBase();

                //印刷用PageSettingがある場合
                if (PageSettings != null)
                {
                    // The same page settings and reduction are applied to the container and to
                    // each layout report.
                    this.SetPageSettings(_TuutiBaseRpt, PageSettings);
                }
                if (IsReduce)
                {
                    this.SetIsReduce(_TuutiBaseRpt);
                }

                // Keeps each generated report alive until its pages have been copied into
                // _TuutiBaseRpt.
                List<SectionReport> theRpt = new List<SectionReport>();

                //記述にある通知表を通さないと値が連結しない
                foreach (ReportFileData file in PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).ToList())
                {
                    // Each layout gets its own report. If loading or running it fails, it is
                    // disposed and the exception is rethrown to the outer catch.
                    RptTuutiBase rpt = new RptTuutiBase();
                    try
                    { 
                    //ここで記述を読み込み ArgumentException
                    using (XmlReader reader = XmlReader.Create(file.FILENAME))
                    {
                        // Reading the layout file can throw ArgumentException or an XML error,
                        // which ends the whole rebuild.
                        rpt.LoadLayout(reader);
                        //値の挿入
                        if (_dtTuutiSidoData.Rows.Count > 0)
                        {
                            // The table is only attached when it has rows; with no rows the later
                            // page loop adds nothing.
                            rpt.DataSource = _dtTuutiSidoData;
                        }
                        //印刷用PageSettingがある場合
                        if (PageSettings != null)
                        {
                            this.SetPageSettings(rpt, PageSettings);
                        }
                        if (IsReduce)
                        {
                            this.SetIsReduce(rpt);
                        }

                        // Run generates all pages now, so they can be indexed by row number below.
                        rpt.Run();

                        theRpt.Add(rpt);
                        // Overwritten by every layout, so the settings of the last IS_USE layout
                        // are what UpdatePreview applies.
                        this.printerLandscape = rpt.Document.Printer.Landscape;
                        printerPaperKind = rpt.Document.Printer.PaperKind = rpt.Document.Printer.PaperKind;
                    }
                    }
                    catch
                    {
                        if (rpt != null)
                        {
                            rpt.Dispose();
                        }
                        throw;
                    }

                }

                // Loop bounds reused for each row; to is always the number of reports that were
                // run.
                int from = 0;
                int to = 0;

                // Clears the new container so it holds only the pages copied below.
                _TuutiBaseRpt.Document.Pages.Clear();

                // Takes page intStu from each report, so every layout must produce at least one
                // page per row; an index out of range is caught below and becomes an
                // ApplicationException.
                for (int intStu = 0; intStu < _dtTuutiSidoData.Rows.Count; intStu++)
                {


                    from = 0;
                    to = theRpt.Count;
                    for (; from < to; from++)
                    {
                        // Page intStu of each report is appended in layout order, which creates
                        // the row blocks of PAGE_COUNT pages that UpdatePreview slices.
                        _TuutiBaseRpt.Document.Pages.Add(theRpt[from].Document.Pages[intStu]);
                    }

                }
                
                //通知表Document
                theRpt = null;


            }
            catch (Exception ex)
            {
                // Callers receive an ApplicationException with a fixed message and the original
                // error as inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
            finally
            {
                // Close and Dispose are tried separately so that a failure in one still lets the
                // other run; both failures are only logged.
                if (dialog != null)
                {
                    try
                    {
                        dialog.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        dialog.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh report from a slice of _TuutiBaseRpt and shows it. It assumes
        /// InitializePreview has already filled that report and the printer fields.
        /// </summary>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            // Created only once the early return is passed, so the finally block skips it when
            // nothing was shown.
            FrmProgress dialog = null;
            // Reset on every call; only the range-not-found path and the catch blocks set it back
            // to false.
            this._isPrintCommand = true;

            try
            {
                //プレビュー情報を取得
                Viewer preview = null;
                //値が存在しない場合は、プレビューを非表示
                if (IsNotEntryJido())
                {
                    // With no records, the viewer is emptied and the method returns early;
                    // _isPrintCommand stays true, but the viewer document is now null.
                    preview = this.GetPreview();
                    preview.Document = null;
                    return;
                }
                // Shown only after the empty check, and closed in finally.
                dialog = new FrmProgress();
                dialog.Show();
                dialog.Refresh();

                int from = 0;
                int to = 0;

                // A new container is filled with pages on each call; pages come from
                // _TuutiBaseRpt, which InitializePreview creates.
                RptTuutiBase previewRpt = new RptTuutiBase();
                // Paper and orientation come from the last layout run in InitializePreview;
                // Orientatio is 2 for landscape and 1 for portrait.
                previewRpt.Document.Printer.PaperKind = printerPaperKind;
                previewRpt.Document.Printer.Landscape = printerLandscape;
                PrintCustomInfo.PaperKind = printerPaperKind;
                PrintCustomInfo.Orientatio = printerLandscape ? 2 : 1;
                //印刷用PageSettingがある場合
                if (pageSettings != null)
                {
                    this.SetPageSettings(previewRpt, pageSettings);
                }
                if (IsReduce)
                {
                    this.SetIsReduce(previewRpt);
                }
                // Recounted here so block boundaries match the number of reports InitializePreview
                // ran. For example, with 4 files and one unchecked, PAGE_COUNT is 3.
                PAGE_COUNT = PrintCustomInfo.SelectReportPage.Count(q => q.IS_USE == true);
                // Any JidoAll value other than the three cases leaves the preview report with no
                // pages.
                switch (this.JidoAll)
                {
                    //全て
                    case (int)PRINT_SELECT_TYPE.ALL:
                        // All row blocks are copied in table order.
                        previewRpt.Document.Pages.AddRange(_TuutiBaseRpt.Document.Pages);
                        break;
                    //現在の児童
                    case (int)PRINT_SELECT_TYPE.SELECT:
                        // JIDO_CD and SYUSSEKI_BANGO are unboxed as int, so these columns must
                        // hold int values. Any exception here is reported by the catch below,
                        // which blocks printing.
                        var syusseki = _dtTuutiSidoData.AsEnumerable()
                                                .Where(row => (int)row["JIDO_CD"] == this._quatetoCache.LeftNaviInfo.JIDO_CD) 
                                                .Select(row => new { SYUSSEKI_BANGO = row["SYUSSEKI_BANGO"] }).FirstOrDefault();
                        
                        // The record index is treated as 1-based; if no table row matches the
                        // current JIDO_CD, the first block is shown.
                        int intJido = syusseki == null ? 1 : this.TuutiHojoboLogic.GetJidoIndex(base.GetCacheOfJidoData, (int)syusseki.SYUSSEKI_BANGO);

                        // Block bounds for index i are (i-1)*PAGE_COUNT to i*PAGE_COUNT; with
                        // intJido 2 and PAGE_COUNT 3 this copies pages 3, 4 and 5.
                        from = (intJido*PAGE_COUNT)-PAGE_COUNT;
                        // If the index goes past the blocks in _TuutiBaseRpt, the page lookup
                        // throws and the general catch clears _isPrintCommand.
                        to = intJido * PAGE_COUNT;
                        for (; from < to; from++)
                        {
                            previewRpt.Document.Pages.Add(this._TuutiBaseRpt.Document.Pages[from]);
                        }
                        break;
                    //範囲指定
                    case (int)PRINT_SELECT_TYPE.FROM_TO:

                        // Filled by IsGetRangeJidoSyussekiToPage with 1-based block indexes for
                        // the JidoFrom to JidoTo range.
                        int intfrom = 0;
                        int intto = 0;
                        // With intfrom 2, intto 4 and PAGE_COUNT 3, pages 3 to 11 are copied,
                        // which covers blocks 2 to 4.
                        if (TuutiHojoboLogic.IsGetRangeJidoSyussekiToPage(base.GetCacheOfJidoData, JidoFrom, JidoTo, ref intfrom, ref intto))
                        {
                            from = (intfrom * PAGE_COUNT)-PAGE_COUNT;
                            to = intto * PAGE_COUNT;
                            for (; from < to; from++)
                            {
                                previewRpt.Document.Pages.Add(this._TuutiBaseRpt.Document.Pages[from]);
                            }
                        }
                        else
                        {
                            // When no record falls inside the range, the progress window is closed
                            // before the notice is shown.
                            if (dialog != null)
                            {
                                try
                                {
                                    dialog.Close();
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                                }
                                try
                                {
                                    dialog.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                                }
                            }
                            // Makes ReportPrintRequest return null, so nothing is printed for an
                            // empty range.
                            this._isPrintCommand = false;
                            base.ShowNotifyErrorMessage("出席番号の範囲内の児童が見つかりませんでした");
                            return;
                        }
                        break;
                    default:
                        break;
                }

                //プレビュー情報
                preview = base.GetPreview();

                // The view type is reset to Normal each time a new document is shown.
                preview.ViewType = GrapeCity.Viewer.Common.Model.ViewType.Normal;

                // With no layout files, the viewer's current pages are cleared before the new
                // document is set.
                if (PrintCustomInfo.ReportFilesCount < 1)
                {
                    preview.Document.Pages.Clear();
                }
                
                //プレビュー出力
                if (previewRpt != null)
                {
                    //Document設定
                    this.SetPreviewDocument(previewRpt);

                    //ズーム率を調整してプレビューを表示
                    if (preview.Document.Pages.Count > 0)
                    {
                        // The zoom is only set when the viewer's document has pages.
                        preview.ReportViewer.Zoom = -1.0f;
                    }
                }

            }
            catch (ApplicationException ex)
            {
                // Both catches clear _isPrintCommand, so a failed preview never produces a printed
                // document.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this._isPrintCommand = false;
                base.ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this._isPrintCommand = false;
                base.ShowExceptionMessage(ex);
            }
            finally
            {
                // Runs after every exit, including the early returns above; Close and Dispose
                // failures are only logged.
                if (dialog != null)
                {
                    try
                    {
                        dialog.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        dialog.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// プレビュードキュメント表示
        /// </summary>
        /// <param name="rpt"></param>
        private void SetPreviewDocument(SectionReport rpt)
        {
            //本モジュール上のプレビューコントロール
            Viewer myViewer = null;

            //本メソッド上のプレビューコントロール
        
                //プレビューコントロールの取得はsetterにまかせる
                myViewer = this.GetPreview();

                // With no viewer, an ApplicationException is thrown; UpdatePreview reports it as a
                // preview failure.
                if (object.Equals(myViewer, null))
                {
                    throw new ApplicationException("プレビュー画面が作成されていません。");
                }

                //プレビューコントロールにドキュメントを設定
                myViewer.Document = rpt.Document;
        }
        #endregion

        #region ナビゲーション制御
        /// <summary>
        /// 左ナビゲーションの学年、クラス、教科、学期、児童が変更された場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            //未開発機能の場合は、制御イベントを処理しない
            if (!this.IsUnderDevelopmentFunc)
            {
                // Any navigation change switches back to the current-record selection before
                // reloading.
                this.JidoAll = (int)PRINT_SELECT_TYPE.SELECT;
                this.SetCurrentSettingValues();
                // Casts the event args to SubBase.NaviEventArgs; any other EventArgs type throws
                // InvalidCastException here.
                var eventArgs = (SubBase.NaviEventArgs)e;
                switch (eventArgs.eventCommand)
                {
                    // A grade or class change changes the rows, so the data, the full page set and
                    // the preview view are all rebuilt in that order.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:		//学年変更
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:			//クラス変更
                        this.InitializeLoadData();

                        //汎用的なレイアウト変更処理
                        this.pnlSubBody.SuspendLayout();


                        // Its return value is not used; the viewer is fetched again later by
                        // UpdatePreview.
                        GetPreview();
                        // Rebuilds _TuutiBaseRpt for the new table before PreviewData slices it.
                        InitializePreview(null,false);
                        //値の表示を更新
                        PreviewData();

                        //汎用的なレイアウト変更処理
                        this.pnlSubBody.ResumeLayout(false);

                        break;

                    // The row set is unchanged, so only the slice for the newly selected record is
                    // recopied from the existing pages.
                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:           //設定変更
                        //値の表示を更新
                        PreviewData();
                        break;
                    default :
                        break;
                }
                //タイトル表示の更新
                base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
        }



        /// <summary>
        /// 右ナビゲーションの出力ボタンクリック時の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Only PRINT is handled; every other command is ignored.
            var eventArgs = (SubBase.NaviEventArgs)e;

            switch (eventArgs.eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                    //指導要解説で値が存在しない場合
                    if (IsNotEntryJido())
                    {
                        // Stops silently with no records; when layout files are missing, a notice
                        // is shown instead.
                        return;
                    }
                    Viewer preview = null;
					preview = this.GetPreview();
                    // _reportFiles comes from the last InitializeLoadData run; an empty array ends
                    // the command here.
                    if (_reportFiles.Count() < 1)
                    {
                        base.ShowNotifyErrorMessage("印刷対象がありません");
                        return;
                    }
                    //印刷確認メッセージにページ数分表示したいため
                    //印刷専用ファイルにて作成
                    using (FrmPrintPage dialog = new FrmPrintPage())
                    {
						// The dialog gets the cache and the shared PrintCustomInfo, so choices
						// made in it, such as paper and page selection, are written back to this
						// screen's object.
						dialog.QuatetoCache = this._quatetoCache;
                        PrintCustomInfo.PdfSaveName = "補助簿";

                        dialog.PrintCustomInfo = PrintCustomInfo;
                        //通知表個別の為、常時チェックを有効に
                        dialog.IsSelectPage = true;

                        // Starts from the document currently in the viewer; the dialog asks for a
                        // new one through ReportPrintRequest.
                        dialog.ARDocument = preview.Document;
                        dialog.ReportPrintRequest += new quateto.Common.Misc.ReportPrint(ReportPrintRequest);

                        // Passing the shared print dialog keeps printer choices for the next
                        // request.
                        dialog.MyPrintDialog = this._PrintDialog;
                    
                        // The dialog does the printing itself through the callback; its result is
                        // not used here.
                        DialogResult DR = dialog.ShowDialog();
                    }
                    break;
                default :
                    break;
            }
        }

        /// <summary>
        /// Callback used by FrmPrintPage. It stores the requested selection, rebuilds and reslices
        /// the pages, and returns the viewer's document, so the on-screen preview changes too.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // UpdatePreview reads these fields, so they must be set before the rebuild.
            this.JidoAll = JidoAll;
            this.JidoFrom = from;
            this.JidoTo = to;

            //処理順を間違えないでちょうだい
            InitializePreview(pageSettings,isReduce);
            // Must follow InitializePreview, because it slices _TuutiBaseRpt and uses the printer
            // settings that method has just set.
            UpdatePreview(pageSettings,isReduce);

            // _isPrintCommand is cleared when no pupil falls within the attendance-number range
            // or the preview failed. The null return then tells the print dialog there is nothing
            // to print.
            if (!this._isPrintCommand)
            {
                return null;
            }
            else
            {
                // Returns the document that SetPreviewDocument placed in the viewer, which is null
                // after the no-records early return.
                return this.GetPreview().Document;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Frees the full page set, then empties and disposes the viewer and its document.
        /// </summary>
        public override void finishControllerFilter()
        {
            if (_TuutiBaseRpt != null)
            {
                // Setting the field to null afterwards stops a later InitializePreview from
                // disposing it a second time.
                _TuutiBaseRpt.Dispose();
                _TuutiBaseRpt = null;
            }

            // Pages are cleared before the document is disposed, and the viewer's document is set
            // to null before the viewer itself is disposed.
            Viewer preview = base.GetPreview();
            if (preview != null)
            {
                if (preview.Document != null)
                {
                    preview.Document.Pages.Clear();
                    preview.Document.Dispose();
                }
                //画面のViewerを渡しているので初期化できないらしい
                preview.Document = null;
                preview.Dispose();
                preview = null;
            }
        }
    }
}
