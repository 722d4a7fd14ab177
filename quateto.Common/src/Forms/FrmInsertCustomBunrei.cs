/*
 * Shows rows read from XML settings files in a grid, filtered by a grade and class picked in two
 * combo boxes, and passes the text of the grid's active cell to whoever handles PasteRequest or
 * AllPaste. The constructor configures the grid and combos, then binds the first data set. The
 * fields currentSettingGakunenCd and currentSettingClassCd carry the selection from the combo
 * handlers into LoadGridData, where a class code of 0 picks the grade file instead of the class
 * file. Closing raises CloseWindow, and through FormClosing a handler can cancel the close.
 */
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using quateto.Common.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Common.Utils;

namespace quateto.Common.Forms
{
    /// <summary>
    /// 自作文例集の表示を行います。
    /// </summary>
    public partial class FrmInsertCustomBunrei : FrmBase
    {
        /// <summary>
        /// グリッドの初期X座標
        /// </summary>
        private const Int32 GRID_LEFT_POSITION = 0;

        /// <summary>
        /// グリッドの初期Y座標
        /// </summary>
        private const Int32 GRID_TOP_POSITION = 0;

        /// <summary>
        /// 設定ファイル（XML）のクラスコンボボックスリストパス（自作文例集）
        /// </summary>
        private const string XML_CLASS_COMBOX_LIST_PATH = @"settings\customBunrei\settingClassName.xml";

        /// <summary>
        /// 設定ファイル（XML）の学年文例パス（自作文例集）
        /// </summary>
        private const string XML_GAKUNE_BUNREI_LIST_PATH = @"settings\customBunrei\settingGakuneBunrei.xml";

        /// <summary>
        /// 設定ファイル（XML）のクラス文例パス（自作文例集）
        /// </summary>
        private const string XML_CLASS_BUNREI_LIST_PATH = @"settings\customBunrei\settingClassBunrei.xml";

        /// <summary>
        /// メッセージボックスのメッセージ（貼り付け・一括貼り付け）
        /// </summary>
        private const string ERROR_MESSAGE = "貼り付けを行う所見を選択してください。";
        /// <summary>
        /// ロジック用クラスのインスタンス
        /// ※独自の表示メソッドについてはfrmInsertCustomBunreiLogic内に記載
        /// </summary>
        private Logics.FrmInsertCustomBunreiLogic frmInsertCustomBunreiLogic = new Logics.FrmInsertCustomBunreiLogic(zaltaZo.Data.Enums.BLCLSID.FrmInsertCustomBunreiLogic);

        /// <summary>
        /// 所見画面を閉じるよう通知を送ります(閉じるボタン)
        /// </summary>
        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;

        /// <summary>
        /// 転記依頼を行う(貼り付けボタン)
        /// </summary>
        [Browsable(true)]
        public event CustomBunreiPasteRequestEventHandler PasteRequest;

        /// <summary>
        /// 一括転記依頼を行う(クラス全員に貼り付けボタン)
        /// </summary>
        [Browsable(true)]
        public event CustomBunreiAllPasteRequestEventHandler AllPaste;

        /// <summary>
        /// クラス名のリスト
        /// </summary>
        private Dictionary<int, string> classNameList = new Dictionary<int, string>();
        /// <summary>
        /// 学年のリスト
        /// </summary>
        private List<string> gakunenComboList = new List<string> { "1年", "2年", "3年", "4年", "5年", "6年" };
        /// <summary>
        /// 自作文例集のデータテーブル
        /// </summary>
        private DataTable dtCustomBunreiData;

        /// <summary>
        /// 設定学年
        /// </summary>
        private int currentSettingGakunenCd;
        /// <summary>
        /// 設定クラス
        /// </summary>
        private int currentSettingClassCd;


