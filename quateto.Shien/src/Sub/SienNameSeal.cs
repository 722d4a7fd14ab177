/*
 * Builds the name-seal screen: a settings panel on the left of a split container and a report
 * preview on the right, which is regenerated whenever a setting changes. Each control handler
 * writes into one shared settings object and then calls PreLoadAndPreviewData. That method first
 * rebuilds the seal DataTable from the cached children (PreLoadData) and then renders a fresh
 * report into the preview viewer (UpdatePreview). InitializeControl must run first so the settings
 * have defaults and the viewer exists. LoadContentData fills the lists under the busy flag so its
 * own selection changes do not trigger rebuilds, and the print command hands the preview's
 * document to a print form that can call back for a re-rendered document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.Shien.Controls.Main.Navi;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using quateto.Shien.Logics;
using quateto.Shien.Reports;

using GrapeCity.ActiveReports;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Document;
using PageSettings = System.Drawing.Printing.PageSettings;

namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// 名前シール
    /// </summary>
    public partial class SienNameSeal : SubNoGridBase
    {

        /// <summary>定数パネル左配置</summary>
        private const int ___PANEL_LEFT_POSITION = 4;
        /// <summary>定数パネル上配置</summary>
        private const int ___PANEL_TOP_POSITION = 0;
        /// <summary>定数パネル右配置</summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>定数パネル下配置</summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>右ナビゲート</summary>
        protected RightNaviSien _rightNavi = null;

        #region 宣言

        /// <summary>ビジーイベントフラグ</summary>
        private bool _isBusyEvent = false;

        /// <summary>
        /// Single settings object shared by all handlers; it is mutated in place on each control
        /// change and read by both PreLoadData (data rows) and UpdatePreview (layout), so both
        /// steps see the same values.
        /// </summary>
        private NameSealSettingValue _nameSealSettingValue = new NameSealSettingValue();
        /// <summary>
        /// Logic bound to BLCLSID.SienNameSealLogic; supplies formats and builds the seal data.
        /// </summary>
        private SienNameSealLogic SienNameSealLogic = new SienNameSealLogic(BLCLSID.SienNameSealLogic);
        private List<LabelSealTypeData> _labelSealTypeList = null;
        /// <summary>
        /// Child codes chosen in the left navigation, refreshed from the cache at initialization
        /// and on class, term and child changes.
        /// </summary>
        private List<int> _selJidoList = null;
        /// <summary>
        /// Seal rows built by PreLoadData and bound to the report in UpdatePreview; it stays as
        /// last built, so a preview drawn without a preceding PreLoadData reuses the previous rows.
        /// </summary>
        private DataTable _dtJidoSealNameData = null;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SienNameSeal()
        {
            // This constructor only builds the controls; no handlers are wired and no navigation
            // panes are attached, so the settings panel does not react to changes when created
            // this way.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲート</param>
        /// <param name="uctlRightNavi">右ナビゲート</param>
        public SienNameSeal(LeftNavi uctlLeftNavi, RightNaviSien uctlRightNavi)
        {
            // Handlers are attached only after InitializeComponent, so the Checked and Text
            // defaults set by the designer raise no handled events and cause no rebuild.
            InitializeComponent();
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG; //SQLからキャシュを使用するかどうか
            IsUnderDevelopmentFunc = false; //開発中表示

            this.TitleName = "名前シール";
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;
            // Created once here and passed to every print form that Printout opens.
            _PrintDialog = new PrintDialog();  //プリントダイアログを作成する

            //イベント登録
            this.Resize += new EventHandler(OnResize); //リサイズ
            LeftNaviChanged += new EventHandler(OnLeftNaviChanged); //左ナビゲート[変更]
            RightNaviChanged += new EventHandler(OnRightNaviChanged); //右ナビゲート[変更]

            lstLabelType.SelectedIndexChanged += new EventHandler(lstLabelType_SelectedIndexChanged);

            // All four radio buttons share one handler, and the check boxes and combo boxes share
            // others; each handler dispatches on the control's Name, so a control renamed in the
            // designer would still rebuild the preview but stop updating its setting.
            rbtnJidoAll.CheckedChanged += new EventHandler(rbtn_CheckedChanged);
            rbtnJidoSelect.CheckedChanged += new EventHandler(rbtn_CheckedChanged);
            rbtnPerCount.CheckedChanged += new EventHandler(rbtn_CheckedChanged);
            rbtnPerSheet.CheckedChanged += new EventHandler(rbtn_CheckedChanged);

            chkIsCellBorder.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsClassName.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsDispKana.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsSuffix.CheckedChanged += new EventHandler(chk_CheckedChanged);
            
            cmbPerCount.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            cmbFontStyle.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            textSuffix.KeyDown += new System.Windows.Forms.KeyEventHandler(textSuffix_KeyDown);
            textSuffix.LostFocus += new EventHandler(textSuffix_LostFocus);

            cmbAdjRight.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            cmbAdjBottom.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);

        }


        /// <summary>
        /// 管理シール【書式の種類】のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void lstLabelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lst = (ListBox)sender;

            // SelectedIndex is -1 after LoadContentData clears the selection following data
            // binding, and SelectedValue must not be read then.
            if(lst.SelectedIndex < 0)
            {
                return;
            }

            // SelectedValue comes from the LABEL_SEAL_CD member set as ValueMember in
            // LoadContentData; the unboxing cast requires that member to hold an int.
            _nameSealSettingValue.LABEL_SEAL_CD = (int)lst.SelectedValue;
            // The type data is looked up by code through the logic object, replacing the
            // first-entry default set in InitaializeNameSealSetting.
            _nameSealSettingValue.LABEL_SEAL_TYPE_DATA = SienNameSealLogic.GetLabelSealTypeData(_nameSealSettingValue.LABEL_SEAL_CD);
            this.PreLoadAndPreviewData();
        }


        /// <summary>
        /// 管理シール【児童選択】、【１人あたりのシール数】のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (RadioButton)sender;
            // A radio button raises CheckedChanged both when it becomes checked and when it is
            // unchecked, so one click in a group runs this handler twice. For the child group both
            // runs agree: choosing the select option gives rbtnJidoAll unchecked → 2 and
            // rbtnJidoSelect checked → 2.
            switch (radioButton.Name)
            {
                case "rbtnJidoAll":
                    _nameSealSettingValue.JIDO_TYPE = radioButton.Checked ? 1 : 2;
                    break;
                case "rbtnJidoSelect":
                    _nameSealSettingValue.JIDO_TYPE = radioButton.Checked ? 2 : 1;
                    break;
                case "rbtnPerCount":
                    // This case runs whether rbtnPerCount was checked or unchecked and reads the
                    // current combo item, which requires cmbPerCount to have a selection;
                    // LoadContentData sets it to index 0, the item "1".
                    _nameSealSettingValue.JIDO_PER_SEAL_COUNT = int.Parse(cmbPerCount.SelectedItem.ToString());
                    break;
                case "rbtnPerSheet":
                    // Per-sheet mode stores the fixed value 999 instead of a count from the combo.
                    _nameSealSettingValue.JIDO_PER_SEAL_COUNT = 999;
                    break;
            }
            // Each of the two events raised by one click rebuilds the data and the preview.
            this.PreLoadAndPreviewData();
        }

        /// <summary>
        /// 管理シール【枠線を表示する】、【クラス名を付加する】、【児童名をひらがなで表示】、【敬称を付加する】のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            var chk = (CheckBox)sender;

            // Each check box maps one-to-one to a boolean on the settings object; an unchecked box
            // stores false.
            switch (chk.Name)
            {
                case "chkIsCellBorder":
                    _nameSealSettingValue.IS_CELL_BORDER = chk.Checked;
                    break;
                case "chkIsClassName":
                    _nameSealSettingValue.IS_CLASS_NAME = chk.Checked;
                    break;
                case "chkIsDispKana":
                    _nameSealSettingValue.IS_DISP_KANA = chk.Checked;
                    break;
                case "chkIsSuffix":
                    _nameSealSettingValue.IS_SUFFIX = chk.Checked;
                    break;
            }
            this.PreLoadAndPreviewData();
        }

        /// <summary>
        /// 管理シール【１人あたりのシール数】、【フォント指定】、【印刷位置調整】のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmb = (ComboBox)sender;
            switch (cmb.Name)
            {
                case "cmbPerCount":
                    // Count changes are ignored while per-sheet mode is selected, so the stored
                    // 999 is not overwritten and no rebuild happens; switching back to
                    // rbtnPerCount reads the combo again in rbtn_CheckedChanged.
                    if (rbtnPerCount.Checked == false)
                    {
                        return;
                    }
                    _nameSealSettingValue.JIDO_PER_SEAL_COUNT = int.Parse(cmb.SelectedItem.ToString());
                    break;
                case "cmbFontStyle":
                    // FONT_NAME receives the family name exactly as listed from
                    // InstalledFontCollection in LoadContentData.
                    _nameSealSettingValue.FONT_NAME = cmb.SelectedItem.ToString();
                    break;
                case "cmbAdjRight":
                    // Items run from "-3" to "3", so choosing "2" stores 2.0 and choosing "-1"
                    // stores -1.0; the label beside each combo gives the unit as millimetres.
                    _nameSealSettingValue.AJUST_RIGHT_MARGIN = float.Parse(cmbAdjRight.SelectedItem.ToString());
                    break;
                case "cmbAdjBottom":
                    _nameSealSettingValue.AJUST_BOTTOM_MARGIN = float.Parse(cmbAdjBottom.SelectedItem.ToString());
                    break;
            }
            this.PreLoadAndPreviewData();
        }

        /// <summary>
        /// 管理シール【敬称】
        /// コントロールフォーカスが外れた場合のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void textSuffix_LostFocus(object sender, EventArgs e)
        {
            // Comparing with the stored text means leaving the box without editing does not
            // rebuild; after Return has already stored the text, the following focus loss finds no
            // difference either.
            if (_nameSealSettingValue.TEXT_SUFFIX != textSuffix.Text)
            {
                _nameSealSettingValue.TEXT_SUFFIX = textSuffix.Text;
                this.PreLoadAndPreviewData();
            }
        }

        /// <summary>
        /// 管理シール【敬称】
        /// コントロールキーボードハンドラ
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void textSuffix_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return stores the text and rebuilds every time, even when the text is unchanged.
            if (e.KeyCode == Keys.Return)
            {
                _nameSealSettingValue.TEXT_SUFFIX = textSuffix.Text;
                this.PreLoadAndPreviewData();
            }
        }
        #endregion

        #region 基底メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                pnlSubControl.Visible = false; //サブ画面エリアを見えないにする

                InterruptMode = false;
                _TitleInfoItems = new int[] { 3, 1 };        //左情報選択状態
                // Defaults must exist before the preview or any data build, because PreLoadData
                // and UpdatePreview both read the settings object.
                InitaializeNameSealSetting();
                _selJidoList = _quatetoCache.LeftNaviInfo.MULTI_JIDO_CD;
                // SetCurrentSettingValues runs first so that the class name is written onto the
                // refreshed values.
                this.SetCurrentSettingValues();
                this._CurrentSettingValues.ClassName = this.GetClassName;

                //初期化
                this.InitializePreview();
                this.InitializeLoadData();

                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));        //タイトル表示更新
            }
            catch (Exception ex)
            {
                // Failures are logged and shown but not rethrown, so InitialaizeClassControl goes
                // on to set up the navigation panes.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 管理シールの初期化
        /// </summary>
        private void InitaializeNameSealSetting()
        {
            //管理シールの設定値
            _labelSealTypeList = SienNameSealLogic.GetLabelSealTypeList();
            // These defaults match the designer state: no border, no class name, no kana, one seal
            // per child (rbtnPerCount checked), all children (rbtnJidoAll checked), and the suffix
            // text already in the box.
            _nameSealSettingValue.IS_CELL_BORDER = false;
            _nameSealSettingValue.IS_CLASS_NAME = false;
            _nameSealSettingValue.IS_DISP_KANA = false;
            _nameSealSettingValue.JIDO_PER_SEAL_COUNT = 1;
            _nameSealSettingValue.JIDO_TYPE = 1;
            // Indexing [0] requires GetLabelSealTypeList to return at least one entry.
            _nameSealSettingValue.LABEL_SEAL_TYPE_DATA = _labelSealTypeList[0];
            _nameSealSettingValue.TEXT_SUFFIX = textSuffix.Text;
            // This is the same family name LoadContentData tries to select in cmbFontStyle, so
            // combo and setting agree when that font is installed.
            _nameSealSettingValue.FONT_NAME = this.Font.FontFamily.Name;
            // 0 matches index 3 of the adjustment combos, the item "0".
            _nameSealSettingValue.AJUST_RIGHT_MARGIN = 0;
            _nameSealSettingValue.AJUST_BOTTOM_MARGIN = 0;
        }

        /// <summary>
        /// 左ナビゲート初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The constructor that takes navigation panes sets IsUnderDevelopmentFunc to false, so
            // this setup runs on that path.
            if (IsUnderDevelopmentFunc != true)
            {
                base.InitializeLeftNavi();
                // The visibility changes are made between suspendMode true and false; the
                // multi-select switch and the grade reload come after suspendMode is cleared.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true; //受け持ち単元のコンボボックスを非表示
                _leftNavi.InitTangenListBox(); //受け持ち単元のコンボボックスデータを作成
                                               //学年
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Hidden;
                //クラス
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                //教科
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Hidden;
                //学期
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Hidden;
                //単元
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Hidden;
                //児童
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                //年間、学期一覧を非表示
                _leftNavi.HasNenkanGakkiListBox(false);
                _leftNavi.suspendMode = false;

                _leftNavi.UseJidoMultiSelect(); //左ナビゲート児童複数選択に変更
                _leftNavi.ResetGakunenOfCurrentClass();  //学年再取得
            }
        }


        /// <summary>
        /// 右ナビゲート初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (IsUnderDevelopmentFunc != true)
            {
                // Only the print function stays visible; save, input and output type, criteria,
                // keyboard, settings and Excel export are collapsed.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputType.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiTokuten.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// コントロール部分初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // Errors from the navigation setup are caught by the handler below; those inside
                // InitializeControl are already handled there.
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 初期読込データ
        /// </summary>
        protected override void InitializeLoadData()
        {

        }

        /// <summary>
        /// 読込データ前処理
        /// </summary>
        protected override void PreLoadData()
        {
            try
            {
                // Skips the rebuild while LoadContentData is filling controls, leaving
                // _dtJidoSealNameData unchanged.
                if (_isBusyEvent) return;
                // Starts from every cached child; with JIDO_TYPE 1 this full list is used as is.
                List<JidoData> jidoList = GetCacheOfJidoData;
                // 児童を選択する場合は選択された児童のみを対象にする
                if (_nameSealSettingValue.JIDO_TYPE == 2)
                {
                    // Filtering uses _CurrentSettingValues, whose JidoCdList OnLeftNaviChanged
                    // refreshes on a child change.
                    jidoList = SienNameSealLogic.GetJidoDataBySelected(GetCacheOfJidoData, _CurrentSettingValues);
                }
                _dtJidoSealNameData = SienNameSealLogic.CreateJidoSealData(jidoList, _nameSealSettingValue, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is wrapped in an ApplicationException, which PreLoadAndPreviewData
                // catches to show the message and skip the preview.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }

        }

        /// <summary>
        /// グリッド準備
        /// </summary>
        protected void InitializeGridData()
        {
            return;
        }

        /// <summary>
        /// 画面コンテンツ設定(開くタブを変更)
        /// </summary>
        protected override void SetupContent()
        {
            return;
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        /// <returns>データの読み取りの結果（エラーがない場合は true、エラーがある場合は false）。</returns>
        protected override bool LoadContentData()
        {
            // While the flag is set, the SelectedIndexChanged events raised below still update the
            // settings object, but PreLoadData and UpdatePreview return at once.
            _isBusyEvent = true;

            //一覧をセット
            var labelSealTypeList = SienNameSealLogic.GetLabelSealTypeList();
            lstLabelType.DisplayMember = "LABEL_SEAL_NAME";
            lstLabelType.ValueMember = "LABEL_SEAL_CD";
            lstLabelType.DataSource = labelSealTypeList;
            // Binding a DataSource selects the first item; resetting to -1 leaves no seal type
            // chosen, so UpdatePreview draws nothing until the user picks one.
            lstLabelType.SelectedIndex = -1;

            // フォント名の一覧
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            System.Drawing.FontFamily[] family = fonts.Families;

            // 一覧に追加
            foreach (System.Drawing.FontFamily ff in family)
            {
                cmbFontStyle.Items.Add(ff.Name);
            }

            // IndexOf returns -1 when the control's font is not among the installed families,
            // leaving the combo without a selection.
            cmbFontStyle.SelectedIndex = cmbFontStyle.Items.IndexOf(this.Font.FontFamily.Name);

            // Index 0 is the item "1", and index 3 of both adjustment lists is "0", matching the
            // defaults from InitaializeNameSealSetting.
            cmbPerCount.SelectedIndex = 0;
            cmbAdjRight.SelectedIndex = 3;
            cmbAdjBottom.SelectedIndex = 3;

            // The flag is cleared without a rebuild, so the first preview appears only after a
            // later change.
            _isBusyEvent = false;

            return true;
        }


        #endregion


        #region 名前シールメソッド

        #region イベント

        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // With pnlSubBody at its designer size of 712×540, the split panel becomes 540 − 1 =
            // 539 high and 712 − 4×2 = 704 wide, placed at left 4 and top 0.
            splPanel.Top = ___PANEL_TOP_POSITION;
            splPanel.Left = ___PANEL_LEFT_POSITION;
            splPanel.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            splPanel.Width = pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;
        }

        /// <summary>
        /// 右ナビゲート[変更]
        /// 印刷ボタン
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            var eventCommand = ((NaviEventArgs)e).eventCommand;
            switch (eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT: //印刷
                    // Printing goes ahead only when IsNotEntryJidoOrTangen returns false.
                    if (!IsNotEntryJidoOrTangen())
                    {
                        Printout();
                    }
                    break;
            }
        }

        /// <summary>
        /// 左ナビゲート[変更]
        /// 学期・教科・クラスコンボボックスの切り替え時
        /// 状態によってはに情報取得が必要
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (IsUnderDevelopmentFunc != true)
            {
                // Refreshes the current settings from the navigation before any rebuild so the
                // data follows the new selection.
                SetCurrentSettingValues();
                var eventCommand = ((NaviEventArgs)e).eventCommand;
                switch (eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        //クラスコンボボックス切り替え時にする処理
                        _selJidoList = _quatetoCache.LeftNaviInfo.MULTI_JIDO_CD;
                        InitializeLoadData();
                        PreLoadAndPreviewData();
                        this.ResumeLayout(false); //ボタン押下後、画面見えないバグ対応
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        _selJidoList = _quatetoCache.LeftNaviInfo.MULTI_JIDO_CD;
                        // Copies the new child list into _CurrentSettingValues, which
                        // GetJidoDataBySelected reads when JIDO_TYPE is 2.
                        _CurrentSettingValues.JidoCdList = _selJidoList;
                        PreLoadAndPreviewData();
                        break;

                }
                // The title is refreshed after every left navigation event, including ones not
                // handled above.
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            }
        }

        /// <summary>
        /// 印刷ボタンが押下された時の処理
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        public override void btnPrint_Click(Object sender)
        {
            // Re-renders from the settings and rows already built; PreLoadData is not called here.
            this.PreviewData();
        }
        #endregion

        #region プレビュー

        /// <summary>
        /// シールデータ再作成とプレビュー出力
        /// </summary>
        private void PreLoadAndPreviewData()
        {
            try
            {
                this.PreLoadData();
            }
            catch (ApplicationException ex)
            {
                // A failed data build is shown as a notification and the preview is left as it
                // was.
                ShowNotifyErrorMessage(ex.Message);
                return;
            }
            this.PreviewData();
        }

        /// <summary>
        /// プレビュー出力
        /// </summary>
        private void PreviewData()
        {
            try
            {
                this.UpdatePreview(GetDefaultPageSettings(), false);
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // ApplicationExceptions get a notification prefixed with the preview failure text;
                // other exceptions go to the general exception display; both are logged first.
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// プレビュー初期化
        /// </summary>        
        private void InitializePreview()
        {
            try
            {
                this.ShowPreview(splPanel.Panel2);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrown as an ApplicationException, which InitializeControl catches.
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
            return;
        }

        /// <summary>
        /// プレビュー編集
        /// </summary>
        /// <param name="pageSettings">ページ設定</param>
        /// <param name="IsReduce">縮小</param>
        private void UpdatePreview(PageSettings pageSettings, bool IsReduce)
        {
            // Both guards return before anything is built: during LoadContentData and while no
            // seal type is selected.
            if (_isBusyEvent) return;

            //ラベルシール種類が選択されていないと動かさない
            if (lstLabelType.SelectedIndex < 0)
            {
                return;
            }

            GrapeCity.ActiveReports.Viewer.Win.Viewer myViewer = null;

            //帳票作成
            RptSienNameSeal objReportDoc = new RptSienNameSeal();

            // 余白はオール０
            objReportDoc.PageSettings.Margins.Top = 0;
            objReportDoc.PageSettings.Margins.Bottom = 0;
            objReportDoc.PageSettings.Margins.Right = 0;
            objReportDoc.PageSettings.Margins.Left = 0;

            //ヘッダ・明細部オブジェクト作成
            objReportDoc.MakeHeaderDetailObject(_nameSealSettingValue, this._CurrentSettingValues);
            //描画
            objReportDoc.DataSource = _dtJidoSealNameData;
            // The report is run with the seal table as its data source, producing its pages before
            // the document is handed to the viewer.
            objReportDoc.Run(false);

            // プレビュー画面取得
            myViewer = GetPreview();

            // 既存のドキュメントがあれば解放する
            if (myViewer.Document != null)
            {
                // The previous document is disposed and cleared before the new one is assigned, so
                // each rebuild releases the pages of the last one.
                myViewer.Document.Dispose();
                myViewer.Document = null;
            }

            if (object.Equals(myViewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }

            // プレビュー表示
            myViewer.Document = objReportDoc.Document;
            myViewer.ReportViewer.Zoom = -1;
        }


        /// <summary>
        /// プレビューの表示
        /// </summary>
        /// <param name="rpt">Prints the preview report.</param>
        private void SetPreviewDocument(GrapeCity.ActiveReports.SectionReport rpt)
        {
            // Unlike UpdatePreview, this assigns the report's document without disposing the one
            // the viewer already holds.
            GrapeCity.ActiveReports.Viewer.Win.Viewer myViewer = null;

            // プレビュー画面取得
            myViewer = GetPreview();

            if (object.Equals(myViewer, null))
            {
                throw new ApplicationException("プレビュー画面が作成されていません。");
            }

            // プレビュー表示
            myViewer.Document = rpt.Document;
        }

        /// <summary>
        /// 印刷メソッド
        /// </summary>
        /// <param name="pageSettings">Print</param>
        /// <param name="isPreview">Print</param>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Given to the print form as a ReportPrintRequest delegate; it regenerates the preview
            // from the current settings and returns the document the viewer then holds.
            UpdatePreview(pageSettings, isReduce);
            return GetPreview().Document;
        }

        #endregion

        #region 出力

        /// <summary>
        /// 印刷出力
        /// </summary>
        private void Printout()
        {
            // The form is disposed by the using block once its modal dialog closes.
            using (var frm = new quateto.Common.Forms.FrmNonePrintRangePage())
            {
                GrapeCity.ActiveReports.Viewer.Win.Viewer myViewer = GetPreview();
                if (myViewer.Document == null || myViewer.Document.Pages.Count < 1) return;                      //プレビューにページが無い場合に印刷しようとすると落ちる為除外

                frm.QuatetoCache = this._quatetoCache;

                // PdfSaveName is set on the shared PrintCustomInfo before the form receives it, so
                // the screen title is used as the PDF save name.
                PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;
                frm.PreviewCloseMode = false;
                // The delegate lets the form ask this control for a regenerated document.
                frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                frm.ARDocument = myViewer.Document;
                frm.MyPrintDialog = this._PrintDialog;
                // Modal and owned by this control; Printout returns only after the form closes.
                frm.ShowDialog(this);
            }
        }
        #endregion
        #endregion


	} //>class SienNameSeal

} //>namespace
