/*
 * Shows an ActiveReports viewer as a maximized print preview, swaps the viewer's own print toolbar
 * item for a custom button, and clears the viewer's paper size after each document load. The
 * constructor builds the designer controls, then InitializeCustomComponent edits the toolbar, then
 * LoadCompleted is wired. Clicking the custom button opens FrmPrintPage modally in print-only mode
 * and passes it the viewer's current document, PrintCustomInfo, ViewPrintDialog and the cache
 * field. After a load, reflection reaches the viewer's internal view model and sets PaperSize to
 * 0×0 on four page view models; if the field or property is missing, nothing changes.
 */
using System;
using System.Drawing;
using System.Linq;
using quateto.Common.Utils;
using System.Windows.Forms;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using System.Drawing.Printing;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.Viewer.Common;
using GrapeCity.ActiveReports.Viewer;
using GrapeCity.Viewer.Common.ViewModel;
using GrapeCity.Viewer.Common.Model;
using System.Reflection;
using GrapeCity.ActiveReports.Export.Pdf;

namespace quateto.Common.Forms
{
    /// <summary>印刷プレビュー画面</summary>
    public partial class FrmPrintPreview : FrmBase
    {
        #region プロパティ

        /// <summary>拡張印刷情報</summary>
        public PrintCustomInfo PrintCustomInfo { get; set; }

        #endregion

        #region 印刷プレビュー用の定義

        // 印刷プレビューツールバーの「印刷」ボタンのツールIDです。
        /// <summary>印刷プレビューツールバーの「印刷」ボタンのツールID</summary>
        private const int PREVIEW_PRINTBUTOON_ID = 333;

        /// <summary>印刷プレビューツールバーに追加する「印刷」ボタン</summary>
        private ToolStripButton tsbPrint = new ToolStripButton();

        /// <summary>印刷プレビューで利用できるズーム値一覧の一覧の値</summary>
        public struct ZOOM_INDEX
        {
            /// <summary>
            /// Each value is a position in the zoom list, ordered from the smallest zoom (10% at 0)
            /// to the largest (800% at 7).
            /// </summary>
            public const int PERCENTAGE_10 = 0;
            public const int PERCENTAGE_25 = 1;
            public const int PERCENTAGE_50 = 2;
            public const int PERCENTAGE_75 = 3;
            public const int PERCENTAGE_100 = 4;
            public const int PERCENTAGE_200 = 5;
            public const int PERCENTAGE_400 = 6;
            public const int PERCENTAGE_800 = 7;
        }

        /// <summary>
        /// Handed as-is to FrmPrintPage as MyPrintDialog on each print click; it stays null unless
        /// the caller sets it.
        /// </summary>
        public System.Windows.Forms.PrintDialog ViewPrintDialog { get; set; }
        #endregion

        #region Constructor

        public FrmPrintPreview()
        {
            // Must run before InitializeCustomComponent, which reads arvPreview's toolbar through
            // the Viewer property.
            InitializeComponent();

            // 印刷プレビュー用のツールバーと印刷用プレビュー用のツールバーを
            // カスタマイズします。
            this.InitializeCustomComponent();

            // Handled by arvPreview_LoadCompleted, which runs after each document load finishes.
            this.arvPreview.LoadCompleted += new GrapeCity.ActiveReports.Document.LoadCompletedEventHandler(this.arvPreview_LoadCompleted);
        }

        #endregion

        /// <summary>
        /// ViewPro / vRPT の印刷プレビュー用コントロールを初期化します。
        /// </summary>
        private void InitializeCustomComponent()
        {
            // Viewer returns arvPreview, so this is the toolbar built in InitializeComponent.
            ToolStrip toolStrip = this.Viewer.Toolbar.ToolStrip;

            // ここからこのプラグインで提供するプレビュー用の機能 印刷ボタンのカスタマイズです。
            // vRPT の印刷プレビュー用ツールへ [印刷] ボタンを追加します。
            // ただし外部リソースがオリジナルの ActiveReport の物なので少しデザインが阻害している感じがあります。
            ToolStripButton btnPrint = null;
            Image btnPrintImage = null;
            // Hides every item whose Name is not in USE_VIEWER_TOOLS_TEMES; a ToolStripButton
            // named "tsbPrint" is remembered with its image, and a later match would replace an
            // earlier one.
            foreach (ToolStripItem item in toolStrip.Items)
            {
                //印刷画面に出力したいボタンのみを出力
                item.Visible = Constants.USE_VIEWER_TOOLS_TEMES.Contains(item.Name);
                if (item.Name == "tsbPrint" && item is ToolStripButton)
                {
                    btnPrint = item as ToolStripButton;
                    btnPrintImage = item.Image;
                }
            }
            //ビューワー標準の印刷メニューを削除する。
            toolStrip.Items.RemoveAt(2);
            // Both branches set the label and tooltip to 印刷; only the branch without a stock
            // button also sets the Name.
            if (btnPrint == null)
            {
                this.tsbPrint.Text = "印刷";
                this.tsbPrint.ToolTipText = "印刷";
                this.tsbPrint.Name = "tbsCustomPrint";
                this.tsbPrint.Image = btnPrintImage;
            }
            else
            {
                this.tsbPrint.Text = "印刷";
                this.tsbPrint.ToolTipText = "印刷";
                this.tsbPrint.Image = btnPrint.Image;
            }
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // Index 2 is the slot freed by the RemoveAt(2) above, so the custom button takes the
            // place of the removed item.
            toolStrip.Items.Insert(2, tsbPrint);
            // ここまでこのプラグインで提供するプレビュー用の機能 印刷ボタンのカスタマイズです。
        }

