/*
 * Runs a print-settings dialog for an ActiveReports SectionDocument that the caller has already
 * built. On load it fills the printer and paper lists from the system, restores earlier choices
 * from PrintCustomInfo and QuatetoCache, and stores the starting state in a PrintData snapshot.
 * Each control's change handler writes its new value straight back into PrintCustomInfo, so the
 * caller can read the user's choices later. The preview, print and PDF buttons compare the current
 * settings with the snapshot and, when needed, ask a subscriber of ReportPrintRequest or
 * ReportPrintRequestKyujitu to rebuild the document. Output then goes either through the
 * BeginPrint/PrintPage handlers, which scale each report page onto the sheet, or through a new
 * SectionDocument holding the chosen page range, which is printed or exported to PDF.
 */
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using quateto.Common.Misc;
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Common.Utils;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Viewer.Win;
using Infragistics.Win.UltraWinEditors;


namespace quateto.Common.Forms
{
    /// <summary>
    /// 印刷画面
    /// </summary>
    public partial class FrmPrintPage : FrmBase
    {
        /// <summary>
        /// プリンタのセットアップフラグ
        /// </summary>
        private bool _isPrinterSetting = false;
        /// <summary>
        /// Holds the IS_USE flag of each SelectReportPage entry as of the last _SnapShotUsePage
        /// call. It is created only when IsSelectPage is true at load. While it is null,
        /// _SnapShotUsePage does nothing and _IsDiffUsePage returns true.
        /// </summary>
        private bool[] _currentUsePage;

        /// <summary>
        /// Set during load when the document has no pages or a non-positive paper size, or when
        /// filling the printer or paper list throws. Later preview clicks then only show
        /// _errorMessage and return.
        /// </summary>
        private bool _initErrorPrinter; /// 初期化エラーフラグ

        /// <summary>
        /// Backing delegates for the two public events. When several handlers are attached,
        /// invoking a multicast delegate returns the document from the last handler only.
        /// </summary>
        private ReportPrint _reportPrint;
        private ReportPrintKyujitu _reportPrintKyujitu;

        /// <summary>
        /// The document that gets printed or exported. The rebuild paths replace it only when a
        /// delegate returns a non-null document with at least one page; otherwise the previous
        /// document stays.
        /// </summary>
        private SectionDocument _ardoc;    /// 帳票用ドキュメント

        private bool _isCancel;            /// 印刷キャンセルフラグ(Trueなら未印刷)

        /// <summary>
        /// Zero-based index of the next report page to draw. BeginPrint sets it to the start page
        /// minus one, and PrintPage advances it by one per report page drawn. Example: a range of 3
        /// to 5 starts it at 2, and drawing stops once it reaches 5.
        /// </summary>
        private int _arPages;              /// 処理対象のページ
        /// <summary>
        /// Count of printer sheets produced in the current job; reset to 0 in BeginPrint and
        /// incremented once per PrintPage call.
        /// </summary>
        private int _prDocPages;           /// プリンタ出力対象のページ
        /// <summary>
        /// Either 1 or 2. Load sets it to 1 and cmbLayout sets it to the combo index plus one. With
        /// 2, PrintPage halves the longer side of the sheet and places two report pages on each
        /// sheet.
        /// </summary>
        private int _arPagesPerprDocPage;  /// 1プリンタページあたりの帳票ページ数

        /// <summary>
        /// Exclusive upper bound for _arPages, which is the same as the one-based end page.
        /// Example: printing all pages of a 7-page document gives 7, so indices 0 through 6 are
        /// drawn.
        /// </summary>
        private int _maxPrintPage;         /// 印刷の最大ページ数

        /// <summary>
        /// Shown when load has flagged an error, both at the end of load and on a later preview
        /// click.
        /// </summary>
        private string _errorMessage = "プレビューに失敗しました。通常使うプリンタの設定をご確認ください。";
        /// <summary>
        /// Snapshot of the settings as they were at load; IsChangeSettings compares the live
        /// controls against it. In this class it is written only in frmPrintPage_Load.
        /// </summary>
        private PrintData _PrintData = new PrintData();

        /// <summary>
        /// Tells excuteOutputPrinterOrPdf whether to send the page range to the printer or to
        /// PdfExport. Under enum rules PDF follows with the value 2.
        /// </summary>
        public enum OUTPUT_TYPE
        {
            PRINTER = 1,
            PDF
        }

        /// <summary>
        /// 印刷設定のスナップショット
        /// </summary>
        private struct PrintData
        {
            public int SelectPrinterIndex;
            /// <summary>
            /// Taken from the document's printer at load. IsChangeSettings compares its enum name,
            /// as text, against the text of the selected paper-size item.
            /// </summary>
            public PaperKind PaperKind;
            public PageOrientation Orientation;
            /// <summary>
            /// IsReduce, JidoAll, JidoFrom, JidoTo and IsKyujitu mirror the reduce radio, the
            /// uosPrintSetting value (0, 1 or 2 as set in the designer), the two number boxes and
            /// the uceKyujitu box.
            /// </summary>
            public bool IsReduce;
            public int JidoAll;
            public int JidoFrom;
            public int JidoTo;
            public bool IsKyujitu;
        }

        // 印刷デリゲートイベント
        [Browsable(true)]
        public event ReportPrint ReportPrintRequest
        {
            // Subscribers rebuild the document from page settings and range options; this delegate
            // is used when KyujituFlg is false.
            add
            {
                this._reportPrint += value;
            }
            remove
            {
                this._reportPrint -= value;
            }
        }

