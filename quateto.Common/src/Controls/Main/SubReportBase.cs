/*
 * Provides a WinForms base for report screens whose body panel hosts a preview. The constructor
 * orders the panels and hides both the header and control panels, so the Fill body takes the whole
 * area. It also starts a PrintCustomInfo whose settings are all null. On Load, with a progress
 * form showing, it binds data and places the preview into the body through ShowPreview. It then
 * calls the virtual hooks InitializeLoadData, InitializePreview and PreviewData in that order. Any
 * exception is logged and shown, and the cursor and progress form are restored in finally.
 */
using System;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using quateto.Common.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using quateto.Common.Utils;
using Infragistics.Win;
using quateto.Common.Controls.Main.Sub.Elements;
using System.Drawing.Imaging;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using System.Drawing.Printing;
using C1.Win.C1Chart;
using GrapeCity.ActiveReports;


namespace quateto.Common.Controls.Main
{
    /// <summary>
    /// レポートコントロールの基底
    /// </summary>
    public partial class SubReportBase : SubContentBase
    {
        #region プロパティ
        /// <summary>
        /// データのロード状態
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsLoadData { get; private set; }

        /// <summary>
        /// Starts true in the constructor and is left to subclasses to set and read.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        protected bool IsUpdatePrevew { get; set; }

        #endregion
        #region フィールド
        /// <summary>
        /// ページ設定
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        protected GrapeCity.ActiveReports.PageSettings _pageSettings { get; set; }
        #endregion

        #region コンストラクタ/＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// レポートコントロールの基底
        /// </summary>
        public SubReportBase()
            : base()
        {
            this.InitializeComponent();
            this.SuspendLayout();
            // The Fill body at index 0 is laid out last, after any docked panel above it in the
            // child order.
            this.Controls.SetChildIndex(this.pnlSubHeader, 2);
            this.Controls.SetChildIndex(this.pnlSubControl, 1);
            this.Controls.SetChildIndex(this.pnlSubBody, 0);

            //ファイル出力、印刷、プレビューボタンの表示切替
            pnlSubControl.Visible = false;
            // Invisible docked panels take no layout space, so with both hidden the body fills the
            // control.
            pnlSubHeader.Visible = false;

            this.ResumeLayout();
            this.Load += SubReportBase_Load;

            this.IsLoadData = false;
            this.IsUpdatePrevew = true;

            // Each print setting starts as null here; nothing in this class fills them.
            this.PrintCustomInfo = new PrintCustomInfo();
            this.PrintCustomInfo.SelectPrinterIndex = null;
            this.PrintCustomInfo.PaperKind = null;
            this.PrintCustomInfo.Orientatio = null;
            this.PrintCustomInfo.IsReduce = null;
            this.PrintCustomInfo.JidoAll = null;
        }
        #endregion

        #region フォームロード ＊＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// フォーム load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubReportBase_Load(object sender, EventArgs e)
        {

            FrmProgress _progress = new FrmProgress();
            try
            {
                _progress.Show();
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                this.InitializeDataContext();     //DBと画面のバインド設定
                // The preview is put into the body before any hook runs, so InitializeLoadData and
                // the preview hooks find it in place.
                this.ShowPreview(this.pnlSubBody);
                this.InitializeLoadData();
                // Passes no page settings and false for IsReduce; the base version is empty, so
                // only an override uses these values.
                this.InitializePreview(null, false);
                this.PreviewData();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                _progress.Close();
            }
        }
        #endregion

        #region Load全体 ＊＊＊＊＊＊＊＊＊＊＊＊

        /// <summary>
        /// データのロード設定
        /// </summary>
        protected virtual void InitializeLoadData()
        { }
        #endregion

        #region プレビュー全体＊＊＊＊
        /// <summary>
        /// プレビュー全体初期設定
        /// </summary>
        protected virtual void InitializePreview(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        { }
        #endregion

        #region プレビューデータ＊＊＊＊
        /// <summary>
        /// プレビューデータ
        /// </summary>
        protected virtual void PreviewData()
        {

        }
        #endregion
    }
}