        /// <summary>
        /// 自作文例集を初期化します。
        /// </summary>
        /// <param name="currentGakunenCd">現在の学年コード</param>
        public FrmInsertCustomBunrei(int currentGakunenCd)
        {
            InitializeComponent();

            // SetupGrid must run before LoadGridData: at its end it fills the combos and sets the
            // grade and class codes that LoadGridData reads.
            SetupGrid(currentGakunenCd);
            LoadGridData();
            
            descriptionLabel.Text = "※所見を選択して貼り付けをしてください。";
            descriptionLabel.ForeColor = Color.Blue;

            // イベント登録
            this.buttonClose.Click += btnClose_Click;
            // Handlers are attached only after the combos have been filled, so setting their
            // DataSource and SelectedItem during setup does not fire the TextChanged handlers and
            // reload the grid early.
            this.buttonPaste.Click += btnPaste_Click;
            this.buttonAllPaste.Click += btnAllPaste_Click;
            GakunenCombo.TextChanged += GakunenCombo_TextChanged;
            ClassCombo.TextChanged += ClassCombo_TextChanged;
            // FormClosing also fires when Close is called from btnClose_Click, so that path raises
            // CloseWindow twice: once with a plain CancelEventArgs and once with the
            // FormClosingEventArgs.
            FormClosing += frmInsertCustomBunrei_FormClosing;

            TopMost = true;
        }

        /// <summary>
        /// 閉じるボタンが押された際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // 画面を閉じる通知を送ります
                CancelEventArgs cea = new CancelEventArgs();
                // Close runs after this call whatever a handler sets on cea; only the FormClosing
                // path can stop the close.
                if (CloseWindow != null)
                    CloseWindow(this, cea);

                // ウィンドウを閉じる
                Close();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Rethrown after logging, unlike the paste handlers, so the exception still
                // reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// 所見オーバーレイが閉じられようとされています。
        /// ※Close()を呼び出すことで閉じることが可能です。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void frmInsertCustomBunrei_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // FormClosingEventArgs derives from CancelEventArgs, so a subscriber that sets
                // Cancel to true keeps the form open.
                if (CloseWindow != null)
                    CloseWindow(this, e);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 貼り付けボタンが押された際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // No active cell means nothing has been clicked in the grid yet, so the user gets
                // a message instead of a paste.
                if (ultraGridInsertCustonBunrei.ActiveCell == null)
                {
                    ShowNotifyErrorMessage(ERROR_MESSAGE);
                    return;
                }
                // Whatever cell is active is used, including DATE_TIME or MEMO, because NoEdit
                // still lets those cells become active.
                string pasteString = ultraGridInsertCustonBunrei.ActiveCell.Text;
                // With no subscriber the click does nothing after reading the text.
                if (PasteRequest != null)
                    PasteRequest(pasteString);
                return;
            }
            catch (Exception ex)
            {
                // Errors are logged as warnings and swallowed, so a failing subscriber does not
                // close the dialog or reach the user.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// 一括貼り付けボタンが押された際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void btnAllPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard and flow as btnPaste_Click; only the raised event differs.
                if (ultraGridInsertCustonBunrei.ActiveCell == null)
                {
                    ShowNotifyErrorMessage(ERROR_MESSAGE);
                    return;
                }
                string pasteString = ultraGridInsertCustonBunrei.ActiveCell.Text;
                if (AllPaste != null)
                    AllPaste(pasteString);
                return;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// コンボボックスのデータソースを設定
        /// </summary>
        /// <param name="currentGakunenCd">現在の学年コード</param>
        private void SetupComboBoxDataSourc(int currentGakunenCd)
        {
            GakunenCombo.DataSource = gakunenComboList;
            // The grade code is turned into list text, e.g. 3 becomes "3年"; only codes 1 to 6
            // match an entry in gakunenComboList.
            GakunenCombo.SelectedItem = string.Format("{0}年", currentGakunenCd);

            // 設定を読み込みます
            string pluginPath = Path.GetDirectoryName(Application.StartupPath);
            // The settings folder sits beside the startup folder, because GetDirectoryName takes
            // the parent of Application.StartupPath.
            string XmlPath = Path.Combine(pluginPath, XML_CLASS_COMBOX_LIST_PATH);
            // If the class file is missing, classNameList stays empty, the class combo stays
            // unbound, and both setting codes keep their defaults of 0.
            if (File.Exists(XmlPath))
            {
                // クラスネーム（コード値と名称）を取得し、コードをキーにした辞書型データで取得
                classNameList = frmInsertCustomBunreiLogic.GetClassNameList(XmlPath, currentGakunenCd);
                // クラス名称のリストを取得
                ClassCombo.DataSource = classNameList.Values.ToList();
                // クラス名称の一番初めのクラスを選択
                ClassCombo.SelectedItem = 0;

                currentSettingGakunenCd = currentGakunenCd;
                // Finds the class code by its displayed name; if no name matches, FirstOrDefault
                // returns a default pair whose Key is 0, which makes LoadGridData read the grade
                // file.
                currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == ClassCombo.Text).Key;
            }
        }

