/*
 * Lets the user edit input signs in a grid that is loaded from an XML file and written back to it.
 * The constructor builds the grid's columns through the logic object, loads the file into
 * dtInputSignData (bound to the grid) and into the inputSignTable dictionary, and only then wires
 * the event handlers. BeforeExitEditMode rejects empty or duplicate signs, and AfterCellUpdate
 * sets IsEdit. SaveData writes the table back, clears IsEdit and reloads the dictionary. The close
 * button offers to save while IsEdit is set and keeps the form open when that save fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Utils;
using System.Drawing;
using System.ComponentModel;
using zaltaZo.Config;
using zaltaZo.Data.Enums;

namespace quateto.Settei.Forms
{
    /// <summary>
    /// 入力符号設定画面
    /// </summary>
    public partial class FrmSetteiInputSign : FrmBase
    {
        /// <summary>
        /// グリッドを配置する概算間隔値
        /// </summary>
        private const int GRID_LEFT_POSITION = 0;

        /// <summary>
        /// グリッドを配置する概算間隔値
        /// </summary>
        private const int GRID_TOP_POSITION = 0;

        /// <summary>
        /// 入力符号設定一覧ファイルの相対パス
        /// </summary>
        private const string XML_INPUT_SIGN_LIST_PATH = @"settings\syussekibo\settingInputSign.xml";

        /// <summary>
        /// 保存成功時のメッセージ
        /// </summary>
        private const string SAVE_SUCCESS_MESSAGE = "正常に登録しました";

        /// <summary>
        /// 終了時のメッセージ
        /// </summary>
        private const string SAVE_DATA_MESSAGE = "データが変更されております。保存しますか？";

        /// <summary>
        /// 変更が無い時のメッセージ
        /// </summary>
        private const string SAVED_MESSAGE = "既に登録済みです";

        /// <summary>
        /// settingInputSign.xmlが見つからない時のメッセージ
        /// </summary>
        private const string NOT_EXISTS_ERROR_MESSAGE = "settingInputSign.xmlが見つかりません。";

        /// <summary>
        /// 保存失敗時のメッセージ
        /// </summary>
        private const string SAVE_ERROR_MESSAGE = "XMLファイルとして保存できませんでした\n" +
                                                                        "同名のファイルが既に開かれている可能性があります";

        /// <summary>
        /// 出席を名前に持つ行(主に指定した符号が空文字かチェックする)のエラーメッセージ
        /// </summary>
        private const string EMPTY_BAN_MESSAGE = "出席以外は空文字を入力できません。";

        /// <summary>
        /// 出席を名前に持つ行以外(主に保存する前の符号の重複をチェックする)のエラーメッセージ
        /// </summary>
        private const string DUPLICATION_BAN_MESSAGE = "重複した符号は入力できません。";

        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;

        /// <summary>
        /// グリッドのデータがXMLのデータから編集されているかどうかを判定するフラグ
        /// </summary>
        private bool IsEdit;

        /// <summary>
        /// 入力符号と特殊な項目名のテーブル
        /// </summary>
        private Dictionary<int, string> inputSignTable = new Dictionary<int, string>();

        /// <summary>
        /// Created by the field initializer, so it already exists when the constructor calls
        /// SetupGrid; every column build, file read and file write goes through this one object.
        /// </summary>
        FrmSetteiInputSignLogic frmSetteiInputSignLogic = new FrmSetteiInputSignLogic(BLCLSID.FrmSetteiInputSignLogic);

        /// <summary>
        /// グリッド初期データ
        /// </summary>
        private System.Data.DataTable dtInputSignData;

        /// <summary>
        /// 符号入力画面を表示する
        /// </summary>
        public FrmSetteiInputSign()
        {
            // Order matters: the controls must exist before SetupGrid, and SetupGrid defines the
            // band's columns before LoadGridData binds data to them.
            this.InitializeComponent();
            this.SetupGrid();
            this.LoadGridData();
            // Replaces the designer's label text with the editing rules shown to the user.
            this.descriptionLabel.Text = "※独自の入力符号を設定できます。(2文字まで)\r\n出席のみ空文字が可能です。";
            this.descriptionLabel.ForeColor = Color.Blue;
            this.buttonClose.Click += new EventHandler(this.btnClose_Click);
            this.buttonSave.Click += new EventHandler(this.btnSave_Click);

            // The Close call in btnClose_Click also raises FormClosing, so CloseWindow fires again
            // there with the form's own FormClosingEventArgs.
            this.FormClosing += new FormClosingEventHandler(this.frmInsertCustomBunrei_FormClosing);

            // These handlers are attached after the initial load, so none of them runs while the
            // grid is first filled.
            this.ultraGridInputSign.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ultraGridInputSign_BeforeExitEditMode);
            this.ultraGridInputSign.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridInputSign_AfterCellUpdate);
        }

        #region プライベートメソッド

        /// <summary>
        /// グリッドの設定
        /// </summary>
        private void SetupGrid()
        {
            this.ultraGridInputSign.DataSource = null;

            // With DataSource cleared, the grid has no bound columns yet. The ITEM_NAME column
            // used at the end of this method must therefore come from the columns the logic object
            // adds to this band.
            UltraGridBand band = this.ultraGridInputSign.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            this.frmSetteiInputSignLogic.AddDataColumnLeft(band);

            // 空行を表示しない。
            this.ultraGridInputSign.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ultraGridInputSign.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            this.ultraGridInputSign.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            //// grid位置を調整
            this.ultraGridInputSign.Left = GRID_LEFT_POSITION;
            this.ultraGridInputSign.Top = GRID_TOP_POSITION;

            //// パネルの高さと幅を調整
            this.panel.Height = (band.TotalHeaderHeight * 8) - 5;
            this.panel.Width = band.CardWidthResolved;

            //// グリッドの高さと幅を調整
            this.ultraGridInputSign.Height = this.panel.Height;
            this.ultraGridInputSign.Width = this.panel.Width;

            //// 一部のカラムを変更できないようにする
            this.ultraGridInputSign.DisplayLayout.Bands[0].Columns["ITEM_NAME"].CellActivation = Activation.NoEdit;
            this.ultraGridInputSign.DisplayLayout.Bands[0].Columns["ITEM_NAME"].CellAppearance.ForeColorDisabled = Color.Black;

            //// カラムサイズの固定
            this.ultraGridInputSign.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;

            // Turning off column and row selection leaves cell editing as the only interaction.
            this.ultraGridInputSign.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.ultraGridInputSign.DisplayLayout.Override.SelectTypeRow = SelectType.None;

            this.ultraGridInputSign.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.ultraGridInputSign.DisplayLayout.Override.HeaderAppearance.BackColor = Color.LightCyan;
        }

        /// <summary>
        /// 入力符号のグリッドデータを作成
        /// </summary>
        private bool LoadGridData()
        {
            try
            {
                //// 入力符号の初期データを取得
                string execPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
                string xmlFilePath = System.IO.Path.Combine(execPath, XML_INPUT_SIGN_LIST_PATH);

                // When the file is missing, only an error is shown. The grid stays unbound and
                // dtInputSignData stays null.
                if (System.IO.File.Exists(xmlFilePath))
                {
                    // グリッドの書き込み用のデータテーブル
                    this.dtInputSignData = this.frmSetteiInputSignLogic.CreateInputSignForGridData(xmlFilePath);
                    // The BindingSource binds the grid to dtInputSignData, so committed cell edits
                    // land in that table, which SaveData later writes out.
                    this.ultraGridInputSign.DataSource = new BindingSource(this.dtInputSignData, null);

                    // DB登録用のデータテーブル
                    this.inputSignTable = this.frmSetteiInputSignLogic.GetInputSignTableData(xmlFilePath);
                }
                else
                {
                    this.ShowErrorMessage(NOT_EXISTS_ERROR_MESSAGE);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Because this runs from the constructor, any failure here makes creating the form
                // throw, with the original exception attached as the inner exception.
                throw new ApplicationException("入力符号のグリッドデータの初期化に失敗しました。", ex);
            }

            // True is returned even when the file was missing, and the constructor ignores the
            // result.
            return true;
        }

        /// <summary>
        /// 現在選択されている入力符号と特殊項目名の情報が入ったDictionaryを返す
        /// </summary>
        /// <returns>変更された入力符号情報</returns>
        public Dictionary<int, string> getInputSignTable()
        {
            // Holds the data as last read from the file. It is refreshed only after a successful
            // save, so grid edits that have not been saved are not included.
            return this.inputSignTable;
        }

        #endregion プライベートメソッド

        #region コントロール イベントメソッド

        /// <summary>
        /// 閉じるボタンイベント
        /// </summary>
        /// <param name="sender">発動のトリガーになるもの</param>
        /// <param name="e">イベント引数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage(SAVE_DATA_MESSAGE, AppConfig.AppSettings.ProductName))
                    {
                        // SaveData clears IsEdit only when the write succeeds. If the flag is
                        // still set, the method returns and the form stays open. Answering No
                        // skips saving and closes, discarding the edits.
                        this.SaveData();
                        if (this.IsEdit)
                        {
                            return;
                        }
                    }
                }

                // A new args object is used here, and nothing reads its Cancel flag after the
                // event returns.
                CancelEventArgs ex = new System.ComponentModel.CancelEventArgs();
                if (this.CloseWindow != null)
                {
                    this.CloseWindow(this, ex);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // The exception is logged and then rethrown with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// フォーム閉じるイベント
        /// </summary>
        /// <param name="sender">発動のトリガーになるもの</param>
        /// <param name="e">イベント引数</param>
        private void frmInsertCustomBunrei_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.CloseWindow != null)
                {
                    // FormClosingEventArgs derives from CancelEventArgs, so a subscriber that sets
                    // Cancel keeps the form open.
                    this.CloseWindow(this, e);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 保存ボタン処理
        /// </summary>
        /// <param name="sender">発動のトリガーになるもの</param>
        /// <param name="e">イベント引数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The save is confirmed only when something changed. Otherwise the user is told the
            // data is already registered.
            if (this.IsEdit)
            {
                if (this.ShowYesNoMessage(SAVE_DATA_MESSAGE, AppConfig.AppSettings.ProductName))
                {
                    this.SaveData();
                }
            }
            else
            {
                this.ShowNotifyInformationMessage(SAVED_MESSAGE);
            }
        }

        /// <summary>
        /// セルの編集モードが終了する前に、検証を行う
        /// 
        /// 1.空文字のチェック
        /// 特殊項目名「出席」以外で空文字があった場合は変更を保存せず、前の値に戻す
        /// 
        /// 2.重複チェック
        /// 登録する入力符号に重複があった際は変更を保存せず、前の値に戻す
        /// </summary>
        /// <param name="sender">発動のトリガーになるもの</param>
        /// <param name="e">イベント引数</param>
        private void ultraGridInputSign_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // The row being edited is identified by its item name, which cannot be edited and is
            // therefore stable.
            string itemName = this.ultraGridInputSign.ActiveRow.Cells["ITEM_NAME"].Value.ToString();

            //// 空文字のチェック
            if (!itemName.Equals("出席") && this.ultraGridInputSign.ActiveCell.Text.Equals(string.Empty))
            {
                this.ultraGridInputSign.ActiveCell.Value = this.ultraGridInputSign.ActiveCell.Value;
                this.ultraGridInputSign.ActiveCell.SelectAll();
                this.ShowNotifyErrorMessage(EMPTY_BAN_MESSAGE);
                // Cancelling keeps the cell in edit mode, so the rejected text is never committed
                // to the row.
                e.Cancel = true;
            }
            else
            {
                //// 重複チェック
                foreach (UltraGridRow row in this.ultraGridInputSign.Rows)
                {
                    // Every other row's committed INPUT_SIGN is compared with the text being
                    // typed, and the edited row is skipped by its name. For example, if one row
                    // holds ○, typing ○ into a second row is rejected.
                    if (!row.Cells["ITEM_NAME"].Value.ToString().Equals(itemName)
                        && row.Cells["INPUT_SIGN"].Value.ToString().Equals(this.ultraGridInputSign.ActiveCell.Text))
                    {
                        this.ultraGridInputSign.ActiveCell.Value = this.ultraGridInputSign.ActiveCell.Value;
                        this.ultraGridInputSign.ActiveCell.SelectAll();
                        this.ShowNotifyErrorMessage(DUPLICATION_BAN_MESSAGE);
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// セルの更新後に、所属する行もしくはその子行が現在変更中の場合にトリガ
        /// グリッドデータの更新をする際に使われる
        /// </summary>
        /// <param name="sender">発動のトリガーになるもの</param>
        /// <param name="e">イベント引数</param>
        private void ultraGridInputSign_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // The string forms are compared, so re-entering the same text does not mark the grid
            // edited. IsEdit is never cleared here, only by a successful SaveData. Changing ○ to ×
            // and back to ○ therefore leaves it set.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// xmlデータを保存
        /// </summary>
        private void SaveData()
        {
            try
            {
                //// xmlデータを保存
                string execPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
                string xmlFilePath = System.IO.Path.Combine(execPath, XML_INPUT_SIGN_LIST_PATH);

                if (System.IO.File.Exists(xmlFilePath))
                {
                    // Clearing the active cell ends any edit still open, so the pending value goes
                    // through validation and reaches dtInputSignData before the table is written.
                    this.ultraGridInputSign.ActiveCell = null;
                    // A false result means the write failed. IsEdit stays set, so the close button
                    // will offer to save again.
                    if (frmSetteiInputSignLogic.WriteInputSignForGridData(xmlFilePath, dtInputSignData))
                    {
                        this.IsEdit = false;

                        // The dictionary is re-read from the file just written, so
                        // getInputSignTable matches the saved data.
                        this.inputSignTable = this.frmSetteiInputSignLogic.GetInputSignTableData(xmlFilePath);
                        this.ShowNotifyInformationMessage(SAVE_SUCCESS_MESSAGE);
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(SAVE_ERROR_MESSAGE);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage(NOT_EXISTS_ERROR_MESSAGE);
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged, shown to the user and swallowed. IsEdit stays true, so
                // the close button will ask to save again.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(SAVE_ERROR_MESSAGE);
            }
        }
        #endregion コントロール イベントメソッド
    }
}
