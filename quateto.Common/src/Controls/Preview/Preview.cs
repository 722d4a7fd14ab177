/*
 * Hosts a report viewer, cuts its toolbar down to a configured set of buttons, and routes printing
 * through a page-setup form. When that form asks to print, the request is forwarded to whoever
 * handles RePreviewRequest, and that handler supplies the rebuilt document. ShowPrintPage checks
 * that there is something to print and a usable printer before it opens the form. The
 * PrintDocument callback draws one report page per sheet, scaled to fit, and uses arPages as a
 * position in ardoc that is kept between callbacks. After the viewer finishes loading, reflection
 * reaches into its internal view models and overwrites their paper size.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Export.Pdf;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using GrapeCity.Viewer.Common.ViewModel;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;

using quateto.Common.Forms;
using quateto.Common.Misc;

namespace quateto.Common.Controls.Preview
{
    /// <summary>
    /// 帳票プレビューコントロールクラス
    /// </summary>    
    public partial class Preview : CtrlBase
   {
        private const int PREVIEW_PRINTBUTOON_ID = 333;

        /// <summary>
        /// 印刷ボタン
        /// </summary>
        ToolStripButton tsbPrint = new ToolStripButton();

        /// <summary>
        /// 印刷ページ設定フォーム
        /// </summary>
        FrmPrintPage _printPage = new FrmPrintPage();

        /// <summary>
        /// 印刷ドキュメント
        /// </summary>
        private SectionDocument ardoc;
        /// <summary>
        /// 現在ページ数
        /// </summary>
        private int arPages;

        /// <summary>
        /// Index constants for zoom levels, running from 0 for 10% up to 7 for 800% in ascending
        /// order of magnification.
        /// </summary>
        public struct ZOOM_INDEX
        {
            /// <summary>10%</summary>
            public const int PERCENTAGE_10 = 0;
            /// <summary>25%</summary>
            public const int PERCENTAGE_25 = 1;
            /// <summary>50%</summary>
            public const int PERCENTAGE_50 = 2;
            /// <summary>75%</summary>
            public const int PERCENTAGE_75 = 3;
            /// <summary>100%</summary>
            public const int PERCENTAGE_100 = 4;
            /// <summary>200%</summary>
            public const int PERCENTAGE_200 = 5;
            /// <summary>400%</summary>
            public const int PERCENTAGE_400 = 6;
            /// <summary>800%</summary>
            public const int PERCENTAGE_800 = 7;
        }

        /// <summary>
        /// 印刷ページ設定フォーム表示
        /// </summary>
        /// <param name="_docARDocument">印刷ドキュメント</param>
        /// <returns>ダイアログ戻り結果</returns>
        protected DialogResult ShowPrintPage(SectionDocument _docARDocument)
        {
            // Starts as Cancel and changes only to the dialog's own result, because every failure
            // below is rethrown rather than returned.
            DialogResult result = DialogResult.Cancel;
            try
            {
                // A document counts as empty when it has no pages, or when its first page has both
                // a negative height and a negative width.
                if (0 >= _docARDocument.Pages.Count
                        || (0 <= _docARDocument.Pages.Count
                            && _docARDocument.Pages[0].Height < 0
                            && _docARDocument.Pages[0].Width < 0))
                {
                    throw new ApplicationException("印刷対象のデータがありません。");
                }
                // The ApplicationException messages are meant for the user; they are logged below
                // and then passed up to the caller.
                if (0 >= PrinterSettings.InstalledPrinters.Count)
                {
                    throw new ApplicationException("出力対象のプリンタがありません。");
                }
                // When the only installed printer is the XPS Document Writer, it is treated as
                // having no printer. The name comparison is exact and case-sensitive.
                if (1 == PrinterSettings.InstalledPrinters.Count)
                {
                    if (PrinterSettings.InstalledPrinters[0] != null)
                    {
                        if (PrinterSettings.InstalledPrinters[0].Equals("Microsoft XPS Document Writer"))
                        {
                            throw new ApplicationException("出力対象のプリンタがありません。");
                        }
                    }
                }
                // The form must be given the document before it is shown. It opens modally with
                // this control as its owner.
                _printPage.ARDocument = _docARDocument;
                result = _printPage.ShowDialog(this);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, after it
                // has been logged as a warning.
                throw;
            }
            return result;
        }

        /// <summary>
        /// プレビュー表示コントロールを返します。
        /// </summary>
        public GrapeCity.ActiveReports.Viewer.Win.Viewer Viewer
        {
            get { return this.arvPreview; }
        }

        public ComboBox ZoomComboBox
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Wires two handlers: the viewer's load completion triggers the paper-size override, and
        /// the page-setup form's print request is sent on to RePreviewRequest.
        /// </summary>
        public Preview()
        {
            // コンポーネント初期化
            this.InitializeComponent();
            // Must run after InitializeComponent, because it reads the toolbar of the viewer
            // created there.
            this.InitializeCustomComponent();

            this.arvPreview.LoadCompleted += new LoadCompletedEventHandler(arvPreview_LoadCompleted);
            _printPage.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
        }

        /// <summary>
        /// コンポーネント作成
        /// </summary>
        private void InitializeCustomComponent()
        {

            #region コントロール
            // viewer.ToolbarのToolStriphを取得
            ToolStrip ts = this.Viewer.Toolbar.ToolStrip;
            #region ボタン作成
            // Removes the item at a fixed position before the visibility pass, so this depends on
            // the viewer's default toolbar layout. If there are fewer than 31 items, it throws.
            ts.Items.RemoveAt(30);
            #region 各ボタン表示
            // Each remaining item is shown only if its name is listed in USE_VIEWER_TOOLS_TEMES.
            foreach (ToolStripItem tsi in ts.Items)
            {
                //使用ツールのみ表示
                tsi.Visible = Constants.USE_VIEWER_TOOLS_TEMES.Contains(tsi.Name) ? true : false;

                //印刷
                if (tsi.Name == "tsbPrint" || tsi.Name == "tsSep5" || tsi.Name == "tsSep8")
                {
                    // The built-in print button and these two separators stay hidden even if they
                    // are listed, so printing has to go through this control's own path.
                    tsi.Visible = false;
                }
            }
            #endregion
            #endregion
            #endregion

        }

        #region 拡張イベント
        /// <summary>
        /// 再表示時発生するイベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event RePreview RePreviewRequest;
        #endregion

        #region イベントFunction

        private void arvPreview_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 印刷ボタンイベント（オリジナル）
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // Prints the viewer's current document using the report library's own print routine.
            this.Viewer.Document.Print(true, true, true);
        }


        #endregion

        /// <summary>
        /// 印刷実行
        /// </summary>
        /// <param name="sender">event source sender</param>
        /// <param name="e">print params</param>
        private void prDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            //指定したマージンを考慮して用紙サイズを調整（inchからMVUへ）
            Rectangle rc = e.PageBounds;
            // PageBounds is measured in hundredths of an inch, so dividing by 100 gives inches.
            // For example, a Letter sheet of 850×1100 becomes 8.5×11.
            float newPageWidth = rc.Width / 100f;
            float newPageHeight = e.PageBounds.Height / 100f;

            newPageWidth = newPageWidth / 1f;
            newPageHeight = newPageHeight / 1f;

            RectangleF rcPrint = new RectangleF(0, 0,
                newPageWidth, newPageHeight);

            //１ページに複数のページを表示する時に、ページの差分を加算
            int rowPageCount = 1;
            int rowCount = 1;
            float sabunX = rcPrint.X;


            // maxCount is computed once as 1×1, so each callback draws at most one report page.
            for (int i = 1, maxCount = rowPageCount * rowCount; i <= maxCount; i++)
            {
                //印刷対象のページ数を超えた場合は処理終了
                if (arPages >= ardoc.Pages.Count)
                    break;

                // arPages is the index of the next page to print. It keeps its value between
                // PrintPage callbacks.
                var ardocPage = ardoc.Pages[arPages];
                //Arを印刷サイズに合わせて調整するため、拡大比を求める
                float rate_Xw = rcPrint.Width / ardocPage.Width;
                float rate_Yw = rcPrint.Height / ardocPage.Height;

                // Both axes use the smaller ratio, so the page fits without distortion. For
                // example, an 11×8.5 page on an 8.5×11 sheet gives 0.773 and 1.294, and 0.773 is
                // used for both.
                if (rate_Xw > rate_Yw)
                {
                    rate_Xw = rate_Yw;
                }
                else
                {
                    rate_Yw = rate_Xw;
                }

                ardocPage.Draw(e.Graphics, rcPrint, rate_Xw, rate_Yw, true);


                //１ページ複数表示の場合は次ページのｘｙ座標を変更
                if (rowPageCount >= 1)
                {
                    // rowPageCount starts at 1, so this branch is always taken. It moves the
                    // target rectangle down by one sheet height.
                    rowPageCount = 1;
                    rowCount++;
                    rcPrint.X = sabunX;
                    rcPrint.Y = (rcPrint.Y) + rcPrint.Height;
                }
                else
                {
                    rowPageCount++;
                    rcPrint.X = rcPrint.X + rcPrint.Width;
                }

                //現在ページ更新
                arPages++;
            }

            //印刷ドキュメント総ページ数以下の場合は、印刷メッセージを継続
            if (arPages < ardoc.Pages.Count)
            {
                // Setting this makes PrintDocument raise PrintPage again, and the advanced arPages
                // makes that call draw the next page.
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// 印刷時に発生するイベント
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        ///  <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // An empty document is returned when there is no subscriber or when the subscriber
            // throws.
            SectionDocument sectionDocument = new SectionDocument();
            try
            {
                if (RePreviewRequest != null)
                {
                    // Only the page settings and the two flags are passed on; the other parameters
                    // are not used here.
                    sectionDocument = RePreviewRequest(pageSettings, isPreview, isReduce);
                }
            }
            catch (ApplicationException e)
            {
                // An ApplicationException is only logged. Any other exception is logged and also
                // shown to the user.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
            return sectionDocument;
        }

        #region Viewerの問題対応

        private void arvPreview_LoadCompleted(object sender, EventArgs e)
        {
            // Does nothing if the viewer has no private ViewerViewModel field, if there is no
            // PaperSize property, or if that property is read-only.
            FieldInfo viewerViewModelField = GetViewerViewModelField();
            if (viewerViewModelField == null)
            {
                return;
            }

            PropertyInfo paperSizeProperty = GetPaperSizeProperty();
            if (paperSizeProperty == null)
            {
                return;
            }

            // This zero-by-zero size is written into every view model below.
            GrapeCity.Viewer.Common.Size customPaperSize = new GrapeCity.Viewer.Common.Size(0, 0);

            ViewerViewModel viewerViewModel = (ViewerViewModel)viewerViewModelField.GetValue(this.arvPreview);

            if (!paperSizeProperty.CanWrite)
                return;
            // Covers both panes and both the single-page and multi-page view models of each pane.
            paperSizeProperty.SetValue(viewerViewModel.PrimaryReportPane.SinglePageViewModel, customPaperSize, null);
            paperSizeProperty.SetValue(viewerViewModel.PrimaryReportPane.MultiPageViewModel, customPaperSize, null);
            paperSizeProperty.SetValue(viewerViewModel.SecondaryReportPane.SinglePageViewModel, customPaperSize, null);
            paperSizeProperty.SetValue(viewerViewModel.SecondaryReportPane.MultiPageViewModel, customPaperSize, null);
        }

        private FieldInfo GetViewerViewModelField()
        {
            // Finds the field by its type rather than its name. The match must be the exact type,
            // and the first such instance field declared on Viewer is returned.
            FieldInfo[] fieldInfos = typeof(GrapeCity.ActiveReports.Viewer.Win.Viewer).GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                if (fieldInfo.FieldType == typeof(GrapeCity.Viewer.Common.ViewModel.ViewerViewModel))
                {
                    return fieldInfo;
                }
            }
            return null;
        }

        private PropertyInfo GetPaperSizeProperty()
        {
            // Searches both public and non-public instance members. Returns null if the property
            // does not exist.
            return typeof(GrapeCity.Viewer.Common.ViewModel.ViewTypeViewModel).GetProperty("PaperSize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        #endregion
    }
}
