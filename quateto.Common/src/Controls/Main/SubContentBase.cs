/*
 * Shared base for content screens: it hosts a WPF header title inside the WinForms header panel
 * and fills the settings snapshot either from the cache or from the wizard. It gives derived
 * screens save hooks, report preview and paper-size helpers, data-lock and subject-lock checks,
 * and a flow that sends the user to setup pages when pupils, textbook and test settings or test
 * units are missing. After a test-unit update it reloads the class's unit and score caches, then
 * the left navi, title and return control. Derived screens fill in the virtual save methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using System.Transactions;
using System.Xml.Linq;
using System.Xml.XPath;

using quateto.Common.Logics;
using GrapeCity.ActiveReports;

using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub.Elements;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;

using System.Windows.Threading;
using zaltaZo.Common.Utils;
using zaltaZo.Config;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Base.Extensions;
using Util = zaltaZo.Common.Utils.Util;
using quateto.Common.Forms;
using zaltaZo.Common.Extensions;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Microsoft.VisualBasic.FileIO;
using System.Text;


namespace quateto.Common.Controls.Main
{
    public partial class SubContentBase : SubBase
    {
        #region "メンバ変数"
        /// <summary>
        /// タイトル情報の文字数
        /// </summary>
        private const int ___MAXLENGTH_TANGEN_NAME = 15;

        /// <summary>
        /// Instance used by the gakki loading, tangen update, lock and download helpers;
        /// RedirectSettingPage builds its own local instance.
        /// </summary>
        private BaseLogic BaseLogic = new BaseLogic(BLCLSID.BaseLogic);

        /// <summary>
        /// Selection codes start at -1 and the pupil code at 1; nothing in this file reads or
        /// writes them after that.
        /// </summary>
        protected int _classCd = -1;
        protected int _gakunenCd = -1;
        protected int _gakkiCd = -1;
        protected int _kyokaCd = -1;
        protected string _tangenCd;
        protected int _jidoCd = 1;

        protected bool _isInvalidResetOfActiveCell;

        protected bool _isEdit;

        protected bool _isReturnPressed;

        /// <summary>
        /// Per-instance gates for RedirectSettingPage: answering No to a prompt sets the matching
        /// flag to false, so that question is not asked again while this instance lives.
        /// </summary>
        protected bool _isJidoSetting = true;
        protected bool _isJyunkyoSetting = true;
        protected bool _isTangenSetting = true;

        /// <summary>
        /// Lets ShowTangenInformation show its notice only once; it is cleared after the first
        /// display.
        /// </summary>
        protected bool IsShowTangenInformation = true;

        /// <summary>
        /// Left-navi type codes that UpdateTangenDataOfShukei passes to MakeTitleInfo to rebuild
        /// the header info text.
        /// </summary>
        protected int[] _TitleInfoItems;

        /// <summary>
        /// WPF header control built in the constructor; UpdateTitle and UpdateDataLockSymbol write
        /// to it.
        /// </summary>
        private HeaderTitle _uctlHeaderTitle;

        /// <summary>
        /// Set to true by the SetIsReduce overload that takes a size, and read only by the portrait
        /// branch of SetIsReduceBySize; it stays true on later calls on the same instance.
        /// </summary>
        private bool _tempIsReduce;

        protected int _chkTangenCount;

        /// <summary>
        /// Print options handed to every preview form this class opens, so choices made in one
        /// preview carry over to the next.
        /// </summary>
        public PrintCustomInfo PrintCustomInfo;

        protected List<TestSettingData> _testSettingData;

        protected List<TangenData> _tangenData;

        protected bool _isKeyPressOnCtrlKey;
        #endregion


        #region "デフォルトコンストラクタ"
        /// <summary>
        /// InitializeComponent must run first because the header host is added to pnlSubHeader,
        /// which it creates.
        /// </summary>
        public SubContentBase()
        {
            InitializeComponent();

            // The designer's ulblTitle starts hidden, so this WPF control, hosted in an
            // ElementHost that fills the header panel, is the visible title.
            this._uctlHeaderTitle = new HeaderTitle();
            this._uctlHeaderTitle.InitializeComponent();

            ElementHost host = new ElementHost();
            host.Font = new System.Drawing.Font("MS Pゴシック", 8F, System.Drawing.FontStyle.Bold);
            pnlSubHeader.Controls.Add(host);
            host.Child = this._uctlHeaderTitle;
            host.Dock = DockStyle.Fill;

            // 初期化イベント
            this.Load += new EventHandler(SubContentBase_Load);
            // Every print option starts unset (null) and the PDF file name starts blank, so the
            // preview forms get a fresh state.
            this.PrintCustomInfo = new PrintCustomInfo();
            PrintCustomInfo.SelectPrinterIndex = null;
            PrintCustomInfo.PaperKind = null;
            PrintCustomInfo.Orientatio = null;
            PrintCustomInfo.IsReduce = null;
            PrintCustomInfo.JidoAll = null;
            PrintCustomInfo.PdfSaveName = "";
        }
        #endregion

        #region "初期化処理"

        /// <summary>
        /// Empty Load handler; it is wired in the constructor, but nothing happens on load.
        /// </summary>
        private void SubContentBase_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        public override void InitializeControl()
        {
        }

        /// <summary>
        /// 左ナビコンポーネントを初期化します。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //左ナビ表示時の初期化処理
            _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
            // Every selector group is collapsed and only the pupil label stays visible; screens
            // that need other selectors override this method.
            _leftNavi.grdClass.Visibility = Visibility.Collapsed;
            _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
            _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = Visibility.Collapsed;
            _leftNavi.grdMonth.Visibility = Visibility.Collapsed;
            _leftNavi.lbChkJido.Visibility = Visibility.Collapsed;
            _leftNavi.lbJido.Visibility = Visibility.Visible;
            _leftNavi.fncAllJidoCheck.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region "虎の巻のデータ保存（仮想メソッド）"

        /// <summary>
        /// (抽象クラス)保存前にDB処理を挟む場合のメソッド
        /// </summary>
        /// <returns>DB処理の成功の可否</returns>
        protected virtual bool PreSaveData()
        {

            // Base hook that always reports success; overrides can run DB work first and return
            // false on failure.
            return true;
        }

        protected virtual bool SaveXmlData(XElement xelm, string path)
        {
            // Shows the success notice by default; use the three-argument overload to save
            // quietly.
            return _SaveXmlData(xelm, path, true);
        }

        protected virtual bool SaveXmlData(XElement xelm, string path, bool messageDisp)
        {
            return _SaveXmlData(xelm, path, messageDisp);
        }

        /// <summary>
        /// Writes the XML to path. On success it shows the notice if asked, clears IsEdit and
        /// returns true. On any exception it logs a warning and returns false, so IsEdit keeps its
        /// old value.
        /// </summary>
        protected virtual bool _SaveXmlData(XElement xelm, string path, bool messageDisp)
        {
            bool isSucceed = true;
            try
            {
                xelm.Save(path);
                if (messageDisp == true)
                {
                    ShowNotifyInformationMessage("正常に登録しました");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
            // Reached only after a save that did not throw, so the edited state is cleared only on
            // success.
            IsEdit = false;

            return isSucceed;
        }

        protected virtual bool SaveData()
        {
            // Both SaveData overloads funnel into _SaveData, which derived screens override; the
            // no-argument form asks for the message.
            return _SaveData(true);
        }
        protected virtual bool SaveData(bool messageDisp)
        {
            return _SaveData(messageDisp);
        }
        protected virtual bool _SaveData(bool messageDisp)
        {
            // Base implementation saves nothing and reports success.
            return true;
        }

        protected virtual bool SaveNextData()
        {
            return _SaveNextData();
        }
        protected virtual bool _SaveNextData()
        {
            // Base implementation saves nothing and reports success.
            return true;
        }

        protected virtual void BeforeSaveData()
        {             
        }

        #endregion 

        #region "虎の巻のデータ保存（共通メソッド）"
        /// <summary>
        /// StartTrans and EndTrans are empty in the base; UpdateTangenDataOfShukei uses a
        /// TransactionScope instead.
        /// </summary>
        protected void StartTrans()
        {
        }
        protected void EndTrans()
        {
        }
        #endregion


        #region "共通メソッド"


        #region "印刷プレビュー表示部品の作成"

        /// <summary>
        /// ビュアーの作成
        /// </summary>
        /// <param name="rpt"></param>
        public void CreatePreviewViewer( SectionReport rpt )
        {
            // Opens a modeless preview. The report is run synchronously before the form is shown,
            // and the form is not disposed here because Show returns at once.
            FrmPrintPreview f = new FrmPrintPreview();
            f.PrintCustomInfo = PrintCustomInfo;
            f.ControlBox = true;

            rpt.Run();
            f.Viewer.Document = rpt.Document;
            f.Show();
        }

        public void CreatePreviewViewerDocument(GrapeCity.ActiveReports.Document.SectionDocument doc)
        {
            // Modal variant: ShowDialog blocks until the preview closes, then the using block
            // disposes the form.
            using (FrmPrintPreview f = new FrmPrintPreview())
            { 

                f.PrintCustomInfo = PrintCustomInfo;
                f.ControlBox = true;

                base.InitializeViewer(f.Viewer, false);

                f.Viewer.Document = doc;
                // Passes the base class's print dialog setting to the preview form.
                f.ViewPrintDialog = _PrintDialog;
                f.ShowDialog(this);
            }

        }

        /// <summary>
        /// Builds an in-screen preview: it adds a fill-docked panel, loads the report by name
        /// through reflection and shows its output in the base class's preview viewer.
        /// </summary>
        public void CreateOutputViewer(string rptName)
        {
            //ドキュメントの表示用ペイン
            Panel pnlPreview = new Panel();
            pnlPreview.Dock = DockStyle.Fill;
            //アクティブコントロールに印刷用コントロールをセットして表示させる
            this.Controls.Add(pnlPreview);
            //帳票
            SectionReport rpt;
            // Type.GetType with a name that has no assembly part searches only the calling
            // assembly and the core library; if no type is found it returns null and
            // CreateInstance throws.
            Type t = Type.GetType("quateto.Win.Reports." + rptName);

            rpt = (SectionReport)Activator.CreateInstance(t);
            // Left, top and bottom margins are set to 0.25; the right margin keeps the report's
            // own value.
            rpt.PageSettings.Margins.Left = 0.25f;
            rpt.PageSettings.Margins.Top = 0.25f;
            rpt.PageSettings.Margins.Bottom = 0.25f;

            GrapeCity.ActiveReports.Viewer.Win.Viewer viewerControl = null;

            //プレビュー画面を出力(非表示)させる
            this.ShowPreview(pnlPreview);
            //プレビュー画面を取得
            viewerControl = this.GetPreview();
            // ShowPreview must run before GetPreview so that a viewer exists to fetch and set up.
            base.InitializeViewer(viewerControl, false);

            //レポートを実行
            rpt.Run();
            //表示用ドキュメントにレポートの出力結果を表示
            viewerControl.Document = rpt.Document;

        }

        #region "印刷サイズ調整のためのメソッド群"

        public void SetIsReduce(SectionReport rpt)
        {
            // Uses A3 without setting _tempIsReduce, so a portrait report takes the unconditional
            // resize path unless an earlier call has already set the flag.
            SetIsReduceBySize(rpt, PRINT_PAPER_SIZE.A3SIZE);
        }
        public void SetIsReduce(SectionReport rpt, PRINT_PAPER_SIZE size)
        {
            // Turns on the conditional portrait resize before sizing.
            _tempIsReduce = true;
            SetIsReduceBySize(rpt, size);
        }
        /// <summary>
        /// Resizes the report's custom paper so the print width fits. Landscape fits the width into
        /// the paper height; portrait fits it into the width and sets height to width × 1.4.
        /// </summary>
        public void SetIsReduceBySize(SectionReport rpt, PRINT_PAPER_SIZE size)
        {
            float orgHeight;

            // The previous printer name is read but not used again in this method.
            string prevPrinter = rpt.Document.Printer.PrinterName;
            // Clears the printer name and switches to custom paper so that the PaperWidth and
            // PaperHeight set below apply.
            rpt.Document.Printer.PrinterName = "";
            rpt.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Custom;

            // A3を基準とした値を設定する。
            var paperH = 16.53f;
            var paperW = 11.69f;

            if (size == PRINT_PAPER_SIZE.A4SIZE)
            {
                paperH = 11.69f;
                paperW = 8.26f;
            }
            else if (size == PRINT_PAPER_SIZE.B4SIZE)
            {
                paperH = 14.33f;
                paperW = 10.11f;
            }
            else if (size == PRINT_PAPER_SIZE.A3SIZE)
            {
                paperH = 18.49f;
                paperW = 11.69f;
            }

            //横方向
            if (rpt.PageSettings.Orientation == PageOrientation.Landscape)
            {
                // Landscape: the usable height is checked against the print width. Example: A4
                // with 0.25 top and bottom margins and PrintWidth 12 gives (11.69 − 0.5) / 12 ≈
                // 0.93 < 1, so this branch runs.
                if ((paperH - rpt.PageSettings.Margins.Top - rpt.PageSettings.Margins.Bottom) / rpt.PrintWidth < 1.0)
                {
                    // Height becomes print width plus vertical margins (12.5 in the example), and
                    // width is scaled by the same ratio as height to keep the original
                    // proportions.
                    orgHeight = rpt.PageSettings.PaperHeight;
                    rpt.PageSettings.PaperHeight = rpt.PrintWidth + (rpt.PageSettings.Margins.Top + rpt.PageSettings.Margins.Bottom);

                    rpt.PageSettings.PaperWidth = rpt.PageSettings.PaperWidth * (rpt.PageSettings.PaperHeight / orgHeight);
                }
                else
                {
                    // The report fits: height is set to the chosen paper height and width is
                    // scaled by the same ratio.
                    orgHeight = rpt.PageSettings.PaperHeight;
                    rpt.PageSettings.PaperHeight = paperH;
                    rpt.PageSettings.PaperWidth = rpt.PageSettings.PaperWidth * (rpt.PageSettings.PaperHeight / orgHeight);
                }
            }
            else
            {
                if (_tempIsReduce)
                {
                    // With the flag set, portrait paper is enlarged only when the print width does
                    // not fit the chosen width minus the side margins.
                    if ((paperW - rpt.PageSettings.Margins.Left - rpt.PageSettings.Margins.Right) / rpt.PrintWidth < 1.0)
                    {
                        // Example: PrintWidth 10 with 0.25 side margins gives width 10.5 and
                        // height 14.7.
                        rpt.PageSettings.PaperWidth = rpt.PrintWidth + (rpt.PageSettings.Margins.Left + rpt.PageSettings.Margins.Right);
                        rpt.PageSettings.PaperHeight = rpt.PageSettings.PaperWidth * 1.4f;

                    }
                }
                else
                {
                    // Without the flag, portrait paper is always resized to exactly fit the print
                    // width, whatever the chosen size.
                    rpt.PageSettings.PaperWidth = rpt.PrintWidth + (rpt.PageSettings.Margins.Left + rpt.PageSettings.Margins.Right);
                    rpt.PageSettings.PaperHeight = rpt.PageSettings.PaperWidth * 1.4f;

                }
            }

        }

        /// <summary>
        /// カンマ区切りの文字列データをコレクションに変換する。
        /// 行単位に格納したlistを返す。
        /// </summary>
        public List<string[]> PaseCSV(string data, string delimit)
        {
            // Each parsed record becomes one string array, so a row's field count follows that
            // line.
            List<string[]> list = new List<string[]>();
            try
            {
                // The string is encoded with Encoding.Default and parsed back with the same
                // encoding, so the characters round-trip.
                byte[] bytes = Encoding.Default.GetBytes(data);
                var ms = new System.IO.MemoryStream(bytes);

                using (TextFieldParser p = new TextFieldParser(ms, Encoding.Default))
                {
                    //区切り文字を設定します
                    p.SetDelimiters(new string[] { delimit });
                    while (!p.EndOfData)
                    {
                        // Quoted fields and the delimiter rules are handled by TextFieldParser; an
                        // empty input yields no rows.
                        list.Add(p.ReadFields());
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse error is logged and not thrown, so the caller gets the rows read before
                // the bad line.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // Returns a copy of the collected rows.
            return list.ToList();
        }

        #endregion

        #endregion

        #region "学期設定の読み込み"

        /// <summary>
        /// 学期設定の学校が選択する学期設定分を
        /// 独立して取得及びキャッシュ保持をする
        /// </summary>
        public void LoadGakkiDataFromXml(CurrentSettingValues setting)
        {
            // The gakki list is cached only when the school setting loads; otherwise an error
            // message is shown and the cache is left as it was.
            if ( BaseLogic.SettingGakkiData() == true)
            {
                GAKKISEI_TYPE type;
                // Only a gakkisei code equal to GAKKI_TYPE_3 selects it; every other code falls
                // back to GAKKI_TYPE_2.
                type = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? GAKKISEI_TYPE.GAKKI_TYPE_3 : GAKKISEI_TYPE.GAKKI_TYPE_2;

                _quatetoCache.LeftNaviInfo.GakkiList =  BaseLogic.GetGakkiDataByGakkisei(type, true);
                
            }
            else
            {
                //学校設定ファイルに問題があります。
                ShowErrorMessage("XMLの設定に問題があります。\n設定内容をご確認下さい。");
                
            }
        }
        #endregion

        /// <summary>
        /// 初期化処理
        /// 元画面で各状態を取得しaCacheに格納する
        /// 遷移を行った場合は、値は初期されない
        /// </summary>
        public override void SetCurrentSettingValues()
        {
            // Fills _CurrentSettingValues from the cache on a normal start, or from the wizard's
            // settings when IsWizardFrom is true. Any exception is logged and rethrown as an
            // ApplicationException that wraps it.
            try
            {
                if (IsWizardFrom == false)
                {
                    // Normal path: copies year, term system, teacher, class, grade, term, subject,
                    // test unit, pupil and config flags from the current cache values.
                    _CurrentSettingValues.Nendo = GetCacheOfNendo;
                    _CurrentSettingValues.GakkiseiCd = GetCacheOfGakkiseiCd;

                    _CurrentSettingValues.TeacherCd = GetTeacherCd;
                    _CurrentSettingValues.ClassCd = GetClassCd;

                    _CurrentSettingValues.GakunenCd = GetGakunenCd;

                    _CurrentSettingValues.GakkiCd = GetGakkiCd;

                    // 学期と科目の中は、別々なので、分ける必要がある
                    // もし、プルダウンが無い場合でも、初期化の値のために、いれておく。
                    _CurrentSettingValues.TuutiKyokaCd = GetKyokaCd;
                    // The report-card subject code and the normal subject code start from the same
                    // value.
                    _CurrentSettingValues.KyokaCd = GetKyokaCd;
                    _CurrentSettingValues.KyokaName = GetKyokaName;

                    _CurrentSettingValues.TangenCd = GetTangenCd;

                    // 児童のプロパティ
                    _CurrentSettingValues.JidoCd = GetJidoCd;
                    _CurrentSettingValues.JidoName = GetJidoName;


                    _CurrentSettingValues.GengoKanten = GetCacheOfConfigInfoDataByGengoBunkatu;

                    // テスト項目のデータロック
                    _CurrentSettingValues.DataLock = GetCacheOfConfigInfoDataBySettingDataLock;
                    // 基本行動の自動評定
                    _CurrentSettingValues.IsAutoHyotei = GetCacheOfConfigInfoDataByIsAutoHyotei;
                    // 要録の自動評定
                    _CurrentSettingValues.IsAutoHyoteiOfYouroku = GetCacheOfConfigInfoDataByIsAutoHyoteiOfYouroku;
                    // 要録の自動のテスト評価
                    _CurrentSettingValues.YourokuHyokaMode = GetYourokuHyokaCalcMode();
                    // 要録の自動評定
                    _CurrentSettingValues.IsAutoYourokuHyoka = GetIsAutoYourokuHyoka();
                    // 評定表示
                    _CurrentSettingValues.IsDispHyotei = GetCacheOfConfigInfoDataByIsDispHyotei;
                    // 各種status
                    _CurrentSettingValues.AppRecodeData = GetAppRecodeData;
                    // Status objects come from the base getters.
                    _CurrentSettingValues.AppSettingData = GetAppSettingData;
                    //評定ステージの判定区分
                    _CurrentSettingValues.HyoteiStageCd = GetCacheOfConfigInfoDataByHyoteiStage;
                    // 外部インポートの場合はステージ値を3(学校版)として強制上書きする
                    if (IsForceStage3)
                    {
                        // Set after the configured stage is read, so this forced value wins.
                        _CurrentSettingValues.HyoteiStageCd = 3;
                    }

                }
                else
                {
                    // Wizard path: only term system, teacher, class and grade are taken. Term,
                    // subject and pupil are set to -1 and the test unit to null, meaning nothing
                    // is selected yet.
                    _CurrentSettingValues.GakkiseiCd = GetCacheOfGakkiseiCd;
                    _CurrentSettingValues.TeacherCd = _quatetoCache.WizardSettingInfo.TeacherCd;
                    
                    // クラス選択などを考慮して
                    _CurrentSettingValues.ClassCd = _quatetoCache.WizardSettingInfo.ClassCd;
                    _CurrentSettingValues.ClassId = _quatetoCache.WizardSettingInfo.ClassId;

                    _CurrentSettingValues.GakunenCd = _quatetoCache.WizardSettingInfo.GakunenCd;
                    _CurrentSettingValues.GakkiCd = -1;

                    // 教科設定
                    _CurrentSettingValues.KyokaCd = -1;

                    // テスト単元設定ステップ3は非表示のため"NULL"（固定値ではない）
                    _CurrentSettingValues.TangenCd = null;

                    // 児童データ設定
                    _CurrentSettingValues.JidoCd = -1;

                    // 各種status
                    _CurrentSettingValues.AppRecodeData = GetAppRecodeData;
                    // Changes the flag on the object returned by GetAppRecodeData after it is
                    // stored.
                    _CurrentSettingValues.AppRecodeData.IsLargeFontMode = false;   //ウィザードからの遷移の場合、大きい文字フラグはfalseとする
                    _CurrentSettingValues.AppSettingData = GetAppSettingData;

                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception of the thrown one.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException(
                    "パラメータの取得に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 児童の登録があるかを確認する
        /// 単元の登録があるかを確認する
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsNotEntryJidoOrTangen()
        {

            // Checks pupils first, so when both are missing only the pupil message appears.
            // Returns true, meaning the action is blocked.
            bool result = false;
            // {(児童のデータ保持が0件）||（単元データ保持が0件）＝＞エラーポップを出力する
            if ((GetCacheOfJidoData.Count == 0))
            {
                result = true;
                ShowNotifyErrorMessage("この操作は無効です\n先に児童設定から児童を登録してください");
            }
            else if ((GetCacheOfTangenData.Count == 0))
            {
                result = true;
                ShowNotifyErrorMessage("この操作は無効です\n先にテスト設定からテストを登録してください");
            }
            
            return result;
        }

        /// <summary>
        /// 単元の登録があるかを確認する
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsNotEntryTangen()
        {

            // Returns true and shows the test registration message when the cached test-unit list
            // is empty.
            bool result = false;
            // {(単元データ保持が0件）＝＞エラーポップを出力する
            if ((GetCacheOfTangenData.Count == 0))
            {
                result = true;

                ShowNotifyErrorMessage("この操作は無効です\n先にテスト設定からテストを登録してください");
            }
            return result;
        }

        /// <summary>
        /// 児童の登録があるかを確認する
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsNotEntryJido()
        {

            // Returns true and shows the pupil registration message when the cached pupil list is
            // empty.
            bool result = false;
            // {(児童のデータ保持が0件）＝＞エラーポップを出力する
            if ((GetCacheOfJidoData.Count == 0))
            {
                result = true;

                ShowNotifyErrorMessage("この操作は無効です\n先に児童設定から児童を登録してください");
            }
            return result;
        }

        protected void UpdateTitle(string title, string info)
        {
            // Both values go straight to the WPF header control.
            this._uctlHeaderTitle.SetTitle = title;
            this._uctlHeaderTitle.SetInfomation = info;
        }

        protected void UpdateDataLockSymbol(bool isLock)
        {
            // Marks are reset first so a lock from the previous selection does not stay on screen.
            this._uctlHeaderTitle.InitializeDataLock(); // 初期化
            if (isLock)
            {
                // Marks the lock for the term currently selected.
                this._uctlHeaderTitle.SetDataLockMarkByGakki(this._CurrentSettingValues.GakkiCd);
            }
        }

        /// <summary>
        /// Shows mixed lock marks per term system, unless IsNullValue reports the list as null.
        /// </summary>
        protected void UpdateDataLockSymbol(List<DataLockData> dataLockData)
        {
            this._uctlHeaderTitle.InitializeDataLock(); // 初期化

            if (!dataLockData.IsNullValue())
            {
                this._uctlHeaderTitle.SetDataLockMarkByMix(dataLockData, this._CurrentSettingValues.GakkiseiCd);
            }
        }
        protected string MakeTitleInfo(int[] list)
        {
            List<String> result = new List<string>();

            foreach (int item in list)
            {
                if (item == (int)LEFTNAVI_TYPE.GAKUNEN)
                {
                    result.Add(GetGakunenName);
                }
                else if (item == (int)LEFTNAVI_TYPE.CLASS)
                {
                    result.Add(GetClassName);
                }
                else if (item == (int)LEFTNAVI_TYPE.GAKKI)
                {
                    result.Add(GetGakkiName);
                }
                else if (item == (int)LEFTNAVI_TYPE.KYOKA)
                {
                    result.Add(GetKyokaName);
                }
                else if (item == (int)LEFTNAVI_TYPE.JIDO)
                {
                    result.Add(GetJidoName);
                }
                else if (item == (int)LEFTNAVI_TYPE.TANGEN)
                {
                    // Test unit names are cut to ___MAXLENGTH_TANGEN_NAME (15) with TruncateText.
                    result.Add(GetTangenName.TruncateText(___MAXLENGTH_TANGEN_NAME));
                }
                else if (item == (int)LEFTNAVI_TYPE.MONTH)
                {
                }
                else if (item == (int)LEFTNAVI_TYPE.TUUCHI)
                {
                    // The report-card type shows the subject name.
                    result.Add(GetKyokaName);
                }

            }

            // If no code added a name, an empty string is returned rather than empty brackets.
            if (result.Count() > 0)
            {
                return "【" + String.Join("　", result.ToArray()) + "】";
            }

            return "";
        }
        /// <summary>
        /// Checks the selected setup areas in a fixed order: pupils, then textbook and test
        /// settings, then test units. A Yes that opens a settings page returns at once, so later
        /// checks do not run. A No clears that area's flag so it is not asked again.
        /// </summary>
        protected void RedirectSettingPage(RightNaviBase rightNavi, bool isJido, bool isJyunkyo, bool isTangen)
        {
            // A local instance for the unit check; the class field BaseLogic is not used here.
            var baseLogic = new BaseLogic(BLCLSID.BaseLogic);


            // 各種情報の取得
            List<TestSettingData> testSettingList = GetCacheOfTestSettingData;
            List<TangenData> tangenList = GetCacheOfTangenData;
            Form progress = null;

            // 児童
            if (isJido && _isJidoSetting)
            {
                // Asks only when the pupil cache is empty; with pupils present the flow goes on to
                // the next check.
                if (GetCacheOfJidoData.Count == 0)
                {
                    //児童設定ページに遷移
                    bool isYes = ShowYesNoMessage("クラスに児童が設定されておりません。\n児童を設定しますか？");
                    _isJidoSetting = isYes;
                    if (isYes)
                    {
                        try
                        {
                            // ナビゲーション遷移フラグ
                            _quatetoCache.IsJidoOrTangenSetting = true;

                            // The navigation flag is true only while ShowSettiPage runs; finally
                            // resets it even if the call throws.
                            rightNavi.ShowSettiPage(SETTEI_PAGE_CD.JIDO, 0);
                        }
                        finally
                        {
                            // ナビゲーション遷移フラグ
                            _quatetoCache.IsJidoOrTangenSetting = false;
                        }
                        return;
                    }
                }

            }

            // 教科書・テスト
            if (isJyunkyo && _isJyunkyoSetting)
            {
                int count = 0;
                try
                {
                    // Counts test settings for the current grade and subject in the first term.
                    // With gakkisei code 2 the term code 4 is matched, otherwise 1. Example: grade
                    // 3, subject 2, gakkisei 2 counts rows with GAKUNEN_CD 3, KYOKA_CD 2 and
                    // GAKKI_CD 4.
                    count = testSettingList.Count(q => q.GAKUNEN_CD == _CurrentSettingValues.GakunenCd
                        && q.KYOKA_CD == _CurrentSettingValues.KyokaCd
                        && q.GAKKI_CD == (_CurrentSettingValues.GakkiseiCd == 2 ? 4 : 1));
                    if (count < 1)
                    {
                        //教科書・テスト設定ページに遷移
                        bool isYes = ShowYesNoMessage("「教科書・テスト設定」が設定されておりません。\n教科書・テストを設定しますか？");
                        _isJyunkyoSetting = isYes;
                        if (isYes)
                        {
                            try
                            {
                                // ナビゲーション遷移フラグ
                                _quatetoCache.IsJidoOrTangenSetting = true;

                                rightNavi.ShowSettiPage(SETTEI_PAGE_CD.JYUNKYO, 0);
                            }
                            finally
                            {
                                // ナビゲーション遷移フラグ
                                _quatetoCache.IsJidoOrTangenSetting = false;
                            }
                            return;
                        }
                    }
                }
                catch (TimeoutException ex)
                {
                    // Only a TimeoutException is caught and logged; the unit check below still
                    // runs.
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                }
            }

            // 単元
            if (isTangen && _isTangenSetting)
            {
                bool outIsDel = false;
                bool isAdd = false;
                // Prompts only when BaseLogic reports the units cannot simply be kept. outIsDel
                // then picks the message, and whether existing data is deleted.
                if (!baseLogic.IsEnableUpdateTangenDataByKyokaAndGakki(tangenList, testSettingList, _CurrentSettingValues, ref outIsDel, ref isAdd))
                {
                    // 削除は無い場合は問い合わせ文が違う
                    if (!outIsDel)
                    {
                        bool isYes = ShowYesNoMessage("「テスト単元」が設定されておりません。\n単元データを読み込みますか？");
                        _isTangenSetting = isYes;
                        if (isYes)
                        {
                            try
                            {
                                // The progress form is shown and refreshed before the blocking
                                // reload so it is drawn on top; finally closes it even when the
                                // reload throws.
                                progress = new FrmProgress();
                                // プログレスの最前面表示のため、明示的にShowとRefreshを行う
                                progress.Show();
                                progress.Refresh();
                                // ProgressControlは画面遷移後他画面が描画されてないと、最前面表示されないので、
                                // ProgressControlを生成してから呼出し終了後他画面を描画する為Closeする

                                InitializeSettingData(false);
                            }
                            finally
                            {
                                if (progress != null)
                                {
                                    try
                                    {
                                        // An error while closing the progress form is logged so it
                                        // does not hide the reload result.
                                        progress.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // The warning says registered unit and score data will be deleted; Yes
                        // runs InitializeSettingData(true).
                        bool isYes = ShowAlertYesNoMessage("テストデータが変更されました。 \n単元データを読み込みますか？\n※登録された単元情報及び得点情報は削除されます。", false);
                        _isTangenSetting = isYes;
                        if (isYes)
                        {
                            try
                            {
                                progress = new FrmProgress();
                                // プログレスの最前面表示のため、明示的にShowとRefreshを行う
                                progress.Show();
                                progress.Refresh();
                                // ProgressControlは画面遷移後他画面が描画されてないと、最前面表示されないので、
                                // ProgressControlを生成してから呼出し終了後他画面を描画する為Closeする

                                InitializeSettingData(true);
                            }
                            finally
                            {
                                if (progress != null)
                                {
                                    try
                                    {
                                        progress.Close();
                                    }
                                    catch (Exception ex1)
                                    {
                                        LoggerWrap.Error(ex1.Message, ex1.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void ShowTangenInformation()
        {
            // Shown once per instance, gated by IsShowTangenInformation.
            string strMsg = "４年生社会の２学期・後期単元データについては\n2016年6月中にバージョンアップで提供いたします\n\nログインページ上部のバージョンアップボタンから\nバージョンアップを実施してください\n※インターネット接続環境が必要です";

            if (IsShowTangenInformation)
            {
                ShowNotifyInformationMessage(strMsg);
                IsShowTangenInformation = false;
            }
        }

        /// <summary>
        /// テスト単元の変更箇所を修常ＤＢに登録する
        /// </summary>
        /// <param name="isInit"></param>
        public void UpdateTangenDataOfShukei(bool isInit)
        {
            // Saves test-unit changes to the database in a transaction, then reloads the class's
            // unit and score caches. Errors in the update are logged as warnings and swallowed;
            // errors in the refresh steps after that are logged and rethrown.
            try
            {
                // 更新したかどうか
                bool isSucceed = false;

                try
                {
                    // テスト単元情報更新確認チェック

                    this.PreSaveData();

                    // If the scope is disposed without being completed the transaction rolls back;
                    // doCommit is called only when UpdateTangenData returns true.
                    using (var conect = new TransactionScope())
                    {
                        // コネクションを開く
                        _dcOfShukei.Connect();
                        // 授業データの更新
                        if (BaseLogic.UpdateTangenData(_dcOfShukei, GetCacheOfTangenData, GetCacheOfTestSettingData, _CurrentSettingValues))
                        {
                            doCommit(conect, false);
                            isSucceed = true;
                        }
                    }

                    // 更新が成功した時点(キャッシュ側のデータを差し替える)
                    if (isSucceed)
                    {
                        // The cache is replaced only after a committed update; it reloads units,
                        // unit questions, scores, question scores and the score summary for the
                        // class.
                        int classCd = _CurrentSettingValues.ClassCd;
                        _quatetoCache.AppRecodeData.TangenData = BaseLogic.GetCaheDataByClassOfTangen(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TangenSyosetumonData = BaseLogic.GetCaheDataByClassOfTangenSyosetumon(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenData = BaseLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenSyosetumonData = BaseLogic.GetCaheDataByClassOfTokutenSyosetumon(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenKanitaiData = BaseLogic.GetCaheDataByClassOfTokutenKanitai(_dcOfShukei, classCd);

                        _tangenData = GetCacheOfTangenData;
                        // Passes the current TANGEN_DAT and TANGEN_SYOSETUMON_DAT lists together
                        // with the logged-in teacher code.
                        _quatetoCache.AppRecodeData.UpdataInChargeData(_dcOfShukei.TANGEN_DAT.FindLlst<TANGEN_DAT>(), _dcOfShukei.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(), _quatetoCache.LoginInfo.TEACHER_CD);
                    }
                }
                catch (Exception ex)
                {
                    // Update errors end here, so the list, title and return control below are
                    // still reloaded.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    // コネクションを閉じる
                    _dcOfShukei.DisConnect();
                }

                // リロードする
                _leftNavi.InitTangenListBox();
                // The title info is rebuilt from _TitleInfoItems so a changed unit name shows in
                // the header.
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                InitialaizeReturnControl();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrows the caught exception object to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// 帳票プレビューを非表示する
        /// </summary>
        public override void finishControllerFilter()
        {         
            GrapeCity.ActiveReports.Viewer.Win.Viewer viewerControl = this.GetPreview();
            if (viewerControl != null)
            {
                // The pages are cleared and the document disposed before the viewer, so the
                // rendered report resources are released. No document is set when no preview was
                // ever built.
                if (viewerControl.Document != null)
                {
                    viewerControl.Document.Pages.Clear();
                    viewerControl.Document.Dispose();
                }
                viewerControl.Document = null;
                viewerControl.Dispose();
                viewerControl = null;
            }
        }


        #region チェック系

        /// <summary>
        /// データのロック状況
        /// </summary>
        protected bool CheckIsDataLockOfGakki(bool dispMsg)
        {
            // Uses the base flag _IsDataLock; the message is shown only when asked, and the lock
            // state is returned either way.
            if (this._IsDataLock)
            {
                if (dispMsg) ShowNotifyErrorMessage("この操作は無効です\n入力データの保護設定でデータの入力が保護されています");
            }
            return this._IsDataLock;
        }

        /// <summary>
        /// データのロック状況
        /// </summary>
        protected bool CheckIsDataLockOfGakki(int gakkiCd, bool dispMsg)
        {
            // Checks the given term against the configured data-lock settings, not the current
            // selection.
            bool isDataLock = BaseLogic.IsDataLockOfGakki(_CurrentSettingValues.DataLock, gakkiCd);
            if (isDataLock)
            {
                if (dispMsg) ShowNotifyErrorMessage("この操作は無効です\n現在選択された学期は入力データの保護設定でデータの入力が保護されています");
            }
            return isDataLock;
        }

        /// <summary>
        /// すべてのデータがロック事象があるかどうか
        /// </summary>
        protected string GetMessageDataLockInGakkiAll(string dispMsg)
        {
            // Appends the protection notice to the caller's message when BaseLogic reports a lock
            // for the configured data-lock setting; otherwise the message comes back unchanged.
            bool isDataLock = BaseLogic.IsDataLockInGakkiAll(_CurrentSettingValues.DataLock);
            if (isDataLock)
            {
                dispMsg += "\n入力データの保護設定で保護されている学期のデータは無効になります。";
            }
            return dispMsg;
        }

        /// <summary>
        /// データのロック状況
        /// </summary>
        protected bool CheckIsKyokaDataLockOfGakki(UltraGrid ugdRightGrid, List<KYOKA_LOCK_DAT> copyKyokaLockData)
        {
            // With no active cell, the grid is treated as locked.
            if (ugdRightGrid.ActiveCell == null)
            {
                return true;
            }

            // The subject code is taken from the part after the first underscore in the column's
            // string form, e.g. "X_3" gives 3; a part that does not parse is treated as locked.
            string dataStr = ugdRightGrid.ActiveCell.Column.ToString();
            String[] values = dataStr.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int result;
            if (!Int32.TryParse(values[1], out result))
            {
                return true;
            }

            // Matches the lock row for this subject and the current class.
            var lockKyokaCheck = copyKyokaLockData.Where(q => q.KYOKA_CD == result && q.CLASS_CD == _CurrentSettingValues.ClassCd).Select(q => q.LOCK);
            if (lockKyokaCheck != null)
            {
                if (lockKyokaCheck.FirstOrDefault())
                {
                    // これを出力して処理を中断する
                    ShowNotifyErrorMessage(string.Concat("データの入力が保護されています", Environment.NewLine, "入力するには教科ロックを解除してください"));
                }

                // Returns the first matching LOCK value; with no matching row FirstOrDefault gives
                // false, so the cell is not locked.
                return lockKyokaCheck.FirstOrDefault();
            }

            return false;

        }

        /// <summary>
        /// 教科ロックの結果を返す
        /// </summary>
        protected bool IsKyokaLockCell(UltraGridCell cell, List<KYOKA_LOCK_DAT> copyKyokaLockData)
        {
            // Unlike CheckIsKyokaDataLockOfGakki, this one defaults to locked (true) when no lock
            // row matches the subject and class, and it shows no message.
            bool isJuugyou = true;

            string dataStr = cell.Column.ToString();
            String[] values = dataStr.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int result;
            if (!Int32.TryParse(values[1], out result))
            {
                return true;
            }

            var lockKyokaCheck = copyKyokaLockData.Where(q => q.KYOKA_CD == result && q.CLASS_CD == _CurrentSettingValues.ClassCd).Select(q => q.LOCK);
            if (lockKyokaCheck.Any())
            {
                isJuugyou = lockKyokaCheck.First();
            }

            return isJuugyou;

        }

        /// <summary>
        /// アクティブな列が、要録の場合のみTRUE
        /// </summary>
        protected virtual bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // Starts as true, so if ActiveRow or ActiveCell is null the exception is logged and
            // the method still reports locked.
            bool isActive = true;
            try
            {
                // 0行目は要録なので、1行目以降のアクティブかつ、要録は保護状態
                isActive = grid.ActiveRow.Index > 0 && grid.ActiveCell.Activation != Activation.AllowEdit;
                if ( isActive && dispMsg )
                {
                    // 要録は変更できません
                    ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return isActive;
        }
        /// <summary>
        /// 全教科保護
        /// </summary>
        /// <returns></returns>
        protected bool IsAllKyokaDataLock(List<KYOKA_LOCK_DAT> copyKyokaLockData)
        {
            // True only if some subject is unlocked; an empty list therefore counts as fully
            // locked and shows the message.
            var lockKyokaCheck = copyKyokaLockData.Any(q => q.LOCK == false);
            if (lockKyokaCheck == false)
            {
                ShowNotifyErrorMessage("すべての教科にロックがかかっています\n入力するには教科ロックを解除してください");
                return true;
            }
            return false;

        }


        #endregion

        #region "ダウンロードサービス起動"

        /// <summary>
        /// ダウンロードサービス起動処理
        /// </summary>
        /// <param name="downloadCd">ダウンロード単元CD</param>
        /// <param name="kyokaCd">教科CD</param>
        protected void StartDownloadService(string downloadCd, int kyokaCd)
        {
            // Resolves a teaching-material page and opens it with the shell. When the local data
            // folder exists the page is a local file, otherwise a server URL; a negative subject
            // code means the index page locally, or downloadCd as the whole URL online.
            String url = null;
            String dirName = "";
            String targetFile = "";

            try
            {
                // 教科ディレクトリの取得
                List<KyokaData> kyokaList = BaseLogic.GetKyokaData();
                // Only a positive subject code selects a subject folder; otherwise dirName stays
                // blank and the local dir is the base folder itself.
                if (kyokaCd > 0)
                {
                    KyokaData kyokaData = kyokaList.FirstOrDefault(q => q.KYOKA_CD == kyokaCd);
                    if(kyokaData != null)
                    {
                        dirName = kyokaData.DOWNLOAD_DIR;
                    }
                }

               
                // Example: downloadCd "A01" gives "A01.html"; a null or empty code leaves
                // targetFile blank.
                if (downloadCd != null && downloadCd.Length > 0)
                {                 
                    targetFile = String.Format("{0}.html", downloadCd);
                }

                // Local mode is chosen only when the local base folder exists.
                if (GetDownloadType() == DOWNLOAD_TYPE.LOACAL)
                {
                    // ローカル
                    if (kyokaCd < 0)
                    {
                        //教科フォルダ(空白)の場合
                        targetFile = "index.html";
                    }

                    String baseDir = Util.GetDownloadBasePathOfLocal();
                    String dir = Path.Combine(baseDir, dirName);

                    if (!Directory.Exists(baseDir))
                    {
                        ShowNotifyErrorMessage("教材ナビ用データフォルダが見つかりませんでした");
                        return;
                    }
                    if (!Directory.Exists(dir))
                    {
                        ShowNotifyErrorMessage("教材ナビ用データが見つかりませんでした");
                        return;
                    }

                    // 単元コード指定
                    url = Path.Combine(dir, targetFile);
                    // 基本ページ
                    String indexPath = Path.Combine(dir, "index.html");

                    // A missing unit page falls back to the folder's index.html; with a blank
                    // targetFile the path is the folder itself, so this fallback is used as well.
                    if (!File.Exists(url))
                    {
                        if (!File.Exists(indexPath))
                        {
                            ShowNotifyErrorMessage("教材ナビ用ファイルが見つかりませんでした");
                            return;
                        }
                        // ディレクトリ指定
                        url = indexPath;
                    }
                }
                else if (kyokaCd < 0)
                {
                    // Online with a negative subject code, downloadCd is opened as given.
                    url = downloadCd;
                }
                else
                {
                    // サーバー
                    String baseUrl = Path.Combine(AppConfig.AppSettings.DownloadServiceURL, dirName);
                    // The server URL is built with Path.Combine from the configured base, the
                    // subject folder and the file name, with the query added to the file name.
                    url = Path.Combine(baseUrl, targetFile + "?count=quateto");
                }

                // Passes the path or URL to the shell, so it opens in the program registered for
                // it.
                Process.Start(url);

            }
            catch (Exception ex)
            {
                // Every failure, including a failed Process.Start, is logged and not shown to the
                // user.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return;
            }

        }

        /// <summary>
        /// ダウンロードサービスのタイプを取得
        /// </summary>
        /// <returns></returns>
        private DOWNLOAD_TYPE GetDownloadType()
        {
            // Local only if the local base folder exists; a missing folder or an exception while
            // checking selects INTERNET.
            try
            {
                string downloadPath = Util.GetDownloadBasePathOfLocal();
                if (Directory.Exists(downloadPath))
                {
                    return DOWNLOAD_TYPE.LOACAL;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return DOWNLOAD_TYPE.INTERNET;
        }
        #endregion




        #endregion
    }
}