        /// <summary>
        /// 学年コンボボックスの学年が選択された際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void GakunenCombo_TextChanged(object sender, EventArgs e)
        {
            // Runs validation of the previously focused control before the selection is switched
            // and the grid is rebound.
            Validate();
            int gakunenCd;
            // The "年" suffix is removed before parsing, e.g. "4年" becomes 4; text that still fails
            // to parse leaves the grade code and grid unchanged.
            if (!Int32.TryParse(GakunenCombo.Text.Replace("年", ""), out gakunenCd))
                return;
            currentSettingGakunenCd = gakunenCd;

            // 設定を読み込みます
            string pluginPath = Path.GetDirectoryName(Application.StartupPath);
            string XmlPath = Path.Combine(pluginPath, XML_CLASS_COMBOX_LIST_PATH);
            if (File.Exists(XmlPath))
            {
                // クラスネーム（コード値と名称）を取得し、コードをキーにした辞書型データで取得
                classNameList = frmInsertCustomBunreiLogic.GetClassNameList(XmlPath, currentSettingGakunenCd);
                // クラス名称のリストを取得
                ClassCombo.DataSource = classNameList.Values.ToList();
                // クラス名称の一番初めのクラスを選択
                ClassCombo.SelectedItem = 0;
                // This sets the class code only. The grid is reloaded below, after the class list
                // is replaced.
                currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == ClassCombo.Text).Key;
            }

            // 学年文例またはクラス文例の表示
            LoadGridData();

