/*
 * Shows a print-options dialog for a report that has already been rendered into an ActiveReports
 * SectionDocument. The user picks printer, paper size, orientation, copies and shrinking, then
 * prints, saves a PDF, or asks the caller to rebuild the preview. On load the printer and paper
 * combo boxes are filled from the PrintDocument prDoc, the caller's PrintCustomInfo and the
 * AppCache, and the starting settings are saved in _PrintData. Every output path first copies the
 * controls into prDoc. When IsChangeSettings reports a difference, it raises ReportPrintRequest so
 * the subscriber can return a regenerated document that replaces _ardoc. Shrunk printing runs
 * through prDoc_BeginPrint and prDoc_PrintPage, which share the page cursor fields. Other output
 * copies pages into a new document built on MyPrintDialog.PrinterSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Export.Pdf.Section;

using zaltaZo.Common.Utils;
using quateto.Common.Misc;
using zaltaZo.Data;
using zaltaZo.Data.Entities;

namespace quateto.Common.Forms {
    /// <summary>
    /// 印刷範囲なし画面ベース
    /// </summary>
    public class FrmNonePrintRangePage : FrmBase {
        /// <summary>
        /// True only while ulbtnPrintSettei_Click applies the detailed printer dialog's result.
        /// UpdatePrinterCombo and UpdatePaperSizeCombo then adopt the dialog's choice instead of
        /// the cached or saved one.
        /// </summary>
        private Boolean _isPrinterSetting;
        /// <summary>
        /// Set by load when the report has no pages or a non-positive paper width or height, or
        /// when filling the printer or paper list throws. While it is set, the preview button only
        /// shows the error message.
        /// </summary>
        private Boolean _initErrorPrinter;
        /// <summary>
        /// The report being output. It is replaced whenever a ReportPrintRequest subscriber returns
        /// a non-null document with at least one page.
        /// </summary>
        private SectionDocument _ardoc;
        /// <summary>
        /// Zero-based index of the next report page to draw or copy. prDoc_BeginPrint resets it and
        /// prDoc_PrintPage advances it.
        /// </summary>
        private Int32 _arPages;
        /// <summary>
        /// Number of physical sheets produced by prDoc_PrintPage during the current job.
        /// </summary>
        private Int32 _prDocPages;
        /// <summary>
        /// Report pages drawn per physical sheet, 1 or 2. Load fixes it at 1, and only cmbLayout
        /// changes it, to SelectedIndex + 1.
        /// </summary>
        private Int32 _arPagesPerprDocPage;
        /// <summary>
        /// Exclusive upper bound of report pages to output. prDoc_BeginPrint sets it to _ardoc's
        /// page count.
        /// </summary>
        private Int32 _maxPrintPage;

        /// <summary>
        /// 印刷オプション設定画面が出力対象とする帳票の処理を行うためのデリゲートイベントです
        /// </summary>
        /// <remarks>
        ///　第二引数活用法
        /// true:主にプレビューから遷移した場合
        ///　    :（フォーム読み込み時とくになにもしない）
        ///     :プリンタ設定から遷移した場合
        /// false
        ///     :フォームを閉じる時に呼び出される思想で
        ///     :プレビュー再構成では処理が通らないことを想定しています
        /// </remarks>
        [Browsable( true )]
        public event ReportPrintRequest ReportPrintRequest;

        /// <summary>
        /// Defines the _errorMessage.
        /// </summary>
        private String _errorMessage = "プレビューに失敗しました。通常使うプリンタの設定をご確認ください。";

        /// <summary>
        /// Defines the _PrintData.
        /// </summary>
        private PrintData _PrintData = new PrintData( );

        /// <summary>
        /// 出力先種別（プリンタ/PDF）
        /// </summary>
        public enum OUTPUT_TYPE {
            /// <summary>プリンタ</summary>
            PRINTER = 1,
            /// <summary>PDF</summary>
            PDF = 2,
        }

        /// <summary>
        /// 画面表示時の印刷設定
        /// </summary>
        private struct PrintData {
            /// <summary>
            /// Index selected in cmbPrinter once load has filled the printer list.
            /// </summary>
            public Int32 SelectPrinterIndex;
            /// <summary>
            /// The report printer's paper kind at load. IsChangeSettings compares its enum name
            /// with the paper combo's text.
            /// </summary>
            public PaperKind PaperKind;
            /// <summary>
            /// Orientation that load derived from PrintCustomInfo or the first report page.
            /// IsChangeSettings compares it with prDoc's current orientation.
            /// </summary>
            public PageOrientation Orientation;
            /// <summary>
            /// Shrink radio state at the end of load. IsChangeSettings compares it with
            /// btnReduces.Checked.
            /// </summary>
            public Boolean IsReduce;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmNonePrintRangePage"/> class.
        /// </summary>
        public FrmNonePrintRangePage() {
            InitializeComponent();
            // 初期状態は現在の呼び出し形式に沿った動作になるように努める
            this.PreviewCloseMode = true;
            this.IsPrintOnly = false;
            this.IsSelectPage = false;
        }

        /// <summary>
        /// 印刷対象のActiveReportsオブジェクトの参照を取得もしくは設定します
        /// </summary>
        public SectionDocument ARDocument {
            get { return _ardoc; }
            set { _ardoc = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsLoad.
        /// </summary>
        public Boolean IsLoad { get; set; }

        /// <summary>
        /// プレビュー画面からの呼び出しか否かを決める
        /// </summary>
        public Boolean PreviewCloseMode { get; set; }

        /// <summary>
        /// プレビューなし印刷
        /// </summary>
        public Boolean IsPrintOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsSelectPage.
        /// </summary>
        public Boolean IsSelectPage { get; set; }

        /// <summary>
        /// Gets or sets the PrintCustomInfo.
        /// </summary>
        public PrintCustomInfo PrintCustomInfo { get; set; }

        /// <summary>
        /// Gets or sets the QuatetoCache.
        /// </summary>
        public AppCache QuatetoCache { get; set; }

        /// <summary>
        /// Gets or sets the MyPrintDialog.
        /// </summary>
        public PrintDialog MyPrintDialog { get; set; }
        /// <summary>
        /// Gets or sets the DefaultPaperKind.
        /// </summary>
        public PaperKind DefaultPaperKind { get; set; }

        #region イベント処理

        /// <summary>
        /// カスタム印刷ページ フォームを開いた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmNonePrintRangePageLoad(object sender, EventArgs e) {
            try {
                // IsLoad makes the combo SelectedIndexChanged handlers return at once while the
                // lists are refilled and selected in code. The finally block clears it even when
                // load fails.
                this.IsLoad = true;
                _initErrorPrinter = false;

                // These checks only raise the flag rather than returning early. The controls are
                // still filled, and the error message is shown once at the end of load.
                if (object.Equals(_ardoc, null)) {
                    _initErrorPrinter = true;
                }

                if (_ardoc.Pages.Count <= 0) {
                    _initErrorPrinter = true;
                }

                // A zero or negative paper width or height on the report's printer means there is
                // no usable page size.
                if (_ardoc.Printer.PaperWidth <= 0f || _ardoc.Printer.PaperHeight <= 0f) {
                    _initErrorPrinter = true;
                }

                // プリンタ情報を設定する
                UpdatePrinterCombo();
                // ペーパーサイズを設定する
                UpdatePaperSizeCombo();

                // ページレイアウトは1 ページ/枚
                this._arPagesPerprDocPage = 1;

                //ペーパーサイズを表示
                this.txtPaparSize.Text = this._ardoc.Printer.PaperKind.ToString();

                // ドキュメント名を設定
                this.prDoc.DocumentName = this._ardoc.Name;

                // 印刷用紙向き定義
                if(PrintCustomInfo.Orientatio.HasValue) {
                    // An orientation saved in PrintCustomInfo wins. Only the Landscape value gives
                    // landscape; any other stored number gives portrait.
                    if(PrintCustomInfo.Orientatio == (int)PageOrientation.Landscape && PrintCustomInfo.Orientatio.HasValue) {
                        this.prDoc.DefaultPageSettings.Landscape = true;
                    } else {
                        this.prDoc.DefaultPageSettings.Landscape = false;
                    }
                } else if(_ardoc.Pages.Count > 0 && _ardoc.Pages[0].Orientation == PageOrientation.Landscape) {
                    // With no saved orientation, the first report page decides. An empty document
                    // falls through to portrait.
                    this.prDoc.DefaultPageSettings.Landscape = true;
                } else {
                    this.prDoc.DefaultPageSettings.Landscape = false;
                }

                // 用紙の向きの選択
                if(prDoc.DefaultPageSettings.Landscape) {
                    // Checking a radio button fires its CheckedChanged handler, which swaps the
                    // preview image and writes the orientation into PrintCustomInfo.
                    this.btnLandscape.Checked = true;
                } else {
                    this.btnPortrait.Checked = true;
                }

                // 固定引継ぎ
                _PrintData.SelectPrinterIndex = this.cmbPrinter.SelectedIndex;
                // Start of the snapshot that IsChangeSettings compares against. The paper kind
                // comes from the report's printer, not from the paper combo's selection.
                _PrintData.PaperKind = _ardoc.Printer.PaperKind;
                // 印刷の強制設定のため
                if(this.prDoc.DefaultPageSettings.Landscape) {
                    // Orientation is taken from prDoc after the priority rules above, so it
                    // matches the radio button just checked.
                    _PrintData.Orientation = PageOrientation.Landscape;
                } else {
                    _PrintData.Orientation = PageOrientation.Portrait;
                }

                // 印刷部数
                if(PrintCustomInfo.PrintPageCount.HasValue) {
                    // Setting Value raises ValueChanged, which writes the count back into
                    // PrintCustomInfo. NumericUpDown throws for values outside the designer's 1–99
                    // range, and the general catch below wraps that exception.
                    this.nudPrintCirculation.Value = PrintCustomInfo.PrintPageCount.Value;
                }

                // 縮小
                if(PrintCustomInfo.IsReduce.HasValue) {
                    // Only an explicit caller value moves the radio buttons. Otherwise the
                    // designer default, with btnNotReduces checked, stays.
                    this.btnReduces.Checked = PrintCustomInfo.IsReduce.Value;
                }
                // Saves the final shrink state for IsChangeSettings.
                _PrintData.IsReduce = this.btnReduces.Checked;

                // The message is shown after the controls are filled, so the form stays usable.
                if(_initErrorPrinter) {
                    ShowNotifyErrorMessage(_errorMessage);
                }

            } catch(ApplicationException ex) {
                // An ApplicationException is logged and thrown again. Any other exception is
                // logged and wrapped in an ApplicationException carrying a load-failure message,
                // so callers see a single exception type.
                LoggerWrap.Error( ex.Message, ex.StackTrace );
                throw ex;
            } catch(Exception ex) {
                LoggerWrap.Error( ex.Message, ex.StackTrace );
                throw new ApplicationException( "フォームの読み込み処理時にエラーが発生しました。", ex );
            } finally {
                this.IsLoad = false;
            }
        }

        #region 用紙先項目イベント

        /// <summary>
        /// ⑤-1.用紙の向き（印刷）＞「縦」クリック時
        /// 縦画像表示
        /// 用紙向き情報セット（縦）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPortrait_CheckedChanged(object sender, EventArgs e) {
            // Image 0 in imlPaper is keyed as the portrait bitmap in InitializeComponent. The
            // orientation is stored as the integer value of PageOrientation.
            this.upctPaper.Image = this.imlPaper.Images[0];
            PrintCustomInfo.Orientatio = (int)PageOrientation.Portrait;
        }

        /// <summary>
        /// ⑤-2.用紙の向き（印刷）＞「横」クリック時
        /// 横画像表示
        /// 用紙向き情報セット（横）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLandscape_CheckedChanged(object sender, EventArgs e) {
            // Image 1 is keyed as the landscape bitmap.
            this.upctPaper.Image = this.imlPaper.Images[1];
            PrintCustomInfo.Orientatio = (int)PageOrientation.Landscape;
        }

        /// <summary>
        /// ⑦-1.縮小設定＞「する」クリック時
        /// 縮小設定情報セット（する）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReduces_CheckedChanged(object sender, EventArgs e) {
            // Load reads PrintCustomInfo.IsReduce to set the radio buttons. The output paths read
            // btnReduces.Checked directly.
            PrintCustomInfo.IsReduce = true;
        }

        /// <summary>
        /// ⑦-2.縮小設定＞「しない」クリック時
        /// 縮小設定情報セット（しない）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotReduces_CheckedChanged(object sender, EventArgs e) {
            PrintCustomInfo.IsReduce = false;
        }

        /// <summary>
        /// ⑧印刷部数変更
        /// 印刷部数情報変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudPrintCirculation_ValueChanged(object sender, EventArgs e) {
            // The decimal value fits in an int because the designer limits it to 1–99.
            // UpdatePrinterDocumentPageSettings reads the control again for the copy count.
            PrintCustomInfo.PrintPageCount = (int)this.nudPrintCirculation.Value;
        }

        /// <summary>
        /// Handles the <see cref="ulbtnRePreview"/> event.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ulbtnRePreview_Click(Object sender, EventArgs e) {
            try {
                //プリンタが使用できるか
                if(_initErrorPrinter) {
                    // When load's checks failed, the method stops before calling the subscriber or
                    // closing the form.
                    ShowNotifyErrorMessage(_errorMessage);
                    return;
                }

                //プレビューの再構成を行う
                this.Enabled = false;
                // The controls are copied into prDoc first, so the page settings passed to the
                // subscriber match the screen.
                UpdatePrinterDocumentPageSettings();
                if(this.ReportPrintRequest != null) {
                    // Regeneration is requested when settings differ from the load snapshot. When
                    // PreviewCloseMode is false, it is requested on every click.
                    if(IsChangeSettings() || (!this.PreviewCloseMode)) {
                        SectionDocument newSdoc = null;
                        // viewerの子画面であることを示すtrue
                        newSdoc = ReportPrintRequest.Invoke(this.prDoc.DefaultPageSettings, true, btnReduces.Checked);
                        // A null or page-less result leaves the current _ardoc in place.
                        if(!object.Equals(newSdoc, null)
                          && 0 < newSdoc.Pages.Count) {
                            this._ardoc = newSdoc;
                        }
                    }
                }
                // In close mode the form closes after the rebuild. Otherwise it stays open,
                // holding the new document.
                if(this.PreviewCloseMode) {
                    Close();
                }
            } catch(Exception ex) {
                // Errors are logged and shown, and the form stays open. The finally block
                // re-enables it.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            } finally {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="ulbtnPrint"/> event.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ulbtnPrint_Click(object sender, EventArgs e) {
            // Printer output needs no file name.
            this.excuteOutputPrinterOrPdf( OUTPUT_TYPE.PRINTER,
                                           null );
        }

        /// <summary>
        /// ファイルに保存のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ulbtnPdf_Click(object sender, EventArgs e) {
            // The using block disposes the save dialog after the output finishes.
            using(SaveFileDialog ofd = new SaveFileDialog()) {
                // If the working directory is still the application folder, the dialog starts on
                // the desktop. Otherwise it keeps its own initial directory.
                if(Environment.CurrentDirectory == Application.StartupPath) {
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                } 
                ofd.Filter = "PDFファイル(*.pdf)|*.pdf";
                // 初期表示ファイル名を設定する
                ofd.FileName = PrintCustomInfo.PdfSaveName + ".pdf";
                // RestoreDirectory puts the process working directory back after the dialog
                // closes, so the check above sees the same directory on the next save.
                ofd.RestoreDirectory = true;

                // Cancelling produces no output and leaves the form open.
                if(ofd.ShowDialog( ) == DialogResult.OK) {
                    this.excuteOutputPrinterOrPdf( OUTPUT_TYPE.PDF,
                                                   ofd.FileName );
                }
            }
        }

        /// <summary>
        /// プリンタ・PDFへ出力
        /// </summary>
        /// <param name="type">出力先プリンタ/PDF</param>
        /// <param name="fileName">出力ファイル名(PDF時)</param>
        private void excuteOutputPrinterOrPdf(OUTPUT_TYPE type, String fileName) {
            try {
                // The form is disabled during output and every exit re-enables it. The settings
                // flow from controls to prDoc, then from prDoc to MyPrintDialog. That order
                // matters because both output branches read MyPrintDialog.PrinterSettings.
                this.Enabled = false;

                // 現在の設定情報を反映する
                this.UpdatePrinterDocumentPageSettings( );
                // 親フォームへ印刷情報を伝える
                syncPrinterSetting( );

                // プレビューの再構成
                if(ReportPrintRequest != null && IsChangeSettings( )) {
                    // Unlike the preview button, this path regenerates only when settings changed.
                    // The second argument, false, marks a print or PDF request.
                    SectionDocument newSdoc = null;
                    // viewerの子画面であることを示すfalseを購読処理へ渡す
                    newSdoc = ReportPrintRequest( this.prDoc.DefaultPageSettings, false, btnReduces.Checked );
                    // A null result aborts output and leaves the form open. A non-null but empty
                    // result keeps the old document and output continues.
                    if(!object.Equals( newSdoc, null )) {
                        if(0 < newSdoc.Pages.Count) {
                            this._ardoc = newSdoc;
                        }
                    } else {
                        this.Enabled = true;
                        return;
                    }
                }

                // Shrinking applies only to printer output. PDF output always takes the page-copy
                // branch.
                if(btnReduces.Checked && type == OUTPUT_TYPE.PRINTER) {
                    //縮小して印刷する
                    PrintDocument reducePrintDoc = new PrintDocument( );
                    reducePrintDoc.PrintPage += new PrintPageEventHandler( prDoc_PrintPage );
                    reducePrintDoc.BeginPrint += new PrintEventHandler( prDoc_BeginPrint );
                    reducePrintDoc.PrinterSettings = MyPrintDialog.PrinterSettings;
                    reducePrintDoc.Print( );
                } else {
                    //カスタム印刷範囲
                    Int32 printStartPageNum = 0;
                    Int32 printEndPageNum = 0;
                    //プリントデキュメントを追加
                    SectionDocument newSdoc = new SectionDocument( );
                    //開始終了ページを初期化
                    this.prDoc_BeginPrint( null, new PrintEventArgs( ) );
                    printStartPageNum = this._arPages;
                    printEndPageNum = this._maxPrintPage;

                    //印刷・ファイルに保存範囲分だけ対象ドキュメントに追加する
                    for(; printStartPageNum < printEndPageNum; printStartPageNum++) {
                        // Adds _ardoc's pages to the new document in their original order.
                        newSdoc.Pages.Add( this._ardoc.Pages[printStartPageNum] );
                    }

                    // SectionDocumentの印刷設定
                    newSdoc.Printer.PrinterName = MyPrintDialog.PrinterSettings.PrinterName;
                    ((PrintDocument)newSdoc.Printer).DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
                    ((PrintDocument)newSdoc.Printer).PrinterSettings = MyPrintDialog.PrinterSettings;

                    // Printer output sends newSdoc through PrintExtension.Print. Otherwise the
                    // document is exported to the chosen PDF file with the quality settings below.
                    if(type == OUTPUT_TYPE.PRINTER) {
                        //印刷を開始
                        PrintExtension.Print( newSdoc,
                                              false,
                                              true );
                    } else {
                        //PDFに出力
                        PdfExport pdf = new PdfExport( );
                        pdf.ImageQuality = ImageQuality.Highest;    // 高品質にする
                        pdf.ConvertMetaToPng = true;                // メタファイルをPNGに変換して出力する
                        pdf.ImageResolution = 600;                  // 600dpi
                        pdf.Version = PdfVersion.Pdf17;             // ドキュメントのバージョン指定
                        // If the target file exists and cannot be opened exclusively, export is
                        // skipped and the user is told. The form stays open so they can choose
                        // another name.
                        if(!this.IsFileLocked(fileName)) {
                            pdf.Export( newSdoc,
                                        fileName );
                        } else {
                            this.ShowNotifyErrorMessage( "PDFファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります" );
                            this.Enabled = true;
                            return;
                        }
                    }
                }

                // After output, the form closes and is disposed. Enabled is reset in the finally
                // block so that happens even if Close throws.
                try {
                    Close( );
                } finally {
                    this.Enabled = true;
                    Dispose( );
                }
            } catch(Exception ex) {
                // Any failure is logged and shown, and then the form is closed and disposed just
                // as after success.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
                Close();
                this.Enabled = true;
                Dispose();
            } 
        }

        /// <summary>
        /// 指定されたパスのファイルがロックされているかを取得する
        /// </summary>
        /// <param name="path">ファイルフルパス</param>
        /// <returns>true: ロックされている false:されていない</returns>
        private Boolean IsFileLocked(String path) {
            FileStream stream = null;
            try {
                // A missing file counts as not locked. An existing file is opened for read/write
                // with FileShare.None, and any exception, such as another open handle or denied
                // access, counts as locked.
                if(!File.Exists( path )) {
                    return false;
                } 
                stream = new FileStream( path,
                                         FileMode.Open,
                                         FileAccess.ReadWrite,
                                         FileShare.None );
            } catch (Exception e){
                LoggerWrap.Warning(e.Message, e.StackTrace);
                return true;
            } finally {
                // The probe stream is closed in the finally block, so the check does not itself
                // hold the file.
                if(stream != null) {
                    stream.Close( );
                }
            }
            return false; 
        }

        /// <summary>
        /// ④Close（X）ボタン
        /// 印刷画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ulbtnClose_Click(object sender, EventArgs e) {
            // Closes and disposes immediately, with no settings sync. The designer also gives this
            // button DialogResult.Cancel.
            this.Close();
            Dispose();
        }

        /// <summary>
        /// ①-2プリンタ＞プリンタコンボボックス選択変更時
        /// 選択用紙向き情報セット（プリンタ名）
        /// プリンタ情報表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e) {
            // 画面初期化中の場合は処理しない
            if(this.IsLoad) { return; }
            try {
                // The current default paper kind is read before switching printers, so the same
                // kind can be reselected in the new printer's list.
                var defaultPaperKind = this.prDoc.PrinterSettings.DefaultPageSettings.PaperSize.Kind;

                // プリンタ設定変更
                this.prDoc.PrinterSettings.PrinterName = (String)cmbPrinter.SelectedItem;

                // ペーパーサイズ更新
                cmbPaperSize.BeginUpdate();
                // Clearing resets SelectedIndex to -1. If the new printer lacks the previous kind,
                // no paper stays selected.
                cmbPaperSize.Items.Clear();
                Int32 addPaperSizeIndex = 0;
                // ペーパーサイズ用コンボボックス設定
                foreach(PaperSize ps in this.prDoc.PrinterSettings.PaperSizes) {
                    // Inserting at a running index appends in PaperSizes order. Combo index i
                    // therefore matches PaperSizes[i], which cmbPaperSize_SelectedIndexChanged
                    // relies on.
                    cmbPaperSize.Items.Insert( addPaperSizeIndex,
                                               ps.PaperName );
                    // If several sizes share the kind, the last match is selected.
                    if(ps.Kind == defaultPaperKind) {
                        cmbPaperSize.SelectedIndex = addPaperSizeIndex;
                    }
                    addPaperSizeIndex++;
                }
                cmbPaperSize.EndUpdate();
            } catch(Exception ex) {
                // Any failure, such as an invalid printer, is logged and the user is asked to pick
                // a printer again.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("無効なプリンタが設定されました\nもう一度プリンタを選択してください");
            }
        }

        /// <summary>
        /// ③-2用紙サイズ＞cmbPaperSize（用紙コンボボックス）値変更時
        /// 選択用紙向き情報セット（用紙サイズ情報）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e) {
            // 画面初期化中の場合は処理しない
            if(this.IsLoad) { return; }

                try {
                    // Relies on combo index i matching PaperSizes[i]. A SelectedIndex of -1 throws
                    // and lands in the catch below.
                    PaperSize ps = this.prDoc.PrinterSettings.PaperSizes[this.cmbPaperSize.SelectedIndex];
                    PrintCustomInfo.PaperKind = ps.Kind;
                } catch(Exception ex) {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("無効な用紙が設定されました\nもう一度用紙を選択してください");
                }
        }

        /// <summary>
        /// Handles the <see cref="cmbLayout"/> event.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbLayout_SelectedIndexChanged(Object sender, EventArgs e) {
            // 画面初期化中の場合は処理しない
            if(this.IsLoad) { return; }

            try {
                // Index 0 gives one report page per sheet and index 1 gives two.
                _arPagesPerprDocPage = cmbLayout.SelectedIndex + 1;
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("無効なプリンタが設定されました\nもう一度プリンタを選択してください");
            }
        }

        /// <summary>
        /// 印刷ページ開始イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prDoc_BeginPrint(object sender, PrintEventArgs e) {
            //印刷位置を初期化
            try {
                // Starts each job from the first report page. Both PrintDocuments call this at job
                // start, and the page-copy branch calls it directly.
                _prDocPages = 0;
                _arPages = 0;
                // Exclusive bound. For a 5-page report, pages 0 to 4 are output.
                _maxPrintPage = _ardoc.Pages.Count;
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            } 
        }

        /// <summary>
        /// 印刷ページのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prDoc_PrintPage(object sender, PrintPageEventArgs e) {
            try {
                // 印刷エリア
                Single width = e.PageBounds.Width / 100f;
                Single height = e.PageBounds.Height / 100f;
                // With two pages per sheet, the longer side is halved. An 8.27 by 11.69 portrait
                // sheet becomes two 8.27 by 5.845 areas.
                if(this._arPagesPerprDocPage == 2) {
                    if(width > height) {
                        width /= 2;
                    } else {
                        height /= 2;
                    }
                }

                RectangleF pagearea = new RectangleF( 0,
                                                      0,
                                                      width,
                                                      height );

                // Draws up to _arPagesPerprDocPage report pages on this sheet and stops early at
                // the end of the document.
                for(Int32 pagecounter = 1; pagecounter <= this._arPagesPerprDocPage; pagecounter++){
                    if(this._maxPrintPage <= this._arPages) {
                        //当該ファイルの印刷ページが対象ドキュメントのページ数を超えたら印刷処理を終える
                        break;
                    }

                    //印刷するページを選択
                    Page p = this._ardoc.Pages[this._arPages];
                    // pagearea/reportPageArea（print/report）
                    Single scaleH = pagearea.Width / (p.Width + p.Margins.Left + p.Margins.Right);
                    Single scaleV = pagearea.Height / (p.Height + p.Margins.Top + p.Margins.Bottom);
                    //アスペクト比を維持したまま拡縮を行う
                    scaleV = scaleH;


                    // Both scales use the width ratio, keeping the aspect ratio. A ratio above 1
                    // is clamped to 1, so pages are shrunk to fit but never enlarged.
                    if(scaleV > 1f) {
                        scaleV = scaleH = 1f;
                    }

                    //ページを印刷エリアに描画する
                    p.Draw( e.Graphics,
                            pagearea,
                            scaleH,
                            scaleV,
                            true );

                    //ページ印刷に必要なエリアを確保する
                    if(pagearea.Width > pagearea.Height) {
                        //下に空間確保
                        pagearea.Y += pagearea.Height;
                    } else {
                        //右に空間確保
                        pagearea.X += pagearea.Width;
                    }
                    // Advances the shared cursor after each page drawn, so the next sheet
                    // continues where this one ended.
                    _arPages++;
                }

                //印刷ページが対象ドキュメントに追加されたページの数より小さい場合は継続して印刷
                if(this._arPages < this._maxPrintPage) {
                    // HasMorePages set to true makes the PrintDocument raise PrintPage again for
                    // another sheet.
                    e.HasMorePages = true;
                } else {
                    e.HasMorePages = false;
                }

                // Counts one more physical sheet for the current job.
                this._prDocPages++;
            } catch(Exception ex) {
                // Errors are logged and shown from inside the print job.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// プリンタを更新します
        /// </summary>
        private void UpdatePrinterCombo() {
            try {
                // BeginUpdate holds back redrawing until EndUpdate after the selection is settled.
                cmbPrinter.BeginUpdate();
                cmbPrinter.Items.Clear();
                Int32 _addPrinterIndex = 0;
                Boolean _isSelecetIndex = false;

                foreach(String printer in PrinterSettings.InstalledPrinters) {
                    try {
                        // The printer whose name equals this literal is left out of the list.
                        // Matching is by exact string.
                        if(printer.Equals( "Microsoft XPS Document Writer" )) {
                            continue;
                        }
                    } catch(Exception ex) {
                        LoggerWrap.Warning( ex.Message, ex.StackTrace );
                    }
                    // Combo indexes follow insertion order after that skip, so cached indexes
                    // refer to this filtered list.
                    cmbPrinter.Items.Insert( _addPrinterIndex,
                                             printer );
                    // Preselects prDoc's current printer, which a new PrintDocument takes from the
                    // system default printer.
                    if(printer == prDoc.PrinterSettings.PrinterName) {
                        cmbPrinter.SelectedIndex = _addPrinterIndex;
                        _isSelecetIndex = true;
                    }
                    _addPrinterIndex++;
                }

                {
                    // Falls back to index 0 when prDoc's printer is not in the list.
                    Int32 selectPrinterIndex = (_isSelecetIndex) ? cmbPrinter.SelectedIndex : 0;
                    //プリンタ設定コマンドではない場合
                    if(!this._isPrinterSetting) {
                        // On a normal open, a cached index wins if it is still in range. For
                        // example, cache 3 with 5 printers selects 3, while cache 7 keeps the
                        // matched index. prDoc then switches to the selected printer.
                        if(0 != _addPrinterIndex && QuatetoCache.AppSelectPrinterIndex.HasValue) {
                            selectPrinterIndex = (QuatetoCache.AppSelectPrinterIndex.Value < _addPrinterIndex) ?
                                QuatetoCache.AppSelectPrinterIndex.Value : selectPrinterIndex;
                        }
                        cmbPrinter.SelectedIndex = selectPrinterIndex;
                        prDoc.PrinterSettings.PrinterName = (String)cmbPrinter.SelectedItem;
                    } else {
                        // After the detailed dialog, the dialog's printer, already in prDoc, is
                        // selected and its index is stored in the cache for later opens.
                        cmbPrinter.SelectedIndex = selectPrinterIndex;
                        QuatetoCache.AppSelectPrinterIndex = selectPrinterIndex;
                    }
                    cmbPrinter.EndUpdate();
                }
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Any failure marks the printer as unusable for load's error check.
                this._initErrorPrinter = true;
            }
        }

        /// <summary>
        /// 用紙サイズを更新します
        /// </summary>
        private void UpdatePaperSizeCombo() {
            try {
                cmbPaperSize.BeginUpdate();
                cmbPaperSize.Items.Clear();
                Int32 addPaperSizeIndex = 0;
                // Paper kind that prDoc's current printer uses by default.
                PaperKind defaultPaperKind = prDoc.PrinterSettings.DefaultPageSettings.PaperSize.Kind;

                // -1 means no match. The three indexes are, in order, the DefaultPaperKind match,
                // the printer-default match and the PrintCustomInfo match.
                Int32 defaultPaperIndex = -1;
                Int32 appPaperIndex = -1;
                Int32 customKindIndex = -1;

                //ペーパーサイズ用コンボボックス設定
                foreach(PaperSize ps in prDoc.PrinterSettings.PaperSizes) {
                    cmbPaperSize.Items.Insert( addPaperSizeIndex,
                                               ps.PaperName );
                    // PaperKind.Custom is the enum's zero value, so an unset DefaultPaperKind
                    // property is ignored here.
                    if(this.DefaultPaperKind != PaperKind.Custom &&
                      ps.Kind == this.DefaultPaperKind) {
                        defaultPaperIndex = addPaperSizeIndex;
                    }

                    if(ps.Kind == defaultPaperKind) {
                        appPaperIndex = addPaperSizeIndex;
                    }

                    // Matches the paper kind saved in PrintCustomInfo, if one is present.
                    if(PrintCustomInfo.PaperKind.HasValue && ps.Kind == PrintCustomInfo.PaperKind) {
                            customKindIndex = addPaperSizeIndex;
                    }

                    addPaperSizeIndex++;
                }

                // 既定の用紙サイズが見つかった場合はそちらを優先する
                appPaperIndex = (defaultPaperIndex > -1) ? defaultPaperIndex : appPaperIndex;

                //プリンタ設定コマンドではない場合
                if(!this._isPrinterSetting) {
                    // On a normal open, the priority is the saved PrintCustomInfo kind, then
                    // DefaultPaperKind, then the printer's default. If none matches, the selection
                    // is left unchanged.
                    if(customKindIndex > -1) {
                        this.cmbPaperSize.SelectedIndex = customKindIndex;
                    } else if(appPaperIndex > -1) {
                        this.cmbPaperSize.SelectedIndex = appPaperIndex;
                    }
                } else {
                    // After the detailed dialog, the saved kind is skipped. DefaultPaperKind, or
                    // else the paper the dialog set as the printer default, is selected; -1 clears
                    // the selection.
                    this.cmbPaperSize.SelectedIndex = appPaperIndex;
                }

                cmbPaperSize.EndUpdate();
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Any failure marks the printer as unusable for load's error check.
                this._initErrorPrinter = true;
            }
        }

        /// <summary>
        /// ドキュメントの印刷設定を更新します
        /// </summary>
        private void UpdatePrinterDocumentPageSettings() {
            try {
                // 使用する用紙サイズを代入
                foreach(PaperSize ps in this.prDoc.PrinterSettings.PaperSizes) {
                    // The paper size is matched by display name. If several share a name the last
                    // one wins, and with no match the previous size stays.
                    if(ps.PaperName == (String)cmbPaperSize.SelectedItem) {
                        this.prDoc.DefaultPageSettings.PaperSize = ps;
                    }
                }
                // 向きを更新しておくのが無難
                this.prDoc.DefaultPageSettings.Landscape = btnLandscape.Checked;
                // Collate is always on. The copy count comes from the control, and the cast to
                // Int16 fits because the control's maximum is 99.
                this.prDoc.PrinterSettings.Collate = true;
                this.prDoc.PrinterSettings.Copies = (Int16)nudPrintCirculation.Value;
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Thrown again, so the calling button handler decides how to report it.
                throw;
            }
        }

        /// <summary>
        /// 印刷の設定変更を行ったか
        /// </summary>
        /// <returns></returns>
        private Boolean IsChangeSettings() {
            // Starts as changed. Only a full match of paper, orientation and shrink, with
            // IsSelectPage false, reports no change.
            var result = true;
            try {
                // Compares the enum name, for example "A4", with the paper display name from the
                // combo. A driver that names the paper differently makes every call report a
                // change.
                if(_PrintData.PaperKind.ToString().Equals(cmbPaperSize.SelectedItem)) {
                        Boolean landScape = false;
                        if(_PrintData.Orientation.Equals(PageOrientation.Landscape)) {
                            landScape = true;
                        }
                        // The printer and copy count are not part of this comparison.
                        if(this.prDoc.DefaultPageSettings.Landscape.Equals(landScape)
                            && this.btnReduces.Checked == _PrintData.IsReduce
                            && !IsSelectPage) {
                            result = false;
                        }
                }
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Thrown again to the button handler that asked.
                throw;
            }

            return result;
        }

        /// <summary>
        /// プリンタの情報を印刷設定画面フォームと同期させます
        /// </summary>
        private void syncPrinterSetting() {
            PrintDialog dlgPrintDlg;
            // Uses the caller's dialog when one was given, and otherwise a new local PrintDialog.
            if(!object.Equals(MyPrintDialog, null)) {
                dlgPrintDlg = MyPrintDialog;
            } else {
                dlgPrintDlg = new PrintDialog();
            }
            // The printer name is assigned only when it differs.
            if(dlgPrintDlg.PrinterSettings.PrinterName != this.prDoc.PrinterSettings.PrinterName) {
                dlgPrintDlg.PrinterSettings.PrinterName = this.prDoc.PrinterSettings.PrinterName;
            }
            // Paper, orientation and copies are copied from prDoc. These are the settings the
            // output branches read back from MyPrintDialog.
            dlgPrintDlg.PrinterSettings.DefaultPageSettings.PaperSize = this.prDoc.DefaultPageSettings.PaperSize;
            dlgPrintDlg.PrinterSettings.DefaultPageSettings.Landscape = this.prDoc.DefaultPageSettings.Landscape;
            dlgPrintDlg.PrinterSettings.Copies = this.prDoc.PrinterSettings.Copies;
        }

        /// <summary>
        /// Handles the <see cref="ulbtnPrintSettei"/> event.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ulbtnPrintSettei_Click(Object sender, EventArgs e) {
            PrintDialog dlgPrintDlg;
            if(!object.Equals(MyPrintDialog, null)) {
                dlgPrintDlg = MyPrintDialog;
            } else {
                dlgPrintDlg = new PrintDialog();
            }
            try {
                //プリンタの情報を印刷画面側へ反映する
                UpdatePrinterDocumentPageSettings();
                // Before the dialog opens, settings flow from the screen to prDoc to the dialog,
                // so it shows the current choices.
                if(dlgPrintDlg.PrinterSettings.PrinterName != this.prDoc.PrinterSettings.PrinterName) {
                    dlgPrintDlg.PrinterSettings.PrinterName = this.prDoc.PrinterSettings.PrinterName;
                }
                dlgPrintDlg.PrinterSettings.DefaultPageSettings.PaperSize = this.prDoc.DefaultPageSettings.PaperSize;
                dlgPrintDlg.PrinterSettings.DefaultPageSettings.Landscape = this.prDoc.DefaultPageSettings.Landscape;
                dlgPrintDlg.PrinterSettings.Copies = this.prDoc.PrinterSettings.Copies;

                // On OK the flow reverses, from the dialog to prDoc to the controls. Cancel
                // changes nothing.
                if(dlgPrintDlg.ShowDialog() == DialogResult.OK) {
                    //画面の情報をプリンタへ反映する
                    this._isPrinterSetting = true;
                    // The flag is set before this, so the list refreshes below adopt the dialog's
                    // printer and paper rather than the cached or saved ones.
                    if(dlgPrintDlg.PrinterSettings.PrinterName != this.prDoc.PrinterSettings.PrinterName) {
                        this.prDoc.PrinterSettings.PrinterName = dlgPrintDlg.PrinterSettings.PrinterName;
                    }
                    this.prDoc.PrinterSettings.DefaultPageSettings.PaperSize = dlgPrintDlg.PrinterSettings.DefaultPageSettings.PaperSize;
                    // prDoc now uses the dialog's page settings object, so orientation follows the
                    // dialog.
                    this.prDoc.DefaultPageSettings = dlgPrintDlg.PrinterSettings.DefaultPageSettings;
                    // 向きの選択
                    if(this.prDoc.DefaultPageSettings.Landscape) {
                        this.btnLandscape.Checked = true;
                    } else {
                        this.btnPortrait.Checked = true;
                    }
                    this.prDoc.PrinterSettings.Copies = dlgPrintDlg.PrinterSettings.Copies;
                    // The lists are refilled after prDoc holds the dialog's printer, so that
                    // printer is preselected and stored in the cache.
                    this.UpdatePrinterCombo();
                    this.UpdatePaperSizeCombo();
                    // The copy count comes from the dialog. Values outside 1–99 make NumericUpDown
                    // throw, and the catch below handles that.
                    this.nudPrintCirculation.Value = dlgPrintDlg.PrinterSettings.Copies;
                    // Writes the refreshed controls back into prDoc.
                    this.UpdatePrinterDocumentPageSettings();
                }
            } catch(Exception ex) {
                // Failures are only logged. No message is shown to the user.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            } finally {
                // Cleared even on failure, so later combo refreshes return to normal-open
                // behaviour.
                _isPrinterSetting = false;
            }
        }


        #endregion
        #endregion


        /// <summary>
        /// リソースを破棄します
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer's component container, which owns imlPaper, before the base
            // form cleans up.
            if(disposing && ( components != null )) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imlPaper;
        /// <summary>
        /// Created hidden and disabled, so _arPagesPerprDocPage stays at 1 unless code changes it.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbLayout;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton btnLandscape;
        private System.Windows.Forms.RadioButton btnPortrait;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPaparSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPaperSize;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds the working printer and page settings that every output path reads. Its BeginPrint
        /// and PrintPage events are wired to this form's handlers.
        /// </summary>
        private System.Drawing.Printing.PrintDocument prDoc;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upctPaper;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudPrintCirculation;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton btnNotReduces;
        private System.Windows.Forms.RadioButton btnReduces;
        private Infragistics.Win.Misc.UltraButton ulbtnPrintSettei;
        public Infragistics.Win.Misc.UltraButton ulbtnClose;
        public Infragistics.Win.Misc.UltraButton ulbtnPrint;
        public Infragistics.Win.Misc.UltraButton ulbtnRePreview;
        public Infragistics.Win.Misc.UltraButton ulbtnPdf;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNonePrintRangePage));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.imlPaper = new System.Windows.Forms.ImageList(this.components);
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.upctPaper = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.btnLandscape = new System.Windows.Forms.RadioButton();
            this.btnPortrait = new System.Windows.Forms.RadioButton();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPaparSize = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPaperSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.prDoc = new System.Drawing.Printing.PrintDocument();
            this.ulbtnPrint = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnClose = new Infragistics.Win.Misc.UltraButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudPrintCirculation = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnNotReduces = new System.Windows.Forms.RadioButton();
            this.btnReduces = new System.Windows.Forms.RadioButton();
            this.ulbtnRePreview = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnPrintSettei = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnPdf = new Infragistics.Win.Misc.UltraButton();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCirculation)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlPaper
            // 
            this.imlPaper.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlPaper.ImageStream")));
            this.imlPaper.TransparentColor = System.Drawing.Color.Transparent;
            this.imlPaper.Images.SetKeyName(0, "PortPaperImage.bmp");
            this.imlPaper.Images.SetKeyName(1, "LandPaperImage.bmp");
            // 
            // cmbLayout
            // 
            this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayout.Enabled = false;
            this.cmbLayout.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.cmbLayout.FormattingEnabled = true;
            this.cmbLayout.Items.AddRange(new object[] {
            "１ページ／枚",
            "２ページ／枚"});
            this.cmbLayout.Location = new System.Drawing.Point(130, 58);
            this.cmbLayout.Name = "cmbLayout";
            this.cmbLayout.Size = new System.Drawing.Size(104, 20);
            this.cmbLayout.TabIndex = 2;
            this.cmbLayout.TabStop = false;
            this.cmbLayout.Visible = false;
            this.cmbLayout.SelectedIndexChanged += new System.EventHandler(this.cmbLayout_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(19, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 12);
            this.label4.TabIndex = 41;
            this.label4.Text = "ページレイアウト";
            this.label4.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.upctPaper);
            this.groupBox1.Controls.Add(this.btnLandscape);
            this.groupBox1.Controls.Add(this.btnPortrait);
            this.groupBox1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(29, 116);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(139, 80);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "用紙方向";
            // 
            // upctPaper
            // 
            this.upctPaper.BackColor = System.Drawing.Color.Transparent;
            this.upctPaper.BorderShadowColor = System.Drawing.Color.Empty;
            this.upctPaper.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsXPCommand;
            this.upctPaper.ImageTransparentColor = System.Drawing.Color.Silver;
            this.upctPaper.Location = new System.Drawing.Point(61, 20);
            this.upctPaper.Name = "upctPaper";
            this.upctPaper.Size = new System.Drawing.Size(47, 46);
            this.upctPaper.TabIndex = 3;
            // 
            // btnLandscape
            // 
            this.btnLandscape.AutoSize = true;
            this.btnLandscape.Location = new System.Drawing.Point(25, 48);
            this.btnLandscape.Name = "btnLandscape";
            this.btnLandscape.Size = new System.Drawing.Size(36, 16);
            this.btnLandscape.TabIndex = 2;
            this.btnLandscape.TabStop = true;
            this.btnLandscape.Text = "横";
            this.btnLandscape.UseVisualStyleBackColor = true;
            this.btnLandscape.CheckedChanged += new System.EventHandler(this.btnLandscape_CheckedChanged);
            // 
            // btnPortrait
            // 
            this.btnPortrait.AutoSize = true;
            this.btnPortrait.Location = new System.Drawing.Point(25, 22);
            this.btnPortrait.Name = "btnPortrait";
            this.btnPortrait.Size = new System.Drawing.Size(36, 16);
            this.btnPortrait.TabIndex = 1;
            this.btnPortrait.TabStop = true;
            this.btnPortrait.Text = "縦";
            this.btnPortrait.UseVisualStyleBackColor = true;
            this.btnPortrait.CheckedChanged += new System.EventHandler(this.btnPortrait_CheckedChanged);
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.cmbPrinter.Location = new System.Drawing.Point(130, 34);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(197, 20);
            this.cmbPrinter.TabIndex = 1;
            this.cmbPrinter.SelectedIndexChanged += new System.EventHandler(this.cmbPrinter_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(36, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 12);
            this.label1.TabIndex = 38;
            this.label1.Text = "プリンタの選択";
            // 
            // txtPaparSize
            // 
            this.txtPaparSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.txtPaparSize.Enabled = false;
            this.txtPaparSize.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.txtPaparSize.Location = new System.Drawing.Point(130, 58);
            this.txtPaparSize.Name = "txtPaparSize";
            this.txtPaparSize.ReadOnly = true;
            this.txtPaparSize.Size = new System.Drawing.Size(197, 19);
            this.txtPaparSize.TabIndex = 37;
            this.txtPaparSize.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(17, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "現在の用紙サイズ";
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSize.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.cmbPaperSize.FormattingEnabled = true;
            this.cmbPaperSize.Location = new System.Drawing.Point(130, 81);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(197, 20);
            this.cmbPaperSize.TabIndex = 3;
            this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(29, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 12);
            this.label2.TabIndex = 34;
            this.label2.Text = "出力用紙サイズ";
            // 
            // prDoc
            // 
            this.prDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.prDoc_BeginPrint);
            this.prDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prDoc_PrintPage);
            // 
            // ulbtnPrint
            // 
            this.ulbtnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPrint.Appearance = appearance1;
            this.ulbtnPrint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPrint.HotTrackAppearance = appearance2;
            this.ulbtnPrint.Location = new System.Drawing.Point(138, 268);
            this.ulbtnPrint.Name = "ulbtnPrint";
            this.ulbtnPrint.Size = new System.Drawing.Size(84, 26);
            this.ulbtnPrint.TabIndex = 50;
            this.ulbtnPrint.Text = "印刷";
            this.ulbtnPrint.Click += new System.EventHandler(this.ulbtnPrint_Click);
            // 
            // ulbtnClose
            // 
            this.ulbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnClose.Appearance = appearance3;
            this.ulbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ulbtnClose.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnClose.HotTrackAppearance = appearance4;
            this.ulbtnClose.Location = new System.Drawing.Point(243, 2);
            this.ulbtnClose.Name = "ulbtnClose";
            this.ulbtnClose.Size = new System.Drawing.Size(84, 26);
            this.ulbtnClose.TabIndex = 51;
            this.ulbtnClose.Text = "閉じる";
            this.ulbtnClose.Click += new System.EventHandler(this.ulbtnClose_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.nudPrintCirculation);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox3.Location = new System.Drawing.Point(173, 160);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(157, 36);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "印刷部数";
            // 
            // nudPrintCirculation
            // 
            this.nudPrintCirculation.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.nudPrintCirculation.Location = new System.Drawing.Point(59, 15);
            this.nudPrintCirculation.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudPrintCirculation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPrintCirculation.Name = "nudPrintCirculation";
            this.nudPrintCirculation.Size = new System.Drawing.Size(39, 19);
            this.nudPrintCirculation.TabIndex = 1;
            this.nudPrintCirculation.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPrintCirculation.ValueChanged += new System.EventHandler(this.nudPrintCirculation_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "部数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnNotReduces);
            this.groupBox4.Controls.Add(this.btnReduces);
            this.groupBox4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox4.Location = new System.Drawing.Point(173, 116);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(157, 39);
            this.groupBox4.TabIndex = 54;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "縮小";
            // 
            // btnNotReduces
            // 
            this.btnNotReduces.AutoSize = true;
            this.btnNotReduces.Checked = true;
            this.btnNotReduces.Location = new System.Drawing.Point(57, 17);
            this.btnNotReduces.Name = "btnNotReduces";
            this.btnNotReduces.Size = new System.Drawing.Size(57, 16);
            this.btnNotReduces.TabIndex = 2;
            this.btnNotReduces.TabStop = true;
            this.btnNotReduces.Text = "しない";
            this.btnNotReduces.UseVisualStyleBackColor = true;
            this.btnNotReduces.CheckedChanged += new System.EventHandler(this.btnNotReduces_CheckedChanged);
            // 
            // btnReduces
            // 
            this.btnReduces.AutoSize = true;
            this.btnReduces.Location = new System.Drawing.Point(6, 17);
            this.btnReduces.Name = "btnReduces";
            this.btnReduces.Size = new System.Drawing.Size(47, 16);
            this.btnReduces.TabIndex = 1;
            this.btnReduces.Text = "する";
            this.btnReduces.UseVisualStyleBackColor = true;
            this.btnReduces.CheckedChanged += new System.EventHandler(this.btnReduces_CheckedChanged);
            // 
            // ulbtnRePreview
            // 
            this.ulbtnRePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnRePreview.Appearance = appearance5;
            this.ulbtnRePreview.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnRePreview.HotTrackAppearance = appearance6;
            this.ulbtnRePreview.Location = new System.Drawing.Point(28, 268);
            this.ulbtnRePreview.Name = "ulbtnRePreview";
            this.ulbtnRePreview.Size = new System.Drawing.Size(84, 26);
            this.ulbtnRePreview.TabIndex = 55;
            this.ulbtnRePreview.Text = "プレビュー";
            this.ulbtnRePreview.Click += new System.EventHandler(this.ulbtnRePreview_Click);
            // 
            // ulbtnPrintSettei
            // 
            this.ulbtnPrintSettei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPrintSettei.Appearance = appearance7;
            this.ulbtnPrintSettei.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPrintSettei.HotTrackAppearance = appearance8;
            this.ulbtnPrintSettei.Location = new System.Drawing.Point(170, 205);
            this.ulbtnPrintSettei.Name = "ulbtnPrintSettei";
            this.ulbtnPrintSettei.Size = new System.Drawing.Size(157, 26);
            this.ulbtnPrintSettei.TabIndex = 62;
            this.ulbtnPrintSettei.Text = "プリンタの詳細設定";
            this.ulbtnPrintSettei.Click += new System.EventHandler(this.ulbtnPrintSettei_Click);
            // 
            // ulbtnPdf
            // 
            this.ulbtnPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPdf.Appearance = appearance9;
            this.ulbtnPdf.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.ulbtnPdf.HotTrackAppearance = appearance10;
            this.ulbtnPdf.Location = new System.Drawing.Point(245, 268);
            this.ulbtnPdf.Name = "ulbtnPdf";
            this.ulbtnPdf.Size = new System.Drawing.Size(84, 26);
            this.ulbtnPdf.TabIndex = 63;
            this.ulbtnPdf.Text = "ＰＤＦ出力";
            this.ulbtnPdf.Click += new System.EventHandler(this.ulbtnPdf_Click);
            // 
            // FrmNonePrintRangePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.ClientSize = new System.Drawing.Size(357, 300);
            this.ControlBox = false;
            this.Controls.Add(this.ulbtnPdf);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ulbtnPrintSettei);
            this.Controls.Add(this.ulbtnRePreview);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.ulbtnPrint);
            this.Controls.Add(this.ulbtnClose);
            this.Controls.Add(this.cmbLayout);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPaparSize);
            this.Controls.Add(this.cmbPaperSize);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmNonePrintRangePage";
            this.Text = "印刷";
            this.Load += new System.EventHandler(this.frmNonePrintRangePageLoad);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cmbPaperSize, 0);
            this.Controls.SetChildIndex(this.txtPaparSize, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cmbPrinter, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.cmbLayout, 0);
            this.Controls.SetChildIndex(this.ulbtnClose, 0);
            this.Controls.SetChildIndex(this.ulbtnPrint, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.ulbtnRePreview, 0);
            this.Controls.SetChildIndex(this.ulbtnPrintSettei, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.ulbtnPdf, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCirculation)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
