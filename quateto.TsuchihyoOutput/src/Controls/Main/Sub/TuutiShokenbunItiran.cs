/*
 * Builds and shows a preview of a per-class list of remark texts, and prints it through a modal
 * dialog. The constructor stores the left and right navigation panels, and the Initialize*
 * overrides configure them. InitializeLoadData reads the item settings and each child's remark
 * content from the class caches. LoadPrintData turns these into a DataTable, and UpdatePreview
 * binds that table to a RptTuutiShokenbunItiran report, runs it and attaches its document to the
 * viewer. Navigation events update _CurrentSettingValues and re-run the preview. The print dialog
 * calls back into ReportPrintRequest, which rebuilds the report with the page settings chosen in
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Extensibility.Printing;
using GrapeCity.ActiveReports.Viewer.Win;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using zaltaZo.Common.Utils;
using quateto.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Reports;
using quateto.TsuchihyoOutput.Forms;

namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// 所見文一覧表(表通知簿)
    /// </summary>
    public class TuutiShokenbunItiran : SubReportBase
    {
        /// <summary>
        /// Right navigation panel from the constructor; InitializeRightNavi sets which buttons it
        /// shows and its default radio choices.
        /// </summary>
        private RightNaviReport _rightNavi;
        /// <summary>
        /// Created when the field is initialized; every settings read and every data build for this
        /// report goes through this one logic instance.
        /// </summary>
        private TuutiShokenbunItiranLogic TuutiShokenbunItiranLogic = new TuutiShokenbunItiranLogic(BLCLSID.TuutiShokenbunItiranLogic);
        /// <summary>
        /// Rebuilt by LoadPrintData on every preview and bound as the report's DataSource.
        /// </summary>
        private DataTable _dtShokenbunItiranData { get; set; }
        /// <summary>
        /// Filled by InitializeLoadData, then changed in place by ToCheckEnableByNaviButton before
        /// each build, and finally handed to the report.
        /// </summary>
        private List<ShokenbunItiranData> _shokenbunItiranItemData;
        /// <summary>
        /// Each child's remark content, built from the class caches; it is rebuilt only on a class
        /// or tangen change, so display toggles reuse it.
        /// </summary>
        private List<ShokenNaiyoDataOfJido> _shokenNaiyoDataOfJido;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コントロールの設定およびディレクトリの設定
        
        /// <summary>
        /// Stores both navigation panels for the later Initialize* calls, creates the shared
        /// PrintDialog that the print dialog reuses, and subscribes the two navigation handlers.
        /// </summary>
        public TuutiShokenbunItiran(LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            // Runs first, so components exists before anything else in the constructor uses the
            // control.
            InitializeComponent();

            //キャッシュの使用モード
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            //帳票画面タイトル取得
            this.TitleName = "所見文一覧表";

            //操作パネルを非表示にする
            pnlSubControl.Visible = false;

            //ヘッダパネルを表示する
            pnlSubHeader.Visible = true;

            //基準となる左ナビのコントロールのインスタンスを格納
            _leftNavi = uctlLeftNavi;
            //右ナビ
            _rightNavi = uctlRightNavi;

            //プリントダイアログのインスタンス化
            _PrintDialog = new PrintDialog();

            //印刷の設定（高速化対応）
            PrintCustomInfo.IsReduce = false;

            //左ナビのイベント
            LeftNaviChanged += OnLeftNaviChanged;

            //右ナビのイベント
            RightNaviChanged += OnRightNaviChanged;
        }

        /// <summary>
        /// Sets the title, captures the current settings, then sets TestOtherCd to 1. Because that
        /// assignment comes after SetCurrentSettingValues, the code always ends with the value 1,
        /// whatever was captured.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                //タイトルの内容追加および表示
                //表示する状態一覧の追加情報  3:学期・年間、学級名、表示順序
                _TitleInfoItems = new int[] { 3 };
                // The same _TitleInfoItems array is reused when OnLeftNaviChanged refreshes the
                // title.
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(this._TitleInfoItems));

                //現在画面の設定値を取得
                SetCurrentSettingValues();

                //試験区分01(定期)
                _CurrentSettingValues.TestOtherCd = 1;
            }
            catch (ArgumentException aex)
            {
                // An ArgumentException shows its own message as a notify-error. Any other
                // exception goes to ShowExceptionMessage. Neither is rethrown, so the control
                // stays open after a failed init.
                LoggerWrap.Error(aex.Message, aex.StackTrace);

                //管理者へ連絡を促すメッセージ
                base.ShowNotifyErrorMessage(aex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// suspendMode is true while the panels are reshaped, so no initial list selection fires.
        /// Only the class and gakki grids stay visible, and the nenkan gakki entry is enabled in
        /// the list.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            ////リストボックスの初回選択を抑止
            _leftNavi.suspendMode = true;
            // The tangen list box is hidden as well as collapsing its grid.
            _leftNavi.HideTangenListBox = true;
            _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.HasNenkanGakkiListBox(true);

            //リストボックスの初回選択を許可
            _leftNavi.suspendMode = false;
            //クラスリストをもう一度リロード(学年から学級のHandedChange相当のイベントをスルーしているため)
            _leftNavi.ResetGakunenOfCurrentClass();
        }
        /// <summary>
        /// Shows only print, settei and the three display toggles; suspendMode stops the radio
        /// buttons set below from raising events.
        /// </summary>
        public override void InitializeRightNavi()
        {
            ////リストボックスの初回選択を抑止
            _rightNavi.suspendMode = true;

            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncImportSyosiki.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputSidoItiran.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispHyotei.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispSwap.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispSwap.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispABC.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispNenkanHyoka.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispKodo.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncDispSyukketu.Visibility = System.Windows.Visibility.Collapsed;

            // These three toggles match the three cases handled in OnRightNaviChanged.
            _rightNavi.fncDispNenkan.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDispTokubetu.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDispSonota.Visibility = System.Windows.Visibility.Visible;

            //年間評価（有り：初期値）
            _rightNavi.rbtnDispNenkan_1.IsChecked = true;
            // Each radio button and its setting value are set together, so the first preview
            // matches the panel. The _1 button stands for YES and the _2 button for NO.
            _CurrentSettingValues.DispNenkan = zaltaZo.Data.Enums.BOOL_YES_NO.YES;

            //特別活動（無し：初期値）
            _rightNavi.rbtnDispTokubetu_2.IsChecked = true;
            _CurrentSettingValues.DispTokubetu = zaltaZo.Data.Enums.BOOL_YES_NO.NO;

            //その他項目（無し：初期値）
            _rightNavi.rbtnDispSonota_2.IsChecked = true;
            _CurrentSettingValues.DispSonotaKomoku = zaltaZo.Data.Enums.BOOL_YES_NO.NO;

            //リストボックスの初回選択を許可
            _rightNavi.suspendMode = false;
        }

        /// <summary>
        /// 各コンポーネント初期化のロードメソッド
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Shows the nenkan toggle only when the left navigation's gakki is NENKAN, overriding
            // InitializeRightNavi. It then loads the item settings and builds each child's remark
            // data from six class caches.
            try
            {
                //年間学期
                _rightNavi.fncDispNenkan.Visibility = _quatetoCache.LeftNaviInfo.GAKKI_CD != (int)GAKKI_TYPE.NENKAN ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

                //タブ＆行タイプの設定内容データ
                _shokenbunItiranItemData = TuutiShokenbunItiranLogic.GetShokenbunSettingXML(_CurrentSettingValues);

                //通知簿各キャッシュ
                TuutiCacheDataOfClass tuutiCacheDataOfClass = new TuutiCacheDataOfClass();

                //カスタム通知簿項目情報
                tuutiCacheDataOfClass.CacheOfCustomTuutiKomokuData = base.GetCacheOfCustomTuutiKomokuData;

                //道徳の通知簿情報情報
                tuutiCacheDataOfClass.CacheOfDoutokuData = base.GetCacheOfDoutokuData;

                //外国語の通知簿情報情報
                tuutiCacheDataOfClass.CacheOfGaikokugoKatudoData = base.GetCacheOfGaikokugoKatudoData;

                //総合の通知簿情報情報
                tuutiCacheDataOfClass.CacheOfSogoGakusyuJikanData = base.GetCacheOfSogoGakusyuJikanData;

                //特別活動の通知簿情報情報
                tuutiCacheDataOfClass.CacheOfTokubetuKatudoData = base.GetCacheOfTokubetuKatudoData;

                //総合所見の通知簿情報情報
                tuutiCacheDataOfClass.CacheOfSogoSyokenData = base.GetCacheOfSogoSyokenData;

                //所見文のセル値用データクラス
                _shokenNaiyoDataOfJido = TuutiShokenbunItiranLogic.GetShokenbunDataOfJido(tuutiCacheDataOfClass, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Logged and shown, not rethrown. Any field not yet assigned keeps its earlier
                // value, which is null on the first load.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 印刷及びプレビュー用のデータソースのロードメソッド
        /// </summary>
        private void LoadPrintData()
        {
            // The item list is adjusted by ref to the current button states before the table is
            // built from the child cache, the remark data, the items and the settings. It relies
            // on InitializeLoadData having run first.
            try
            {
                //印刷直前有効状態チェック
                TuutiShokenbunItiranLogic.ToCheckEnableByNaviButton(ref _shokenbunItiranItemData, _CurrentSettingValues);

                //帳票用データ作成
                _dtShokenbunItiranData = TuutiShokenbunItiranLogic.CreateReportDataOfShokenbunItiran(base.GetCacheOfJidoData, _shokenNaiyoDataOfJido, _shokenbunItiranItemData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is wrapped in an ApplicationException, so PreviewData shows it as a
                // notify-error with a preview-failure prefix.
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// モードに応じた画面上の設定の初期化のメソッド
        /// </summary>
        protected override void InitializePreview(PageSettings PageSettings, bool IsReduce)
        {

        }

        /// <summary>
        /// 印刷データを更新するメソッド
        /// </summary>
        protected override void PreviewData()
        {
            // Passes null page settings and no reduction, so the report keeps its own page setup
            // apart from the fixed margins.
            try
            {
                UpdatePreview(null, false);
            }
            catch (ApplicationException aex)
            {
                // Mostly failures from LoadPrintData or a missing viewer; these are shown with the
                // prefix followed by their own message.
                LoggerWrap.Error(aex.Message, aex.StackTrace);

                //管理者へ連絡を促すメッセージ
                base.ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + aex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and shown through the generic handler.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion

        /// <summary>
        /// Called both for on-screen preview and from the print dialog callback. The steps run in
        /// order: entry check, progress form, data build, report setup, Run, dispose of the old
        /// document, then attach the new one.
        /// </summary>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            // Declared outside the try so the finally block can close it. It stays null on the
            // early return, so finally does nothing then.
            FrmProgress frm = null;
            try
            {
                //自動所見認可がない場合
                if (IsNotEntryJido())
                {
                    //フォームを閉じる
                    return;
                }

                //プログレスフォームのインスタンス化
                frm = new FrmProgress();

                //プレビューコンポーネント
                Viewer pv = null;

                // Refresh repaints the progress form at once, before the blocking data load and
                // report run on the same thread.
                frm.Show();
                frm.Refresh();


                //印刷及びプレビュー用のデータソースのロードメソッド
                LoadPrintData();

                //様式毎の帳票クラスのインスタンス化
                RptTuutiShokenbunItiran rpt = new RptTuutiShokenbunItiran();

                // The item list and the header objects are given to the report before its data
                // source is set.
                rpt.ShokenbunItiranItemData = _shokenbunItiranItemData;
                rpt.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                // The table that LoadPrintData just rebuilt.
                rpt.DataSource = _dtShokenbunItiranData;

                // Page settings come only from the print dialog path. The top and bottom margins
                // below are set afterwards, so they override the dialog's values.
                if (pageSettings != null)
                {
                    this.SetPageSettings(rpt, pageSettings);
                }

                //上マージンを設定する
                rpt.PageSettings.Margins.Top = 0.5f;

                //下マージンを設定する
                rpt.PageSettings.Margins.Bottom = 0.25f;

                // When reduction is on, the base class applies its reduce setup and the report's
                // own flag is set; otherwise only the flag is cleared.
                if (IsReduce)
                {
                    //縮小印刷の設定
                    base.SetIsReduce(rpt);

                    rpt.IsReduce = true;
                }
                else
                {
                    rpt.IsReduce = false;
                }

                // Generates the pages before the document is handed to the viewer.
                rpt.Run();

                //プレビューコントロールの取得
                pv = base.GetPreview();

                // The previous document is disposed and detached before the new one is attached.
                if (pv.Document != null)
                {
                    //2014/11/06：初期化処理の追加
                    pv.Document.Dispose();

                    pv.Document = null;
                }

                // Attaches the new document through SetPreviewDocument, which throws an
                // ApplicationException if there is no viewer.
                if (rpt != null)
                {
                    //プレビュー出力
                    SetPreviewDocument(rpt);

                    //印刷時にセットしていると2ページ印字される
                    pv.ReportViewer.Zoom = -1f;
                }
            }
            catch (ApplicationException aex)
            {
                // Both branches log and rethrow with the original stack. PreviewData catches them;
                // ReportPrintRequest lets them reach the print dialog.
                LoggerWrap.Error(aex.Message, aex.StackTrace);
                throw;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                // Close and Dispose each run in their own try, so a failed Close still allows
                // Dispose. Their errors are only logged and never replace an exception already in
                // flight.
                if (frm != null)
                {
                    try
                    {
                        frm.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// プレビューにレポートを設定
        /// </summary>
        /// <param name="rpt"></param>
        private void SetPreviewDocument(SectionReport rpt)
        {
            // Gets the viewer from the base class and throws an ApplicationException when it is
            // null; otherwise the report's document replaces the viewer's document.
            Viewer pv = null;

            //プレビューコントロールの取得
            pv = base.GetPreview();

            if (Object.Equals(pv, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }

            pv.Document = rpt.Document;
        }
        /// <summary>
        /// Takes the same steps as the single-argument overload.
        /// </summary>
        private void SetPreviewDocument(SectionReport rpt, Printer printer)
        {
            Viewer pv = null;

            //プレビューコントロールの取得
            pv = base.GetPreview();

            if (Object.Equals(pv, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }

            pv.Document = rpt.Document;
        }

        #region イベントの実装
        /// <summary>
        /// 左ナビイベント
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            ////未開発は何もしない
            if (!this.IsUnderDevelopmentFunc)
            {
                //特殊な処理をおこなうため共通メソッドから呼び出し
                SetCurrentSettingValues();

                // The cast assumes every left navigation event carries NaviEventArgs; any other
                // type throws InvalidCastException.
                NaviEventArgs naviEventArgs = (NaviEventArgs)e;
                switch (naviEventArgs.eventCommand)
                {
                    // Only class and tangen changes reload data. Other commands recapture the
                    // settings and re-preview using the data loaded earlier.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:
                        //データロード
                        InitializeLoadData();
                        break;
                }

                //印刷
                PreviewData();

                //表示項目更新
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(this._TitleInfoItems));
            }
        }

        /// <summary>
        /// 右ナビイベント
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            #region チェックと確認

            // For print, a modal dialog gets the shared cache, A4 as the default paper, the print
            // info with a PDF save name, the shown document, the shared PrintDialog and a callback
            // for rebuilding.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                ////自動所見認可がない場合
                if (IsNotEntryJido())
                {
                    //フォームを閉じる
                    return;
                }

                // The document currently shown in the viewer is what the dialog starts from.
                Viewer pv = base.GetPreview();


                using (FrmNonePrintRangePage frm = new FrmNonePrintRangePage())
                {
                    //きせかえしたキャッシュを渡す
                    frm.QuatetoCache = _quatetoCache;

                    ////デフォルト用紙のタイプを設定
                    frm.DefaultPaperKind = PaperKind.A4;

                    // Set on the shared PrintCustomInfo before that object is handed to the
                    // dialog.
                    PrintCustomInfo.PdfSaveName = "所見文一覧";

                    ////ページ印刷位置情報を渡す
                    frm.PrintCustomInfo = PrintCustomInfo;

                    //再印刷データロードイベント
                    frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);

                    frm.ARDocument = pv.Document;
                    frm.MyPrintDialog = _PrintDialog;

                    //子画面表示(モーダル)
                    frm.ShowDialog();
                }
            }
            #endregion

            #region 右ナビイベント処理の分岐
            // An eventValue of 1 maps to YES and any other value to NO; for example, 2 from the
            // second radio button gives NO. Each toggle then re-previews without reloading data.
            switch (((NaviEventArgs)e).eventCommand)
            {
                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN:
                    //年間文字列表示制御
                    _CurrentSettingValues.DispNenkan = ((NaviEventArgs)e).eventValue == 1 ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;

                    //印刷
                    PreviewData();

                    break;

                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_TOKUBETU:
                    //特別活動文字列表示制御
                    _CurrentSettingValues.DispTokubetu = ((NaviEventArgs)e).eventValue == 1 ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;

                    //印刷
                    PreviewData();
                    break;

                case (int)RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SONOTA:

                    //その他所見文章ボックスの表示制御
                    _CurrentSettingValues.DispSonotaKomoku = ((NaviEventArgs)e).eventValue == 1 ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;

                    //印刷
                    PreviewData();
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Rebuilds through UpdatePreview with the dialog's page settings and reduce flag, then
        /// returns the viewer's document, which is the one just attached. Exceptions reach the
        /// caller unchanged.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            UpdatePreview(pageSettings, isReduce);
            return base.GetPreview().Document;
        }

        /// <summary>
        /// 親ページから呼ばれる印刷メソッド(印刷は行わない)
        /// プレビューのみ
        /// </summary>
        /// <param name="sender"></param>
        public override void btnPrint_Click(Object sender)
        {
            // The parent's print button only refreshes the preview; printing goes through the
            // right navigation's print command.
            PreviewData();
        }

        /// <summary>
        /// 後始末メソッド
        /// </summary>
        public override void finishControllerFilter()
        {
            // Releases the viewer obtained from the base class; when there is no viewer, nothing
            // is done.
            Viewer pv = base.GetPreview();
            //プレビューを消す
            if (pv != null)
            {
                // Pages are cleared and the document disposed and detached before the viewer
                // itself is disposed, when a document exists.
                if (pv.Document != null)
                {
                    pv.Document.Pages.Clear();
                    pv.Document.Dispose();
                    pv.Document = null;
                }
                pv.Dispose();
                pv = null;
            }
        }

        /// <summary>
        /// アプリケーションで使用されているすべてのリソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only when disposing is true; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Creates the container that Dispose later releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
