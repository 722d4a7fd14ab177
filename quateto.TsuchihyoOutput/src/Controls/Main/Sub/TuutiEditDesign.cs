/*
 * Previews the report-card template files for the grade and term chosen in the left navigation,
 * and lets an administrator open the current page's template in a designer, copy templates from
 * another grade, or export and import them as a zip archive. Left navigation commands and returns
 * from the designer run the same sequence. InitializeLoadData fills _reportFiles and
 * PrintCustomInfo.SelectReportPage, InitializePreview renders each used template and collects its
 * first page into _TuutiBaseRpt, and PreviewData passes through UpdatePreview to copy those pages
 * into a fresh report and hand it to the viewer. Printing goes through FrmPrintPage, which calls
 * back into ReportPrintRequest to rebuild the document with the chosen page settings. The rendered
 * template reports are kept in _templateRpts and are disposed only when the preview is rebuilt or
 * torn down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Data.Entities;
using quateto.TsuchihyoOutput.Logics;
using zaltaZo.Common.Utils;
using System.IO;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using quateto.TsuchihyoOutput.Reports;
using System.Xml;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoOutput.Forms;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using quateto.Common.Logics;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using System.Diagnostics;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// Sub screen for editing report-card layouts; the preview shows one page per template file, in
    /// the order the files were found.
    /// </summary>
    public class TuutiEditDesign : SubReportBase
    {
        #region フィールド変数

        /// <summary>
        /// 通知表情報ロジック
        /// </summary>
        private TuutiSidoLogic TuutiSidoLogic = new TuutiSidoLogic(zaltaZo.Data.Enums.BLCLSID.TuutiSidoLogic);

        /// <summary>
        /// 通知表書式ファイル用機能ロジック
        /// </summary>
        private TuutiSyoshikiLogic TuutiSyoshikiLogic = new TuutiSyoshikiLogic(zaltaZo.Data.Enums.BLCLSID.TuutiSyoshikiLogic);


        /// <summary>
        /// Folder paths built relative to the parent of the application's startup folder.
        /// </summary>
        private string CustomFilePath = Application.StartupPath + @"\..\Reports\Custom\";
        private string DefaultFilePath = Application.StartupPath + @"\..\Reports\";

        /// <summary>
        /// Combined report whose document holds the first page of every used template;
        /// InitializePreview disposes it and replaces it on each rebuild.
        /// </summary>
        private RptTuutiBase _TuutiBaseRpt = new RptTuutiBase();

        protected RightNaviReport _rightNavi;

        /// <summary>
        /// Number of template pages per child, used to turn a child's 1-based position into page
        /// indexes. InitializeLoadData sets it to the number of template files, and UpdatePreview
        /// sets it to the number of entries marked for use.
        /// </summary>
        private int PAGE_COUNT;

        /// <summary>
        /// Full paths of the template files; index N-1 belongs to preview page N, and the edit
        /// command relies on that mapping.
        /// </summary>
        private string[] _reportFiles;

        /// <summary>
        /// Template reports whose pages are shown in the combined preview.
        /// </summary>
        private List<SectionReport> _templateRpts = new List<SectionReport>();

        #endregion

        /// <summary>
        /// 通知表指導データ
        /// </summary>
        private System.Data.DataTable _dtTuutiSidoData;

        /// <summary>
        /// 印刷コマンドかどうか
        /// </summary>
        private bool _isPrintCommand = true;

        /// <summary>
        /// Orientation of the last template rendered in InitializePreview; UpdatePreview copies it
        /// to the new report and to PrintCustomInfo.
        /// </summary>
        private bool printerLandscape;

        /// <summary>
        /// 印刷用紙サイズ
        /// </summary>
        private PaperKind printerPaperKind = PaperKind.A4;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 印刷対象（0:全児童、1:カレント、2:範囲指定）
        /// </summary>
        public int JidoAll { get; set; }

        /// <summary>
        /// 児童番号（From）
        /// </summary>
        public int JidoFrom { get; set; }

        /// <summary>
        /// 児童番号（To）
        /// </summary>
        public int JidoTo { get; set; }


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public TuutiEditDesign(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            InitializeComponent();
            // Selects the report-card cache mode used by the base class for this screen.
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            this.TitleName = "通知表修正";

            //サブコントロール非表示、ヘッダー設定行表示
            this.pnlSubControl.Visible = false;
            // The sub-control panel is hidden and the header row is shown, so the preview fills
            // the body.
            this.pnlSubHeader.Visible = true;

            //開発中は平常
            this.IsUnderDevelopmentFunc = false;

            //各ナビを取得
            this._leftNavi = uctlLeftNavi;
            // The right navigation is kept in its own field as RightNaviReport, because the
            // report-specific buttons are reached through that type.
            this._rightNavi = uctlRightNavi;


            // One PrintDialog is created per control and passed to every FrmPrintPage, so printer
            // choices carry over between print runs.
            _PrintDialog = new PrintDialog();

            //児童すべて
            JidoAll = (int)PRINT_SELECT_TYPE.SELECT;

            //イベント登録
            base.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            // Both handlers are wired only in this constructor, so the parameterless constructor
            // below yields a control that does not react to navigation.
            base.RightNaviChanged += new EventHandler(OnRightNaviChanged);
        }
        /// <summary>
        /// Only builds the component container; the navigation fields stay unset and no events are
        /// hooked.
        /// </summary>
        public TuutiEditDesign()
        {
            InitializeComponent();
        }
        #endregion


        #region イベント

        #region 左側ナビイベント

        /// <summary>
        /// 左側のナビイベント 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // IsUnderDevelopmentFunc is set to false in the constructor, so this block runs for
            // normal use.
            if (!this.IsUnderDevelopmentFunc)
            {
                // The current settings are captured before InitializeLoadData, because the
                // template paths are looked up from _CurrentSettingValues.
                this.SetCurrentSettingValues();
                SubBase.NaviEventArgs naviEvent = (SubBase.NaviEventArgs)e;

                // Only commands 1 and 3 rebuild the preview; any other command only refreshes the
                // title below.
                switch (naviEvent.eventCommand)
                {
                    //年組選択
                    case 1:
                    //検索ボタン
                    case 3:

                        // Order matters: the file list must exist before InitializePreview reads
                        // SelectReportPage, and _TuutiBaseRpt must exist before PreviewData copies
                        // its pages.
                        this.InitializeLoadData();

                        pnlSubBody.SuspendLayout();
                        this.GetPreview();
                        this.InitializePreview(null, false);
                        this.PreviewData();

                        this.ResumeLayout(false);

                        break;
                }


                //タイトル注意書の更新
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            }
        }


        #endregion

        #region 右側ナビイベント

        /// <summary>
        /// 右側のナビイベント  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Commands of the report-card event type are handled in this block, which returns at
            // its end; any other event type falls through to the common print handling below.
            if (_rightNaviEventType.Name == "RIGHTNAVI_TUUTI_EVENT_TYPE")
            {

                //1の場合、編集
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_TUUTI_EVENT_TYPE.EDIT_DESIGN)
                {

                    //編集処理
                    GrapeCity.ActiveReports.Viewer.Win.Viewer VisibleViewer = null;
                    // The viewer's current page is 1-based; page 1 maps to _reportFiles[0], page 2
                    // to _reportFiles[1], and so on.
                    VisibleViewer = GetPreview();

                    int curPage = VisibleViewer.ReportViewer.CurrentPage;

                    // A current page of 0 means nothing is shown, so there is no template to open.
                    if (curPage > 0)
                    {
                        string path = _reportFiles[curPage - 1];

                        // The path is checked on disk before the designer is opened, so a file
                        // removed since loading yields an error message rather than an exception.
                        if (System.IO.File.Exists(path))
                        {
                            this.ShowTuutiSyoshikiDesigner(path, this._CurrentSettingValues);
                            // After the designer closes, the file list and preview are rebuilt so
                            // that saved layout changes appear.
                            this.InitialaizeReturnControl();
                        }
                        else
                        {
                            this.ShowNotifyErrorMessage("編集可能な通知表書式ファイルが見つかりませんでした");

                        }
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("編集可能な通知表書式ファイルが見つかりませんでした");
                    }

                }


                //3の場合、書き出し
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_EXPORT)
                {
                    // Export is offered only when the logic reports that template files exist for
                    // the current settings.
                    if (TuutiSyoshikiLogic.IsExsistReportFilesForExport(this._CurrentSettingValues))
                    {
                        if (this.ShowYesNoMessage("登録されている全学年の通知表書式ファイルを書き出しますか？"))
                        {
                            //書き出し
                            try
                            {
                                // Errors from the export are logged as warnings here;
                                // exportReportFiles also catches and reports its own errors.
                                this.exportReportFiles();
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("書出し可能な通知表書式ファイルが見つかりませんでした");
                    }
                }


                //4の場合、読み込み
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_IMPORT)
                {

                    // The confirmation text is two lines joined with Environment.NewLine.
                    string message = string.Format("{0}{1}{2}", "通知表のデザインデータを読み込みますか？", Environment.NewLine, "※入力された得点データや成績データは消えることはございません。");
                    if (this.ShowYesNoMessage(message))
                    {
                        //インポート
                        try
                        {
                            //読み込み
                            this.importReportFiles();
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                    }
                }

                #region 他の学年からコピー
                //2の場合、書式ファイルコピー
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_COPY)
                {
                    //書式ファイルコピー
                    copyReportFiles();
                }
                #endregion

                #region ヘルプを表示
                //5の場合、ヘルプを表示
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_TUUTI_EVENT_TYPE.TO_HELP)
                {
                    //ヘルプを表示
                    linkToHelpDocument();
                } 
                #endregion

                // Returning here keeps the report-card commands away from the common PRINT check
                // below.
                return;

            }


            //右側ナビの更新
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                //プレビューも最初に表示させているデータを取得する
                GrapeCity.ActiveReports.Viewer.Win.Viewer VisibleViewer = null;
                // The viewer is fetched before the empty check, although it is only used once
                // files exist.
                VisibleViewer = GetPreview();

                // With no template files there are no pages to print, so the print form is not
                // opened.
                if (_reportFiles.Count() < 1)
                {
                    this.ShowNotifyErrorMessage("印刷対象がありません");
                    return;
                }

                //印刷
                using (FrmPrintPage frm = new FrmPrintPage())
                {
                    // The print form receives the cache, the shared print settings and the shown
                    // document, and it calls ReportPrintRequest to regenerate the document when
                    // printing or previewing with other settings.
                    frm.QuatetoCache = this._quatetoCache;
                    // The PDF save name is written into the shared PrintCustomInfo before that
                    // object is handed to the form.
                    this.PrintCustomInfo.PdfSaveName = "通知表書式ファイル";
                    frm.PrintCustomInfo = this.PrintCustomInfo;
                    // Page selection is enabled, and SelectReportPage lists the template files the
                    // user can choose from.
                    frm.IsSelectPage = true;
                    frm.ARDocument = VisibleViewer.Document;
                    frm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                    frm.MyPrintDialog = this._PrintDialog;
                    DialogResult dr = frm.ShowDialog();
                }

            }
        }

        #endregion

        #endregion

        #region Abstract・Overrideメソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // An empty array means the title carries no extra info items.
                this._TitleInfoItems = new int[] { };
                //タイトル部の初期化           
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                //現在の設定値を保持
                this.SetCurrentSettingValues();

                // The template type is set after SetCurrentSettingValues, so it is part of the
                // settings passed to TuutiSidoLogic and TuutiSyoshikiLogic.
                this._CurrentSettingValues.RpxType = RPX_TEMPLATE_TYPE.TUUTI_RPX;

            }
            catch (ArgumentException e)
            {
                //エラーログを表示
                LoggerWrap.Error(e.Message, e.StackTrace);
                //エラーメッセージの表示
                this.ShowNotifyErrorMessage(e.Message);
            }
            catch (Exception e)
            {
                //エラーログを表示
                LoggerWrap.Error(e.Message, e.StackTrace);
                //エラーメッセージの表示
                this.ShowExceptionMessage(e);
            }
        }



        /// <summary>
        /// 左側のナビの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The left navigation is configured only when the development flag is off.
            if (!this.IsUnderDevelopmentFunc)
            {

                //基底処理
                base.InitializeLeftNavi();

                //値変更のための処理中のセットを行う
                _leftNavi.suspendMode = true;

                // Only the grade and term selectors are shown, because the templates depend only
                // on those values.
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

                //学年リストボックスの有効化
                _leftNavi.IsEnableGakunenListBox = true;

                //学期リストボックスの年間項目なし
                _leftNavi.HasNenkanGakkiListBox(false);


                //処理中モードの解除
                _leftNavi.suspendMode = false;

                //クラス値に対する学年の取得
                _leftNavi.ResetGakunenOfCurrentClass();

            }
        }




        /// <summary>
        /// 右側のナビの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {

            //値変更のための処理中のセットを行う
            _rightNavi.suspendMode = true;

            //右側のナビを通知表用に
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
            // Print and file-control groups are shown; the save, evaluation-setting,
            // format-import, list-output and Excel-output groups are hidden.
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncFileControl.Visibility = System.Windows.Visibility.Visible;

            _rightNavi.fncSetteiHyoka.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncImportSyosiki.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputSidoItiran.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;

            //権限チェックは下記のようにして
            if (_quatetoCache.LoginInfo.IS_ADMIN)
            {
                // Administrators see the edit and export buttons, and nobody sees the copy button,
                // although the copy command is still handled in OnRightNaviChanged.
                _rightNavi.btnEditDesign.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.btnFileCopy.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.btnFileExport.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Non-administrators see none of the edit, copy or export buttons.
                _rightNavi.btnEditDesign.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.btnFileCopy.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.btnFileExport.Visibility = System.Windows.Visibility.Collapsed;
            }

            //処理中モードの解除
            _rightNavi.suspendMode = false;
        }

        /// <summary>
        /// 戻ってきた時
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            //現在の設定値を保持
            this.SetCurrentSettingValues();

            // The same reload sequence as left navigation commands 1 and 3: settings, file list,
            // base pages, then the preview.
            this.InitializeLoadData();

            this.pnlSubBody.SuspendLayout();

            this.GetPreview();
            this.InitializePreview(null, false);
            this.PreviewData();

            this.ResumeLayout(false);

        }
        #endregion

        #region Overrideメソッド

        /// <summary>
        /// データの更新
        /// </summary>
        protected override void InitializeLoadData()
        {

            try
            {
                // Templates are first looked up under the user report path returned by
                // Util.GetUserReportPath.
                string userPath = Util.GetUserReportPath();
                // The boolean and zero arguments are passed as-is to GetTuutiRpxPath, together
                // with the folder and the current settings.
                _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, 0, userPath, this._CurrentSettingValues);
                // If the user folder has no templates, the lookup is repeated with an empty path
                // argument.
                if (_reportFiles.Count() == 0)
                {
                    // ２回目の通知表出力で通常ユーザーフォルダを対象とし、ファイルが無い場合
                    _reportFiles = TuutiSidoLogic.GetTuutiRpxPath(true, 0, "", this._CurrentSettingValues);
                }
                // Both counts use the same list, so PAGE_COUNT equals ReportFilesCount until
                // UpdatePreview recounts the entries marked for use.
                this.PrintCustomInfo.ReportFilesCount = _reportFiles.Count();
                PAGE_COUNT = _reportFiles.Count();
                // The selection list is rebuilt from scratch with every file marked IS_USE = true.
                // For example, 3 files give 3 entries and PAGE_COUNT 3, and all three pages appear
                // in the preview until the print form changes the flags.
                this.PrintCustomInfo.SelectReportPage = new List<ReportFileData>();
                foreach (var file in _reportFiles)
                {
                    ReportFileData data = new ReportFileData();
                    data.FILENAME = file;
                    data.IS_USE = true;
                    this.PrintCustomInfo.SelectReportPage.Add(data);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so _reportFiles may keep its previous
                // value.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }

        }
        #endregion

        #region Overrideメソッド(操作)

        /// <summary>
        /// 印刷
        /// </summary>
        /// <param name="sender"></param>
        public override void btnPrint_Click(object sender)
        {
            //プレビュー
            this.PreviewData();
        }

        #endregion

        #region 印刷画面イベント（印刷）

        /// <summary>
        ///  印刷要求（印刷画面）
        /// </summary>
        /// <param name="pageSettings"></param>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            //印刷対象
            this.JidoAll = JidoAll;

            //児童番号（From）
            JidoFrom = from;

            //児童番号（To）
            JidoTo = to;


            //初期化してプレビューを更新
            this.InitializePreview(pageSettings, isReduce);
            // UpdatePreview resets _isPrintCommand to true and clears it when a range has no
            // children or the preview failed, so the check below follows the latest rebuild.
            this.UpdatePreview(pageSettings, isReduce);

            //印刷コマンドの場合のみ
            if (_isPrintCommand)
            {
                //印刷
                return GetPreview().Document;
            }

            // null tells the print form that there is no document to print.
            return null;
        }

        #endregion

        #region Overrideメソッド（プレビュー）

        /// <summary>
        /// 画面初期化時にまとめて消してる
        /// </summary>
        public override void finishControllerFilter()
        {
            // Teardown order: the combined report is disposed first, then the template reports
            // that supplied its pages, then the viewer's document and the viewer.
            if (_TuutiBaseRpt != null)
            {
                _TuutiBaseRpt.Dispose();
                _TuutiBaseRpt = null;
            }
            DisposeTemplateReports();

            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = GetPreview();
            if (viewer != null)
            {
                // Pages are cleared before the document is disposed, as the existing note says, so
                // that pages do not remain in the viewer.
                viewer.Document.Pages.Clear();     // Pageをクリアしないと残ってしまう
                viewer.Document.Dispose();
                // The document reference is set to null after disposal so the viewer no longer
                // holds it before it is disposed itself.
                viewer.Document = null;
                viewer.Dispose();
                viewer = null;
            }
        }

        /// <summary>
        /// データのプレビュー
        /// </summary>
        protected override void PreviewData()
        {
            // Exceptions from UpdatePreview are caught in UpdatePreview itself; these handlers
            // cover anything raised outside it.
            try
            {
                //プレビュー
                UpdatePreview(null, false);
                Console.WriteLine(GC.GetTotalMemory(false));
            }
            catch (ApplicationException e)
            {
                //エラーログを表示
                LoggerWrap.Error(e.Message, e.StackTrace);
                // ApplicationException messages are shown in a notify message, while other
                // exceptions go to the general exception dialog.
                this.ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + e.Message);
            }
            catch (Exception e)
            {
                //エラーログを表示
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }


        /// <summary>
        /// プレビューの初期化
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {
            //ガーベージコレクション
            ForceGarbageCollection();

            FrmProgress frmProgress = null;
            try
            {
                //レポート初期化
                if (_TuutiBaseRpt != null)
                {
                    try
                    {
                        // The old combined report and the template reports are released together;
                        // a failure here is only logged, so the rebuild still goes ahead.
                        _TuutiBaseRpt.Dispose();
                        _TuutiBaseRpt = null;
                        DisposeTemplateReports();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }

                //ローディング中画面を表示
                frmProgress = new FrmProgress();
                // The progress form is shown and refreshed at once, so it is painted before the
                // blocking template loads begin.
                frmProgress.Show();
                frmProgress.Refresh();

                //児童リストを取得
                var JidoList = this.GetCacheOfJidoData;
                //マスタ.児童リストに存在する値かどうか
                JidoList = JidoList.Where(q => (q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD)).ToList();

                //　何もない値なら、初期値セット
                if (JidoList == null || JidoList.Count == 0)
                {
                    JidoList.Add(base.GetCacheOfJidoData.FirstOrDefault());
                }

                // 帳票クリア
                _TuutiBaseRpt = new RptTuutiBase();

                // 印刷設定
                if (PageSettings != null)
                {
                    this.SetPageSettings(_TuutiBaseRpt, PageSettings);
                }

                // レポートにプレビュー印刷設定をセット
                if (IsReduce)
                {
                    this.SetIsReduce(_TuutiBaseRpt);
                }

                List<SectionReport> listRpt = new List<SectionReport>();

                // Only entries still marked IS_USE are rendered, in list order, so preview page N
                // is the Nth selected template.
                foreach (var file in PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).ToList())
                {
                    RptTuutiBase rpt = new RptTuutiBase();
                    // Each report is added to _templateRpts before its layout is loaded, so it is
                    // disposed on the next rebuild even if loading throws.
                    _templateRpts.Add(rpt);
                    {
                        // The template file is read as XML layout; the reader is closed once the
                        // layout has been loaded.
                        using (XmlReader reader = XmlReader.Create(file.FILENAME))
                        {
                            //テンプレートを読み込み
                            rpt.LoadLayout(reader);
                            //印刷設定
                            if (PageSettings != null)
                            {
                                this.SetPageSettings(rpt, PageSettings);
                            }
                            //印刷設定のプレビューをセット
                            if (IsReduce)
                            {
                                this.SetIsReduce(rpt);
                            }

                            // Run renders the loaded layout into the report's document so that its
                            // pages can be copied.
                            rpt.Run();

                            listRpt.Add(rpt);
                            // These values are overwritten on each pass, so the orientation and
                            // paper kind of the last template win. For example, an A4 portrait
                            // template followed by a landscape one leaves printerLandscape true.
                            printerLandscape = rpt.Document.Printer.Landscape;
                            printerPaperKind = rpt.Document.Printer.PaperKind = rpt.Document.Printer.PaperKind;
                        }

                    }
                }

                // Start and end cover every rendered template.
                int startIndex = 0;
                int endIndex = 0;

                // Only the first page of each template is copied, so 3 templates give a 3-page
                // combined document. A template that renders more pages contributes only page 0,
                // and one with no pages throws here.
                _TuutiBaseRpt.Document.Pages.Clear();
                startIndex = 0;
                endIndex = listRpt.Count;
                //全ページ
                for (int i = startIndex; i < endIndex; i++)
                {
                    _TuutiBaseRpt.Document.Pages.Add(listRpt[i].Document.Pages[0]);
                }

                listRpt = null;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // The failure is rethrown as ApplicationException so that PreviewData shows it as
                // a notify message.
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", e);
            }
            finally
            {
                //フォームを消す
                if (frmProgress != null)
                {
                    // Close and Dispose are each wrapped separately, so a failing Close still lets
                    // Dispose run.
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// プレビューの更新
        /// </summary>
        /// <param name="IsReduce"></param>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            FrmProgress frmProgress = null;

            //印刷コマンドに設定
            this._isPrintCommand = true;

            try
            {
                //ローディング中画面を表示
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;

                int startIndex = 0;
                int endIndex = 0;

                // レポート
                RptTuutiBase rpt = new RptTuutiBase();

                //用紙の大きさを読み込んだ書式ファイルのものに設定
                rpt.Document.Printer.PaperKind = this.printerPaperKind;
                rpt.Document.Printer.Landscape = this.printerLandscape;
                this.PrintCustomInfo.PaperKind = this.printerPaperKind;
                // Orientation is stored as 2 for landscape and 1 for portrait.
                this.PrintCustomInfo.Orientatio = this.printerLandscape ? 2 : 1;

                // 印刷設定
                if (pageSettings != null)
                {
                    // Explicit page settings from the print form are applied after the template
                    // values and can replace them.
                    this.SetPageSettings(rpt, pageSettings);
                }

                // レポートにプレビュー印刷設定をセット
                if (IsReduce)
                {
                    this.SetIsReduce(rpt);
                }

                // The page count is recounted from the entries marked for use, matching the number
                // of pages InitializePreview put into _TuutiBaseRpt.
                this.PAGE_COUNT = PrintCustomInfo.SelectReportPage.Where(q => q.IS_USE).Count();

                this.JidoAll = (int)PRINT_SELECT_TYPE.ALL;
                //全児童
                switch (this.JidoAll)
                {
                    case (int)PRINT_SELECT_TYPE.ALL:

                        // All pages of the combined report are added to the new report.
                        rpt.Document.Pages.AddRange(this._TuutiBaseRpt.Document.Pages);

                        break;
                    //カレント
                    case (int)PRINT_SELECT_TYPE.SELECT:

                        // Looks up the attendance number of the child selected in the left
                        // navigation from _dtTuutiSidoData.
                        var jido = from row in this._dtTuutiSidoData.AsEnumerable()
                                   where (int)row["JIDO_CD"] == this._quatetoCache.LeftNaviInfo.JIDO_CD
                                   select new { SYUSSEKI_BANGO = row["SYUSSEKI_BANGO"] };

                        // GetJidoIndex turns the attendance number into a 1-based position, and 1
                        // is used when no row matches.
                        int start = jido != null && jido.Count() > 0 ? TuutiSidoLogic.GetJidoIndex(this.GetCacheOfJidoData, (int)jido.First().SYUSSEKI_BANGO) : 1;

                        // With PAGE_COUNT 2 and start 3, startIndex is 4 and endIndex is 6, so
                        // pages 4 and 5 are added.
                        startIndex = ((start * PAGE_COUNT) - PAGE_COUNT);
                        endIndex = (start * PAGE_COUNT);

                        for (int row = startIndex; row < endIndex; row++)
                        {
                            rpt.Document.Pages.Add(this._TuutiBaseRpt.Document.Pages[row]);
                        }

                        break;
                    //範囲指定
                    case (int)PRINT_SELECT_TYPE.FROM_TO:

                        int firstPos = 0;
                        int lastPos = 0;

                        // The range check fills firstPos and lastPos by reference and returns
                        // false when no child falls inside the range.
                        if (TuutiSidoLogic.IsGetRangeJidoSyussekiToPage(this.GetCacheOfJidoData, this.JidoFrom, this.JidoTo, ref firstPos, ref lastPos))
                        {
                            // firstPos and lastPos are 1-based positions of the first and last child in
                            // the range. With PAGE_COUNT 2, firstPos 3 and lastPos 4, indexes 4 to 7 are
                            // added.
                            startIndex = ((firstPos * this.PAGE_COUNT) - this.PAGE_COUNT);
                            endIndex = (lastPos * this.PAGE_COUNT);

                            for (int row = startIndex; row < endIndex; row++)
                            {
                                rpt.Document.Pages.Add(this._TuutiBaseRpt.Document.Pages[row]);
                            }
                        }
                        else
                        {
                            // The progress form is closed here before the message box, so the
                            // message is not hidden behind it.
                            if (frmProgress != null)
                            {
                                try
                                {
                                    frmProgress.Close();
                                }
                                catch (Exception e)
                                {
                                    LoggerWrap.Error(e.Message, e.StackTrace);
                                }
                                try
                                {
                                    frmProgress.Dispose();
                                }
                                catch (Exception e)
                                {
                                    LoggerWrap.Error(e.Message, e.StackTrace);
                                }
                            }

                            // Clearing the flag makes ReportPrintRequest return null for an empty
                            // range.
                            this._isPrintCommand = false;

                            this.ShowNotifyErrorMessage("出席番号の範囲内の児童が見つかりませんでした");
                            return;

                        }

                        break;
                }


                viewer = GetPreview();

                //通常プレビュー表示を採用
                viewer.ViewType = GrapeCity.Viewer.Common.Model.ViewType.Normal;

                // With no template files counted, the viewer's old pages are cleared so that no
                // stale preview remains.
                if (PrintCustomInfo.ReportFilesCount < 1)
                {
                    viewer.Document.Pages.Clear();
                }

                // レポートをプレビューにセット
                if (rpt != null)
                {
                    // The new report's document replaces the viewer's document; the report itself
                    // is not kept in a field.
                    SetPreviewDocument(rpt);
                    //レポートがひとつ以上の時
                    if (viewer.Document.Pages.Count > 0)
                    {
                        viewer.ReportViewer.Zoom = -1f;
                    }
                }

            }
            catch (ApplicationException e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Any failure clears the print flag, so the print form receives null instead of a
                // half-built document.
                this._isPrintCommand = false;
                this.ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + e.Message);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this._isPrintCommand = false;
                this.ShowExceptionMessage(e);
            }
            finally
            {
                //フォームを消す
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// レポートをプレビューにセット
        /// </summary>
        /// <param name="rpt"></param>
        private void SetPreviewDocument(SectionReport rpt)
        {
            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;
            viewer = GetPreview();
            if (Object.Equals(viewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }
            // Only the document is handed over, and the viewer shows it from then on.
            viewer.Document = rpt.Document;
        }

        /// <summary>
        /// Disposes the template reports kept for the preview pages.
        /// </summary>
        private void DisposeTemplateReports()
        {
            // Every kept template report is disposed, and the list is emptied so that the next
            // rebuild starts from zero.
            foreach (SectionReport r in _templateRpts)
            {
                r.Dispose();
            }
            _templateRpts.Clear();
        }

        #endregion

        #region 通知表書式ファイルの他学年からコピー

        /// <summary>
        /// 書式ファイルの他学年からコピー
        /// </summary>
        private void copyReportFiles()
        {
            //ローディング中画面
            FrmProgress formProgress = null;

            try
            {
                //通知表書式ファイル、項目行もコピー可能な学年があるか判定
                if (TuutiSyoshikiLogic.IsCanCopyTuutiSyoshikiFile(this._CurrentSettingValues))
                {
                    // The target is the current grade, and the source grade is chosen by the logic
                    // from that target.
                    int to = this._CurrentSettingValues.GakunenCd;
                    //コピー元学年
                    int from = this.TuutiSyoshikiLogic.GetGakunenOfEnableTuutiSyoshikiCopy(to);


                    //書式ファイルコピー画面を起動
                    FrmTuutiSyoshikiCopy frmTuutiSyoshikiCopy = new FrmTuutiSyoshikiCopy(to, from);

                    // Nothing is changed unless the user confirms the copy dialog with OK.
                    if (frmTuutiSyoshikiCopy.ShowDialog(this) == DialogResult.OK)
                    {
                        formProgress = new FrmProgress();
                        formProgress.Show();
                        formProgress.Refresh();

                        //書式ファイルのバックアップ
                        ResultEnumStatus reBackUpReports = TuutiSyoshikiLogic.BackupReportsFile();

                        if (reBackUpReports == ResultEnumStatus.ProcessingSuccess)
                        {
                            //5つのバックアップファイルを残す設定とした
                            TuutiSyoshikiLogic.RotateBackUpFile(5);
                        }
                        else if (!string.IsNullOrEmpty(reBackUpReports.Message))
                        {
                            // A failed backup only shows its message; the copy still goes ahead.
                            this.ShowNotifyErrorMessage(reBackUpReports.Message);
                        }

                        // Templates and setting data are copied from the source grade to the
                        // current grade, and a message is shown only when the copy reports
                        // success.
                        if (TuutiSyoshikiLogic.CopyTuutiSyoshikiFileAndSettingData(from, to, _CurrentSettingValues))
                        {
                            if (formProgress != null) { formProgress.Close(); }

                            //保存完了のメッセージ
                            this.ShowNotifyInformationMessage("通知表書式ファイルのコピーが完了しました");
                        }
                    }
                }
                else
                {
                   if (formProgress != null) { formProgress.Close(); }

                    //有効な書式ファイルを持つ学年がない
                    this.ShowNotifyErrorMessage("選択した学年で有効な通知表書式ファイルがないため、\nこの操作を行うことはできません");

                }
            }
            catch (Exception e)
            {
                //エラーログ
                LoggerWrap.Error(e.Message, e.StackTrace);
                //エラー
                this.ShowNotifyErrorMessage("通知表書式ファイルのコピーでエラーが発生しました\n恐れ入りますが一度はなまる2023を終了し再度操作を行ってください");
            }
            finally
            {
                //フォームを消す
                if (formProgress != null)
                {
                    try
                    {
                        formProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        formProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        #endregion

        #region 書式ファイルの書き出し

        /// <summary>
        /// 書式ファイルの書き出し
        /// </summary>
        private void exportReportFiles()
        {

            try
            {


                // The backup logic is used to pack the templates into a zip archive.
                BackupLogic bkLogic = new BackupLogic(zaltaZo.Data.Enums.BLCLSID.BackupLogic);

                // The default file name joins a fixed prefix with the current date in yyyyMMdd
                // form.
                string fileName = "Hanamaru2023_reports" + "_" + DateTime.Now.ToString("yyyyMMdd");
                // Only the "reports" folder is included in the archive.
                string[] dirs = new string[] { "reports" }; //書出し対象フォルダ
                // The Backup folder next to the startup folder is suggested as the save location.
                string fileBackupDir = System.IO.Path.GetFullPath(Application.StartupPath + @"\..\Backup\");



                //保存先ファイルの入力支援
                string exportFileName = Util.GetSaveFileName(
                            fileBackupDir,
                            fileName,
                            ".zip",
                            "出力ファイル(*.zip)|*.zip|すべてのファイル(*.*)|*.*");

                // A null name means the user cancelled the save dialog, and nothing is written.
                if (exportFileName != null)
                {

                    //マウスカーソル待機中
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    // The archive is written to the chosen file name, with the backup folder and
                    // the folder list passed to BackupDataFull.
                    ResultEnumStatus resultCode = bkLogic.BackupDataFull(exportFileName, fileBackupDir, dirs);

                    if (resultCode == ResultEnumStatus.ProcessingSuccess)
                    {
                        this.ShowNotifyInformationMessage("通知表書式ファイルの書出しが完了しました。");
                    }
                    else if (!string.IsNullOrEmpty(resultCode.Message))
                    {
                        // A failure shows its message only when the status carries one; otherwise
                        // it passes silently.
                        this.ShowNotifyErrorMessage(resultCode.Message);
                    }

                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowNotifyErrorMessage("通知表書式ファイルの書出処理でエラーが発生しました\n恐れ入りますが一度はなまる2023を終了し再度操作を行ってください");

            }
            finally
            {
                //マウスカーソルを既定値に戻す
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion


        #region 通知表書式ファイルの読み込み

        /// <summary>
        /// 書式ファイルの書込み
        /// </summary>
        private void importReportFiles()
        {
            //ローディング中画面
            FrmProgress formProgress = null;
            try
            {
                // Number of backup files passed to the rotation after a successful backup.
                int maxCount = 5;   // バックアップファイル最大数

                //ファイル保存先
                string filePath = null;
                //ファイル解凍先ディレクトリ
                string ZipDir = null;

                //ファイルを開くダイアログに表示するファイル名
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    // The open dialog starts on the desktop and suggests a default archive name,
                    // and it accepts only an existing file and path.
                    fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    fileDialog.FileName = "TuutiCustomReport.zip";
                    fileDialog.Filter = "ZIPファイル(*.zip)|*.zip|すべてのファイル(*.*)|*.*";
                    fileDialog.FilterIndex = 1;
                    fileDialog.Title = "通知表書式ファイルを選択してください";
                    fileDialog.RestoreDirectory = true;
                    fileDialog.CheckFileExists = true;	// ファイルの存在を確認
                    fileDialog.CheckPathExists = true;  // パスの存在を確認

                    //ダイアログを表示する
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        filePath = fileDialog.FileName;
                    }
                }


                // filePath stays null when the dialog is cancelled, and the import then does
                // nothing.
                if (!string.IsNullOrEmpty(filePath))
                {

                    //ファイルの有効性をチェック する
                    if (Win32API.CheckZipFile(filePath))
                    {

                        string userPath = Util.GetUserReportPath();
                        // Without a user report path, the parent of the startup folder is used,
                        // because GetDirectoryName of the startup folder returns its parent.
                        if (userPath == null)
                            userPath = Path.GetDirectoryName(Application.StartupPath);

                        // The folder that will be replaced is the reports folder under that base
                        // path.
                        ZipDir = Path.Combine(userPath, "reports");

                        formProgress = new FrmProgress();
                        formProgress.Show();
                        formProgress.Refresh();

                        //書式ファイルのバックアップ
                        ResultEnumStatus reBackUpReports = TuutiSyoshikiLogic.BackupReportsFile();

                        if (reBackUpReports == ResultEnumStatus.ProcessingSuccess)
                        {
                            //5つのバックアップファイルを残す設定とした
                            TuutiSyoshikiLogic.RotateBackUpFile(maxCount);
                        }
                        else if (!string.IsNullOrEmpty(reBackUpReports.Message))
                        {
                            this.ShowNotifyErrorMessage(reBackUpReports.Message);
                        }

                        //reportフォルダが存在すれば削除する
                        if (System.IO.Directory.Exists(ZipDir) == true)
                        {
                            // The old folder is deleted first, so template files that are not in
                            // the archive do not remain after the import.
                            Util.DteleteDirectory(ZipDir);
                        }

                        //解凍
                        Win32API.ZipLib.fnExtract(filePath, userPath);


                        // 再読込
                        this.InitialaizeReturnControl();

                    }
                    else
                    {
                        // A file that fails the zip check gets a plain message box, and no backup
                        // or deletion happens.
                        MessageBox.Show("通知表書式読込みでエラーが発生しました。");
                    }

                }


            }
            catch (Exception ex)
            {
                // Import errors are logged as warnings and reported with the same message as the
                // invalid file case.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                MessageBox.Show("通知表書式読込みでエラーが発生しました。");
            }
            finally
            {
                //フォームを消す
                if (formProgress != null)
                {
                    try
                    {
                        formProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        formProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        #endregion

        #region リンク
        /// <summary>
        /// マニュアルリンク（操作説明）
        /// </summary>
        private void linkToHelpDocument()
        {
            try
            {
                // The help page is a local HTML file in the help folder next to the startup
                // folder.
                string HelpDocument = "通知表変更機能.html";

                //ヘルプドキュメントリンクURL
                string uriHelpDocumentLink = System.IO.Path.GetFullPath(Application.StartupPath + @"\..\help\" + HelpDocument);

                if (!string.IsNullOrEmpty(uriHelpDocumentLink))
                {
                    // Process.Start opens the file with the program associated with HTML files; a
                    // failure is only logged as a warning.
                    System.Diagnostics.Process.Start(uriHelpDocumentLink);
                }

            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

        } 
        #endregion

        #region コンポーネント

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the reports and viewer are released
            // in finishControllerFilter.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
