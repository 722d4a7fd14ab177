/*
 * Runs the editing screen for one class and term's integrated-study record. A fixed left grid
 * lists the pupils, and the right grid holds one free-text column for each enabled custom item.
 * Navigation events drive a reload chain of InitializeLoadData, SetupGrid and LoadGridData. That
 * chain fills shared fields (the settings XML, the custom item list, the length limits and the
 * lock flag) and binds the right grid to _dtSogoGakusyuJikan. Cell edits set IsEdit, each cell is
 * checked against its length limit, and SaveData writes the table in a transaction and then
 * refreshes the class cache. The same table feeds printing, Excel output and a renamed copy for
 * C4th output, and paste, replace and sentence-insert actions all write through right-grid cells
 * after checking the term lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GrapeCity.ActiveReports.Document;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using System.Xml.Linq;


using quateto.Common;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Controls;

using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models; //データアクセス層;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Common.Extensions;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// Screen class built on HyokaGakusyuBaseForExcelOutput. The base class provides ugdLeft,
    /// ugdRight, the panels, the navi events, cache access and the multi-cell copy, paste and
    /// delete helpers that this class calls or overrides.
    /// </summary>
    public class HyokaSogoGakusyuJikanItiran : HyokaGakusyuBaseForExcelOutput
    {
        ///************************************************
        /// <summary>
        /// 
        /// 修正日：2015/09/11　3章４節 画面記入できる形での情報に改修
        ///                     Ｃ４ｔｈ出力を追加
        /// 修正日：2015/09/29　情報訂正
        ///     ・異動者のデータについて
        ///     　教育委員会提出処理を行ったクラスから異動した生徒のデータの取り
        ///       扱いを「導入ガイド（昇格資料等）あり」の状態に合わせて修正
        ///         －導入ガイド（昇格資料等）なし  　　　：入力制限を中止する
        ///         －導入ガイド（昇格資料等）あり      　：教育委員会送付データの入力を可能にする
        ///         －導入ガイド（昇格資料等）なしに変更した：入力制限を中止する
        ///         －導入ガイド（昇格資料等）ありに変更    ：閲覧のみ可能にする
        ///           　　　　　　　　　　　　　　　　　　　　　→次年度転入時に入力制限を解除
        ///
        /// </summary>
        ///************************************************
        #region 定数
        private const string ___TITLE = "総合的な学習の時間の記録";
        /// <summary>
        /// Shown by OnReplaceTextSetRequest and ShowAllReplaceResult when no cell was changed.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// Format string that receives the total count from OnAllReplaceTextSetRequest. For
        /// example, a count of 3 produces the message for three replacements.
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// Separator used to split right-grid column keys in the cell activation handlers. NAIYO_A
        /// splits into two parts, while NAIYO_CUSTOM_3 splits into three.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Layout offsets shared by SetupGrid and OnResize. The right grid starts at this left
        /// position plus the left grid width plus the -2 offset, and it leaves the 4-pixel right
        /// offset free at the panel edge.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Byte limit used when no validation entry matches a column. The error message shows half
        /// of it, so 250 is reported as 125 full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;
        #endregion

        #region プロパティ
        /// <summary>
        /// 総合的な学習の時間データテーブル
        /// </summary>
        private DataTable _dtSogoGakusyuJikan { get; set; }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public HyokaSogoGakusyuJikanItiran(LeftNavi uctlLeftNavi,
                                           Navi.RightNaviHyoka uctlRightNavi)
        {
            // The two logic objects are created again here, replacing the instances from the field
            // initializers, before InitializeComponent runs.
            HyokaSogoGakusyuJikanItiranLogic = new HyokaSogoGakusyuJikanItiranLogic(BLCLSID.HyokaSogoGakusyuJikanItiranLogic);
            SetteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

            InitializeComponent();

            // Cache mode is set to TSUCHIHYO before any load method can read cached data.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // With this flag false, InitializeLeftNavi and OnLeftNaviChanged do their work instead
            // of returning early.
            IsUnderDevelopmentFunc = false;

            this.TitleName = ___TITLE;

            //左ナビボタン設定
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // The same code, 505, is passed as a string to GetCustomReportSettingXML in
            // InitializeControl to fetch this screen's custom column settings.
            _rightNavi.subPageCode = 505;

            //入力モード変更
            SetIsUsePastMultiLineMode(true);

            //右クリックメニュー
            GridContextMenuStrip = new ContextMenuStrip();

            // One PrintDialog instance is kept for the screen's lifetime and handed to the
            // print-range dialog on every Printout call.
            _PrintDialog = new PrintDialog();

            // リサイズイベント
            this.Resize += new EventHandler(OnResize);

            // 左ナビボタンイベント追加
            LeftNaviChanged += OnLeftNaviChanged;
            // 右ナビボタンイベント追加
            RightNaviChanged += OnRightNaviChanged;

            // 算出ボタンイベント
            UpdateData += OnUpdateData;

            // スクロールイベント
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            // 開始位置修正
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;

            // キーイベント追加
            ugdRight.KeyPress += ugd_KeyPress;
            // Key, edit and context-menu handlers go on the right grid only. The left grid gets
            // only the scroll and activation handlers attached above.
            ugdRight.KeyDown += ugd_KeyDown;
            ugdRight.Enter += ugdRight_Enter;
            // スクロールイベント
            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            // 開始位置修正
            ugdRight.AfterCellActivate += ugdRight_AfterCellActivate;

            // AfterCellUpdate is the only handler here that sets IsEdit, which the save, print and
            // leave prompts all test.
            ugdRight.AfterCellUpdate += ugdRight_AfterCellUpdate;

            // 項目ごとのバリデートチェックのため
            ugdRight.CellChange += ugdRight_CellChange;

            // This activate and deactivate pair colours the active column header and the pupil's
            // number and name cells in the left grid, then resets them when focus leaves.
            ugdRight.BeforeCellActivate += ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate += ugdRight_BeforeCellDeactivate;

            // グリッド右クリック
            ugdRight.MouseDown += DoMouseDown_ContextMenuStrip;

            // グリッドのダブルクリックイベント
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);

        }

        /// <summary>
        /// デザイナー用コンストラクタ
        /// </summary>
        public HyokaSogoGakusyuJikanItiran()
        {
        }

        //********************
        #region フィールド

        /// <summary>
        /// 総合的な学習の時間用ロジック
        /// </summary>
        private HyokaSogoGakusyuJikanItiranLogic HyokaSogoGakusyuJikanItiranLogic = new HyokaSogoGakusyuJikanItiranLogic(BLCLSID.HyokaSogoGakusyuJikanItiranLogic);

        /// <summary>
        /// 総合的な学習の時間項目設定用ロジック
        /// </summary>
        private SetteiSogoGakusyuJikanTypeLogic SetteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

        /// <summary>
        /// 右ナビ
        /// </summary>
        private Navi.RightNaviHyoka _rightNavi;

        /// <summary>
        /// カスタム項目情報格納XML
        /// </summary>
        private XElement _customConfigXML;

        /// <summary>
        /// ユーザー定義の項目のデータ
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData;

        /// <summary>
        /// 自動通知データ
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        /// <summary>
        /// バリデートマスタデータ
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// XMLのパス
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// 読込んだユーザー定義の項目設定XML
        /// </summary>
        private XElement _xelmSettei;

        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// 必要なデザイナー変数です。
        private System.ComponentModel.IContainer components = null;

        /// 使用中のリソースをすべてクリーンアップします。
        /// 
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Only creates the component container and sets font scaling. The grids and panels this
        /// class uses are not created in this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region 共通処理

        /// <summary>
        /// コントロール初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions are logged and shown rather than rethrown, so a failure leaves any fields
            // after the failing step with their previous values.
            try
            {

                //総合的な学習の時間項目設定XMLパスを取得
                _xmlPath = SetteiSogoGakusyuJikanTypeLogic.GetXMLPathOfHyokaItemSetting("setting_sogogakusyu_jikantype.xml");

                // Hides pnlSubControl. Both grids are sized and placed inside pnlSubBody instead.
                pnlSubControl.Visible = false;

                //グリッドのドッキングを解除
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                // InterruptMode is reset here, so InitializeRightNavi, which
                // InitialaizeClassControl calls afterwards, keeps the return button hidden.
                InterruptMode = false;

                //カーソル移動方向
                _CurrentSettingValues.CursorMove = (_rightNavi.rbtnMoveCursor_1.IsChecked == true) ? 1 : 2;

                //タイトルを初期化
                _TitleInfoItems = new Int32[] { (Int32)LEFTNAVI_TYPE.CLASS, (Int32)LEFTNAVI_TYPE.KYOKA };

                //申請中の情報をセットする
                SetCurrentSettingValues();

                // Set after SetCurrentSettingValues, so this screen's template-sentence type is
                // the value the later calls read.
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAKUSYU;

                // The title combines TitleName with the class and subject entries named in
                // _TitleInfoItems.
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                //カスタム出力カラム制御情報取得クエリ
                _customConfigXML = HyokaSogoGakusyuJikanItiranLogic.GetCustomReportSettingXML("505",
                                                                                               _CurrentSettingValues);


            }
            catch (Exception ex)
            {
                // On failure _customConfigXML keeps its previous value, and SetupGrid and
                // InitializeLoadData then build from it.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 申請中の左ナビボタンの設定
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Returns before touching the left navi when the screen is flagged as under
            // development. The constructor sets that flag to false.
            if (this.IsUnderDevelopmentFunc)
            {
                return;
            }

            // suspendMode brackets the list and visibility changes and is cleared before
            // ResetGakunenOfCurrentClass runs.
            _leftNavi.suspendMode = true;
            _leftNavi.HideTangenListBox = true;
            _leftNavi.InitTangenListBox();

            //左ナビボタンコンボボックス制御
            _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
            // Only the class and term selectors remain visible. The grade, subject, unit and pupil
            // selectors are collapsed.
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

            //学期情報を学年末ありにする
            _leftNavi.HasNenkanGakkiListBox(true);

            _leftNavi.suspendMode = false;

            // クラス選択リストから現在設定されているクラス情報を学年選択リストへ反映
            _leftNavi.ResetGakunenOfCurrentClass();

        }

        /// <summary>
        /// 申請の右ナビボタンの設定
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Configures the right navi while suspendMode is on. Save, print, input type, template
            // sentences, Excel, C4th, settings, cursor, grid control and replace are shown, and
            // the remaining functions are collapsed.
            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;

            _rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputC4th.Visibility = System.Windows.Visibility.Visible;

            _rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;

            //右ナビボタンコンボボックス制御            
            _rightNavi.fncCursor.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDispGakkiAll.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

            // Sets the page that the settings button opens from this screen.
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;

            //割り込み時は戻るボタンを表示
            if (InterruptMode)
            {
                _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            // Relabels the input-type radio buttons as per-person and list, and checks the list
            // option.
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_2.IsChecked = true;

            // Sets the captions of the three grid-control buttons. Their clicks arrive in
            // OnRightNaviChanged as navi event commands.
            _rightNavi.btnCopyData.Content = "コピー";
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";

            _rightNavi.suspendMode = false;

            //グリッド右クリックメニューの初期表示項目をセット(コピー・貼り付け・削除)
            var blankList = new List<ContextMenuItems>()
                {
                    new ContextMenuItems(){ NAME="copy", TEXT="コピー", IS_USE=true},
                    new ContextMenuItems(){ NAME="past", TEXT="貼り付け", IS_USE=true},
                    new ContextMenuItems(){ NAME="del", TEXT="削除", IS_USE=true}
                };
            // The item names copy, past and del are the keys that ContexMenuOfGrid_ItemClicked
            // switches on.
            CreateContexMenuOfGrid(blankList.ToList());
        }

        /// <summary>
        /// 
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // Runs control, left navi and right navi setup in that order. InitializeControl
                // reads the right navi's cursor option before InitializeRightNavi runs.
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// 
        public override void InitialaizeReturnControl()
        {
            //左ナビボタンの設定
            InitializeLeftNavi();

            //現在申請中選択情報の設定
            SetCurrentSettingValues();

            //他のコンテンツから戻ってきたときの設定
            InitializeLoadData();

            //左ナビボタン変更時設定
            PreLoadData();

            //グリッドのセットアップ
            SetupGrid();

            //データの取得
            LoadData();
        }

        #endregion

        #region データの取得

        /// <summary>
        /// 画面が表示されるたびにロードするデータを取得
        /// </summary>
        /// 
        protected override void InitializeLoadData()
        {
            // Each step feeds the next. The settings XML yields _customTypeData, and that list
            // plus _customConfigXML from InitializeControl yields the length limits in
            // _validateData.
            try
            {
                //メインの「総合的な学習の時間項目設定」情報（自動通知取得用）
                _xelmSettei = SetteiSogoGakusyuJikanTypeLogic.GetSettingXML(_xmlPath);

                //自動通知文データ
                _jidoSidoTuutiData = HyokaSogoGakusyuJikanItiranLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData,
                                                                                            _CurrentSettingValues);

                // システム設定の総観データ
                _customTypeData = SetteiSogoGakusyuJikanTypeLogic.GetCustomTypeDataXML(_xelmSettei,
                                                                                        SetteiSogoGakusyuJikanTypeLogic.GetDefaultCustomTypeDataTypeList(),
                                                                                        _CurrentSettingValues,
                                                                                        false);

                //バリデートマスタデータ取得
                _validateData = HyokaSogoGakusyuJikanItiranLogic.GetValidateInputLength(_customConfigXML,
                                                                                        _customTypeData);

                //転入データ
                _IsDataLock = HyokaSogoGakusyuJikanItiranLogic.IsDataLockOfGakki(_CurrentSettingValues);

                // The lock flag goes to both the logic object and the on-screen lock symbol.
                // Handlers read _IsDataLock or call CheckIsDataLockOfGakki before writing cells.
                HyokaSogoGakusyuJikanItiranLogic.SetBoolIsDataLock(_IsDataLock);

                UpdateDataLockSymbol(_IsDataLock);

            }
            catch (Exception ex)
            {
                // Errors are logged and shown. Fields assigned before the failing step keep their
                // new values, and the later fields keep their old ones.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// ナビボタン押下（表示切替時）にロードするデータを取得
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// グリッドを配列して返す
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Returns a new array on each call, with the left grid first and the right grid
                // second.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }

        /// <summary>
        ///  表示切替時のセットアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // Both data sources are cleared before the bands are rebuilt, which drops the previous
            // binding. LoadGridData binds them again afterwards.
            base.SetupGrid();

            //データソースの初期化
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            //システム設定の行数すべてを出力時文字の上限に設定
            HyokaSogoGakusyuJikanItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            // The left band is built from _customConfigXML alone. The right band also needs
            // _customTypeData, so InitializeLoadData must run before this method.
            var bandLeft = ugdLeft.DisplayLayout.Bands[0];
            bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //左側（総合的な学習の時間グリッド）
            HyokaSogoGakusyuJikanItiranLogic.AddDataColumnLeft(bandLeft,null,false,false,_customConfigXML);

            // 左グリッドの横サイズ設定
            _ugdLefWidth = bandLeft.CardWidthResolved + 2;
            // The left grid has no scrollbars. Its scroll position is copied from the right grid,
            // as _ValidateSaveData does after a failed check.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // The left grid height is the panel height minus 1, so a 600-pixel panel gives 599,
            // and the right grid copies that height.
            ugdLeft.Height = (pnlSubBody.Height - 1);
            ugdLeft.Width = _ugdLefWidth;

            var bandRight = ugdRight.DisplayLayout.Bands[0];
            bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //右側（総合的な学習の時間グリッド）
            HyokaSogoGakusyuJikanItiranLogic.AddDataColumnRight(bandRight,
                                                                null,
                                                                false,
                                                                false,
                                                                _customTypeData,
                                                                _customConfigXML);

            // Cell tooltips are hidden on the right grid, and empty rows are drawn as on the left
            // grid.
            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdRight.Top = ugdLeft.Top;
            // Worked example: with a 152-pixel left grid on an 800-pixel panel, Left is 4 + 152 -
            // 2 = 154 and Width is 800 - 154 - 4 = 642.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

            // Editors are drawn in every right-grid cell, not only in the active one.
            ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;


            //ugdRightのselectmodeをCellに設定(複数選択対応)
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

        }

        /// <summary>
        /// データの取得
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // The left grid binds to the cached pupil data, and the right table is built from
                // the same cache. The activation handlers use one row index for both grids, so the
                // two grids must keep the same row order.
                ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                //総合的な学習の時間グリッド情報取得
                _dtSogoGakusyuJikan = HyokaSogoGakusyuJikanItiranLogic.CreateCustomTuutiKomokuForGridData(this._jidoSidoTuutiData,
                                                                                                         this._customTypeData,
                                                                                                         GetCacheOfJidoData,
                                                                                                         _CurrentSettingValues);

                ugdRight.DataSource = new BindingSource(_dtSogoGakusyuJikan, null);

                SetGridHyphenation(ugdRight);

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are logged and rethrown wrapped in ApplicationException, unlike
                // InitializeControl and InitializeLoadData, which show the error and continue.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        #endregion

        #region 更新

        /// <summary>
        /// データの保存
        /// </summary>
        /// <returns>成功/失敗</returns>
        protected override bool SaveData()
        {
            // This overload is used by OnUpdateData. Validate and the print path call
            // SaveData(false) directly.
            return SaveData(true);
        }

        protected override bool SaveData(bool messageDisp)
        {
            bool ret = false;

            try
            {

                // Both grids lose their active cell and the right-grid selection before the
                // transaction opens and the table is read.
                base.PreSaveData();
                PreSave();

                // All writes run inside a TransactionScope with the connection opened inside it.
                // doCommit is called only when the logic reports ProcessingSuccess; otherwise the
                // scope is disposed without it.
                using (var cope = new System.Transactions.TransactionScope())
                {
                    _dcOfTsuchi.Connect(false);

                    // 総合的な学習の時間データの保存            
                    ResultEnumStatus result = HyokaSogoGakusyuJikanItiranLogic.SetSogoGakusyuJikanData(
                                                                                _dcOfTsuchi,
                                                                                _dtSogoGakusyuJikan,
                                                                                _CurrentSettingValues);
                    if (ResultEnumStatus.ProcessingSuccess == result)
                    {
                        doCommit(cope, false);

                        // The length check runs after the commit, so an over-long value is already
                        // stored. The check only changes the notice shown, and if it fails with no
                        // message, no notice appears.
                        string strOutMsg = string.Empty;

                        if (this._ValidateSaveData(false, ref strOutMsg))
                        {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strOutMsg))
                            {
                                strOutMsg = string.Format("正常に登録しました\r\n{0}", strOutMsg);
                                ShowNotifyInformationMessage(strOutMsg);
                            }
                        } //end if

                        // ret becomes true after any successful commit, whatever the length check
                        // found. IsValidate is then forced to true, replacing the value that
                        // _ValidateSaveData stored in its finally block.
                        ret = true;
                        _quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(result.Message))
                    {
                        // When the logic fails without a message, nothing is shown and the method
                        // returns false.
                        ShowNotifyErrorMessage(result.Message);
                    }

                }
                // After a successful save, the class's cached record is re-read while the
                // connection is still open, and the auto notice data is rebuilt from that
                // refreshed cache.
                if (ret)
                {
                    int classCd = _CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.SogoGakusyuJikanData = HyokaSogoGakusyuJikanItiranLogic.GetCaheDataByClassOfSogoGakusyuJikan(_dcOfTsuchi,
                                                                                                                                               classCd);
                    this._jidoSidoTuutiData = HyokaSogoGakusyuJikanItiranLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData,
                                                                                                    _CurrentSettingValues);
                }

            }
            catch (Exception ex)
            {
                // A failure anywhere in the save is logged as a warning and shown to the user,
                // and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Disconnect runs on every path, whether the save succeeded, failed or threw.
                _dcOfTsuchi.DisConnect();
            }

            return ret;
        }

        public void PreSave()
        {
            try
            {
                // Clears the active cells and the right-grid selection. A failure here is only
                // logged as a warning, and the save continues.
                ugdLeft.ActiveCell = null;
                ugdRight.ActiveCell = null;
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region バリデート

        /// <summary>
        /// 保存ボタン押下時の処理
        /// </summary>
        /// <returns>true：データ保存成功　false：データ保存失敗</returns>
        public override bool Validate()
        {
            try
            {
                // When the term is locked, CheckIsDataLockOfGakki(false) short-circuits, and the
                // method returns true without prompting or saving.
                if (this.CheckIsDataLockOfGakki(false))
                {
                    return true;
                }

                // The template, replace and custom-sentence windows are closed before the save
                // prompt appears.
                if (IsEdit)
                {
                    //右ナビボタンのメニューを終了させる
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // Validate returns true whether or not the save succeeds. A failed save is
                        // reported only through _quatetoCache.IsValidate.
                        if (!SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining marks the screen as valid and clears IsEdit, so the next leave
                        // does not prompt again. The grid values stay as they are.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 保存前のバリデートチェック
        /// </summary>
        /// <returns> true:入力値は適切  false:入力値は不適切</returns>
        private bool _ValidateSaveData()
        {
            // Overload that shows each error message and discards the collected text.
            string outMsg = string.Empty;

            return _ValidateSaveData(true, ref outMsg);
        }
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool isEffective = true;

            try
            {
                // Checks every row's enabled custom columns in ORDERNO order and stops at the
                // first cell that fails. The finally block copies the result into
                // _quatetoCache.IsValidate, even when an exception is thrown.
                var targetGrid = ugdRight;

                //バリデート処理
                foreach (var r in targetGrid.Rows)
                {
                    // Enabled items are those with IS_USE equal to BOOL_YES_NO.YES. Each maps to
                    // column NAIYO_CUSTOM_ followed by its CUSTOM_TYPE_CD, for example code 3 to
                    // NAIYO_CUSTOM_3.
                    foreach (var c in _customTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                                                     .OrderBy(o => o.ORDERNO)
                                                     .ToList())
                    {
                        var strCustom = c.CUSTOM_TYPE_CD.ToString();
                        var cell = r.Cells["NAIYO_CUSTOM_" + strCustom];
                        // The cell's stored Value is checked, not its editor text, which is why
                        // PreSave runs first.
                        if (_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg) == false)
                        {
                            // For a visible column, the grid leaves edit mode and the left grid
                            // scrolls to the right grid's position, so the pupil row lines up with
                            // the cell activated by the check.
                            if (!cell.Column.Hidden)
                            {
                                targetGrid.PerformAction(UltraGridAction.ExitEditMode);
                                this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = targetGrid.ActiveRowScrollRegion.ScrollPosition;
                            }
                            isEffective = false;
                            return isEffective;
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                _quatetoCache.IsValidate = isEffective;
            }

            return isEffective;
        }
        /// <summary>
        /// 入力文字数を調査
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            string outMsg = string.Empty;

            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            bool isEffective = true;

            try
            {
                // Maps the grid key to the validation key, for example NAIYO_CUSTOM_3 to
                // NAIYO_KANTEN_3. If no entry matches, ___INPUT_MAX_LENGTH is used; if VALUE is
                // not an integer, the parse throws, the error is logged, and the result stays
                // true.
                string key = cell.Column.Key.Replace("CUSTOM", "KANTEN");
                var item = HyokaSogoGakusyuJikanItiranLogic.GetValidateValue(this._validateData, key);
                // 通文文でも文字列モードのため同じ判定方法
                var byte_s = item != null ? int.Parse(item.VALUE) : ___INPUT_MAX_LENGTH;
                //文字列制限
                if (base.CheckByteLength(targetValue.Trim(), byte_s) == false)
                {
                    //文字列制限エラー
                    cell.Activate();
                    // The caption comes from the validation entry's CAPTION, or else from the
                    // column header. The limit is shown as byte_s / 2 with integer division, so
                    // both 250 and 251 are shown as 125.
                    string KomokuName = item != null ? item.CAPTION : cell.Column.Header.Caption;
                    string strMsg = String.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", KomokuName, byte_s / 2);
                    // outMsg receives the message even when isShowMsg is false, which is how
                    // SaveData adds it to its success notice.
                    outMsg = strMsg;
                    if (isShowMsg) { ShowNotifyErrorMessage(strMsg); }
                    isEffective = false;
                } //END IF

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return isEffective;
        }
        #endregion

        /// <summary>
        /// 画面サイズが変更されたら、グリッドのサイズを再調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats SetupGrid's geometry using the stored _ugdLefWidth, so a resize does not
            // measure the left band again.
            ugdLeft.Height = (pnlSubBody.Height - 1);
            ugdLeft.Width = _ugdLefWidth;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width
                                                    + ___GRID_LEFT_POSITION
                                                    + ___LEFT_RIGHT_SPACE_OFFSET)
                                                    - ___RIGHT_SPACE_OFFSET;

            ugdRight.Height = ugdLeft.Height;
        }

        /// <summary>
        /// 算出ボタンシグナル発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            //右ナビボタンのメニューを終了させる
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();

            // Nothing happens when IsNotEntryJido returns true. Otherwise, a locked term ends the
            // handler before any prompt.
            if (!this.IsNotEntryJido())
            {
                // CheckIsDataLockOfGakki(true) is the form used before user-triggered writes
                // throughout this class. A true result ends the handler.
                if (this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている総合的な学習の時間の記録の設定を登録しますか？"))
                    {
                        SaveData();
                    }
                }
                else
                {
                    // Shown when IsEdit is false, meaning no cell change has been recorded.
                    ShowNotifyInformationMessage("既に登録済みです");
                }

            }
        }

        /// <summary>
        /// 左ナビの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            
            // SetCurrentSettingValues runs first, so the reload uses the newly selected class and
            // term.
            if (!this.IsUnderDevelopmentFunc)
            {
                
                this.SetCurrentSettingValues();

                switch (((NaviEventArgs)e).eventCommand)
                {
                    // A term change re-runs full initialisation before reloading, including the
                    // custom report XML and both navis. A class change only reloads the data,
                    // rebuilds the grid and rebinds the rows.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        //表示切替時の初期化
                        this.InitialaizeClassControl();

                        //表示データの取得（画面が表示されるたびにロードするデータを取得）
                        this.InitializeLoadData();

                        //グリッドのセットアップ
                        this.SetupGrid();

                        //データの取得
                        this.LoadGridData();
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        //表示データの取得（画面が表示されるたびにロードするデータを取得）
                        this.InitializeLoadData();

                        //グリッドのセットアップ
                        this.SetupGrid();

                        //データの取得
                        this.LoadGridData();

                        break;
                }
            }


            // The title update and InitializeGridView run for every left navi event, including
            // unmatched commands and the under-development case.
            UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

            // リフレッシュ処理
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {

            // Each block below tests eventCommand separately. The blocks that write to cells first
            // stop if the term is locked.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA)
            {
                //入力区分変更

                if (this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                // PLOT_DATA pastes into the selected right-grid cells like the paste command, but
                // unlike that command it does not require an active cell.
                PastMultiSelectedCellsOfGrid(ugdRight, null);
            }

            //通知文処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // The other two side windows are closed before the template-sentence window opens.
                // The later openers below close the other windows in the same way.
                base.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }


            // Copy, paste and clear act only when the right grid has an active cell. Each one
            // checks the lock first, copy included.
            if (ugdRight.ActiveCell != null)
            {
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
                {
                    if (this.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }

                    if (ugdRight.ActiveCell != null)
                    {
                        this.CopyMultiSelectedCellsOfGrid(ugdRight);
                    }

                }

                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    if (this.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }

                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    if (this.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }
                    // Clear removes the selected cells' contents through the grid's built-in Cut
                    // action.
                    ugdRight.PerformAction(UltraGridAction.Cut);


                }
            }


            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                this.CloseTuutiBunreiWindow();

                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // Printing prompts to save pending edits, and a failed save cancels printing.
                // Declining the prompt prints the unsaved values held in the table.
                if (!this.IsNotEntryJido())
                {
                    if (this.IsEdit)
                    {
                        if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!SaveData(false))
                            {
                                return;
                            }
                        }
                    }

                    Printout();
                }

            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // Excel output runs only when IsNotEntryJido returns false, after the side windows
                // are closed.
                if (!this.IsNotEntryJido()) { ExcelOutPut(); }
            }
            //C4th出力処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH) 
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (this.IsNotEntryJido() == false)
                {
                    // Copies the table so the column renames below do not touch the bound
                    // _dtSogoGakusyuJikan. Clone copies only the schema, so the rows are added
                    // again from each ItemArray.
                    DataTable dt = _dtSogoGakusyuJikan.Clone();
                    foreach (DataRow row in _dtSogoGakusyuJikan.Rows)
                    {
                        dt.Rows.Add(row.ItemArray);
                    }

                    KyokaHasKantenData khkData = new KyokaHasKantenData();
                    khkData.KYOKA_NAME = ___TITLE;
                    khkData.KantenData = new List<KantenData>();
                    //KantenDataにそれぞれのテスト項目を追加
                    foreach (var komoku in this._customTypeData.Where(komoku => komoku.IS_USE == 1))
                    {
                        // Renames NAIYO_CUSTOM_ plus the item code to HYOKA_0_0_ plus the code
                        // minus one. For code 3, the column becomes HYOKA_0_0_2 and KANTEN_CD is
                        // 2, matching the renamed column.
                        dt.Columns["NAIYO_CUSTOM_" + komoku.CUSTOM_TYPE_CD].ColumnName = "HYOKA_0_0_" + (komoku.CUSTOM_TYPE_CD - 1);

                        var kantenData = new KantenData();
                        kantenData.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
                        kantenData.KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1;
                        khkData.KantenData.Add(kantenData);
                    }
                    // Adds an empty HANTEI_0 column to serve as the overall column in the output.
                    dt.Columns.Add("HANTEI_0");//総合
                    List<KyokaHasKantenData> kyokaKantenlist = new List<KyokaHasKantenData>();
                    kyokaKantenlist.Add(khkData);

                    // Item columns are centred horizontally in the C4th output.
                    C4thColumnProperties c4thProp = new C4thColumnProperties()
                    {
                        Kanten = { TextHAlign = InfragisticsHAlign.Center }
                    };

                    OutputForC4th(dt, kyokaKantenlist, c4thProp);
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                this.CloseTuutiBunreiWindow();

                this.CloseInsertCustomBunreiWindow();

                // Opens the replace window after closing the other two side windows. Its requests
                // come back through OnReplaceTextSetRequest and OnAllReplaceTextSetRequest.
                base.ShowReplaceTextWindow();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();

                // The custom sentence window receives the current grade code. Its pastes come back
                // through CustomBunreiPasteRequest and CustomBunreiAllPasteRequest.
                base.ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }

        }

        /// <summary>
        /// 右側グリッド内コントロール項目取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid ugd = ugdRight;

                // Entering the right grid with no active cell activates row 0, column 0. An empty
                // grid is left alone.
                if (ugd.Rows.Count >= 1
                        && ugd.ActiveCell == null)
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド入力部分キーイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>            
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid ugd = (UltraGrid)sender;
            if (ugd.ActiveCell == null)
            {
                return;
            }

            // Enter outside edit mode moves the cursor. Inside edit mode it only re-checks the
            // length and shows an error, without blocking the edit.
            if (e.KeyChar == (char)Keys.Return) //enterキー
            {
                try
                {
                    if (ugd.ActiveCell.IsInEditMode == false)
                    {
                        //セル移動
                        this._MoveCursor();
                    }
                    else
                    {
                        string value = ugd.ActiveCell.Text;
                        _IsEffectiveGridActiveValue(ugd.ActiveCell, value, true);
                    }

                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowExceptionMessage(ex);
                }
            }
            else if (IsKeyPressCanEnterEditMode(ugd, e))
            {
                // Other keys start editing only when IsKeyPressCanEnterEditMode allows it.
                DoEnterEditMode(ugd, e);
            }
        }

        /// <summary>
        /// グリッド入力部分キーイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid ugd = (UltraGrid)sender;

                if (ugd.ActiveCell == null) return;

                // Cursor-key handling is applied first, and then the shortcut switch runs.
                SetActionCursorKeyOfGrid(ugd, e);

                switch (e.KeyData)
                {
                    // Ctrl+C, Ctrl+V and Delete act on the multi-cell selection only outside edit
                    // mode, and they mark the key as handled.
                    case Keys.Control | Keys.C:
                        if (ugd.ActiveCell.IsInEditMode == false)
                        {
                            CopyMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;

                    case Keys.Control | Keys.V:
                        if (ugd.ActiveCell.IsInEditMode == false)
                        {
                            PastMultiSelectedCellsOfGrid(ugd, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (ugd.ActiveCell.IsInEditMode == false)
                        {
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                }

                // Return is skipped here because ugd_KeyPress handles it.
                if (e.KeyData != Keys.Return)
                {
                    //編集モードへの切替防止要求が来たらだめ
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// セルを移動する処理
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid ugd = ugdRight;

            // The move bounds span every row, and every cursor column from 0 to the last visible
            // one.
            int firstRowIndex = 0;
            int endRowIndex = ugd.Rows.Count - 1;

            int firstColumnIndex = 0;

            var visibleColumns = GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
            // Cursor columns leave out label-only columns and HEAD_ columns.
            var cursorMoveColumns = visibleColumns.Where(q => (q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly) &&
                                                             (!q.Key.StartsWith("HEAD_"))).ToArray(); //ダミー列も移動しないように

            // Trailing hidden columns are trimmed from the end index. With five cursor columns
            // whose last two are hidden, the index ends at 2; index 0 is never tested.
            int endColnumIndex = cursorMoveColumns.Count() - 1;
            for (int j = endColnumIndex; j > 0; j--)
            {
                if (cursorMoveColumns[j].Hidden == false)
                {
                    break;
                }
                endColnumIndex--;
            }

            // The value is 1 or 2, taken from the right navi option read in InitializeControl, and
            // GetNextMoveCell uses it to pick the direction.
            int cursorMove = _CurrentSettingValues.CursorMove;

            //セルフォーカス移動前に、直前のアクティブセルの選択状態を解除
            ugd.Selected.Cells.Clear();
            ugd.ActiveCell = this.GetNextMoveCell(ugd,
                                                    firstRowIndex,
                                                    endRowIndex,
                                                    firstColumnIndex,
                                                    endColnumIndex,
                                                    cursorMove);

            //複数選択処理の時、フォーカス移動先を選択状態に
            ugd.ActiveCell.Selected = true;
        }

        /// <summary>
        /// 右側グリッドセル編集変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Checks the length on every change in a custom column, so the message appears as soon
            // as the text goes over the limit.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドセルが更新された場合、編集モードを「あり」にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // IsEdit is only ever set to true here. A null OriginalValue or unchanged text leaves
            // it unchanged.
            if (e.Cell.OriginalValue != null)
            {
                if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
                {
                    IsEdit = true;
                }
            }
        }

        /// <summary>
        /// 右側グリッドセル移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Only NAIYO_ columns get highlighting. Activating any column clears the left grid's
            // selection at the end.
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                string[] columnSplit = e.Cell.Column.Key.Split(new char[] { ___INDEX_DELIMITER });

                // 実際の項目のみカーソルがあたっているときセルの色を変える  
                string rightKey = "";

                int rIndex = e.Cell.Row.Index;

                ///右グリッド
                if (columnSplit.Count() == 2)
                {
                    //アクティブになった列のBackColorを変更
                    rightKey = "NAIYO_" + columnSplit[1];
                    // Only two-part keys such as NAIYO_A get the header colour, and rightKey
                    // rebuilds the same key from its parts.
                    e.Cell.Band.Columns[rightKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                /// 左グリッド
                ugdLeft.Rows[rIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                // The left-grid row with the same index is highlighted, so both grids must keep
                // the same row order.
                ugdLeft.Rows[rIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //入力するために日本語入力モードにする
                ugdRight.ImeMode = ImeMode.On;
            }

            // Runs on every activation, so focus in the right grid never leaves left-grid cells
            // selected.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// 右側グリッドセル移動前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Reads ugdRight.ActiveCell, which is still the cell being left, and undoes the
            // colours that BeforeCellActivate set for it.
            string key = ugdRight.ActiveCell.Column.Key;

            if (key.StartsWith("NAIYO_"))
            {
                string[] columnSplit = key.Split(new char[] { ___INDEX_DELIMITER });            

                // 実際の項目のみカーソルがあたっているときセルの色を変える  
                string rightKey = "";

                int rIndex = ugdRight.ActiveCell.Row.Index;

                ///右グリッド
                if (columnSplit.Count() == 2)
                {
                    //アクティブになった列のBackColorを戻す
                    rightKey = "NAIYO_" + columnSplit[1];
                    ugdRight.DisplayLayout.Bands[0].Columns[rightKey].Header.Appearance.ResetBackColor();
                }

                /// 左グリッド
                ugdLeft.Rows[rIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[rIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        #region Ineritance.BunreiDoubleBaseFormから

        /// <summary>
        /// 【通知文】貼り付け操作要求がされたときの処理
        /// </summary>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            var targetGrid = ugdRight;
            // The lock check comes before the insert. Afterwards, the active cell's new value is
            // length-checked with a message.
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            this._OnTuutiBunreiEvent(targetGrid, value);

            if (targetGrid.ActiveCell != null)
            {
                var strValue = (targetGrid.ActiveCell.Value != null) ? targetGrid.ActiveCell.Value.ToString() : string.Empty;
                _IsEffectiveGridActiveValue(targetGrid.ActiveCell, strValue, true);
            }
        }

        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    int selectioncaretStart = 0;
                    // In edit mode the caret position SelStart is passed to InsertContentToText;
                    // otherwise 0 is passed.
                    if (grid.ActiveCell.IsInEditMode == true)
                    {
                        selectioncaretStart = grid.ActiveCell.SelStart;

                    }
                    var tgtValue = (grid.ActiveCell.Value != null) ? grid.ActiveCell.Value.ToString() : string.Empty;
                    grid.ActiveCell.SetValue(this.InsertContentToText(selectioncaretStart, tgtValue, pastValue), true);
                }
                else
                {
                    // A missing active cell, or one outside the NAIYO columns, shows a prompt to
                    // select an input cell, and nothing is inserted.
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are logged and rethrown to the caller of this method.
                throw;
            }
        }
        #endregion

        #region 印刷
        /// <summary>
        /// 印刷設定ダイアログ画面での印刷ページセットおよび印刷プレビューページ作成処理
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress frmProgress = null;
            SectionDocument previewDocument = null;

            try
            {
                // A progress form stays open while the report is built, and the finally block
                // closes it.
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                // The report receives the title, the default column settings, the custom XML and
                // the NAIYO_KANTEN_ key prefix before MakeHeaderDetailObject builds the headers
                // from the custom item list.
                quateto.TsuchihyoInput.Reports.RptHyokaCustomTypeItiran report
                            = new quateto.TsuchihyoInput.Reports.RptHyokaCustomTypeItiran();

                report.TitleName = ___TITLE;

                //カラム制御情報
                report.DefaultSettingData = HyokaSogoGakusyuJikanItiranLogic.GetDefaultSettingData();

                ///カスタムXMLを取得
                report.CustomSettingXML = this._customConfigXML;
                report.SettingColumnKey = "NAIYO_KANTEN_";
                report.MakeHeaderDetailObject(this._customTypeData, this._CurrentSettingValues, _quatetoCache);

                // The report reads the live table, so edits not yet saved appear in the output.
                report.DataSource = _dtSogoGakusyuJikan;

                if (PageSettings != null)
                {
                    this.SetPageSettings(report, PageSettings);
                }

                // The top and bottom margins are set after SetPageSettings, so these two values
                // apply whatever the dialog chose.
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
                    this.SetIsReduce(report);
                }

                // Any exception from here on is logged, and previewDocument stays null, which the
                // caller receives as the document.
                report.Run();

                //PDFデータ履歴保存用に取り出し
                previewDocument = report.Document;

            }
            catch (ApplicationException ex)
            {

                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            finally
            {
                // Close and Dispose are tried separately, so an exception in the first still lets
                // the second run.
                if (frmProgress != null)
                {
                    try { frmProgress.Close(); }
                    catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
                    try { frmProgress.Dispose(); }
                    catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
                }
            }

            return previewDocument;
        }

        /// <summary> 
        /// 印刷設定ダイアログでの帳票作成処理
        /// </summary>
        /// <remarks> <para> 各コンテンツは各帳票作成を含む印刷処理のデリゲートを実装して、下記帳票作成メソッドのキャストを行う </para>
        /// <para> “被キャストのメソッドの引数の型”“被キャストのメソッドの戻り値”を合わせる必要あり </para></remarks>
        /// <returns>ActiveReportsに登録されている帳票ドキュメント</returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // 作成処理 : 帳票作成メソッド（引数・戻り値を合わせる）
            SectionDocument arDocument = this.PreviewPrint(pageSettings, isReduce);

            // With isPreview, the document is also shown in the viewer. It is returned in both
            // cases.
            if (isPreview)
            {
                // ビューア表示処理
                this.CreatePreviewViewerDocument(arDocument);
            }

            return arDocument;
        }

        private void Printout()
        {
            // The print info string is the class name and the term name, each followed by the
            // full-width slash.
            this.GetPreview();

            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (FrmNonePrintRangePage dialog = new FrmNonePrintRangePage())
            {
                dialog.QuatetoCache = _quatetoCache;
                //PDFデータ履歴保存用に属性設定
                PrintCustomInfo.PdfSaveName = this.TitleName;
                dialog.PrintCustomInfo = PrintCustomInfo;

                dialog.PreviewCloseMode = false; //プレビュー画面のアプリケーション使用時に使用できない機能で閉じた時は先にプレビュー画面を閉じさせない
                // The dialog opens with a document built without page settings or reduction. Later
                // rebuilds go through ReportPrintRequest.
                dialog.ARDocument = this.PreviewPrint(null, false);
                dialog.ReportPrintRequest += ReportPrintRequest;                
                dialog.MyPrintDialog = _PrintDialog;
                dialog.ShowDialog();
            }
        }
        #endregion

        #region ContexMenuStrip

        /// <summary>
        /// グリッド右クリックメニュー選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // ActiveGrid comes from the base class. With no active grid, the click does
                // nothing, but the menu is still hidden.
                if (ActiveGrid != null)
                {
                    UltraGrid ugd = ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        // The names match the list built in InitializeRightNavi. These branches
                        // call the base helpers without their own lock check.
                        case "copy":
                            ///選択セルのコピー
                            this.CopyMultiSelectedCellsOfGrid(ugd);
                            break;
                        case "past":

                            ///選択セルへの貼り付け
                            this.PastMultiSelectedCellsOfGrid(ugd, null);
                            break;

                        case "del":

                            ///選択セルへの削除
                            this.DeleteMultiSelectedCellsOfGrid(ugd);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                GridContextMenuStrip.Hide();
            }

        }

        /// <summary>
        /// グリッドコントロールのコピー貼り付け等の操作において、対象となる列をフィルタ
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            //項目にNAIYOが含まれ、かつ非表示の項目に関してはフィルター対象から外す
            return colms.Where(q => (q.Hidden == false) &&
                                                    (q.Key.StartsWith("NAIYO")) &&
                                                    (q.CellActivation != Activation.Disabled)).ToList();
        }
        /// <summary>
        /// 貼り付け操作に応じて各セルに実際の貼り付け操作を実装するメソッド
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Cells that are not AllowEdit are skipped without a message.
            var key = column.Key;
            var tgtCell = grid.Rows[row].Cells[key];

            if (tgtCell.Activation != Activation.AllowEdit) { return; }

            //validateのために場合分け
            var isOverWrite = this.IsColumnsSelectedCells(grid, false);

            // The length is checked with a message only when IsColumnsSelectedCells reports false.
            // The value is written even when the check fails.
            if (!isOverWrite)
            {
                _IsEffectiveGridActiveValue(tgtCell, value, true);
            }

            tgtCell.SetValue(value, true);
        }
        #endregion

        #region バージョン10対応必要Overridesリスト

        #region ナビゲートボタン機能対応
        /// <summary>
        /// 置き換え操作要求がされたときの処理
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // A single replace needs an active, editable cell that is not in edit mode, in an
            // unlocked term.
            bool execReplace = false;
            //選択セルが存在する且つ編集モードではない且つ編集不可ではなくて且つ転入時ではない
            if (ugdRight.ActiveCell != null && !ugdRight.ActiveCell.IsInEditMode && ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
            {
                //検索対象文字列が空ではなくて選択セルが検索対象文字列を含な場合
                if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    // Every occurrence in the cell is replaced. An empty search text fills the
                    // cell only when the cell itself is empty.
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    execReplace = true;
                }
                //検索対象文字列が空文字且つ選択セルが空文字の場合
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    execReplace = true;
                }
            }
            
            if(!execReplace)
            {
                // The replace window's topmost flag is turned off while the message shows and
                // turned back on after it.
                this.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);   //クリックに対する処理
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 全て置き換えボタン押下時の処理
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        /// <param name="replaceCount"></param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Visits every row and every enabled custom column, replacing only in editable cells
            // of an unlocked term. The caller's replaceCount accumulates the result across all
            // cells.
            foreach (var row in ugdRight.Rows)
            {
                foreach (var c in this._customTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                                                                .OrderBy(o => o.ORDERNO)
                                                                .ToList())
                {
                    var strCustom = c.CUSTOM_TYPE_CD.ToString();
                    var columnName = "NAIYO_CUSTOM_" + strCustom;

                    //編集不可ではなくて且つ転入時ではない
                    if (row.Cells[columnName].Activation == Activation.AllowEdit && !this._IsDataLock)
                    {
                        //検索対象文字列が空ではなくて選択セルが検索対象文字列を含な場合
                        if (!string.IsNullOrEmpty(beforeText) && row.Cells[columnName].Value.ToString().Contains(beforeText))
                        {
                            // The count grows by CountOf's result for beforeText in the cell's
                            // value before the replacement.
                            replaceCount += row.Cells[columnName].Value.ToString().CountOf(new string[] { beforeText });
                            row.Cells[columnName].SetValue(row.Cells[columnName].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        //検索対象文字列が空文字且つ選択セルが空文字の場合
                        else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[columnName].Value.ToString()))
                        {
                            row.Cells[columnName].SetValue(afterText, true);
                            // Filling an empty cell from an empty search text counts as one
                            // replacement.
                            replaceCount = replaceCount + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全て置き換え後処理
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            this.SetTopMostReplaceTextWindow(false);

            try
            {
                // A count of zero shows the no-replacement message. Otherwise the count fills the
                // format string, so 4 reports four replacements.
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }

                this.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// 実施は要求切替れたときの処理（選択切替時）
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var targetGrid = ugdRight;
            // A single paste requires an active, editable cell outside edit mode in an unlocked
            // term. An active cell that fails these checks is skipped without a message.
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (this.ugdRight.ActiveCell != null)
            {
                //編集モードではない且つ編集不可ではなくて且つ転入時ではない
                if (!this.ugdRight.ActiveCell.IsInEditMode && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
                {
                    // Because the cell is not in edit mode, _OnTuutiBunreiEvent passes position 0
                    // to InsertContentToText.
                    this._OnTuutiBunreiEvent(targetGrid, customBunreiData);
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 実施は要求切替れたときの処理（全選択時）
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Requires an active NAIYO cell that is also selected. An active cell that is not
            // selected does nothing.
            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (this.ugdRight.ActiveCell.Selected)
                {
                    // Applies to every row of each selected, filtered column, not only to the
                    // selected rows. The inner loop only confirms that the column is an enabled
                    // custom item.
                    var selectedColumns = this.GetColumnsSelectedCells(this.ugdRight);
                    var targetColumns = GetColmunsFilterSelectedCell(selectedColumns);

                    foreach (var c in targetColumns)
                    {
                        foreach (var r in this.ugdRight.Rows)
                        {
                            var key = c.Key;
                            foreach (var customType in this._customTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                                                                           .OrderBy(o => o.ORDERNO)
                                                                           .ToList())
                            {
                                var strCustom = customType.CUSTOM_TYPE_CD.ToString();
                                var columnName = "NAIYO_CUSTOM_" + strCustom;
                                if (key.Equals(columnName))
                                {
                                    //編集不可ではなくて且つ転入時ではない
                                    if (r.Cells[columnName].Activation == Activation.AllowEdit && !this._IsDataLock)
                                    {
                                        // Passes position 0 and each editable cell's current value
                                        // to InsertContentToText, and writes the result back
                                        // through SetValue.
                                        r.Cells[columnName].SetValue(this.InsertContentToText(0, r.Cells[columnName].Value.ToString(), customBunreiData), true);
                                    }
                                }
                            }                                
                        }
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }


        #endregion

        #endregion

    }
}