        #region プロパティ
        /// <summary>
        /// vRPT に関連づけられたビューワーコントロールを取得します。
        /// </summary>
        public Viewer Viewer
        {
            get { return this.arvPreview; }
        }

        /// <summary>
        /// vRPT のコンボボックスを利用しない
        /// </summary>
        public ComboBox ZoomComboBox
        {
            get
            {
                // Always null.
                return null;
            }
        }
        #endregion

        #region 印刷プレビューのコントロール部 イベントハンドラ


        private void arvPreview_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 印刷プレビュー用のコントロール群の印刷ダイアログを呼び出します。
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // The print page works on the document currently shown in the viewer, in print-only
            // mode and without preview-close behaviour.
            FrmPrintPage printPage = new FrmPrintPage();
            printPage.QuatetoCache = this._hanamaruCache;
            printPage.PrintCustomInfo = this.PrintCustomInfo;
            printPage.PreviewCloseMode = false;
            printPage.IsPrintOnly = true;
            printPage.ARDocument = this.Viewer.Document;
            printPage.MyPrintDialog = ViewPrintDialog;

            // Modal with this form as owner; the preview waits until the print page closes.
            printPage.ShowDialog(this);
        }

        /// <summary>
        /// vRPT の読み込み完了時に、ビューワーの用紙サイズ設定を空にします。
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void arvPreview_LoadCompleted(object sender, EventArgs e)
        {
            // Without the viewer's internal view model field there is nowhere to write, so the
            // paper size is left as loaded.
            FieldInfo field = GetViewerViewModelField();
            if (field == null)
            {
                return;
            }

            // Without a PaperSize property on ViewTypeViewModel, the method also returns and
            // changes nothing.
            PropertyInfo property = GetPaperSizeProperty();
            if (property == null)
            {
                return;
            }

            // Set paperSize setting empty before the ViewModel.InitializeStatus() is called.
            // It is needed due to that only like this returns the empty paperSize setting, when GetPaperSize() is called in InitializeStatus().
            var paperSize = new GrapeCity.Viewer.Common.Size(0, 0);

            // Reads the private view model instance held by this particular viewer.
            ViewerViewModel viewModel = (ViewerViewModel)field.GetValue(arvPreview);
            // A read-only property is skipped, so the four page view models then keep their paper
            // size.
            if (property.CanWrite)
            {
                property.SetValue(viewModel.PrimaryReportPane.SinglePageViewModel, paperSize, null);
                property.SetValue(viewModel.PrimaryReportPane.MultiPageViewModel, paperSize, null);
                property.SetValue(viewModel.SecondaryReportPane.SinglePageViewModel, paperSize, null);
                property.SetValue(viewModel.SecondaryReportPane.MultiPageViewModel, paperSize, null);
            }
        }

        /// <summary>
        /// Scans Viewer's non-public instance fields in reflection order and returns the first
        /// whose declared type is exactly ViewerViewModel; null if there is none.
        /// </summary>
        private FieldInfo GetViewerViewModelField()
        {
            // Get field
            FieldInfo[] fields = typeof(Viewer).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType == typeof(ViewerViewModel))
                {
                    return field;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches public and non-public instance members, so an internal PaperSize is found too;
        /// GetProperty returns null when the name is absent.
        /// </summary>
        private PropertyInfo GetPaperSizeProperty()
        {
            // Get PaperSize property
            PropertyInfo property = typeof(ViewTypeViewModel).GetProperty("PaperSize", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            return property;
        }

        #endregion
    }
}
