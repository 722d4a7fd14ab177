/*
 * Builds the learning-status overview report for the class chosen in the left navigation, shows it
 * in the preview viewer and feeds the print and PDF dialog. InitializeControl sets the two setting
 * XML paths and the display flags. InitializeLoadData then reads subject, behaviour-type,
 * attendance and per-child data into fields, and LoadPrintData turns them into _dtGakusyuJyokyo.
 * UpdatePreview rebuilds that table, runs either one RptTuutiGakusyuJyokyoItiran or a series of
 * RptTuutiGakusyuJyokyoJido reports of up to 20 children each, and hands the document to the
 * viewer. Navigation events update the settings or the _settingDispReport flags and redraw, and
 * the print dialog regenerates the document through ReportPrintRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Extensibility.Printing;
using GrapeCity.ActiveReports.Viewer.Win;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Reports;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// 学習状況一覧表ユーザーコントロールクラス。
    /// </summary>
    public class TuutiGakusyuJyokyoItiran : SubReportBase
    {

        #region プロパティ

        /// <summary>
        /// 国語算数評価基準のBLL。
        /// </summary>
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
        /// <summary>
        /// 行動typeのBLL。
        /// </summary>
        private SetteiKodoTypeLogic SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
        /// <summary>
        /// 学習状況データ(印刷用)のDataTable。
        /// </summary>
        private DataTable _dtGakusyuJyokyo { get; set; }

        /// <summary>
        /// 評価入力_学習一覧表のBLL
        /// </summary>
        private HyokaGakusyuItiranLogic HyokaGakusyuItiranLogic = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);

        /// <summary>
        /// 評価入力_行動一覧表のBLL
        /// </summary>
        private HyokaKodoItiranLogic HyokaKodoItiranLogic = new HyokaKodoItiranLogic(BLCLSID.HyokaKodoItiranLogic);

        /// <summary>
        /// 評価入力_出欠のBLL
        /// </summary>
        private HyokaSyukketuJidoLogic HyokaSyukketuJidoLogic = new HyokaSyukketuJidoLogic(BLCLSID.HyokaSyukketuJidoLogic);

        /// <summary>
        /// 評価入力_出欠一覧表のBLL
        /// </summary>
        private HyokaSyukketuItiranLogic HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

        /// <summary>
        /// 通知表_学習状況一覧表のBLL
        /// </summary>
        private TuutiGakusyuJyokyoItiranLogic TuutiGakusyuJyokyoItiranLogic = new TuutiGakusyuJyokyoItiranLogic(BLCLSID.TuutiGakusyuJyokyoItiranLogic);

        /// <summary>
        /// 右Naviコントロール
        /// </summary>
        private RightNaviReport _rightNavi;

        #endregion プロパティ

        #region メンバー変数

        /// <summary>
        /// 教科マスタ情報リスト
        /// </summary>
        public List<KyokaHasKantenData> _kyokaHasKantenData;

        /// <summary>
        /// 行動の評価区分情報リスト
        /// </summary>
        public List<UserCustomKomokuData> _kodoTypeData;

        /// <summary>
        /// 出欠の集計項目情報リスト一覧
        /// </summary>
        public List<SyukketuKomokuDataList> _syukketuKomokuData;

        /// <summary>
        /// 学習状況一覧設定XMLのパス
        /// </summary>
        private string _xmlGakusyuItiranPath;

        /// <summary>
        /// 学習状況一覧設定XML要素
        /// </summary>
        private XElement _xelmGakusyuItiranSettei;

        /// <summary>
        /// 行動の評価項目XMLのパス
        /// </summary>
        private string _xmlKodoTypePath;

        /// <summary>
        /// 評価項目XML要素
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// 児童別評価判断の教科評価情報リスト。
        /// </summary>
        private List<JidoTokutenData> _jidoHyokaHanteiData;

        /// <summary>
        /// 児童別評価判断の行動情報リスト。
        /// </summary>
        private List<JidoSidoTuutiData> _jidoKodoData;

        /// <summary>
        /// 児童別評価判断の出欠情報リスト。
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSyukketuData;

        /// <summary>
        /// 「評定」「プレビュー」「PDF出力」「印刷」の切替のためのデータクラス
        /// </summary>
        private RightNaviInfo _settingDispReport;

        /// <summary>
        /// <para>ABC評点 再集計したデータ</para>
        /// <para>出欠席・通知欄担任分を含めた更新版</para>
        /// </summary>
        private List<JidoData> _jidoDataWithABC;

        /// <summary>
        /// デザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion メンバー変数

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="uctlLeftNavi">左Naviコントロール</param>
        /// <param name="uctlRightNavi">右Naviコントロール</param>
        public TuutiGakusyuJyokyoItiran(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi) : base()
        {
            // Performance log pair: this start entry and the end entry at the close of the
            // constructor bracket the screen transition.
            LoggerWrap.Performance(PerformanceEnum.Move, "「出力通知表(学習状況一覧)」の画面遷移開始");

            // Creates the designer container that Dispose releases later.
            InitializeComponent();
            
            // Selects the cache mode the base class uses when it serves the GetCacheOf… data read
            // in InitializeLoadData.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            this.TitleName = "学習状況一覧表";

            // Only the sub-header panel is shown; the sub-control panel stays hidden for this
            // screen.
            this.pnlSubControl.Visible = false;
            this.pnlSubHeader.Visible = true;

            // Both navigation controls are stored so the InitializeLeftNavi and
            // InitializeRightNavi overrides can reconfigure them.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            // This one PrintDialog instance is handed to the print range form on every PRINT
            // event, so the printer chosen there carries over between prints.
            _PrintDialog = new PrintDialog();

            // Reduction is on by default for the print dialog; PreviewData also always asks
            // UpdatePreview to reduce.
            PrintCustomInfo.IsReduce = true;

            // The handlers are attached once here; all reloads and redraws after start-up run
            // through them.
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;

            LoggerWrap.Performance(PerformanceEnum.Move, "「出力通知表(学習状況一覧)」の画面遷移終了");
        }

        /// <summary>
        /// コントロールの初期化を行う。
        /// </summary>
        public override void InitializeControl()
        {

            // An ArgumentException is shown as a notification, while any other exception goes
            // through the generic exception display; both are logged first.
            try
            {
                // 学習状況一覧設定XMLのパス取得
                _xmlGakusyuItiranPath = SetteiGakusyuKantenLogic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");

                // 行動の評価項目XMLのパス取得
                _xmlKodoTypePath = SetteiKodoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml");

                // タイトル情報を設定
                _TitleInfoItems = new int[0];

                // An empty item array gives a title with no extra condition items.
                UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));

                // 現在条件変数を更新する。
                SetCurrentSettingValues();

                // 固定
                this._CurrentSettingValues.TestOtherCd = 1;

                // 右Naviコントロールの初期化フラグ
                _settingDispReport = new RightNaviInfo();
                // SwapType 1 selects the first branch in both LoadPrintData and UpdatePreview; any
                // other value selects the per-child layout. All five display flags start as true,
                // so the first preview shows every section.
                _settingDispReport.SwapType = 1; // 「児童」「行動」表示
                _settingDispReport.IsDispNenkanHyoka = true;
                _settingDispReport.IsDispHyotei = true;
                _settingDispReport.IsDispABC = true;
                _settingDispReport.IsDispKodo = true;
                _settingDispReport.IsDispSyukketu = true;
            }
            catch (ArgumentException ex)
            {
                // Logged before the notification so the stack trace is kept even though the user
                // only sees the message.
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                // Other failures leave the paths or flags unset, and later steps that use them
                // will fail in turn.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }

        }

        /// <summary>
        /// 左nvi初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // サスペンド処理を開始
            _leftNavi.suspendMode = true;

            _leftNavi.HideTangenListBox = true;
            _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.EnableKyokaListBox();

            _leftNavi.HasNenkanGakkiListBox(false);
            
            // サスペンド処理を再開
            _leftNavi.suspendMode = false;

            _leftNavi.ResetGakunenOfCurrentClass();
         }

        /// <summary>
        /// 右navi初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            _rightNavi.suspendMode = true;
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncImportSyosiki.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputSidoItiran.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispSwap.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.suspendMode = false;
        }

        /// <summary>
        /// コントロールのデータを初期化する。
        /// </summary>
        protected override void InitializeLoadData()
        {

            // Depends on _xmlGakusyuItiranPath and _xmlKodoTypePath from InitializeControl, and on
            // SetCurrentSettingValues having filled _CurrentSettingValues for the current class.
            try
            {
                // 学習状況一覧設定XML取得
                _xelmGakusyuItiranSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlGakusyuItiranPath);

                // 教科マスタ情報リスト取得
                _kyokaHasKantenData = HyokaGakusyuItiranLogic.GetKyokaHasKantenData(_xelmGakusyuItiranSettei, GetCacheOfKyokaDataEachOfGakunen, GetCacheOfKantenMaster, _CurrentSettingValues, false);

                // 学習状況一覧設定XMLのエラー取得
                if (_kyokaHasKantenData.Count() < 1)
                {
                    // An empty subject list is reported only when the XML has a setting with
                    // enable="true" for the current grade code; with no enabled setting for that
                    // grade the empty list is accepted silently.
                    if (_xelmGakusyuItiranSettei.Elements("setting").Where(q => q.Attribute("enable").Value == "true" && q.Attribute("gakunencd").Value == _CurrentSettingValues.GakunenCd.ToString()).Any())
                    {
                        // 教科、観点設定が正しくありません正しく入力されているか確認してください。
                        ShowNotifyErrorMessage(ErrorMessageConst.ErrorGetKyokaHasKanten);
                    }
                }

                // 行動の評価項目XML取得
                _xelmSettei = SetteiKodoTypeLogic.GetSettingXML(_xmlKodoTypePath);

                // 行動の評価項目XMLを用いてデータ取得
                _kodoTypeData = SetteiKodoTypeLogic.GetCustomTypeDataXML(_xelmSettei, SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);

                // 使用項目のみ、orderを用いてソート
                _kodoTypeData = _kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                // 児童別評価判断教科評価情報リスト取得
                _jidoHyokaHanteiData = HyokaGakusyuItiranLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData, GetCacheOfJidoData, _CurrentSettingValues);

                // 児童別評価判断行動情報リスト取得
                _jidoKodoData = TuutiGakusyuJyokyoItiranLogic.GetJidoKodoData(GetCacheOfKodoData, _kodoTypeData, GetCacheOfJidoData, _CurrentSettingValues);

                // 児童別評価判断出欠情報リスト取得
                _jidoSyukketuData = TuutiGakusyuJyokyoItiranLogic.GetJidoSyukketuData(GetCacheOfSyukketuData, _CurrentSettingValues);

                // 出欠の集計項目情報リスト一覧を取得
                _syukketuKomokuData = HyokaSyukketuItiranLogic.GetSyukketuKomokuDataList();

                // ABC評点を再集計したデータを作成
                _jidoDataWithABC = TuutiGakusyuJyokyoItiranLogic.GetJidoDataWithSumCount(base.GetCacheOfJidoData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // A failure leaves the fields that were not reached with their previous values, so
                // a later preview may use data from the earlier class.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }


        }

        /// <summary>
        /// 印刷に必要なデータを取得する
        /// </summary>
        private void LoadPrintData()
        {
            
            // The loaded lists must be read in InitializeLoadData first; this method only combines
            // them into one DataTable, whose layout depends on SwapType.
            try
            {
                // SwapType 1 builds the table for RptTuutiGakusyuJyokyoItiran; every other value
                // builds the per-child table read by RptTuutiGakusyuJyokyoJido.
                if (this._settingDispReport.SwapType == 1)
                {
                    // Both builders get the same eight inputs; only the shape of the resulting
                    // rows differs.
                    _dtGakusyuJyokyo = TuutiGakusyuJyokyoItiranLogic.CreateGakusyuJyokyoReportData(_kyokaHasKantenData, _kodoTypeData, _syukketuKomokuData, _jidoDataWithABC, _jidoHyokaHanteiData, _jidoKodoData, _jidoSyukketuData, _CurrentSettingValues);
                }
                else
                {
                    _dtGakusyuJyokyo = TuutiGakusyuJyokyoItiranLogic.CreateGakusyuJyokyoReportDataByJido(_kyokaHasKantenData, _kodoTypeData, _syukketuKomokuData, _jidoDataWithABC, _jidoHyokaHanteiData, _jidoKodoData, _jidoSyukketuData, _CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as an ApplicationException, which PreviewData
                // turns into a notification instead of the generic exception display.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// プレビュー画面初期化
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {
        }

        /// <summary>
        /// プレビューの更新。
        /// </summary>
        protected override void PreviewData()
        {
            // Passing null page settings makes UpdatePreview keep the report's own page setup;
            // only the print dialog path supplies settings.
            try
            {
                UpdatePreview(null, true);
            }
            catch (ApplicationException ex)
            {
                // ApplicationException comes from LoadPrintData or a missing viewer, so its
                // message is appended to a readable notification.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("プレビュー出力に失敗しました" + "\r\n" + ex.Message);
            }

            catch (Exception ex)
            {
                // Anything else goes to the generic exception display after logging.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 帳票更新
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="IsReduce"></param>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            // Declared outside the try so the finally block can close it whatever path is taken.
            FrmProgress frmProgress = null;
            try
            {
                // 児童が登録されていない場合は処理しない
                if (IsNotEntryJido())
                {
                    // Returns before the progress form is created, so the viewer keeps whatever
                    // document it already shows.
                    return;
                }

                // The progress form is shown and refreshed at once so it is drawn before the long
                // report run below.
                frmProgress = new FrmProgress();
                GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;

                frmProgress.Show();
                frmProgress.Refresh();

                // The print table is rebuilt on every preview, so changes to SwapType or loaded
                // data are always reflected.
                LoadPrintData();

                if (this._settingDispReport.SwapType == 1)
                {
                    // One report covers the whole class in this layout; its lookup lists must be
                    // set before MakeHeaderDetailObject builds the header.
                    RptTuutiGakusyuJyokyoItiran rpt = new RptTuutiGakusyuJyokyoItiran();
                    
                    // 右naviの情報 児童行動表示か教科表示かを判別する
                    rpt.SettingDispReport = this._settingDispReport;

                    // 教科マスタ情報リスト
                    rpt.KyokaHasKantenData = this._kyokaHasKantenData;
                    // 行動の評価区分情報リスト
                    rpt.KodoTypeData = this._kodoTypeData;
                    // 出欠の集計項目情報リスト一覧
                    rpt.SyukketuKomokuData = this._syukketuKomokuData;

                    // ヘッダー部情報を作成する。
                    rpt.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                    // 担任以外の情報ならば表示しない
                    string strshowAllorNot = string.Empty;
                    if (!this._settingDispReport.IsDispABC)
                    {
                        // With IsDispABC off, rows whose JIDO_CD is 9999, 9998, 9997, 9996 or 9995
                        // are left out; with it on the filter stays empty.
                        strshowAllorNot = "JIDO_CD <> " + 9999.ToString() + " AND JIDO_CD <> " + 9998.ToString() + " AND JIDO_CD <> " + 9997.ToString() + " AND JIDO_CD <> " + 9996.ToString() + " AND JIDO_CD <> " + 9995.ToString();
                    }
                    // DataTable.Select with an empty filter returns every row, so the full table
                    // is used when IsDispABC is true.
                    rpt.DataSource = _dtGakusyuJyokyo.Select(strshowAllorNot);

                    // pageSettings is non-null only when the print dialog calls through
                    // ReportPrintRequest.
                    if (pageSettings != null)
                    {
                        SetPageSettings(rpt, pageSettings);
                    }

                    // 余白の設定
                    rpt.PageSettings.Margins.Top = 0.50F;
                    // Set after SetPageSettings, so these top and bottom margins replace any
                    // margins from the dialog settings.
                    rpt.PageSettings.Margins.Bottom = 0.25F;

                    // Reduction is applied after the page settings and margins, as the last step
                    // before the run.
                    if (IsReduce)
                    {
                        SetIsReduce(rpt);
                    }

                    // Generates the pages now, so the document is complete before it reaches the
                    // viewer.
                    rpt.Run();

                    // The old document is disposed before the new one is set, so each rebuild
                    // releases the previous pages.
                    viewer = GetPreview();
                    if (viewer.Document != null)
                    {
                        viewer.Document.Dispose();
                        viewer.Document = null;
                    }
                    if (rpt != null)
                    {
                        // Throws an ApplicationException if no viewer exists, which reaches
                        // PreviewData or the print dialog.
                        SetPreviewDocument(rpt);
                        viewer.ReportViewer.Zoom = -1f;
                    }
                }
                else
                {
                    // This report only serves as a container: its pages are cleared and then
                    // filled with the pages of each 20-child report.
                    RptTuutiBase rpt = new RptTuutiBase();
                    var rptList = new List<SectionReport>();
                    Printer printer = new Printer();

                    var showFilter = new List<string>();
                    // Each hidden section adds one DISP_TYPE condition. With IsDispABC and
                    // IsDispHyotei both off, the HYOTEI_COUNT condition is added twice, which
                    // gives the same result as once.
                    if (!this._settingDispReport.IsDispABC)
                    {
                        showFilter.Add("DISP_TYPE <> 'HYOKA_GAKUSYU_HYOKA_COUNT'");
                        showFilter.Add("DISP_TYPE <> 'HYOKA_GAKUSYU_HYOTEI_COUNT'");
                    }
                    if (!this._settingDispReport.IsDispHyotei)
                    {
                        showFilter.Add("DISP_TYPE <> 'HYOKA_GAKUSYU_HYOTEI'");
                        showFilter.Add("DISP_TYPE <> 'HYOKA_GAKUSYU_HYOTEI_COUNT'");
                    }
                    if (!this._settingDispReport.IsDispKodo)
                    {
                        showFilter.Add("DISP_TYPE <> 'HYOKA_KODO'");
                    }
                    if (!this._settingDispReport.IsDispSyukketu)
                    {
                        showFilter.Add("DISP_TYPE <> 'HYOKA_SYUKKETU'");
                    }

                    // Children per report; a new report object is made for each group.
                    int jidoTake = 20;
                    // With IsDispABC on, the recounted list from InitializeLoadData is paged;
                    // otherwise the cached child list is used.
                    var jidoData = _settingDispReport.IsDispABC ? _jidoDataWithABC : base.GetCacheOfJidoData;
                    // 児童の数
                    int jidoCount = jidoData.Count;
                    // 20人ごとに区切った帳票の数
                    int pageCount = jidoCount / jidoTake;

                    // Starts the container from an empty page list before the merge below.
                    rpt.Document.Pages.Clear();

                    // Null for the first group; each later group gets the width the previous
                    // report left in DefaultPageWidth.
                    float? defaultPageWidth = null;
                    // Runs pageCount + 1 times with an early exit. Example: 45 children give
                    // pageCount 2 and groups 0–19, 20–39 and 40–44; 40 children also give
                    // pageCount 2, but the third pass finds firstJidoNum 40 ≥ 40 and stops.
                    for (int j = 0; j <= pageCount; j++)
                    {
                        int firstJidoNum = jidoTake * j;

                        if (firstJidoNum >= jidoCount) break;

                        int lastJidoNum = 0;
                        // A full group ends at 20·(j+1)−1; the last, shorter group ends at the
                        // final index, for example 44 for 45 children.
                        if (jidoCount > jidoTake * (j + 1))
                        {
                            lastJidoNum = (jidoTake * (j + 1)) - 1;
                        }
                        else
                        {
                            lastJidoNum = (jidoCount - 1);
                        }

                        //SectionReportでは動的にページサイズを変更しないため帳票オブジェクトを生成。
                        var jidoIndex = new List<int?>();
                        // Collects the SYUSSEKI_BANGO values of the group's positions; the
                        // children are then picked by these numbers, not by position.
                        for (int k = firstJidoNum; k <= lastJidoNum; k++)
                        {
                            jidoIndex.Add(jidoData[k].SYUSSEKI_BANGO);
                        }

                        // A separate report per group, because a SectionReport does not change its
                        // page size while running, as the comment above notes.
                        RptTuutiGakusyuJyokyoJido rpt2 = new RptTuutiGakusyuJyokyoJido();
                        rpt2.DefaultPageWidth = defaultPageWidth;
                        rpt2.SettingDispReport = this._settingDispReport;
                        // 出欠の集計項目情報リスト一覧
                        rpt2.SyukketuKomokuData = this._syukketuKomokuData;

                        // 余白の設定
                        rpt2.PageSettings.Margins.Top = 0.50F;
                        rpt2.PageSettings.Margins.Bottom = 0.25F;

                        // 表示する児童
                        rpt2.JidoData = jidoData.Where(q => jidoIndex.Contains(q.SYUSSEKI_BANGO)).ToList();

                        // ヘッダー部情報を作成する。
                        rpt2.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                        // 表示しない項目を除外する
                        rpt2.DataSource = _dtGakusyuJyokyo.Select(string.Join(" AND ", showFilter.ToArray()));

                        // As in the single-report branch, margins are set before the dialog
                        // settings here, so SetPageSettings is applied after them.
                        if (pageSettings != null)
                        {
                            SetPageSettings(rpt2, pageSettings);
                        }

                        if (IsReduce)
                        {
                            SetIsReduce(rpt2);
                        }

                        // Runs each group report on its own before its pages are collected.
                        rpt2.Run();
                        viewer = GetPreview();

                        rptList.Add(rpt2);
                        // Passes the width this report settled on to the next group so all groups
                        // can share one page width.
                        defaultPageWidth = rpt2.DefaultPageWidth;
                        // The container takes the page and printer setup of each group in turn, so
                        // it ends with the last group's orientation and paper.
                        rpt.PageSettings = rpt2.PageSettings;
                        rpt.Document.Printer.Landscape = rpt2.Document.Printer.Landscape;
                        rpt.Document.Printer.PaperKind = rpt2.Document.Printer.PaperKind;
                        rpt.Document.Printer.PaperSize = rpt2.Document.Printer.PaperSize;
                    }
                    

                    // 該当する児童ごとのプレビュー画面を作成した後、結合を行う
                    int Index = 0;
                    int Count = 0;
                    // Appends every page of every group report in group order, so the combined
                    // document shows the groups one after another.
                    for (Index = 0, Count = rptList.Count; Index < Count; Index++)
                    {
                        for (int i = 0, reportPageCount = rptList[Index].Document.Pages.Count; i < reportPageCount; i++)
                        {
                            rpt.Document.Pages.Add(rptList[Index].Document.Pages[i]);
                        }
                    }

                    

                    // Releases the document the viewer held before the merged one replaces it.
                    if (viewer.Document != null)
                    {
                        viewer.Document.Dispose();
                        viewer.Document = null;
                    }
                    if (rpt != null)
                    {
                        SetPreviewDocument(rpt);
                        viewer.ReportViewer.Zoom = -1f;
                    }


                }

            }
            catch (ApplicationException ex)
            {
                // An ApplicationException from LoadPrintData or SetPreviewDocument is logged and
                // passed on, so PreviewData shows its notification and the print dialog its error.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrown with its stack kept, after logging, as the comment above describes.
                throw;
            }
            // これ以上処理しません。
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Other exceptions are logged and rethrown unchanged; PreviewData shows them with
                // the generic display.
                throw;
            }
            finally
            {
                // Close and Dispose each have their own try, so a failing Close does not skip
                // Dispose and neither replaces the exception already in flight.
                if (frmProgress != null)
                {
                    try { frmProgress.Close(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        // これ以上処理しない
                    }
                    try { frmProgress.Dispose(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        // これ以上処理しない
                    }
                }
            }
        }

        /// <summary>
        /// プレビューにプリンターの設定を反映する
        /// </summary>
        /// <param name="rpt"></param>
        private void SetPreviewDocument(SectionReport rpt)
        {
            // Throws an ApplicationException when GetPreview returns null; otherwise the viewer
            // shows the report's generated document.
            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;
            viewer = GetPreview();
            if (object.Equals(viewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }
            viewer.Document = rpt.Document;
        }
        /// <summary>
        /// プレビューにプリンターの設定を反映する
        /// </summary>
        /// <param name="rpt"></param>
        /// <param name="printer"></param>
        private void SetPreviewDocument(SectionReport rpt, Printer printer)
        {
            // Same steps as the single-argument overload: get the viewer, throw if it is null,
            // then set its document.
            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;
            viewer = GetPreview();
            if (object.Equals(viewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }
            viewer.Document = rpt.Document;
        }

        #region イベント関連

        /// <summary>
        /// Leftナビで値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // While IsUnderDevelopmentFunc is set, left-navigation changes are ignored entirely,
            // including the title update.
            if (!IsUnderDevelopmentFunc)
            {
                // Refreshes _CurrentSettingValues first, so every loader below sees the new
                // selection.
                SetCurrentSettingValues();
                NaviEventArgs ne = (NaviEventArgs)e;
                switch (ne.eventCommand)
                {
                    // クラス
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change rereads all source data; the other cases only rebuild the
                        // print table from the data already loaded.
                        InitializeLoadData();
                        break;
                    // 表示順
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        LoadPrintData();
                        break;
                   // 学年切替
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        LoadPrintData();
                        break;
                }
                // Runs for every event command, including ones not listed in the switch, and
                // rebuilds the print table again through UpdatePreview.
                PreviewData();

                // The title is refreshed after the preview, with the same empty item list set in
                // InitializeControl.
                UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));
            }
        }

        /// <summary>
        /// Rightナビの項目が変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Assumes every right-navigation event carries NaviEventArgs.
            NaviEventArgs ne = (NaviEventArgs)e;
            // Rightでpdfが変更を受け取るとpdf出力が始まる
            if (ne.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // 児童が登録されていない場合は処理しない
                if (IsNotEntryJido())
                {
                    // Returns before the switch below, so no other handling happens when no child
                    // is registered.
                    return;
                }

                // Pdf出力の為のイベント
                GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = null;

                // Pdfの出力
                viewer = GetPreview();
                // The using block disposes the print range form when the modal dialog closes.
                using (FrmNonePrintRangePage frm = new FrmNonePrintRangePage())
                {
                    frm.QuatetoCache = this._quatetoCache;
                    // A3 is the paper the dialog offers first.
                    frm.DefaultPaperKind = System.Drawing.Printing.PaperKind.A3;
                    // Sets the default PDF file name on the shared PrintCustomInfo before it is
                    // handed to the form.
                    PrintCustomInfo.PdfSaveName = "学習状況一覧表";
                    frm.PrintCustomInfo = PrintCustomInfo;
                    // The form calls back into ReportPrintRequest to rebuild the document with the
                    // chosen page settings and reduction.
                    frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                    // The form starts from the document the viewer shows right now.
                    frm.ARDocument = viewer.Document;
                    frm.MyPrintDialog = _PrintDialog;
                    // Modal: the switch below runs only after the dialog has closed.
                    frm.ShowDialog();
                }
            }

            // This switch also runs after a PDF output. PRINT falls through to default there,
            // so no preview is rebuilt.
            switch (ne.eventCommand)
            {
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SWAP:
                    // eventValue becomes the new SwapType directly; LoadPrintData runs before
                    // PreviewData so the table matches the new layout.
                    this._settingDispReport.SwapType = ne.eventValue;
                    LoadPrintData();
                    PreviewData();
                    break;
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN_HYOKA:
                    // Each display toggle treats eventValue 1 as on and any other value as off.
                    this._settingDispReport.IsDispNenkanHyoka = ne.eventValue == 1;
                    PreviewData();
                    break;
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_HYOTEI:
                    this._settingDispReport.IsDispHyotei = ne.eventValue == 1;
                    PreviewData();
                    break;
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_ABC:
                    // IsDispABC changes both the row filter and which child list is paged in
                    // UpdatePreview.
                    this._settingDispReport.IsDispABC = ne.eventValue == 1;
                    PreviewData();
                    break;
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_KODO:
                    this._settingDispReport.IsDispKodo = ne.eventValue == 1;
                    PreviewData();
                    break;
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SYUKKETU:
                    this._settingDispReport.IsDispSyukketu = ne.eventValue == 1;
                    PreviewData();
                    break;

                // Commands not listed here, PRINT among them, change nothing and redraw nothing.
                default:
                    break;
            }

        }

        /// <summary>
        /// Rightイベント時のアクションを記述。
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // UpdatePreview passes its failures on, so the print dialog shows the error instead of
            // receiving the old or a null document.
            UpdatePreview(pageSettings, isReduce);

            // Returns the document the viewer holds after the rebuild, which UpdatePreview has
            // just replaced.
            return GetPreview().Document;
        }

        #endregion

        #region 呼び出し功名デフォルトでオーバライド出来る物

        /// <summary>
        /// 印刷ボタンが呼び出されたとき
        /// </summary>
        /// <param name="sender"></param>
        public override void btnPrint_Click(object sender)
        {
            // プレビューの有無に関わらず、プレビュー更新
            this.PreviewData();
        }

        /// <summary>
        /// 画面切替前の動作
        /// </summary>
        public override void finishControllerFilter()
        {
            // Runs when the user leaves this screen, releasing the preview's resources.
            GrapeCity.ActiveReports.Viewer.Win.Viewer prvPreview;

            // When GetPreview returns null there is nothing to release.
            prvPreview = GetPreview();
            if (prvPreview != null)
            {
                // Pages are cleared and the document disposed before the viewer itself is disposed
                // when leaving the screen. No document is set when no preview was ever built.
                if (prvPreview.Document != null)
                {
                    prvPreview.Document.Pages.Clear ();
                    prvPreview.Document.Dispose();
                }
                // Cleared even when no document was set, so the disposed viewer holds no
                // reference.
                prvPreview.Document = null;
                prvPreview.Dispose();
                prvPreview = null;
            }
        }

        /// <summary>
        /// リソースの後処理。
        /// </summary>
        /// <param name="disposing">マネージオブジェクトを破棄するか。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, before the base class
            // cleans up its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Always called, so the base control is released even when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナでのコントロールの初期化を行う。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
