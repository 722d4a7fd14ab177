/*
 * Builds a combined ActiveReports preview of the report titled 指導要録資料 for a class. It lets the
 * user print selected children, export one Excel file per child or a class list, and import past
 * records from Excel. InitializeLoadData resolves the layout files and builds the data table.
 * InitializePreview runs each selected layout against that table and interleaves the resulting
 * pages child by child into _TuutiBaseRpt. UpdatePreview then copies the slice for the chosen
 * child range into a fresh report shown in the viewer, so it depends on InitializePreview having
 * run. A term or class change in the left navigation repeats all three steps, a child change only
 * reslices, and the print dialog calls back into ReportPrintRequest to rebuild with its own page
 * settings.
 */
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Utils;
using zaltaZo.Config;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using zaltaZo.Common.Extensions;
using quateto.TsuchihyoOutput.Forms;
using quateto.TsuchihyoOutput.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using UltraGridCell = Infragistics.Win.UltraWinGrid.UltraGridCell;
using static quateto.Common.Controls.Main.SubBase;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// Title: 通知表
    /// Description: 通知表
    /// </summary>
    public class TuutiSido : SubReportBase
    {
        #region コントロール定義

        private const int ___PANEL_LEFT_POSITION = 4;
        private const int ___PANEL_TOP_POSITION = 0;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Defined Value

        /// <summary>
        /// Right navigation panel passed into the constructor; InitializeRightNavi sets which of
        /// its buttons are visible and OnRightNaviChanged reacts to the commands it raises.
        /// </summary>
        private RightNaviReport _rightNavi;

        /// <summary>
        /// Pages per child. InitializeLoadData sets it to the layout file count, UpdatePreview
        /// resets it to the count still marked IS_USE, and it is the stride used to slice
        /// _TuutiBaseRpt.
        /// </summary>
        private int pageCount = 0;

        /// <summary>
        /// File name handed to TuutiSetteiLogic.GetTuutiConfigFilePath in InitializeControl to
        /// locate the settings file that is read there.
        /// </summary>
        private string DefaultConfigName = "rptTuutiConfig.xml";

        private Reports.RptTuutiBase rpt_01 = new Reports.RptTuutiBase();
        private Reports.RptTuutiBase rpt_02 = new Reports.RptTuutiBase();
        /// <summary>
        /// Holds every page for every child, built by InitializePreview; UpdatePreview copies
        /// slices of its Pages into a new report, so it must be built first. finishControllerFilter
        /// disposes it and sets it to null.
        /// </summary>
        private RptTuutiBase _TuutiBaseRpt = new RptTuutiBase();
        private List<SectionReport> reportDefLists = new List<SectionReport>();
        /// <summary>
        /// Layout file paths found by InitializeLoadData; when the array is empty the print command
        /// stops with a message instead of opening the dialog.
        /// </summary>
        private string[] _reportFiles;
        private List<XmlTextReader> readerList = new List<XmlTextReader>();
        /// <summary>
        /// Cleared by UpdatePreview on a failure or an empty seat-number range, so
        /// ReportPrintRequest returns null instead of a document.
        /// </summary>
        private bool _isPrintCommand = true;
        /// <summary>
        /// JidoAll holds a PRINT_SELECT_TYPE value cast to int and picks the branch in
        /// UpdatePreview; JidoFrom and JidoTo are the seat numbers used only by the FROM_TO branch.
        /// </summary>
        public int JidoAll { get; set; }
        public int JidoFrom { get; set; }
        public int JidoTo { get; set; }
        /// <summary>
        /// Logic objects are created at field initialization with their class ids; TuutiSetteiLogic
        /// and _TuutiSetteiDat serve InitializeControl, the others serve loading, Excel export and
        /// Excel import.
        /// </summary>
        public TuutiSetteiLogic TuutiSetteiLogic = new TuutiSetteiLogic(BLCLSID.TuutiSetteiLogic);
        public TuutiSetteiData _TuutiSetteiDat = new TuutiSetteiData();
        public ExcelBaseLogic ExcelBaseLogic = new ExcelBaseLogic(BLCLSID.ExcelBaseLogic);
        private TuutiSidoLogic TuutiSidoLogic = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
        /// <summary>
        /// Table the layouts bind to; InitializePreview takes page R of each layout for row R, so
        /// the slicing expects each layout to produce one page per row.
        /// </summary>
        private DataTable _dtTuutiSidoData;
        public OutputYourokuItiranLogic OutputYourokuItiranLogic = new OutputYourokuItiranLogic(BLCLSID.OutputYourokuItiranLogic);
        public InputYourokuItiranLogic InputYourokuItiranLogic = new InputYourokuItiranLogic(BLCLSID.InputYourokuItiranLogic);
        /// <summary>
        /// Set after a successful Excel import; UpdateEditFlag copies it into IsEdit and Validate
        /// clears it again.
        /// </summary>
        private bool hasExcelLoaded = false;
        /// <summary>
        /// Per-child record list for the class; written out by the list export command, matched
        /// against and then replaced by InputExcelYouroku.
        /// </summary>
        List<YourokuItiranDataOfJido> yourokuOfClass;
        /// <summary>
        /// Paper size and orientation of the last layout run in InitializePreview, reused for the
        /// combined report built in UpdatePreview.
        /// </summary>
        private PaperKind printerPaperKind = PaperKind.A4;
        private bool printerLandscape;

        /// <summary>
        /// Export options shared with FrmExcelOutputDialog and ExcelBaseLogic; created in
        /// InitializeControl, so InitializeLoadData, which assigns its SelectReportPage, must run
        /// after that method.
        /// </summary>
        private ExcelCustomInfo ExcelCustomInfo;
        #endregion

        #region 初期化
        /// <summary>
        /// Control　初期化
        /// </summary>
        public TuutiSido(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            // Designer setup runs first, then the cache mode is chosen; the two handlers below are
            // attached to the base class navigation events.
            InitializeComponent();
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            //タイトル文言
            this.TitleName = "指導要録資料";
            this.pnlSubControl.Visible = false;
            this.pnlSubHeader.Visible = true;
            // Kept false so InitializeLeftNavi and OnLeftNaviChanged run their bodies; both skip
            // everything when it is true.
            IsUnderDevelopmentFunc = false; //true: 開発中  false:開発完了

            //左ナビ
            this._leftNavi = uctlLeftNavi;
            //右ナビ
            this._rightNavi = uctlRightNavi;
            //PrintDialogコントロール
            _PrintDialog = new PrintDialog();
            //各ナビイベント生成
            base.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            base.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // Starts in single-child mode, so the first preview shows only the child selected in
            // the left navigation.
            JidoAll = (int)PRINT_SELECT_TYPE.SELECT;
        }

        /// <summary>
        /// 初期化処理(Control initialize)
        /// </summary>
        public override void InitializeControl()
        {
            // Reads the report settings file, snapshots navigation state, fixes the template type
            // and creates the Excel options. An ArgumentException is shown as a notification,
            // anything else as an exception dialog, and neither is rethrown, so later steps may
            // run with fields still unset.
            try
            {
                //ファンクションのタイトル＋サブヘッダ部のタイトル
                _TitleInfoItems = new int[0];
                // An empty item array passes no sub-header items, so only the function title is
                // shown.
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                string TuutiConfigFilePath = TuutiSetteiLogic.GetTuutiConfigFilePath(DefaultConfigName);

                // Settings read from the resolved file replace the default TuutiSetteiData
                // instance created at field initialization.
                _TuutiSetteiDat = TuutiSetteiLogic.readTuutiProperty(TuutiConfigFilePath);

                //現在の設定値を保存
                SetCurrentSettingValues();

                //通知表種別はExcelのみ
                _CurrentSettingValues.RpxType = RPX_TEMPLATE_TYPE.YOROKU_RPX;
                // Created only here; until this line runs, InitializeLoadData and every Excel
                // command would find this field null.
                ExcelCustomInfo = new ExcelCustomInfo();
            }
            catch (System.ArgumentException ex)
            {
                // Argument errors get the shorter notification form; all other errors get the full
                // exception dialog below.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        #region ナビ設定
        /// <summary>
        /// 左ナビ設定
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Navigation is reconfigured between suspendMode true and false; only the class and
            // child pickers stay visible, the grade, subject, term and unit pickers are hidden.
            if (!this.IsUnderDevelopmentFunc)
            {
                base.InitializeLeftNavi();

                //左ナビの学期リストボックスを再生成するモード
                _leftNavi.suspendMode = true;

                // Visibility is set after the base initialization so these settings override
                // whatever the base class applied.
                _leftNavi.grdGakunen.Visibility = Visibility.Hidden;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Hidden;
                _leftNavi.grdGakki.Visibility = Visibility.Hidden;
                _leftNavi.grdTangen.Visibility = Visibility.Hidden;
                _leftNavi.grdJido.Visibility = Visibility.Visible;

                //学期リストボックスは通常表示
                _leftNavi.HasNenkanGakkiListBox(false);

                //左ナビの学期リストボックスを再生成するモード解除
                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビ設定
        /// </summary>
        public override void InitializeRightNavi()
        {
            //右ナビボイスメッセージ動作タスク抑止フラグON
            _rightNavi.suspendMode = true;

            // Save and format import are collapsed; print, record import, evaluation settings,
            // list output and Excel output are shown, and OnRightNaviChanged handles print,
            // import, list output and Excel output.
            _rightNavi.IsSideButtonOfSidoYouroku = true;
            _rightNavi.fncSave.Visibility = Visibility.Collapsed;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncImportSyosiki.Visibility = Visibility.Collapsed;
            _rightNavi.fncImportYouroku.Visibility = Visibility.Visible;
            _rightNavi.fncSetteiHyoka.Visibility = Visibility.Visible;
            _rightNavi.fncOutputSidoItiran.Visibility = Visibility.Visible;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            _rightNavi.btnHyokaSyukketu.Visibility = Visibility.Collapsed;
            _rightNavi.btnHyokaCustom.Visibility = Visibility.Collapsed;

            //右ナビボイスメッセージ動作タスク抑止フラグOFF
            _rightNavi.suspendMode = false;
        }
        #endregion

        /// <summary>
        /// Resolves the layout files, marks all of them for output, and builds the data table and
        /// per-child record list from cached class data. Errors are logged and shown; fields
        /// assigned before the failure keep their new values and the rest keep their old ones.
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                string _rpxPath = Util.GetUserReportPath();
                // Looks in the user report folder first; when no files are found there the same
                // call is repeated with an empty path.
                _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, 0, _rpxPath, _CurrentSettingValues);
                if (_reportFiles.Count() == 0)
                {
                    _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, 0, "", _CurrentSettingValues);
                }

                // Each layout starts selected; the print dialog can clear IS_USE on entries, and
                // both InitializePreview and UpdatePreview honor that flag.
                PrintCustomInfo.ReportFilesCount = _reportFiles.Count();
                PrintCustomInfo.SelectReportPage = new List<ReportFileData>();
                foreach (string path in _reportFiles)
                {
                    ReportFileData data = new ReportFileData();
                    data.FILENAME = path;
                    data.IS_USE = true;
                    PrintCustomInfo.SelectReportPage.Add(data);
                }

                pageCount = _reportFiles.Count();

                // The Excel options receive the same list object, so page selections made for
                // printing also apply to Excel output.
                ExcelCustomInfo.SelectReportPage = PrintCustomInfo.SelectReportPage;

                // Bundles the class data the logic layer needs; the roster comes from
                // GetMeiboDataThisYear and the rest from the base class cache getters.
                TuutiCacheDataOfClass tuutiCacheDataOfClass = new TuutiCacheDataOfClass
                {
                    CacheOfMeiboData = TuutiSidoLogic.GetMeiboDataThisYear(_CurrentSettingValues),
                    CacheOfCustomTuutiKomokuData = GetCacheOfCustomTuutiKomokuData,
                    CacheOfGakusyuData           = GetCacheOfGakusyuData,
                    CacheOfDoutokuData           = GetCacheOfDoutokuData,
                    CacheOfGaikokugoKatudoData   = GetCacheOfGaikokugoKatudoData,
                    CacheOfSogoGakusyuJikanData  = GetCacheOfSogoGakusyuJikanData,
                    CacheOfTokubetuKatudoData    = GetCacheOfTokubetuKatudoData,
                    CacheOfKodoData              = GetCacheOfKodoData,
                    CacheOfSogoSyokenData        = GetCacheOfSogoSyokenData,
                    CacheOfSyukketuData          = GetCacheOfSyukketuData,
                };

                //通知表（指導要録）用データを作成
                _dtTuutiSidoData = TuutiSidoLogic.GetSidoYourokuData(tuutiCacheDataOfClass, _reportFiles, GetCacheOfJidoData, this._CurrentSettingValues);
                // The record list is derived from the table just produced, so it must follow
                // GetSidoYourokuData.
                yourokuOfClass = TuutiSidoLogic.GetYourokuOfClassThisYear(_CurrentSettingValues, _dtTuutiSidoData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        #endregion

        #region Common Function
        /// <summary>
        /// ナビ制御用のフラグ更新
        /// </summary>
        /// <param name="type">ナビ種別</param>
        public override void UpdateEditFlag(NaviType type)
        {
            // Right navigation changes leave IsEdit alone; any other navigation type sets it to
            // whether an Excel import is currently loaded.
            if (type != NaviType.RightNavi)
            {
                IsEdit = hasExcelLoaded;
            }
        }

        /// <summary>
        /// 各種設定の検証
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Both paths return true, so this check does not block leaving the screen; when
            // imported data is shown it tells the user it will not be kept and resets the edit
            // flags and the cache validation flag.
            if (IsEdit)
            {
                ShowInformationMessage("過去のデータは保存されません。再表示する場合は過去データの読み込みをやり直してください。");
                IsEdit = false;
                hasExcelLoaded = false;
                _quatetoCache.IsValidate = true;
                return true;
            }
            return true;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        public override void btnPrint_Click(object sender)
        {
            // The print button only refreshes the preview; the print dialog is opened by the right
            // navigation PRINT command.
            PreviewData();
        }

        /// <summary>
        /// 各種パラメータを保存
        /// </summary>
        public override void SetCurrentSettingValues()
        {
            // Copies navigation and cache values into _CurrentSettingValues, which the logic calls
            // and file naming read later. Any failure is logged and rethrown as
            // ApplicationException; OnLeftNaviChanged has no catch, so there it reaches the event
            // raiser.
            try
            {
                _CurrentSettingValues.GakkoName     = _quatetoCache.AppConfigInfo.GAKKO_NAME;
                _CurrentSettingValues.Nendo         = GetCacheOfNendo;
                _CurrentSettingValues.GakkiseiCd    = GetCacheOfGakkiseiCd;
                _CurrentSettingValues.TeacherCd     = GetTeacherCd;
                _CurrentSettingValues.ClassCd       = GetClassCd;
                _CurrentSettingValues.ClassId       = _quatetoCache.LeftNaviInfo.CLASS_ID;
                _CurrentSettingValues.ClassBaseName = _quatetoCache.LeftNaviInfo.CLASS_NAME_ONLY; //クラス名から学年・組を除く部分
                _CurrentSettingValues.GakunenCd     = GetGakunenCd;
                _CurrentSettingValues.GakkiCd       = GetGakkiCd;
                _CurrentSettingValues.KyokaCd       = GetKyokaCd;
                _CurrentSettingValues.KyokaName     = GetKyokaName;
                _CurrentSettingValues.TangenCd      = GetTangenCd;
                _CurrentSettingValues.JidoCd        = GetJidoCd;
                _CurrentSettingValues.GengoKanten = GetCacheOfConfigInfoDataByGengoBunkatu;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("パラメータの取得に失敗しました。", ex);
            }
        }

        #region Report functions
        /// <summary>
        /// プレビューを出力。
        /// </summary>
        protected override void PreviewData()
        {
            // Refreshes the visible slice with default page settings and no reduction;
            // ApplicationException gets a preview-failure notification, other errors the exception
            // dialog.
            try
            {
                UpdatePreview();
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Initialize data
        /// </summary>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {
            // Rebuilds _TuutiBaseRpt: each selected layout runs once over the whole table, then
            // pages are interleaved so each child's pages sit together. Failures are logged and
            // rethrown as ApplicationException, and the progress window is closed in finally
            // either way.
            FrmProgress frmProgress = null;
            try
            {
                //既存のＰＲＶ破棄（8/14）
                if (_TuutiBaseRpt != null)
                {
                    try
                    {
                        // The old combined report is disposed before replacement; a failure there
                        // only logs a warning so the rebuild continues.
                        _TuutiBaseRpt.Dispose();
                    }

                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                List<JidoData> syukketuBanHantei = GetCacheOfJidoData.Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD).ToList();
                if (syukketuBanHantei == null || syukketuBanHantei.Count == 0)
                {
                    syukketuBanHantei.Add(GetCacheOfJidoData.FirstOrDefault());
                }
                List<SectionReport> tuutiRpxlist = new List<SectionReport>();

                // The container report gets the caller's page settings and reduction too; with
                // null settings it keeps its defaults.
                _TuutiBaseRpt = new RptTuutiBase();
                if(PageSettings != null)
                {
                    SetPageSettings(_TuutiBaseRpt, PageSettings);
                }
                if (IsReduce)
                {
                    SetIsReduce(_TuutiBaseRpt);
                }
                // Only layouts still marked IS_USE are run; each reader is disposed once its
                // layout has been loaded and run.
                foreach (var item in PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).ToList())
                {
                    RptTuutiBase rpt = new RptTuutiBase();
                    using (XmlTextReader _rptBasereader = new XmlTextReader(item.FILENAME))
                    {
                        rpt.LoadLayout(_rptBasereader);

                        // With an empty table no data source is set, and the row loop below adds
                        // nothing, leaving the combined report without pages.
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

                        // Run generates the pages for this layout here, so Pages[R] can still be
                        // read after the reader is closed.
                        rpt.Run();

                        tuutiRpxlist.Add(rpt);

                        // Overwritten on each pass, so the last selected layout decides the paper
                        // and orientation that UpdatePreview applies.
                        this.printerLandscape = rpt.Document.Printer.Landscape;
                        this.printerPaperKind = rpt.Document.Printer.PaperKind = rpt.Document.Printer.PaperKind;
                        
                    }
                }

                int StartIndex = 0;
                int EndIndex = 0; 
                // Row-major copy: for each row R, page R of every layout is appended in layout
                // order. With 2 layouts and 3 rows the order is row0/layout0, row0/layout1,
                // row1/layout0, and so on, so a child's block starts at R times the layout count.
                for (int R = 0; R < _dtTuutiSidoData.Rows.Count; R++)
                {
                    StartIndex = 0;
                    EndIndex = tuutiRpxlist.Count;
                    for (int p = StartIndex; p < EndIndex; p++)
                    {
                        if (IsReduce)
                        {
                            SetIsReduce(tuutiRpxlist[p]);
                        }

                        _TuutiBaseRpt.Document.Pages.Add(tuutiRpxlist[p].Document.Pages[R]);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Neither caller in this class catches this, so the wrapped error reaches whoever
                // raised the navigation event or invoked the print dialog callback.
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
            finally
            {
                if(frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }
        
        /// <summary>
        /// Update preview 
        /// </summary>
        private void UpdatePreview(PageSettings pageSettings=null,bool IsReduce = false)
        {
            // Copies the pages for the range chosen by JidoAll from _TuutiBaseRpt into a new
            // report and shows it. Errors are logged and shown here rather than thrown, and they
            // clear _isPrintCommand so ReportPrintRequest knows nothing was produced.
            FrmProgress frmProgress = null;
            // Assumed successful until a failure path or an empty range clears it.
            _isPrintCommand = true;
            try
            {
                GrapeCity.ActiveReports.Viewer.Win.Viewer _rptPreview = null;

                // With no children the viewer is emptied and the method stops before any progress
                // window appears.
                if (this.IsNotEntryJido())
                {
                    _rptPreview = GetPreview();
                    _rptPreview.Document = null;
                    return;
                }

                //フリーズ対応の為　プレビュー未作成時でもプログレスバーを表示する 2013/07/11
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                int startIndex = 0;
                int endIndex = 0;

                int R = 0;

                //印刷
                RptTuutiBase rpt = new RptTuutiBase();

                // Paper and orientation are copied from the values remembered in
                // InitializePreview; PrintCustomInfo stores the same values, with orientation 2
                // for landscape and 1 for portrait.
                rpt.Document.Printer.PaperKind = printerPaperKind;
                rpt.Document.Printer.Landscape = printerLandscape;

                //Customにページサイズ等保存
                PrintCustomInfo.PaperKind = printerPaperKind;
                PrintCustomInfo.Orientatio = printerLandscape ? 2 : 1;
                if (pageSettings != null)
                {
                    SetPageSettings(rpt, pageSettings);
                }

                if (IsReduce)
                {
                    SetIsReduce(rpt);
                }



                // Equals the number of pages InitializePreview appended per row, since both count
                // the layouts marked IS_USE.
                pageCount = PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).Count();
                switch (JidoAll)
                {
                    case (int)PRINT_SELECT_TYPE.ALL: //0：全児童

                        // ALL takes every page of the combined report in order.
                        rpt.Document.Pages.AddRange(_TuutiBaseRpt.Document.Pages);

                        break;
                    case (int)PRINT_SELECT_TYPE.SELECT: //1：単一児童に対して印刷
                        // Finds the current child's row by JIDO_CD and reads its seat number; the
                        // column must hold an int for the cast to succeed.
                        var details = _dtTuutiSidoData.AsEnumerable().Where(row => (int)row["JIDO_CD"] == _quatetoCache.LeftNaviInfo.JIDO_CD).Select(row => new { SYUSSEKI_BANGO = row["SYUSSEKI_BANGO"] }).FirstOrDefault();
                        // GetJidoIndex turns the seat number into a one-based position; with no
                        // matching row, position 1, the first block, is used.
                        int currentJidoIndex = details != null ? TuutiSidoLogic.GetJidoIndex(GetCacheOfJidoData, (int)details.SYUSSEKI_BANGO) : 1; // 1: 出席番号が1に相当
                        // Example: with 3 pages per child and position 2, startIndex is 3 and
                        // endIndex is 6, so pages 3 to 5, the second block, are copied.
                        startIndex = currentJidoIndex * pageCount - pageCount;
                        endIndex = currentJidoIndex * pageCount;
                        for (R = startIndex; R < endIndex; R++)
                        {
                            rpt.Document.Pages.Add(_TuutiBaseRpt.Document.Pages[R]);
                        }

                        break;
                    case (int)PRINT_SELECT_TYPE.FROM_TO: //2：出席番号から出席番号を指定
                        int begin = 0, end = 0;
                        // On success begin and end are one-based positions. The slice runs from
                        // the start of begin's block to the end of end's block: with 2 pages per
                        // child, begin 2 and end 4 copy pages 2 to 7.
                        if (TuutiSidoLogic.IsGetRangeJidoSyussekiToPage(GetCacheOfJidoData, JidoFrom, JidoTo, ref begin, ref end))
                        {
                            startIndex = begin * pageCount - pageCount;
                            endIndex = end * pageCount;

                            for (R = startIndex; R < endIndex; R++)
                            {
                                rpt.Document.Pages.Add(_TuutiBaseRpt.Document.Pages[R]);
                            }
                        }
                        else
                        {
                            // 処理中のプログレスを消す
                            if(frmProgress != null)
                            {
                                try { frmProgress.Close(); }
                                catch (Exception ex){ LoggerWrap.Error(ex.Message, ex.StackTrace);}
                                try { frmProgress.Dispose();}
                                catch (Exception ex){ LoggerWrap.Error(ex.Message, ex.StackTrace);}
                            }
                            // Cleared so ReportPrintRequest returns null when no child falls in
                            // the seat-number range; the return still runs the finally block.
                            _isPrintCommand = false;
                            ShowNotifyErrorMessage("出席番号の範囲内の児童が見つかりませんでした");
                            return;
                        }

                        break;
                    // Any other JidoAll value leaves the new report with no pages.
                    default:

                        break;
                }
                
                _rptPreview = GetPreview();
                _rptPreview.ViewType = GrapeCity.Viewer.Common.Model.ViewType.Normal;
               
                //新規作成した帳票インスタンスに確保しておく
                if (rpt != null)
                {
                    // The new report's document replaces the viewer's; zoom is changed only when
                    // the shown document has at least one page.
                    SetPreviewDocument(rpt);

                    if (_rptPreview.Document.Pages.Count > 0)
                    {
                        _rptPreview.ReportViewer.Zoom = -1.0F;
                    }
                }
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                _isPrintCommand = false;
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                _isPrintCommand = false;
                ShowExceptionMessage(ex);
            }
            finally
            {
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                }
            }
        }

        /// <summary>
        /// Points the viewer at the report's document; a missing viewer raises
        /// ApplicationException, which UpdatePreview's first catch reports as a preview failure.
        /// </summary>
        private void SetPreviewDocument(SectionReport rpt)
        {
            GrapeCity.ActiveReports.Viewer.Win.Viewer _rptPreview = null;

            _rptPreview = GetPreview();

            if (object.Equals(_rptPreview, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }

            _rptPreview.Document = rpt.Document;
        }
        #endregion

        #region Main Navi Event Control

        /// <summary>
        /// 左ナビ変更通知処理
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Each left navigation change resets to single-child printing and snapshots the
            // navigation before reacting to the event.
            if (!this.IsUnderDevelopmentFunc)
            {
                JidoAll = (int)PRINT_SELECT_TYPE.SELECT;
                //現在の設定値を保存
                SetCurrentSettingValues();

                // 左ナビイベント内容
                NaviEventArgs eventType = (NaviEventArgs)e;
                switch (eventType.eventCommand)
                {
                    // A term or class change reloads data and rebuilds every page before showing
                    // the slice, with body panel layout suspended meanwhile; a child change only
                    // reslices pages already built.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        InitializeLoadData();
                        pnlSubBody.SuspendLayout();

                        InitializePreview(null, false);

                        PreviewData();
                        pnlSubBody.ResumeLayout(false);
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        PreviewData();
                        break;
                }

                //ファンクションのタイトル＋サブヘッダ部のタイトル
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            }
        }

        /// <summary>
        /// 右ナビ変更通知処理
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // 右ナビイベント内容
            var eventType = ((NaviEventArgs)e).eventCommand;

            // 印刷コマンド クリック
            if (eventType == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // Printing needs at least one child and one layout file; the dialog receives the
                // viewer's current document.
                if (this.IsNotEntryJido()) return;
                GrapeCity.ActiveReports.Viewer.Win.Viewer p = null;
                // プレビュー・ドキュメント取得
                p = GetPreview();

                if (_reportFiles.Count() < 1)
                {
                    ShowNotifyErrorMessage("印刷対象がありません");
                    return;
                }
                //印刷画面の呼び出し
                FrmPrintPage frmDialog = new FrmPrintPage();
                frmDialog.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = "指導要録";
                frmDialog.PrintCustomInfo = PrintCustomInfo;
                frmDialog.IsSelectPage = true;
                // The dialog calls ReportPrintRequest with its chosen page settings, reduction and
                // child range to rebuild the document it works on.
                frmDialog.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                frmDialog.ARDocument = p.Document;
                frmDialog.MyPrintDialog = _PrintDialog;
                frmDialog.ShowDialog();
            }
            else if (eventType == (int)RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_INPUT)
            {
                // The how-to dialog is shown first only when the app setting enables it; the
                // import runs only when the file dialog returns OK.
                if (AppConfig.AppSettings.YourokuInputHowToVisible)
                {
                    FrmInputYourokuHowToDialog frmHowToDialog = new FrmInputYourokuHowToDialog();
                    frmHowToDialog.ShowDialog();
                }
                FrmInputYourokuItiranDialog frm = new FrmInputYourokuItiranDialog();
                var selected = frm.ShowDialog();
                if (DialogResult.OK == selected)
                {
                    InputExcelYouroku(frm.FilePaths);
                }
            }
            else if (eventType == (int)RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_OUTPUT)
            {
                // The default file name is built from the grade code and class id; the export
                // writes yourokuOfClass as last built or imported.
                SaveFileDialog dialog = new SaveFileDialog
                {
                    FileName = $"{_CurrentSettingValues.GakunenCd}年{_CurrentSettingValues.ClassId}組_指導要録一覧",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    Filter = "Excelファイル(.xlsx)|*.xlsx",
                    Title = "保存先のファイルを選択してください"
                };
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    FrmProgress frmProgress = new FrmProgress();
                    frmProgress.Show();
                    // The progress window closes right after the export; the returned flag decides
                    // between the success and failure message.
                    bool isOutput = OutputYourokuItiranLogic.OutputYourokuItiran(yourokuOfClass, dialog.FileName);
                    frmProgress.Close();
                    if (isOutput)
                    {
                        ShowNotifyInformationMessage("指導要録一覧のExcelファイルを出力しました。");
                    }
                    else
                    {
                        ShowErrorMessage("指導要録一覧のExcelファイル出力に失敗しました。\n詳細はlogファイルをご確認ください");
                    }
                }
            }
            else if (eventType == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // The folder name embeds the current date in yyyyMMdd form after a fixed prefix.
                var todayStr = DateTime.Now.ToString("指導要録エクセル_yyyyMMdd");
                using (FrmExcelOutputDialog p = new FrmExcelOutputDialog())
                {
                    // Returns before the dialog opens when there are no children; the using block
                    // still disposes the dialog.
                    if (this.IsNotEntryJido()) return;
                    ExcelCustomInfo.TargetDirectoryName = todayStr;
                    ExcelCustomInfo.ExcelSaveName = "指導要録資料";
                    // The seat range is reset to 1 through 1 each time this dialog opens.
                    ExcelCustomInfo.JidoFrom = 1;
                    ExcelCustomInfo.JidoTo = 1;
                    p.ExcelCustomInfo = ExcelCustomInfo;

                    var select = p.ShowDialog();
                    if (select == DialogResult.OK)
                    {
                        if (ExcelCustomInfo.TargetPath != null)
                        {
                            // Output goes to a dated subfolder of the chosen path; an existing
                            // folder is reused only if the user agrees to overwrite, otherwise
                            // nothing is exported.
                            var savedir = Path.Combine(ExcelCustomInfo.TargetPath, ExcelCustomInfo.TargetDirectoryName);
                            var makedir = false;
                            if (Directory.Exists(savedir))
                            {
                                //上書きするか
                                if (ShowYesNoMessage("既にフォルダが存在します。上書きしますか？"))
                                {
                                    makedir = true;
                                }
                            }
                            else
                            {
                                Directory.CreateDirectory(savedir);
                                makedir = true;
                            }
                            if (makedir)
                            {
                                // TargetPath is replaced by the subfolder path before export, and
                                // ExcelOutPut restores it to this same value when it completes.
                                ExcelCustomInfo.TargetPath = savedir;
                                ExcelOutPut();
                            }
                        }
                        else
                        {
                            ShowNotifyErrorMessage("保存場所が設定されておりません");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callback for FrmPrintPage. It stores the chosen range, rebuilds all pages with the
        /// dialog's page settings and reduction, then slices them. It returns the viewer's new
        /// document, or null when UpdatePreview hit a failure or an empty range.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce,int JidoAll,int from,int to)
        {
            //印刷対象番号はプレビューに設定
            this.JidoAll = JidoAll;
            this.JidoFrom = from;
            this.JidoTo = to;
            this.InitializePreview(pageSettings, isReduce);
            UpdatePreview(pageSettings, isReduce);
            if (!_isPrintCommand)
            {
                return null;
            }
            return GetPreview().Document;
        }
        #endregion

        #region 終了処理（タブでコントローラを移動する場合に呼ばれる）
        /// <summary>
        /// 終了処理（タブでコントローラを移動する場合に呼ばれる）
        /// </summary>
        public override void finishControllerFilter()
        {
            //タブコントローラ移動時に該当コントローラのプレビューを破棄（プレビュー生成では破棄していない）
            if (_TuutiBaseRpt != null)
            {
                //当該のプレビュー削除を確実に実施（8/14）
                _TuutiBaseRpt.Dispose();
                // Nulling the field lets InitializePreview skip disposal on the next rebuild after
                // the user returns to this tab.
                _TuutiBaseRpt = null;
            }

            GrapeCity.ActiveReports.Viewer.Win.Viewer p = GetPreview();

            //Previewは再利用するのに必要
            if (p != null)
            {
                // The viewer's pages are cleared and its document disposed and detached before the
                // viewer itself is disposed; the null-conditional calls allow a viewer with no
                // document.
                p.Document?.Pages.Clear();
                p.Document?.Dispose();

                p.Document = null;
                p.Dispose();
                p = null;
            }
        }

        #endregion

        #region Excel Output

        /// <summary>
        /// Writes one Excel file per target child by running the logic in single-child mode for
        /// each, then restores the range, current child and target path it changed. Export stops at
        /// the first failed child and shows that failure's message instead of the success text.
        /// Exceptions are not caught here; only the progress window is cleaned up.
        /// </summary>
        private void ExcelOutPut()
        {
            FrmProgress frmProgress = null;
            try
            {
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                //一時的に出力先選択オプションに応じて　5/13
                var jidorange = ExcelCustomInfo.JidoRange;
                // The current child and folder are saved because the loop below overwrites JidoCd
                // and TargetPath.
                var nowJido = _CurrentSettingValues.JidoCd;

                var saveFloder = ExcelCustomInfo.TargetPath;

                List<JidoData> targets = new List<JidoData>();

                // Targets are every cached child for ALL, the children whose seat number lies
                // between JidoFrom and JidoTo inclusive for FROM_TO, or the current child for
                // SELECT; FROM_TO reads Value on both bounds.
                switch (ExcelCustomInfo.JidoRange)
                {
                    case (int)PRINT_SELECT_TYPE.ALL:
                        foreach (var jido in GetCacheOfJidoData.ToList())
                        {
                            targets.Add(jido);
                        }
                        break;
                    case (int)PRINT_SELECT_TYPE.FROM_TO:
                        var range = GetCacheOfJidoData.Where(q => q.SYUSSEKI_BANGO >= ExcelCustomInfo.JidoFrom.Value &&
                                                                      q.SYUSSEKI_BANGO <= ExcelCustomInfo.JidoTo.Value);
                        foreach (var jido in range.ToList())
                        {
                            targets.Add(jido);
                        }
                        break;
                    case (int)PRINT_SELECT_TYPE.SELECT:
                        var one = GetCacheOfJidoData.Where(q => q.JIDO_CD == _CurrentSettingValues.JidoCd);
                        foreach (var jido in one.ToList())
                        {
                            targets.Add(jido);
                        }
                        break;
                }
                
                string message = "指導要録資料Excelファイルを出力しました。";

                foreach (var jido in targets)
                {
                    // The logic gets the full child list and table on every pass but is forced to
                    // single-child mode, and JidoCd is set to this child so the export picks its
                    // data.
                    ExcelBaseLogic.SetJidoData(GetCacheOfJidoData);
                    ExcelBaseLogic.SetDataSource(_dtTuutiSidoData);
                    ExcelBaseLogic.SetPrintRangeType(PRINT_SELECT_TYPE.SELECT);
                    ExcelBaseLogic.SetExcelCustomInfo(ExcelCustomInfo);
                    ExcelCustomInfo.JidoRange = (int)PRINT_SELECT_TYPE.SELECT;
                    _CurrentSettingValues.JidoCd = jido.JIDO_CD;
                    //保存パスの更新
                    var savefileName =
                        $"{ExcelCustomInfo.ExcelSaveName}_{_quatetoCache.LeftNaviInfo.CLASS_NAME}{jido.SYUSSEKI_BANGO}番.xls";
                    // Each file goes into the saved folder, named from the save name, class name
                    // and seat number; seat 5, for example, gives a name ending in 5番.xls.
                    ExcelCustomInfo.TargetPath = Path.Combine(saveFloder, savefileName);
                    bool result = ExcelBaseLogic.ExportExcelOfTuutiSido(@"指導要録テンプレート" + ".xls",
                        _CurrentSettingValues);

                    // The first failure replaces the message with the logic's own result text and
                    // ends the loop; files already written are left in place.
                    if (!result)
                    {
                        message = ExcelBaseLogic.GetResultMessage();
                        break;
                    }
                }

                // The values changed in the loop are restored before the message is shown.
                ExcelCustomInfo.JidoRange = jidorange;
                _CurrentSettingValues.JidoCd = nowJido;
                ExcelCustomInfo.TargetPath = saveFloder;
                frmProgress.Close();
                ShowNotifyInformationMessage(message);
            }
            finally
            {
                //処理中のプログレスを消す
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                }
            }
        }
        #endregion

        #region 入力処理
        /// <summary>
        /// Imports records from Excel. It checks format and grade, matches file records to class
        /// children, with a dialog for duplicates, and requires at least one connected record. It
        /// then imports, rebuilds the table and, on success, the preview. Exceptions are logged as
        /// warnings and shown, and finally clears LinkJidoList on every entry of yourokuOfClass.
        /// </summary>
        private void InputExcelYouroku(IEnumerable<string> paths)
        {
            try
            {
                // Excelファイル取得
                var excelFiles = InputYourokuItiranLogic.GetExcelFiles(paths);

                // ファイルフォーマットチェック
                if (!InputYourokuItiranLogic.ValidateFileFormat(excelFiles))
                {
                    ShowNotifyWarningMessage("シート名、または児童名が正しく取得できないシートが存在しています。\n正しいファイルを選択し直してください。");
                    return;
                }
                
                // 学年以上のデータが存在しないかチェック
                var pastFiles = new List<ExcelWrap>();
                // A false result with no past files stops the import; with some past files it
                // warns and continues, and matching below uses pastFiles in both cases.
                if (!InputYourokuItiranLogic.ValidateFutureData(excelFiles, out pastFiles))
                {
                    if (pastFiles.Count() < 1)
                    {
                        ShowWarningMessage("過去データを含むファイルが選択されていません。");
                        return;
                    }
                    else
                    {
                        ShowWarningMessage("選択中の学年以上のデータを含むファイルが選択されています。");
                    }
                }

                // ファイルから生成した児童情報に学籍番号を追加する
                var yourokuOfClassFromFiles = InputYourokuItiranLogic.SetJidoMatchingData(pastFiles, yourokuOfClass);
                
                // 未リンクが一つでもあったら、ダイアログを表示して紐づけ
                if (yourokuOfClassFromFiles.Where((x, Index) => x.LinkStatus == LinkStatus.Duplicated).Count() > 0)
                {
                    // Any Duplicated link opens the matching dialog: OK replaces the list with
                    // copies of its updated entries, Cancel ends the import, and any other result
                    // keeps the list as matched.
                    FrmJidoDataMatchingDialog frmMatching = new FrmJidoDataMatchingDialog(yourokuOfClassFromFiles);

                    // 表示
                    var result = frmMatching.ShowDialog();

                    if (DialogResult.OK == result)
                    {
                        yourokuOfClassFromFiles = new List<YourokuItiranDataOfJido>();
                        frmMatching.UpdatedJidoList.ForEach(src => yourokuOfClassFromFiles.Add(new YourokuItiranDataOfJido(src)));
                    }
                    else if (DialogResult.Cancel == result)
                    {
                        // 取り込みをキャンセルして終わる
                        return;
                    }
                }

                // 読み込み可能なデータがなければ警告して終わる
                if (yourokuOfClassFromFiles.Where((x, Index) => x.LinkStatus == LinkStatus.Connected).Count() < 1)
                {
                    // Without at least one Connected entry there is nothing to import, so the
                    // method stops here.
                    ShowWarningMessage("選択されたファイルに読み込み可能なデータが見つかりません。");
                    return;
                }

                // 未リンク児童情報の取得
                var linkRestedJidoNames = yourokuOfClassFromFiles.Where(x => x.LinkStatus == LinkStatus.None).Select(s => s.JidoName).ToArray();

                // 未リンク存在時にメッセージを出力する
                if (linkRestedJidoNames != null && linkRestedJidoNames.Count() > 0)
                {
                    // Entries still at LinkStatus.None are only reported by name; the import goes
                    // on without them.
                    var jidoNames = string.Join("\n", linkRestedJidoNames);
                    ShowInformationMessage($"以下の児童に対する連携データが見つかりません。\n{jidoNames}");
                }

                // 処理中マークを表示
                FrmProgress frmProgressFinal = new FrmProgress();
                frmProgressFinal.Show();

                // 指導要録一覧取り込み
                var isInputSuccess = InputYourokuItiranLogic.InputYourokuItiran(yourokuOfClassFromFiles, out yourokuOfClass);

                // キャッシュ情報更新
                var YourokuData = InputYourokuItiranLogic.ConvertToTuutiCacheData(yourokuOfClass);
                // The table is rebuilt from the imported records whether or not the import
                // reported success; only the preview rebuild and hasExcelLoaded depend on that
                // flag.
                _dtTuutiSidoData = TuutiSidoLogic.GetSidoYourokuData(YourokuData, _reportFiles, GetCacheOfJidoData, this._CurrentSettingValues);

                // 処理中マークを閉じる
                frmProgressFinal.Close();
                if (isInputSuccess)
                {
                    // プレビュー更新（表示中の資料を更新するため）
                    InitializePreview(null, false);
                    // The preview is rebuilt from the new table, and the hasExcelLoaded flag set
                    // after it makes UpdateEditFlag raise IsEdit, which Validate later uses to
                    // warn that the loaded data is not kept.
                    PreviewData();

                    // 終了
                    hasExcelLoaded = true;
                    ShowNotifyInformationMessage("指導要録一覧のExcelファイルを読み込みました。");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowErrorMessage("指導要録一覧のExcelファイル読み込みに失敗しました。\n詳細はlogファイルをご確認ください");
            }
            finally
            {
                // キャッシュから取得した連携情報を切る
                yourokuOfClass.ForEach(jido => jido.LinkJidoList = new List<LinkJidoData>());
            }
        }
        #endregion

        #endregion

        #region コンポーネント
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, before the base class cleanup runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup sets auto-scale dimensions, the default cursor and the control name
        /// inside a layout suspension.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TuutiSido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "TuutiSido";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