            // 再描画
            GakunenCombo.Enabled = false;
            GakunenCombo.Enabled = true;
        }

        /// <summary>
        /// クラスコンボボックスのクラスが選択された際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発行元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void ClassCombo_TextChanged(object sender, EventArgs e)
        {
            // A class name not found in classNameList yields code 0, so the grid switches to the
            // grade-level rows.
            currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == ClassCombo.Text).Key;
            // クラス文例の表示
            LoadGridData();

            // 再描画
            ClassCombo.Enabled = false;
            ClassCombo.Enabled = true;
        }

        /// <summary>
        /// 取得したデータをグリッドにデータを読み込み
        /// </summary>
        /// <returns></returns>
        private bool LoadGridData()
        {
            // Declared outside the try block, so it already holds the chosen path if the load
            // fails.
            string xmlFilePath = string.Empty;
            try
            {
                string pluginPath = Path.GetDirectoryName(Application.StartupPath);
                // 所見データを取得
                if (currentSettingClassCd == 0)
                {
                    // Class code 0 covers both an explicit 0 key and a failed name lookup; either
                    // way the grade file is read.
                    xmlFilePath = Path.Combine(pluginPath, XML_GAKUNE_BUNREI_LIST_PATH);
                }
                else
                {
                    xmlFilePath = Path.Combine(pluginPath, XML_CLASS_BUNREI_LIST_PATH);
                }

                // 自作文例集のデータを取得
                dtCustomBunreiData = frmInsertCustomBunreiLogic.CreateCustomBunreiForGridData(xmlFilePath, currentSettingGakunenCd, currentSettingClassCd);
                // Each reload builds a new DataTable and binding, replacing the previous rows
                // entirely rather than merging them.
                ultraGridInsertCustonBunrei.DataSource = new BindingSource(dtCustomBunreiData, null);
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped and rethrown, so a load failure during construction stops the form from
                // being created, and one inside a combo handler propagates out of the event.
                throw new ApplicationException("自作文例グリッドデータの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// グリッドの整形を行う
        /// </summary>
        /// <param name="currentGakunenCd">現在の学年コード</param>
        private void SetupGrid(int currentGakunenCd)
        {
            // データソース初期化
            ultraGridInsertCustonBunrei.DataSource = null;
            // Band 0 exists before any data is bound and is configured here, so its layout and
            // columns are in place when LoadGridData binds the table.
            UltraGridBand ultraGridBand = ultraGridInsertCustonBunrei.DisplayLayout.Bands[0];

            // レイアウトスタイル変更
            ultraGridBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;

            // 初期列を追加
            frmInsertCustomBunreiLogic.AddDataColumnLeft(ultraGridBand, null, false, false);

            ultraGridInsertCustonBunrei.DisplayLayout.Scrollbars = Scrollbars.Both;
            ultraGridInsertCustonBunrei.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            // Columns are stretched to fill the grid width, and user column sizing is turned off
            // below so that fit is kept.
            ultraGridInsertCustonBunrei.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // パネルのサイズに合わせたグリッドのサイズ初期化
            ultraGridInsertCustonBunrei.Left = GRID_LEFT_POSITION;
            ultraGridInsertCustonBunrei.Top = GRID_TOP_POSITION;
            // The grid is moved to (0,0) and sized to the panel, 560 by 260, replacing the
            // designer's 549 by 80 at (3,3).
            ultraGridInsertCustonBunrei.Height = panel.Height;
            ultraGridInsertCustonBunrei.Width = panel.Width;

            // 編集不可
            ultraGridInsertCustonBunrei.DisplayLayout.Bands[0].Columns["DATE_TIME"].CellActivation = Activation.NoEdit;
            // DATE_TIME and MEMO are looked up by key, so they must be among the columns added by
            // AddDataColumnLeft above or these lines throw. NoEdit allows activation but blocks
            // typing, and black disabled text keeps the cells readable.
            ultraGridInsertCustonBunrei.DisplayLayout.Bands[0].Columns["DATE_TIME"].CellAppearance.ForeColorDisabled = Color.Black;
            ultraGridInsertCustonBunrei.DisplayLayout.Bands[0].Columns["MEMO"].CellActivation = Activation.NoEdit;
            ultraGridInsertCustonBunrei.DisplayLayout.Bands[0].Columns["MEMO"].CellAppearance.ForeColorDisabled = Color.Black;

            ultraGridInsertCustonBunrei.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            // With row and column selection off, the active cell is the only thing that marks
            // which text the paste buttons send.
            ultraGridInsertCustonBunrei.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            ultraGridInsertCustonBunrei.DisplayLayout.Override.SelectTypeRow = SelectType.None;

            // ヘッダースタイル変更
            this.ultraGridInsertCustonBunrei.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.ultraGridInsertCustonBunrei.DisplayLayout.Override.HeaderAppearance.BackColor = Color.LightCyan;

            // ヘッダークリック時の動作をソートに設定
            ultraGridInsertCustonBunrei.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;

            // Called last so the grade and class codes are set just before the constructor calls
            // LoadGridData.
            SetupComboBoxDataSourc(currentGakunenCd);
        }
    } // FrmInsertCustomBunrei クラス
} // quateto.Common.Forms 名前空間
