/*
 * Provides a WinForms base screen without a grid, with a body panel that fills the area left by
 * the header and control panels. It also runs a fixed load sequence that subclasses fill by
 * overriding virtual hooks. On Load it shows a progress form and binds data through
 * InitializeDataContext. It then runs InitializeLoadData, PreLoadData, MakePrintData,
 * MakeReportData and SetupContent in that order, and finally LoadData, which calls
 * LoadContentData. IsLoadData is false while LoadData runs and true once it ends, and
 * LoadContentData must be overridden because the base version throws.
 */
using System;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using quateto.Common.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using quateto.Common.Utils;
using Infragistics.Win;
using quateto.Common.Controls.Main.Sub.Elements;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
namespace quateto.Common.Controls.Main
{
    /// <summary>
    /// グリッドなしの基底コントロール
    /// </summary>
    public partial class SubNoGridBase : SubContentBase
    {
        /// <summary>
        /// データのロード状態
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsLoadData { get; private set; }

        #region コンストラクタ/＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubNoGridBase()
            : base()
        {
            this.InitializeComponent();
            this.SuspendLayout();

            // WinForms lays out docked children from the highest child index down, so the Fill
            // body at index 0 is placed last and takes only the space left by the other two
            // panels.
            this.Controls.SetChildIndex(this.pnlSubHeader, 2);
            this.Controls.SetChildIndex(this.pnlSubControl, 1);
            this.Controls.SetChildIndex(this.pnlSubBody, 0);
            this.ResumeLayout();

            this._isJyunkyoSetting = true;

            // The whole load sequence is hooked to Load, so it runs when the control is first
            // loaded, not in the constructor.
            this.Load += SubOutputHasGridBase_Load;
            // This OnResize takes sender and EventArgs, an overload separate from
            // Control.OnResize(EventArgs), so subclasses override it to react to size changes.
            this.Resize += OnResize;
        }
        #endregion

        #region フォームロード ＊＊＊＊＊＊＊＊
        /// <summary>
        /// フォーム load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubOutputHasGridBase_Load(object sender, EventArgs e)
        {

            // The progress form is closed in finally, so it goes away whether the sequence
            // succeeds or fails.
            FrmProgress _progress = new FrmProgress();
            try
            {
                _progress.Show();
                this.Cursor = Cursors.AppStarting;

                this.InitializeDataContext();     //DBと画面のバインド設定
                this.InitializeLoadData();
                PreLoadData();

                _dcOfConfig.JIDO_DAT.FindLlstByClassCd(1010);
                // Menus, report data and content are built before LoadData, so LoadContentData can
                // fill controls that already exist.
                MakePrintData();
                MakeReportData();
                SetupContent();

                this.LoadData();

            }
            catch (Exception err)
            {
                // Any failure in the steps is logged and shown to the user. The steps
                // after the failing one are skipped, and the screen still opens.
                LoggerWrap.Error(err.Message, err.StackTrace);
                this.ShowExceptionMessage(err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                _progress.Close();
            }
        }
        #endregion
        #region コンテンツ読込 ＊＊＊＊＊＊＊＊
        /// <summary>
        /// コンテンツの設定
        /// </summary>
        protected virtual void SetupContent()
        { }
        #endregion

        #region コンテンツデータ読込み＊＊＊＊＊＊＊
        /// <summary>
        /// コンテンツデータ取得／設定処理
        /// </summary>
        /// <remarks>
        /// 継承先でオーバライドする
        /// </remarks>
        protected virtual bool LoadContentData()
        {
            // A subclass that does not override this makes LoadData throw; the Load handler then
            // logs the error and shows it.
            throw new NotImplementedException("コンテンツデータ取得／設定処理[LoadContentData]がオーバーライドされていません。");
        }
        #endregion

        #region 開発中表示＊＊＊＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// 開発中表示
        /// </summary>
        protected virtual void DisplayUnderDevelop()
        {
            this.pnlSubControl.Visible = false;
        }
        #endregion

        #region リロード＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// データロード
        /// </summary>
        /// <returns></returns>
        protected virtual bool LoadData()
        {
            try
            {
                // IsLoadData is false for the length of the load, so code reading it can tell a
                // load is in progress.
                this.IsLoadData = false;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //データ収集処理（ステータス起動／データ取得／データ設定／ステータス終了）
                this.LoadContentData();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // DoEvents lets pending window messages, such as repainting with the default
                // cursor, run before IsLoadData turns true.
                System.Windows.Forms.Application.DoEvents();
                // Set in finally, so IsLoadData is true again even when LoadContentData threw.
                this.IsLoadData = true;
            }
            // Returns true whenever LoadContentData returns, whatever it returned; a failure
            // reaches the caller as the exception.
            return true;
        }
        #endregion
        #region Load全体 ＊＊＊＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// データのロード設定
        /// </summary>
        protected virtual void InitializeLoadData()
        { }
        #endregion

        #region データのロード前設定＊＊＊＊＊
        /// <summary>
        /// データのロード前設定
        /// </summary>
        protected virtual void PreLoadData()
        {

        }
        #endregion

        #region 印刷、ファイル出力ポップアップメニュー＊＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// 印刷、ファイル出力ポップアップメニュー
        /// </summary>
        protected virtual void MakePrintData()
        {

        }
        #endregion

        #region レポートデータ＊＊＊＊＊＊＊＊＊＊＊＊
        /// <summary>
        /// レポートデータ
        /// </summary>
        protected virtual void MakeReportData()
        {

        }
        #endregion

        #region At OnResize ＊＊＊＊＊＊＊＊＊＊＊＊
        protected virtual void OnResize(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region 編集有り時画面遷移時の確認＊＊＊＊＊
        void OnLeftNaviChanged(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