        /// <summary>
        /// Used instead of ReportPrintRequest when KyujituFlg is true. Its handlers also receive
        /// the uceKyujitu checked state.
        /// </summary>
        public event ReportPrintKyujitu ReportPrintRequestKyujitu
        {
            add
            {
                this._reportPrintKyujitu += value;
            }
            remove
            {
                this._reportPrintKyujitu -= value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPrintPage()
        {
            // Must run first, because the handler attachments below need the controls it creates.
            // The property values that follow repeat their initializers.
            InitializeComponent();
            this.PreviewCloseMode = true;
            this.ListMode = false;
            this.PrintRangeDisp = true;
            this.IsPrintOnly = false;
            this.KyujituFlg = false;
            this.IsSelectPage = false;

            // 出力ページ指定変更用
            this.uceUsePage1.CheckedChanged += uceUsePage_CheckedChanged;
            // All six page boxes share one handler, which takes the page number from the last
            // character of the control name, so these names must end in the digits 1 to 6.
            this.uceUsePage2.CheckedChanged += uceUsePage_CheckedChanged;
            this.uceUsePage3.CheckedChanged += uceUsePage_CheckedChanged;
            this.uceUsePage4.CheckedChanged += uceUsePage_CheckedChanged;
            this.uceUsePage5.CheckedChanged += uceUsePage_CheckedChanged;
            this.uceUsePage6.CheckedChanged += uceUsePage_CheckedChanged;
        }

        /// <summary>
        /// When at least one page box is still checked, copies the sender's state into the matching
        /// SelectReportPage entry. When unchecking would leave none checked, it shows an error and
        /// checks the sender again. That re-check raises this handler a second time, the check now
        /// passes, and IS_USE is stored as true.
        /// </summary>
        private void uceUsePage_CheckedChanged(object sender, EventArgs e)
        {
            UltraCheckEditor uceSender = (UltraCheckEditor)sender;
            if (_CheckSelectReportPage())
            {
                // Takes only the final character, for example "uceUsePage6" gives "6" and index 5.
                // SelectReportPage must have an entry at that index.
                string pageNo = uceSender.Name.Substring(uceSender.Name.Length - 1, 1);
                PrintCustomInfo.SelectReportPage[int.Parse(pageNo) - 1].IS_USE = uceSender.Checked;
            }
            else
            {
                ShowNotifyErrorMessage("ページ指定は1つ以上選択してください");
                uceSender.Checked = true;
            }
        }

        /// <summary>
        /// Scans grbPageSelect and returns true at the first checked uceUsePage box, hidden boxes
        /// included. It returns false when none is checked or when the scan throws.
        /// </summary>
        private bool _CheckSelectReportPage()
        {
            try
            {
                foreach (Control item in this.grbPageSelect.Controls)
                {
                    if (item.Name.StartsWith("uceUsePage"))
                    {
                        UltraCheckEditor uce = (UltraCheckEditor)item;
                        if (uce.Checked)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return false;
        }

        #region プロパティ
        /// <summary>
        /// 帳票ドキュメント
        /// </summary>
        public SectionDocument ARDocument
        {
            // The caller must set this before the form loads, since load reads Pages, Printer and
            // Name from it.
            get { return this._ardoc; }
            set { this._ardoc = value; }
        }

        /// <summary>
        /// 印刷キャンセルされたかどうか
        /// </summary>
        public bool PrintCancel
        {
            get { return this._isCancel; }
            set { this._isCancel = value; }
        }

        /// <summary>
        /// ロード中かどうか
        /// </summary>
        public bool IsLoad
        {
            // True only while frmPrintPage_Load runs, so the combo SelectedIndexChanged handlers
            // skip their work while the lists are being filled.
            get;
            set;
        } = false;

        /// <summary>
        /// 一覧印刷出力
        /// </summary>
        public bool ListMode
        {
            // When true, load shows the page-range group grbNormal in place of grbJidoSelect.
            get;
            set;
        } = false;

        /// <summary>
        /// 休日選択可
        /// </summary>
        public bool KyujituFlg
        {
            // Chooses which rebuild delegate is invoked and whether uceKyujitu is visible.
            get;
            set;
        } = false;

        /// <summary>
        /// プレビュー画面を閉じる
        /// </summary>
        public bool PreviewCloseMode
        {
            // When true, preview closes the form and rebuilds only if IsChangeSettings reports a
            // change. When false, preview always rebuilds and leaves the form open.
            get;
            set;
        } = true;

        /// <summary>
        /// 印刷範囲表示
        /// </summary>
        public bool PrintRangeDisp
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 印刷のみ(プレビューボタン消し)
        /// </summary>
        public bool IsPrintOnly
        {
            // When true, load hides the preview button.
            get;
            set;
        } = false;

        /// <summary>
        /// ページ選択表示
        /// </summary>
        public bool IsSelectPage
        {
            // Shows the six page boxes. While it is true, IsChangeSettings always reports a
            // change.
            get;
            set;
        } = false;


        /// <summary>
        /// 印刷用カスタム情報
        /// </summary>
        public PrintCustomInfo PrintCustomInfo
        {
            // Must be non-null before load. Almost every change handler writes into it, and it
            // carries the user's choices back to the caller.
            get;
            set;
        }

        /// <summary>
        /// 最終印刷状態所持
        /// </summary>
        public AppCache QuatetoCache
        {
            // Supplies the index of the last chosen printer. After a confirmed detail-settings
            // dialog, the new index is written back here.
            get;
            set;
        }

        /// <summary>
        /// FromメインのprintDialogのインスタンス
        /// </summary>
        public PrintDialog MyPrintDialog
        {
            // Output uses this dialog's PrinterSettings for the final document, and
            // syncPrinterSetting copies prDoc's choices into it first.
            get;
            set;
        }

        /// <summary>
        /// デフォルトの用紙種類
        /// </summary>
        public PaperKind DefaultPaperKind
        {
            // Preferred paper for the paper list. A value of PaperKind.Custom disables the
            // preference.
            get;
            set;
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// フォームロード時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void frmPrintPage_Load(object sender, EventArgs e)
        {
            // Validates the document, fills both combos, then restores orientation, range, pupil
            // options, page flags, copies and reduce option from PrintCustomInfo, and records the
            // snapshot. The order matters: each restored control raises its change handler, which
            // writes the same value back into PrintCustomInfo.
            try
            {
                this.IsLoad = true;


                this._initErrorPrinter = false;

                // These checks only set the error flag and do not stop load. With a null document,
                // the page-count check below throws, and the catch rethrows that as
                // ApplicationException.
                if (object.Equals(this._ardoc, null))
                {
                    this._initErrorPrinter = true;
                }
                if (this._ardoc.Pages.Count <= 0)
                {
                    this._initErrorPrinter = true;
                }
                // A zero or negative paper size from the document's printer counts as a load
                // error.
                if (_ardoc.Printer.PaperWidth <= 0 || _ardoc.Printer.PaperHeight <= 0)
                {
                    this._initErrorPrinter = true;
                }

                // プリンタのリストを更新
                this.UpdatePrinterCombo();
                // 用紙サイズのリストを更新
                this.UpdatePaperSizeCombo();

                // 1プリンタページあたりの帳票ページ数は、ページレイアウト用。
                _arPagesPerprDocPage = 1;
                // システムプリンタ情報から現在の出力用紙設定を取得する
                txtPaparSize.Text = Convert.ToString(prDoc.PrinterSettings.DefaultPageSettings.PaperSize.Kind);

                // 出力する帳票のドキュメント名をセット
                prDoc.DocumentName = this._ardoc.Name;

                // 用紙の向きを設定
                if (this.PrintCustomInfo.Orientatio.HasValue)
                {
                    // 2 means landscape, the value btnLandscape_CheckedChanged stores; any other
                    // stored value means portrait.
                    if (2 == this.PrintCustomInfo.Orientatio)
                    {
                        // ランドスケープ
                        this.prDoc.DefaultPageSettings.Landscape = true;
                    }
                    else
                    {
                        this.prDoc.DefaultPageSettings.Landscape = false;
                    }
                }
                else
                {
                    // With no stored orientation, the orientation of the document's first page is
                    // used.
                    if (this._ardoc.Pages[0].Orientation == PageOrientation.Landscape)
                    {
                        this.prDoc.DefaultPageSettings.Landscape = true;
                    }
                    else
                    {
                        this.prDoc.DefaultPageSettings.Landscape = false;
                    }
                }

                // Neither radio is checked in the designer, so checking one here raises its
                // handler, which sets the paper image and stores Orientatio.
                if (this.prDoc.DefaultPageSettings.Landscape)
                {
                    this.btnLandscape.Checked = true;
                }
                else
                {
                    this.btnPortrait.Checked = true;
                }

                // 出力範囲のデフォルトを設定
                txtStartPage.Enabled = false;
                txtEndPage.Enabled = false;
                txtStartPage.Text = "1";
                // The page range defaults to the whole document, for example 1 to 12 for a 12-page
                // report.
                txtEndPage.Text = this._ardoc.Pages.Count.ToString();

                // 印刷範囲を設定
                if (this.PrintCustomInfo.PrintRange.HasValue)
                {
                    // PrintRange 1 means all pages; any other value selects the start-to-end page
                    // range.
                    if (this.PrintCustomInfo.PrintRange.Value != 1)
                    {
                        //ページ指定
                        btnPrintRangeAll.Checked = (this.PrintCustomInfo.PrintRange.Value == 1);
                        // Inside this branch the value is never 1, so the line above always clears
                        // btnPrintRangeAll and this one checks btnPrintRangePage.
                        btnPrintRangePage.Checked = (this.PrintCustomInfo.PrintRange.Value != 1);
                    }
                    else
                    {
                        btnPrintRangeAll.Checked = true;
                    }
                }
                else
                {
                    btnPrintRangeAll.Checked = true;
                }

                // 児童ページレンジのみ
                if (this.PrintCustomInfo.JidoRange.HasValue)
                {
                    // Setting Value raises uosPrintSetting_ValueChanged, which writes the same
                    // value back.
                    this.uosPrintSetting.Value = this.PrintCustomInfo.JidoRange.Value;
                }

                // スナップショット
                this._PrintData.SelectPrinterIndex = this.cmbPrinter.SelectedIndex;
                // The snapshot paper comes from the document's printer, not from the paper combo.
                this._PrintData.PaperKind = this._ardoc.Printer.PaperKind;

                if (this.prDoc.DefaultPageSettings.Landscape)
                {
                    this._PrintData.Orientation = PageOrientation.Landscape;
                }
                else
                {
                    this._PrintData.Orientation = PageOrientation.Portrait;
                }

                // Only one of the two range groups is visible; they sit at almost the same
                // position on the form.
                if (this.ListMode)
                {
                    this.grbJidoSelect.Visible = false;
                    this.grbNormal.Visible = true;
                }
                else
                {
                    this.grbJidoSelect.Visible = true;
                    this.grbNormal.Visible = false;
                }

                //プレビューボタンを消す場合
                if (this.IsPrintOnly)
                {
                    this.ulbtnRePreview.Visible = false;
                }

                // The weekend option is visible only in KyujituFlg mode, but its stored checked
                // state is restored either way.
                this.uceKyujitu.Visible = this.KyujituFlg;

                if (PrintCustomInfo.IsKyujituFlg.HasValue)
                {
                    this.uceKyujitu.Checked = PrintCustomInfo.IsKyujituFlg.Value;
                }

                this.grbPageSelect.Visible = IsSelectPage;

                if (IsSelectPage)
                {
                    // Shows one box per SelectReportPage entry and then snapshots the flags, so
                    // that a later close can detect edits to the boxes.
                    UpdateSelectReportPage();
                    _currentUsePage = new bool[PrintCustomInfo.SelectReportPage.Count];
                    _SnapShotUsePage();
                }

                if (this.PrintCustomInfo.PrintPageCount.HasValue)
                {
                    // NumericUpDown accepts only 1 to 99 here; a stored value outside that range
                    // throws, and load wraps the exception.
                    this.nudPrintCirculation.Value = this.PrintCustomInfo.PrintPageCount.Value;
                }

                if (this.PrintCustomInfo.IsReduce.HasValue)
                {
                    // Checking btnReduces clears btnNotReduces in the same group, and the handlers
                    // of both buttons run.
                    this.btnReduces.Checked = this.PrintCustomInfo.IsReduce.Value;
                }

                this._PrintData.IsReduce = this.btnReduces.Checked;
                // Value is boxed, so the cast succeeds only because the designer gave the items
                // int DataValues.
                this._PrintData.JidoAll = (int)this.uosPrintSetting.Value;

                // Stored number bounds are restored only when the option is 2, the item that uses
                // the two number boxes.
                if ((int)this.uosPrintSetting.Value == 2)
                {
                    if (this.PrintCustomInfo.JidoFrom.HasValue)
                    {
                        this.uneJidoNoFrom.Value = this.PrintCustomInfo.JidoFrom.Value;
                    }
                    if (this.PrintCustomInfo.JidoTo.HasValue)
                    {
                        this.uneJidoNoTo.Value = this.PrintCustomInfo.JidoTo.Value;
                    }
                }
                this._PrintData.JidoFrom = (int)this.uneJidoNoFrom.Value;
                this._PrintData.JidoTo = (int)this.uneJidoNoTo.Value;
                this._PrintData.IsKyujitu = this.uceKyujitu.Checked;

                // フォームロードに失敗していたらメッセージを表示
                if (this._initErrorPrinter)
                {
                    // The form stays open after a load error; only the message is shown.
                    this.ShowNotifyErrorMessage(_errorMessage);
                }

            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // ApplicationException, for example from UpdateSelectReportPage, is logged and
                // passed to the caller; other exceptions are wrapped in one.
                throw ex;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException(
                                        "フォームの読み込み処理時にエラーが発生しました。",
                                        ex);
            }
            finally
            {
                // Cleared even on failure, so that the combo handlers react to later user changes.
                this.IsLoad = false;
            }
        }

        /// <summary>
        /// 縦ラジオボタンのチェックが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnPortrait_CheckedChanged(object sender, EventArgs e)
        {
            // Image 0 is the portrait picture. The handler does not check whether its button
            // became checked or unchecked, so it also runs when the button is cleared.
            this.upctPaper.Image = this.imlPaper.Images[0];
            this.PrintCustomInfo.Orientatio = 1;
        }

        /// <summary>
        /// 横ラジオボタンのチェックが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnLandscape_CheckedChanged(object sender, EventArgs e)
        {
            // Image 1 is the landscape picture; it stores 2, which load reads back as landscape.
            this.upctPaper.Image = this.imlPaper.Images[1];
            this.PrintCustomInfo.Orientatio = 2;
        }
        /// <summary>
        /// 縮小有ラジオボタンのチェックが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnReduces_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck of btnReduces, like btnNotReduces_CheckedChanged
            // below.
            this.PrintCustomInfo.IsReduce = true;
        }

        /// <summary>
        /// 縮小無ラジオボタンのチェックが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnNotReduces_CheckedChanged(object sender, EventArgs e)
        {
            this.PrintCustomInfo.IsReduce = false;
        }

        private void uceKyujitu_CheckedChanged(object sender, EventArgs e)
        {
            // Stored on every toggle, so the next load restores it through IsKyujituFlg.
            PrintCustomInfo.IsKyujituFlg = this.uceKyujitu.Checked;
        }

        /// <summary>
        /// 印刷範囲が変わった時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnPrintRangeAll_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both transitions of btnPrintRangeAll, so switching to page mode stores 2
            // through this handler.
            this.PrintCustomInfo.PrintRange = this.btnPrintRangeAll.Checked ? 1 : 2;
        }

        /// <summary>
        /// 部数変更
        /// </summary>
        private void nudPrintCirculation_ValueChanged(object sender, EventArgs e)
        {
            // The value is always within 1 to 99 because of the control's limits.
            this.PrintCustomInfo.PrintPageCount = (int)this.nudPrintCirculation.Value;
        }

        /// <summary>
        /// 一括印刷範囲変更
        /// </summary>
        private void uosPrintSetting_ValueChanged(object sender, EventArgs e)
        {
            // Stores 0, 1 or 2; load restores this through JidoRange.
            this.PrintCustomInfo.JidoRange = (int)this.uosPrintSetting.Value;
        }

        /// <summary>
        /// 一括印刷範囲変更
        /// </summary>
        private void uneJidoNoFrom_ValueChanged(object sender, EventArgs e)
        {
            // Stored even when the option is not 2, but load restores it only in option 2.
            this.PrintCustomInfo.JidoFrom = (int)this.uneJidoNoFrom.Value;
        }

        /// <summary>
        /// 一括印刷範囲変更
        /// </summary>
        private void uneJidoNoTo_ValueChanged(object sender, EventArgs e)
        {
            this.PrintCustomInfo.JidoTo = (int)this.uneJidoNoTo.Value;
        }

        /// <summary>
        /// 印刷範囲[ページ指定]が選択された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnPrintRangePage_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region ページ指定テキストボックスイベント
        /// <summary>
        /// ページ指定テキストボックスにフォーカスがあたった時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void PageRange_Enter(object sender, EventArgs e)
        {
            // Remembers the text on entry so that a failed validation can put it back.
            try
            {
                TextBox txtObj = (TextBox)sender;
                txtObj.Tag = txtObj.Text;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// ページ指定テキストボックスが検証失敗のイベントが実行された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void PrintPageRange_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                TextBox txtObj = (TextBox)sender;
                String errMsg = string.Empty;
                Boolean IsValidPage = false;
                // Validates only the box that is losing focus, against the document's page count.
                IsValidPage = this.IsValidPageRange(txtObj.Text, ref errMsg);
                // 検証に成功したかどうか
                if (IsValidPage)
                {
                    // 開始ページと終了ページの入力値が逆じゃないかどうか
                    Int32 StartPage = Convert.ToInt32(this.txtStartPage.Text);
                    // Both boxes are converted here, so a non-numeric text in the other box throws
                    // FormatException, which the general catch handles.
                    Int32 EndPage = Convert.ToInt32(this.txtEndPage.Text);
                    if (EndPage < StartPage)
                    {
                        errMsg = "開始ページが終了ページより大きなページ数となっています。";
                        IsValidPage = false;
                    }
                }
                // 検証に失敗した場合の処理
                if (IsValidPage == false)
                {
                    // Cancelling keeps focus in the box; the text returns to the value saved on
                    // entry and is selected for retyping.
                    e.Cancel = true;
                    txtObj.Text = (string)txtObj.Tag;
                    txtObj.SelectAll();
                }
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // ApplicationException messages are shown as a notification; other exceptions go
                // through ShowExceptionMessage.
                this.ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region  ボタンイベント
        /// <summary>
        /// 再プレビューボタンが押された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void ulbtnRePreview_Click(object sender, EventArgs e)
        {
            // Preview path: refreshes the page-flag snapshot, applies the combo choices to prDoc,
            // optionally asks the subscriber for a rebuilt document with the preview flag set to
            // true, and closes the form in PreviewCloseMode.
            try
            {
                // 読込時にエラーが発生していたら
                if (this._initErrorPrinter)
                {
                    // 初期化時にエラー
                    this.ShowNotifyErrorMessage(_errorMessage);
                    return;
                }

                // Taken before any rebuild, so that closing afterwards compares against these
                // flags.
                this._SnapShotUsePage();
                // Disabled while the subscriber rebuilds, so it cannot be clicked again; the
                // finally block re-enables it.
                this.Enabled = false;
                // 印刷の設定を更新
                this.UpdatePrinterDocumentPageSettings();

                if (KyujituFlg)
                {
                    // 印刷デリゲートが使われていれば印刷イベントを発生
                    if (this._reportPrintKyujitu != null)
                    {
                        // In PreviewCloseMode the rebuild is skipped when nothing differs from the
                        // load snapshot; with the mode off, it always rebuilds.
                        if (IsChangeSettings() || !PreviewCloseMode)
                        {
                            SectionDocument sdoc = null;
                            // The second argument is true on this path and false on the print/PDF
                            // path.
                            sdoc = this._reportPrintKyujitu(prDoc.DefaultPageSettings, true, this.btnReduces.Checked,
                                     (int)this.uosPrintSetting.Value,
                                     (int)this.uneJidoNoFrom.Value,
                                     (int)this.uneJidoNoTo.Value,
                                     this.uceKyujitu.Checked);
                            // A null or empty result keeps the current document.
                            if (!object.Equals(sdoc, null) && 0 < sdoc.Pages.Count)
                            {
                                this._ardoc = sdoc;
                            }
                        }
                    }
                }
                else
                {
                    if (this._reportPrint != null)
                    {
                        if (IsChangeSettings() || !PreviewCloseMode)
                        {
                            SectionDocument sdoc = null;
                            sdoc = this._reportPrint(prDoc.DefaultPageSettings, true, this.btnReduces.Checked,
                                     (int)this.uosPrintSetting.Value,
                                     (int)this.uneJidoNoFrom.Value,
                                     (int)this.uneJidoNoTo.Value);
                            if (!object.Equals(sdoc, null) && 0 < sdoc.Pages.Count)
                            {
                                this._ardoc = sdoc;
                            }
                        }
                    }
                }
                if (this.PreviewCloseMode)
                {
                    // Returns control to the caller, which can read ARDocument for the rebuilt
                    // preview.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally
            {
                this.Enabled = true;
            }
        }


        /// <summary>
        /// 印刷ボタンが押された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void ulbtnPrint_Click(object sender, EventArgs e)
        {
            // Printing shares the output routine with PDF and passes no file name.
            excuteOutputPrinterOrPdf(OUTPUT_TYPE.PRINTER);
        }

        /// <summary>
        /// ＰＤＦ出力ボタンが押された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void ulbtnPdf_Click(object sender, EventArgs e)
        {
            // Asks for a target file first; cancelling the dialog produces no output and leaves
            // the form open.
            using (SaveFileDialog svf = new SaveFileDialog())
            {
                //デフォルトのディレクトリ指定
                if (Environment.CurrentDirectory == Application.StartupPath)
                {
                    // Starts in the Desktop folder only while the current directory is still the
                    // application folder; otherwise the dialog's own default applies.
                    svf.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                //[ファイルの種類] ボックスに表示される選択肢を指定する
                svf.Filter = "PDFファイル(*.pdf)|*.pdf";

                // Suggests the caller-supplied name with ".pdf" appended.
                svf.FileName = this.PrintCustomInfo.PdfSaveName + ".pdf";
                //ダイアログを表示する前に、現在のディレクトリを記憶して、ダイアログを閉じる前に、現在のディレクトリを復元
                svf.RestoreDirectory = true;
                //ダイアログを表示
                if (svf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the OK result starts the export, passing the chosen path.
                    excuteOutputPrinterOrPdf(OUTPUT_TYPE.PDF, svf.FileName);
                }
            }
        }

        /// <summary>
        /// 印刷かＰＤＦ出力を行う
        /// </summary>
        /// <param name="type">出力種別</param>
        /// <param name="fileName">typeがPDFの時、PDF出力先が入る</param>
        private void excuteOutputPrinterOrPdf(OUTPUT_TYPE type, string fileName = null)
        {
            // Applies the settings, mirrors them into MyPrintDialog, rebuilds with the preview
            // flag false when the settings changed, then prints or exports the selected range and
            // finally closes and disposes the form, whether output succeeds or fails.
            try
            {
                this._SnapShotUsePage();
                this.Enabled = false;
                // 印刷の設定を更新
                this.UpdatePrinterDocumentPageSettings();
                // Must run before output, because the printing below reads printer, paper,
                // orientation and copies from MyPrintDialog.
                this.syncPrinterSetting();
                if (KyujituFlg)
                {
                    // 印刷デリゲートが使われていれば印刷イベントを発生
                    if (this._reportPrintKyujitu != null)
                    {
                        // Unlike preview, output rebuilds only when IsChangeSettings reports a
                        // change.
                        if (IsChangeSettings())
                        {
                            SectionDocument sdoc = null;
                            sdoc = this._reportPrintKyujitu(prDoc.DefaultPageSettings, false, this.btnReduces.Checked,
                                     (int)this.uosPrintSetting.Value,
                                     (int)this.uneJidoNoFrom.Value,
                                     (int)this.uneJidoNoTo.Value,
                                     this.uceKyujitu.Checked);
                            if (!object.Equals(sdoc, null) && 0 < sdoc.Pages.Count)
                            {
                                this._ardoc = sdoc;
                            }
                        }
                    }
                }
                else
                {
                    if (this._reportPrint != null)
                    {
                        if (IsChangeSettings())
                        {
                            SectionDocument sdoc = null;
                            sdoc = this._reportPrint(prDoc.DefaultPageSettings, false, this.btnReduces.Checked,
                                     (int)this.uosPrintSetting.Value,
                                     (int)this.uneJidoNoFrom.Value,
                                     (int)this.uneJidoNoTo.Value);
                            // On this path a null result aborts output and re-enables the form,
                            // while an empty result keeps the old document. The KyujituFlg path
                            // keeps the old document in both cases.
                            if (!object.Equals(sdoc, null))
                            {
                                if (0 < sdoc.Pages.Count)
                                {
                                    this._ardoc = sdoc;
                                }
                            }
                            else
                            {
                                this.Enabled = true;
                                return;
                            }
                        }
                    }
                }

                // 縮小する場合
                if (this.btnReduces.Checked && type == OUTPUT_TYPE.PRINTER)
                {
                    // 印刷はPrintDocumentを使用する
                    System.Drawing.Printing.PrintDocument pdoc = new PrintDocument();
                    // Reduced printing uses a new PrintDocument wired to the same handlers, so
                    // PrintPage scales every report page to the sheet width.
                    pdoc.PrintPage += prDoc_PrintPage;
                    pdoc.BeginPrint += prDoc_BeginPrint;

                    // 印刷設定をコピー
                    pdoc.PrinterSettings = this.MyPrintDialog.PrinterSettings;
                    // Print raises BeginPrint, which sets the range, and then PrintPage once per
                    // sheet. Printer and copies come from MyPrintDialog.
                    pdoc.Print();
                }
                else
                {
                    // 印刷はPrintDocumentを使用する(ページ指定印刷)
                    // 印刷処理は「ActiveReports6 基本編」の「第６章 ページレイアウトと印刷」を参考にしました。
                    // 処理手順
                    //１.印刷範囲の算出
                    Int32 iPagesEdge = 0;
                    Int32 iPagesEdgeLast = 0;

                    // Receives only the pages in the selected range.
                    SectionDocument doc = new SectionDocument();

                    // BeginPrintイベントを直接記述
                    this.prDoc_BeginPrint(null, new System.Drawing.Printing.PrintEventArgs());

                    // Calling BeginPrint directly computes the range. Example: page mode 2 to 4
                    // gives _arPages 1 and _maxPrintPage 4, so the loop adds indices 1, 2 and 3,
                    // which are pages 2 to 4.
                    iPagesEdge = _arPages;
                    iPagesEdgeLast = _maxPrintPage;
                    for (; iPagesEdge < iPagesEdgeLast; iPagesEdge++)
                    {
                        doc.Pages.Add(_ardoc.Pages[iPagesEdge]);
                    }
                    // The document's printer takes the name, page settings and printer settings
                    // that syncPrinterSetting placed in MyPrintDialog.
                    doc.Printer.PrinterName = MyPrintDialog.PrinterSettings.PrinterName;
                    doc.Printer.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
                    doc.Printer.PrinterSettings = MyPrintDialog.PrinterSettings;

                    if (type == OUTPUT_TYPE.PRINTER)
                    {
                        doc.Print(false, true);
                    }
                    else
                    {
                        // pdf出力は標準では極端に画質が落ちるので出力時に変更している
                        // 例えば、●が文字化けしてたり、ラインが途切れて表示になっていたり等
                        PdfExport pdf = new PdfExport();
                        // Exports at the highest image quality with metafiles converted to PNG at
                        // 600 dpi, written as PDF 1.6.
                        pdf.ImageQuality = ImageQuality.Highest;
                        pdf.ConvertMetaToPng = true;
                        pdf.ImageResolution = 600;
                        pdf.Version = PdfVersion.Pdf16;

                        // 使用中確認
                        if (!IsFileLocked(fileName))
                        {
                            // Exports only when the target file is missing or can be opened
                            // exclusively.
                            pdf.Export(doc, fileName);
                        }
                        else
                        {
                            // 同名のファイルが使用中の場合にエラーメッセージを表示し出力処理を行わない
                            ShowNotifyErrorMessage("PDFファイルとして保存できませんでした\n" + "同名のファイルが既に開かれている可能性があります");
                            // A locked target leaves the form open and enabled, so the user can
                            // try again.
                            this.Enabled = true;
                            return;
                        }
                    }
                }
                try
                {
                    // After output the form closes; the finally block re-enables and disposes it
                    // even if Close throws.
                    this.Close();
                }
                finally
                {
                    this.Enabled = true;
                    Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown, and the form is then closed and disposed as well.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
                Close();
                this.Enabled = true;
                Dispose();
            }
        }

        /// <summary>
        /// 指定したファイルが他で使用中か確認する
        /// </summary>
        /// <param name="path">確認するファイルのパス</param>
        /// <returns>使用中true/未使用false</returns>
        private bool IsFileLocked(string path)
        {
            // Returns false for a path that does not exist. Otherwise it tries an exclusive
            // read/write open, and any exception, such as a sharing violation, denied access or a
            // bad path, counts as locked.
            FileStream stream = null;
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                // FileShare.None fails if another process already holds the file open.
                stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    // The test stream is closed at once; only whether the open succeeded matters.
                    stream.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// 閉じるボタンが押された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void ulbtnClose_Click(object sender, EventArgs e)
        {
            // _IsDiffUsePage returns false only when a page flag differs from the last snapshot,
            // so the preview handler runs here only in that case. The form is closed and disposed
            // in every case.
            if (!_IsDiffUsePage())
            {
                // 再プレビューボタンイベントハンドラ処理
                ulbtnRePreview_Click(sender, e);
            }
            this.Close();
            Dispose();
        }
        #endregion

        #region コンボボックスイベント
        /// <summary>
        /// プリンタリストが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during load, when UpdatePrinterCombo sets the selection itself.
            if (this.IsLoad)
            {
                return;
            }
            try
            {
                // 現在の選択用紙
                PaperKind oldKind = this.prDoc.PrinterSettings.DefaultPageSettings.PaperSize.Kind;

                // システムプリンタ情報から選択されているプリンタをセットする
                this.prDoc.PrinterSettings.PrinterName = (string)this.cmbPrinter.SelectedItem;

                // システムプリンタ情報から選択されているプリンタが持つ用紙サイズを取得
                this.cmbPaperSize.BeginUpdate();
                // Refills the paper list with the new printer's sizes and reselects the paper kind
                // that was current before the switch; if the new printer lacks it, nothing is
                // selected. If several sizes share that kind, the last one wins.
                this.cmbPaperSize.Items.Clear();
                int index = 0;
                foreach (PaperSize papersize in this.prDoc.PrinterSettings.PaperSizes)
                {
                    this.cmbPaperSize.Items.Insert(index, papersize.PaperName);
                    if (papersize.Kind == oldKind)
                    {
                        // This raises cmbPaperSize_SelectedIndexChanged, which stores the kind in
                        // PrintCustomInfo because IsLoad is false here.
                        this.cmbPaperSize.SelectedIndex = index;
                    }
                    index++;
                }
                this.cmbPaperSize.EndUpdate();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // An invalid printer name leaves the paper list as far as it was filled and shows
                // the message.
                this.ShowNotifyErrorMessage("無効なプリンタが設定されました\n" + "もう一度プリンタを選択してください");
            }
        }

        /// <summary>
        /// 用紙サイズリストが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during load, when UpdatePaperSizeCombo chooses the selection.
            if (this.IsLoad)
            {
                return;
            }

            try
            {
                // 選択された用紙サイズをカスタムデータのPaperKindにセット
                PaperSize papersize = this.prDoc.PrinterSettings.PaperSizes[this.cmbPaperSize.SelectedIndex];
                // The combo index matches the PaperSizes index because both combo-fill routines
                // insert sizes in collection order. An index of -1 throws and falls into the
                // catch.
                this.PrintCustomInfo.PaperKind = papersize.Kind;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage("無効な用紙が設定されました\n" + "もう一度用紙を選択してください");
            }
        }

        /// <summary>
        /// プリンタページのレイアウトが変更された時に実行する処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmbLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoad)
            {
                return;
            }

            try
            {
                // 選択されたプリンタページレイアウトのサイズを取得
                // 選択値はコンボボックスのインデックス数+1が指定１プリンタページの帳票スクリーン数
                this._arPagesPerprDocPage = this.cmbLayout.SelectedIndex + 1;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage("無効なプリンタが設定されました\n" + "もう一度プリンタを選択してください");
            }
        }
        #endregion

        #region ドキュメント印刷イベント

        /// <summary>
        /// 印刷前の準備が行われた後（印刷が開始される前）に発生します。後処理とリソースの解放は、EndPrint イベントによって処理可能
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void prDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resets the sheet counter and sets the half-open range [_arPages, _maxPrintPage) that
            // PrintPage and the range copy use.
            try
            {
                // 現在のページを初期化
                this._prDocPages = 0;

                // 最大ページ数を取得
                // 印刷範囲によって最大ページ数を設定
                // ページ指定(開始ページ〜終了ページ)
                if (this.btnPrintRangePage.Checked)
                {
                    // Converts the one-based start text to a zero-based index; for example "3"
                    // becomes 2.
                    this._arPages = Convert.ToInt32(this.txtStartPage.Text) - 1;
                    this._maxPrintPage = Convert.ToInt32(this.txtEndPage.Text);
                }
                // 全ページ(1〜最終ページ)
                else
                {
                    this._arPages = 0;
                    // All-pages mode covers index 0 up to the page count.
                    this._maxPrintPage = this._ardoc.Pages.Count;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // A failure here leaves the range from the previous run.
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// ページを印刷する必要があるときに発生します。このイベントは、印刷するページのページ情報を含む、印刷しようとしているページが含まれるドキュメントの PrintPageEventArgs を提供
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void prDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws up to _arPagesPerprDocPage report pages onto one sheet, scaled to fit the
            // width, and asks for another sheet while report pages remain.
            try
            {
                // ドキュメントの幅と高さ
                float docWidth = e.PageBounds.Width / 100f;
                // PageBounds is in hundredths of an inch, so these values are inches; an A4
                // portrait sheet of 827 x 1169 gives 8.27 x 11.69.
                float dpcHeight = e.PageBounds.Height / 100f;

                // ページレイアウトによって用紙の要素数を割る
                if (this._arPagesPerprDocPage == 2)
                {
                    // In two-up mode the longer side is halved; for example 11.69 x 8.27 landscape
                    // becomes two 5.845 x 8.27 areas side by side.
                    if (docWidth > dpcHeight)
                    {
                        docWidth /= 2;
                    }
                    else
                    {
                        dpcHeight /= 2;
                    }
                }

                // ドキュメントの領域
                RectangleF docRect = new RectangleF(0, 0, docWidth, dpcHeight);

                // 描写していく
                for (int dno = 1; dno <= this._arPagesPerprDocPage; dno++)
                {
                    // 最大出力ページ以上だったら抜ける
                    if (this._maxPrintPage <= this._arPages)
                    {
                        // Stops early on a two-up sheet when the range has run out.
                        break;
                    }

                    // 帳票用のページを取得
                    Page ardPage = this._ardoc.Pages[this._arPages];
                    // アクティブレポートページ幅から倍率を取得
                    float zoomInt = docRect.Width / (ardPage.Width + ardPage.Margins.Left + ardPage.Margins.Right);
                    // Both zoom factors end up equal to the width-based one, so pages keep their
                    // proportions and are fitted by width. Example: a sheet 8.27 wide and a page
                    // of 7.27 plus two 0.5 margins gives exactly 1.0.
                    float zoomInt2 = docRect.Height / (ardPage.Height + ardPage.Margins.Top + ardPage.Margins.Bottom);
                    zoomInt2 = zoomInt;
                    if (1 < zoomInt2)
                    {
                        // The factor is capped at 1, so pages are shrunk to fit but never
                        // enlarged.
                        zoomInt2 = zoomInt = 1;
                    }
                    // 描写を開始
                    ardPage.Draw(e.Graphics, docRect, zoomInt, zoomInt2, true);

                    // 描写位置をずらす
                    if (docRect.Width > docRect.Height)
                    {
                        // A wide area moves down for the next page and a tall one moves right.
                        // Two-up on a portrait sheet therefore stacks the pages, and two-up on a
                        // landscape sheet puts them side by side.
                        docRect.Y += docRect.Height;
                    }
                    else
                    {
                        docRect.X += docRect.Width;
                    }

                    // 出力しましたフラグ更新。
                    this._arPages += 1;
                }

                // ループ終了→用紙イジェクト処理
                // 帳票用ドキュメントの最終がまだの場合
                if (this._arPages < this._maxPrintPage)
                {
                    // 次のページあり
                    e.HasMorePages = true;
                }
                else
                {
                    // HasMorePages false ends the job after this sheet.
                    e.HasMorePages = false;
                }

                // 印刷したプリンタページ数を更新
                this._prDocPages += 1;
            }
            catch (Exception ex)
            {
                // An exception leaves HasMorePages at its default of false, so the job ends after
                // this sheet.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region フォーム内で使用するメソッド

        /// <summary>
        /// ページ指定表示の更新
        /// </summary>
        private void UpdateSelectReportPage()
        {
            // Hides every page box, then shows one box per SelectReportPage entry in order and
            // checks those whose IS_USE is true; it never unchecks a box. Entries beyond the sixth
            // have no box and are skipped.
            try
            {
                foreach (Control item in this.grbPageSelect.Controls)
                {
                    if (item.Name.StartsWith("uceUsePage"))
                    {
                        item.Visible = false;
                    }
                }

                int targetPage = 1;
                foreach (ReportFileData item in PrintCustomInfo.SelectReportPage)
                {
                    Control[] ctrls = this.grbPageSelect.Controls.Find("uceUsePage" + targetPage.ToString(), true);
                    if (ctrls.Length > 0)
                    {
                        ctrls[0].Visible = true;
                        if (item.IS_USE)
                        {
                            UltraCheckEditor uce = (UltraCheckEditor)ctrls[0];
                            // Checking raises uceUsePage_CheckedChanged, which writes true back to
                            // the same entry.
                            uce.Checked = true;
                        }
                    }
                    targetPage += 1;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this._initErrorPrinter = true;
                // Marks the load as failed and throws, and load passes the exception on unchanged.
                throw new ApplicationException("ページ指定の初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// システムプリンターの一覧取得
        /// </summary>
        private void UpdatePrinterCombo()
        {
            // Lists installed printers and then picks the selection: the cached index when it is
            // in range, else prDoc's current printer, else the first entry. After the detail
            // dialog it follows prDoc's printer and caches that index.
            try
            {
                this.cmbPrinter.BeginUpdate();
                this.cmbPrinter.Items.Clear();

                int index = 0;
                bool currentPrinter = false;
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    try
                    {
                        // The printer with exactly this name is left out, so list indices count
                        // only the printers that are shown.
                        if (printer.Equals("Microsoft XPS Document Writer"))
                        {
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }

                    this.cmbPrinter.Items.Insert(index, printer);
                    // Marks the entry matching prDoc's current printer name.
                    if (printer == this.prDoc.PrinterSettings.PrinterName)
                    {
                        this.cmbPrinter.SelectedIndex = index;
                        currentPrinter = true;
                    }
                    index++;
                }

                int selectIndex = currentPrinter ? this.cmbPrinter.SelectedIndex : 0;

                if (!_isPrinterSetting)
                {
                    // 前回選択したプリンタがあれば選択
                    if (index != 0 && QuatetoCache.AppSelectPrinterIndex.HasValue)
                    {
                        // The cache holds a list position, not a name. Example: a cached 3 with
                        // only 2 printers listed keeps the current-printer index.
                        selectIndex = QuatetoCache.AppSelectPrinterIndex.Value < index ? QuatetoCache.AppSelectPrinterIndex.Value : selectIndex;
                    }
                    this.cmbPrinter.SelectedIndex = selectIndex;

                    // prDoc follows the chosen entry, since the printer handler is skipped during
                    // load.
                    this.prDoc.PrinterSettings.PrinterName = (string)this.cmbPrinter.SelectedItem;
                }
                else
                {
                    this.cmbPrinter.SelectedIndex = selectIndex;
                    // Remembers the printer picked in the detail dialog for the next opening of
                    // this form.
                    QuatetoCache.AppSelectPrinterIndex = selectIndex;
                }

                this.cmbPrinter.EndUpdate();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Failure only flags a load error, so the form still opens.
                this._initErrorPrinter = true;
            }
        }
        /// <summary>
        /// システムプリンターの用紙リストを取得
        /// </summary>
        private void UpdatePaperSizeCombo()
        {
            // Fills the paper list from prDoc's printer and picks the selection. Normally the
            // priority is the PaperKind stored in PrintCustomInfo, then DefaultPaperKind, then the
            // printer's current paper. During the detail dialog the stored kind is ignored.
            try
            {
                this.cmbPaperSize.BeginUpdate();
                this.cmbPaperSize.Items.Clear();

                // 現在の用紙
                int index = 0;
                PaperKind oldKind = this.prDoc.PrinterSettings.DefaultPageSettings.PaperSize.Kind;
                int defaultInt = -1;
                int oldInt = -1;
                int cachePaperInt = -1;
                foreach (PaperSize papersize in this.prDoc.PrinterSettings.PaperSizes)
                {
                    this.cmbPaperSize.Items.Insert(index, papersize.PaperName);
                    // When several sizes share a kind, the last match wins for each of these three
                    // indices.
                    if (this.DefaultPaperKind != PaperKind.Custom && papersize.Kind == this.DefaultPaperKind)
                    {
                        defaultInt = index;
                    }
                    if (papersize.Kind == oldKind)
                    {
                        oldInt = index;
                    }
                    if (this.PrintCustomInfo.PaperKind.HasValue && this.PrintCustomInfo.PaperKind == papersize.Kind)
                    {
                        cachePaperInt = index;
                    }

                    index++;
                }

                // DefaultPaperKind overrides the printer's current paper whenever the list
                // contains it.
                oldInt = (defaultInt > -1) ? defaultInt : oldInt;

                if (!this._isPrinterSetting)
                {
                    if (cachePaperInt > -1)
                    {
                        // Example: stored kind A4 is chosen over a DefaultPaperKind of B5 whenever
                        // the printer lists A4.
                        cmbPaperSize.SelectedIndex = cachePaperInt;
                    }
                    else if (oldInt > -1)
                    {
                        cmbPaperSize.SelectedIndex = oldInt;
                    }
                }
                else
                {
                    // With no match this sets -1, which clears the selection.
                    this.cmbPaperSize.SelectedIndex = oldInt;
                }

                this.cmbPaperSize.EndUpdate();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // A failure flags a load error, which the preview path then reports.
                this._initErrorPrinter = true;
            }
        }

        /// <summary>
        /// ページ指定の入力値の検証
        /// </summary>
        /// <param name="inputVal">テキストボックスの値</param>
        /// <param name="errMsg">無効時のエラーメッセージ</param>
        /// <returns>True:Valid、False:Invalid</returns>
        private Boolean IsValidPageRange(string inputVal, ref String errMsg)
        {
            // Rejects, in order, null, empty, non-integer, zero or negative, and values above the
            // page count. Example: for a 5-page document, "0" and "6" fail and "5" passes.
            Boolean isValid = false;

            try
            {
                int pageVal = -1;
                errMsg = string.Empty;

                if (object.Equals(inputVal, null))
                {
                    // Nullの場合
                    errMsg = "入力値がNULLです。";
                }
                else if (inputVal.Length <= 0)
                {
                    // 文字列長が0以下の場合
                    errMsg = "入力値が空です。";
                }
                else if (this.IsConvertToInt(inputVal) == false)
                {
                    // 数値以外の値が入った場合
                    errMsg = "数値以外の値が入力されました。";
                }
                else
                {
                    pageVal = Convert.ToInt32(inputVal);
                    if (pageVal <= 0)
                    {
                        // 数値の場合 - 0以下の値が入った場合
                        errMsg = "0以下の値が入力されました。";
                    }
                    else if (this._ardoc.Pages.Count < pageVal)
                    {
                        // 数値の場合 - 入力ページが最大ページ数を超えている場合
                        errMsg = "最大ページ数以上の値が入力されました。";
                    }
                    else
                    {
                        // チェックOK
                        isValid = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Logs and rethrows, so Validating shows the exception.
                throw;
            }
            return isValid;
        }

        /// <summary>
        /// ページ指定の印刷時の設定リセット
        /// </summary>
        private void ClearPrintPageSetting()
        {
            // Computes the same range as prDoc_BeginPrint, but rethrows failures instead of
            // showing them.
            try
            {
                // 現在のページを初期化
                this._prDocPages = 0;

                // 最大ページ数を取得
                // 印刷範囲によって最大ページ数を設定
                // ページ指定の場合
                if (this.btnPrintRangePage.Checked)
                {
                    this._arPages = Convert.ToInt32(this.txtStartPage.Text) - 1;
                    this._maxPrintPage = Convert.ToInt32(this.txtEndPage.Text);
                }
                else
                {
                    this._arPages = 0;
                    this._maxPrintPage = this._ardoc.Pages.Count;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 印刷の設定を更新
        /// </summary>
        private void UpdatePrinterDocumentPageSettings()
        {
            // Copies the combo and radio choices into prDoc: the paper size whose name matches the
            // selected item (the previous size stays if none matches), the orientation, collation
            // and copies.
            try
            {
                // 選択されたプリンタに対応した用紙一覧取得
                foreach (PaperSize papersize in this.prDoc.PrinterSettings.PaperSizes)
                {
                    // 選択された用紙サイズと同一だった場合
                    if (papersize.PaperName == (string)this.cmbPaperSize.SelectedItem)
                    {
                        // 用紙サイズ更新
                        this.prDoc.DefaultPageSettings.PaperSize = papersize;
                    }
                }

                // プリンタページの情報を更新
                this.prDoc.DefaultPageSettings.Landscape = this.btnLandscape.Checked;   // 横の場合
                // Collated output prints complete sets one after another when there are several
                // copies.
                this.prDoc.PrinterSettings.Collate = true;                              // 印刷順番で出力
                // The value fits a short, since the control limits it to 1 to 99.
                this.prDoc.PrinterSettings.Copies = (short)this.nudPrintCirculation.Value;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// スナップショットのDefaultPageSettingsと等価比較を行い、一致しないかどうか判定する
        /// </summary>
        private bool IsChangeSettings()
        {
            // Starts from "changed" and clears it only when everything matches the load snapshot.
            // The paper enum name must equal the selected item text (for example "A4"),
            // orientation, reduce option, pupil range and weekend flag must match, and page
            // selection must be off. The printer choice is not compared.
            var changed = true;
            try
            {
                // 用紙が一致するか
                if (((PaperKind)this._PrintData.PaperKind).ToString().Equals((string)this.cmbPaperSize.SelectedItem))
                {
                    bool isLandscape = false;
                    if (((PageOrientation)this._PrintData.Orientation).Equals(PageOrientation.Landscape))
                    {
                        isLandscape = true;
                    }

                    // 用紙方向・縮小・印刷範囲が一致し、ページ指定がない場合は変更なし
                    if (this.prDoc.DefaultPageSettings.Landscape.Equals(isLandscape) &&
                        this.btnReduces.Checked == this._PrintData.IsReduce &&
                        this._PrintData.JidoAll == (int)this.uosPrintSetting.Value &&
                        this._PrintData.JidoFrom == (int)this.uneJidoNoFrom.Value &&
                        this._PrintData.JidoTo == (int)this.uneJidoNoTo.Value &&
                        this._PrintData.IsKyujitu == this.uceKyujitu.Checked &&
                        !IsSelectPage)
                    {
                        changed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Rethrows, so the caller's catch handles the failure.
                throw;
            }

            return changed;
        }

        /// <summary>
        /// FromメインのPrintDialogの設定値に以下をセットする
        /// ・プリンタ名
        /// ・用紙サイズ
        /// ・用紙方向
        /// ・印刷部数
        /// </summary>
        private void syncPrinterSetting()
        {
            // With no MyPrintDialog, the values are written into a new dialog local to this call.
            PrintDialog printDialog;
            if (!object.Equals(this.MyPrintDialog, null))
            {
                printDialog = MyPrintDialog;
            }
            else
            {
                printDialog = new PrintDialog();
            }

            // プリンタ名
            if (printDialog.PrinterSettings.PrinterName != prDoc.PrinterSettings.PrinterName)
            {
                printDialog.PrinterSettings.PrinterName = prDoc.PrinterSettings.PrinterName;
            }

            // 用紙サイズ
            printDialog.PrinterSettings.DefaultPageSettings.PaperSize = this.prDoc.DefaultPageSettings.PaperSize;

            // ランドスケープ
            printDialog.PrinterSettings.DefaultPageSettings.Landscape = this.prDoc.DefaultPageSettings.Landscape;

            // 印刷部数
            printDialog.PrinterSettings.Copies = this.prDoc.PrinterSettings.Copies;
        }
        #endregion

        /// <summary>
        /// プリンタの詳細設定ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ulbtnPrintSettei_Click(object sender, EventArgs e)
        {
            // 選択取消が判定できないのは仕様のため

            PrintDialog printDialog;
            // Applies the current choices to prDoc, shows the system print dialog with them, and
            // on OK copies the dialog's printer, paper, orientation and copies back into prDoc and
            // the form's controls.
            if (!object.Equals(this.MyPrintDialog, null))
            {
                printDialog = MyPrintDialog;
            }
            else
            {
                printDialog = new PrintDialog();
            }
            try
            {
                // Runs first so that the dialog opens with the form's current paper, orientation
                // and copies.
                this.UpdatePrinterDocumentPageSettings();

                // プリンタ情報を更新
                if (printDialog.PrinterSettings.PrinterName != prDoc.PrinterSettings.PrinterName)
                {
                    printDialog.PrinterSettings.PrinterName = prDoc.PrinterSettings.PrinterName;
                }

                // 用紙サイズ
                printDialog.PrinterSettings.DefaultPageSettings.PaperSize = this.prDoc.DefaultPageSettings.PaperSize;

                // ランドスケープ
                printDialog.PrinterSettings.DefaultPageSettings.Landscape = this.prDoc.DefaultPageSettings.Landscape;

                // 印刷部数
                printDialog.PrinterSettings.Copies = this.prDoc.PrinterSettings.Copies;

                // さあ、セットアップ画面を出力しよう
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // プリンタセットアップが成功した場合
                    this._isPrinterSetting = true;
                    //ActiveReports側に値を戻す
                    if (printDialog.PrinterSettings.PrinterName != prDoc.PrinterSettings.PrinterName)
                    {
                        prDoc.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    }
                    prDoc.PrinterSettings.DefaultPageSettings.PaperSize = printDialog.PrinterSettings.DefaultPageSettings.PaperSize;

                    // prDoc now uses the dialog's page settings object in place of its own.
                    prDoc.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;

                    // Checking a radio runs its handler, so PrintCustomInfo.Orientatio follows the
                    // dialog.
                    if (prDoc.DefaultPageSettings.Landscape)
                    {
                        this.btnLandscape.Checked = true;
                    }
                    else
                    {
                        this.btnPortrait.Checked = true;
                    }

                    prDoc.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;

                    // プリンターと用紙サイズの取得
                    this.UpdatePrinterCombo();
                    // While _isPrinterSetting is true, both refreshes follow prDoc instead of
                    // cached values, and the printer index is cached.
                    this.UpdatePaperSizeCombo();

                    // 部数の更新
                    this.nudPrintCirculation.Value = printDialog.PrinterSettings.Copies;

                    // Applies the refreshed combos back onto prDoc.
                    this.UpdatePrinterDocumentPageSettings();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the form keeps its previous state.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Reset in every case, so later combo refreshes use cached values again.
                this._isPrinterSetting = false;
            }
        }

        /// <summary>
        /// Copies every IS_USE flag into the snapshot array, which has the size SelectReportPage
        /// had at load.
        /// </summary>
        private void _SnapShotUsePage()
        {
            if (_currentUsePage == null) return;

            var tmpLen = PrintCustomInfo.SelectReportPage.Count;
            for (int i = 0; i < tmpLen; i++)
            {
                _currentUsePage[i] = PrintCustomInfo.SelectReportPage[i].IS_USE;
            }
        }

        private bool _IsDiffUsePage()
        {
            // Returns false at the first flag that differs from the snapshot, and true when all
            // match or no snapshot exists. An exception, such as more entries than the array
            // holds, is logged and the value reached so far is returned.
            if (_currentUsePage == null) { return true; } // 判定できない場合として、差異ありで処理

            var pgLen = PrintCustomInfo.SelectReportPage.Count;
            bool iseq = true;
            try
            {
                for (int i = 0; i < pgLen; i++)
                {
                    if (_currentUsePage[i] != PrintCustomInfo.SelectReportPage[i].IS_USE)
                    {
                        iseq = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return iseq;
        }

        /// <summary>
        /// Reports whether Int32.TryParse accepts the text. Example: "12" passes, while "1.5",
        /// "abc" and "99999999999" (too large for Int32) fail.
        /// </summary>
        public bool IsConvertToInt(string str)
        {
            bool iscInt = true;
            int result = 0;
            try
            {
                //TryParse → Parseを使った変換が成功したか否かを返す
                if (!Int32.TryParse(str, out result))
                {
                    iscInt = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                iscInt = false;
            }
            return iscInt;
        }
    }
}
