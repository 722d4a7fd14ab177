/*
 * Shows a modal dialog where the user picks which pupils to export (all, the current one, or an
 * attendance-number range), which report pages to include, and the destination folder. Every
 * choice is written straight into the caller-supplied ExcelCustomInfo. The caller must assign
 * ExcelCustomInfo before the form loads. Load then either pushes its values into the controls or
 * fills its null fields from the control defaults. Each change handler copies the new control
 * value back, and the two buttons only set DialogResult and close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Utils;
using quateto.Common.Forms;
using zaltaZo;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// Excel出力設定ダイヤログクラス
    /// </summary>
    public partial class FrmExcelOutputDialog : FrmBase
    {
        #region プロパティ
        /// <summary>
        /// デフォルトファイル名を取得または設定
        /// </summary>
        public string DefaultFileName { get; set; }

        /// <summary>
        /// Excel出力情報を取得または設定
        /// </summary>
        public ExcelCustomInfo ExcelCustomInfo { get; set; }
        #endregion プロパティ

        #region 定数
        /// <summary>Excelファイル保存パスの選択メッセージ</summary>
        public const string MESSAGE_DIALOG_SAVE_PATH = "Excelファイル保存先を指定してください。";
        #endregion 定数

        #region フィールド
        /// <summary>
        /// デフォルトのパスです。
        /// </summary>
        private string defaultPath;
        #endregion フィールド

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public FrmExcelOutputDialog()
        {
            // The controls exist only after InitializeComponent, so every event subscription below
            // must follow this call.
            this.InitializeComponent();
            // The Load handler dereferences ExcelCustomInfo, so the property has to be set between
            // construction and showing the form.
            this.Load += new EventHandler(this.FrmExcelOutputDialog_Load);
            this.ulbtnExcelOut.Click += new EventHandler(this.ulbtnExcelOut_Click);
            this.ulbtnCancel.Click += new EventHandler(this.ulbtnCancel_Click);
            this.ulbtnPath.Click += new EventHandler(this.ulbtnPath_Click);
            // Both page check boxes share one handler, which tells them apart by the last
            // character of the control name.
            this.uceUsePage1.CheckedChanged += new EventHandler(this.uceUsePage_CheckedChanged);
            this.uceUsePage2.CheckedChanged += new EventHandler(this.uceUsePage_CheckedChanged);
            this.uosRangeSetting.ValueChanged += new EventHandler(this.uosRangeSetting_ValueChanged);
            this.uneJidoNoFrom.ValueChanged += new EventHandler(this.uneJidoNoFrom_ValueChanged);
            this.uneJidoNoTo.ValueChanged += new EventHandler(this.uneJidoNoTo_ValueChanged);
        }
        #endregion コンストラクタ
        #region Formイベント
        /// <summary>
        /// ロードイベント・
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void FrmExcelOutputDialog_Load(object sender, EventArgs e)
        {
            // ページ指定チェックボックス数および表示を初期化します。
            this.UpdateSelectReportPage();

            // Each of JidoRange, JidoFrom and JidoTo is either copied into its control or, when
            // null, filled from the control, so none of the three is null after Load.
            if (ExcelCustomInfo.JidoRange.HasValue)
            {
                // The handler is already attached, so a changed value fires
                // uosRangeSetting_ValueChanged, which writes the same number back.
                this.uosRangeSetting.Value = ExcelCustomInfo.JidoRange.Value;
            }
            else
            {
                // 1 matches the designer's CheckedIndex of 1, so the stored value agrees with the
                // option already shown without touching the control.
                ExcelCustomInfo.JidoRange = 1;
            }

            // If JidoFrom is null, it takes the value the control shows.
            if (ExcelCustomInfo.JidoFrom.HasValue)
            {
                // NumericUpDown rejects values outside its Minimum..Maximum of 1 to 99 with an
                // ArgumentOutOfRangeException.
                this.uneJidoNoFrom.Value = ExcelCustomInfo.JidoFrom.Value;
            }
            else
            {
                ExcelCustomInfo.JidoFrom = (int)this.uneJidoNoFrom.Value;
            }

            if (ExcelCustomInfo.JidoTo.HasValue)
            {
                this.uneJidoNoTo.Value = ExcelCustomInfo.JidoTo.Value;
            }
            else
            {
                ExcelCustomInfo.JidoTo = (int)this.uneJidoNoTo.Value;
            }
            
            // The current user's desktop becomes the start folder and replaces any TargetPath the
            // caller had set.
            this.defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            
            // 標準保存先を取得します。
            this.txtTargetPath.Text = this.defaultPath;
            this.ExcelCustomInfo.TargetPath = this.defaultPath;
        }

        /// <summary>
        /// uceUsePage(*)_CheckedChangedイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void uceUsePage_CheckedChanged(object sender, EventArgs e)
        {
            // The cast relies on only the two page check boxes being wired to this handler.
            UltraCheckEditor ce = (UltraCheckEditor)sender;

            // 少なくともどれか1つはチェックがついてないとだめ
            if (this._CheckSelectReportPage())
            {
                // For example, "uceUsePage2" yields "2", which maps to SelectReportPage[1]; only a
                // one-digit suffix is read.
                string index = ce.Name.Substring(ce.Name.Length - 1, 1);
                this.ExcelCustomInfo.SelectReportPage[int.Parse(index) - 1].IS_USE = ce.Checked;
            }
            else
            {
                // アラートメッセージを表示する
                this.ShowNotifyErrorMessage("ページ指定は1つ以上選択してください");
                // 元に戻す
                ce.Checked = true;
            }
        }

        /// <summary>
        /// ulbtnPath_Clickイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ulbtnPath_Click(object sender, EventArgs e)
        {
            string defaultPath = this.defaultPath;

            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            // {0} is the subfolder name that is shown to the user.
            folderBrowserDialog1.Description =
                string.Format("選択フォルダーに以下を出力します。\r\nサブフォルダー：【{0}】\r\nファイル：【指導要録資料_X年X組X番.xls】 ※サブフォルダーに出力", this.ExcelCustomInfo.TargetDirectoryName);
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            // The browser always opens at the desktop path from Load, not at a folder picked
            // earlier.
            folderBrowserDialog1.SelectedPath = defaultPath;
            folderBrowserDialog1.ShowNewFolderButton = true;
            // Only OK updates both the stored path and the text box; cancelling keeps the previous
            // choice.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.ExcelCustomInfo.TargetPath = folderBrowserDialog1.SelectedPath;
                this.txtTargetPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// ulbtnExcelOut_Clickイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ulbtnExcelOut_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ulbtnCancel_Clickイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ulbtnCancel_Click(object sender, EventArgs e)
        {
            // Values already written by the change handlers stay in ExcelCustomInfo after Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// uosRangeSetting_ValueChangedイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void uosRangeSetting_ValueChanged(object sender, EventArgs e)
        {
            // The unboxing cast needs the stored DataValue to be an int, as the designer items 0,
            // 1 and 2 are.
            this.ExcelCustomInfo.JidoRange = (int)this.uosRangeSetting.Value;
        }

        /// <summary>
        /// uneJidoNoFrom_ValueChanged変更時のイベント。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void uneJidoNoFrom_ValueChanged(object sender, EventArgs e)
        {
            // Every change is stored at once, so ExcelCustomInfo always mirrors the control.
            this.ExcelCustomInfo.JidoFrom = (int)this.uneJidoNoFrom.Value;
        }

        /// <summary>
        /// uneJidoNoTo_ValueChanged変更時のイベント。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void uneJidoNoTo_ValueChanged(object sender, EventArgs e)
        {
            this.ExcelCustomInfo.JidoTo = (int)this.uneJidoNoTo.Value;
        }
        #endregion Formイベント

        #region Privateメソッド
        /// <summary>
        /// 何も選択されていないならfalse、それ以外はtrueを返します。
        /// </summary>
        /// <returns></returns>
        private bool _CheckSelectReportPage()
        {
            try
            {
                // Hidden check boxes are scanned too, and UpdateSelectReportPage hides boxes
                // without unchecking them.
                foreach (Control c in this.grbPageSelect.Controls)
                {
                    if (c.Name.StartsWith("uceUsePage"))
                    {
                        UltraCheckEditor ce = (UltraCheckEditor)c;
                        if (ce.Checked)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged as a warning and falls through to false, which the caller
                // treats as nothing selected.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// ページ指定チェックボックス数および表示を初期化します。
        /// </summary>
        private void UpdateSelectReportPage()
        {
            try
            {
                // All page boxes are hidden first, so only boxes with a matching SelectReportPage
                // entry show; one entry leaves only uceUsePage1 visible.
                foreach (Control c in this.grbPageSelect.Controls)
                {
                    if (c.Name.StartsWith("uceUsePage"))
                    {
                        c.Visible = false;
                    }
                }

                // Starts at 1 to match the numeric suffix in the control names.
                int index = 1;
                foreach (ReportFileData rfd in ExcelCustomInfo.SelectReportPage)
                {
                    // Entries with no matching control are skipped, but index still advances.
                    Control[] ctls = this.grbPageSelect.Controls.Find("uceUsePage" + index.ToString(), true);
                    if (ctls.Length > 0)
                    {
                        ctls[0].Visible = true;
                        // A false IS_USE leaves the box in its current state rather than
                        // unchecking it.
                        if (rfd.IS_USE)
                        {
                            UltraCheckEditor ce = (UltraCheckEditor)ctls[0];
                            // This fires uceUsePage_CheckedChanged, which writes the same true
                            // value back to IS_USE.
                            ce.Checked = true;
                        }
                    }
                    index++;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrowing from inside Load makes the dialog's loading fail instead of showing
                // an unusable page selection.
                throw new ApplicationException("ページ指定の初期化に失敗しました。", e);
            }

        }
        #endregion Privateメソッド
    }
}
