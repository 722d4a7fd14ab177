/*
 * Runs a per-student moral-education (道徳) comment input screen on two Infragistics grids: a left
 * grid whose rows line up by index with the right grid and hold SYUSSEKI_BANGO and JIDO_NAME
 * cells, and a right grid whose NAIYO column holds the editable text. InitializeControl loads the
 * custom report XML and the per-column byte limits, SetupGrid places the grids side by side, and
 * LoadGridData binds both grids from cached data; left-navi events rerun these steps in that
 * order. Edits set IsEdit, are checked against byte limits while typing, on Enter and on paste,
 * and SaveData writes them back inside a TransactionScope and then refreshes the shared
 * moral-education cache. Right-navi commands trigger printing, Excel output, copy and paste, and
 * the phrase-example and replace-text windows, and the code skips rows in data-locked terms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Transactions;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;

using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using quateto.Common.Forms;
using zaltaZo.Data.Entities;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document;

using System.Drawing.Printing;
using quateto.TsuchihyoInput.Controls;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 評価・所見入力（道徳-個人用）
    /// </summary>
    public class HyokaDoutokuJido : SubHasGridBase
    {
        #region 定数
        /// <summary>タイトル(固定部)</summary>
        private const string TITLE = "道徳(個人)";

        /// <summary>無処理の時に表示する内容</summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>置換処理結果のメッセージ</summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        /// <summary>テスト区分(本試験をセットする)</summary>
        private const int TEST_OTHER_CD = 1;
        /// <summary>次のセル移動をするための走査インデックスの文字</summary>
        private const char INDEX_DELIMITER = '_';

        /// <summary>左グリッドの初期設定時の固定幅</summary>
        private const int LEFT_GRID_WIDTH = 152;

        /// <summary>グリッドの上・左・下余白</summary>
        private const int GRID_LEFT_POSITION = 4;
        /// <summary>
        /// Top offset is 0, so the left grid starts at the panel's top edge; SetupGrid copies this
        /// Top to the right grid.
        /// </summary>
        private const int GRID_TOP_POSITION = 0;
        /// <summary>グリッドの左右行き間(スプリッター部のスペーシングを変更する場合、修正してください。)</summary>
        private const int LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>グリッドの右余白(スプリッター部のスペーシングを変更する場合、修正してください。)</summary>
        private const int RIGHT_SPACE_OFFSET = 4;
        /// <summary>グリッドの下余白(最後の行のデータの印刷枠が見えなくなるので)</summary>
        private const int BOTTOM_SPACE_OFFSET = 1;

        /// <summary>成績所見に対応するテスト区分</summary>
        private const int TASSEI_TEST_TYPE = 22;

        /// <summary>入力最大長(バイト、規定値)</summary>
        private const int INPUT_MAX_LENGTH = 400;
        #endregion

        #region プローパティ
        /// <summary>
        /// Table bound to the right grid through a BindingSource, so cell edits are written into
        /// its rows; SaveData passes this same table to SetDoutokuData.
        /// </summary>
        private DataTable dtDoutoku { get; set; }
        /// <summary>
        /// Separate table that PrintLoadData builds with the print flag set to true; PreviewPrint
        /// filters it by JIDO_CD or JIDO_SYUSSEKI_BANGO. If a rebuild throws, the table keeps its
        /// earlier contents, because PrintLoadData only logs the error.
        /// </summary>
        private DataTable dtDoutokuForPrint { get; set; }
        #endregion

        /// <summary>
        /// Right navigation panel passed to the constructor; InitializeRightNavi shows or hides its
        /// buttons, and its commands arrive through OnRightNaviChanged.
        /// </summary>
        private RightNaviHyoka rightNavi;
        /// <summary>
        /// Logic object behind every data, layout, validation and lock call on this screen; it is
        /// created at field initialization, so it also exists when the parameterless constructor is
        /// used.
        /// </summary>
        private HyokaDoutokuJidoLogic HyokaDoutokuJidoLogic = new HyokaDoutokuJidoLogic(BLCLSID.HyokaDoutokuJidoLogic);

        /// <summary>出力カスタム設定用XMLデータ</summary>
        private System.Xml.Linq.XElement customConfigXML;

        /// <summary>項目の入力文字数規制用</summary>
        private List<ValidateData> validateData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaDoutokuJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            _GridCellClickAction = CellClickAction.Default;

            // With this false, the bodies of InitializeLeftNavi and OnLeftNaviChanged run, since
            // both are guarded by this flag.
            IsUnderDevelopmentFunc = false;

            // TitleName feeds UpdateTitle and also becomes the PDF save name in Printout.
            this.TitleName = "道徳（個別）";

            _leftNavi = uctlLeftNavi;
            rightNavi = uctlRightNavi;
            // The same sub page code later serves as the key string for the custom report XML in
            // InitializeControl.
            rightNavi.subPageCode = (int)SUB_PAGE_CODE.HYOKA_DOUTOKU;

            // 複数行の貼り付けモードを使用する
            SetIsUsePastMultiLineMode(true);

            // コンテキストメニューの生成
            GridContextMenuStrip = new ContextMenuStrip();

            // 印刷ダイアログ
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            // OnResize keeps both grids sized to pnlSubBody whenever the control changes size.
            this.Resize += new EventHandler(OnResize);

            LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // The update event leads to OnUpdateData, which asks before saving pending edits.
            UpdateData += new EventHandler(OnUpdateData);

            //左グリッドの上下移動時にスクロール
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;
            // Key, row, edit and highlight handlers are attached only to the right grid;
            // ugd_KeyPress and ugd_KeyDown take the grid from sender.
            ugdRight.KeyPress += ugd_KeyPress;
            ugdRight.KeyDown += ugd_KeyDown;
            // Locks cells in data-locked terms as each row is first built.
            ugdRight.InitializeRow += ugdRight_InitializeRow;
            // Gives the right grid a default active cell when it receives focus, unless a save has
            // just asked to skip that step.
            ugdRight.Enter += ugdRight_Enter;
            //右グリッドの上下移動時にスクロール
            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate += ugdRight_AfterCellActivate;
            // Marks the screen as edited when a committed value differs from its original.
            ugdRight.AfterCellUpdate += ugdRight_AfterCellUpdate;
            // Checks byte length on every change made while typing.
            ugdRight.CellChange += ugdRight_CellChange;
            // The BeforeCellActivate and BeforeCellDeactivate pair sets and resets the highlight
            // on the NAIYO header and the matching left-grid row.
            ugdRight.BeforeCellActivate += ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate += ugdRight_BeforeCellDeactivate;
            ugdRight.MouseDown += DoMouseDown_ContextMenuStrip;
            // Double-clicking a cell enters edit mode; MouseDown handles the context menu built in
            // InitializeRightNavi.
            ugdRight.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
        }

        /// <summary>
        /// This constructor runs no InitializeComponent and wires no events, so rightNavi and
        /// _leftNavi stay unset and the navi and grid handlers are never attached.
        /// </summary>
        public HyokaDoutokuJido()
        {
        }



        /// <summary>
        /// 画面初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            // Failures are logged and shown rather than rethrown, so a later step such as loading
            // customConfigXML or validateData may be skipped while the screen keeps running.
            try
            {
                //ファンクションコントロールを隠す
                pnlSubControl.Visible = false;

                // Docking is turned off so that the explicit Left, Top, Width and Height values
                // set in SetupGrid and OnResize take effect.
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                // InitialaizeClassControl calls this method before InitializeRightNavi, so along
                // that path the return button stays collapsed.
                InterruptMode = false;

                // タイトル情報
                // ○○Ｘ－Ｙ表示のタイトルでは、項目種別に対応した値を以下の配列に設定する
                this._TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.GAKUNEN, (int)LEFTNAVI_TYPE.GAKKI };

                // 現在の設定値を最新の情報にする
                SetCurrentSettingValues();

                // 文理区分の設定
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.DOUTOKU;

                //タイトルの設定
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

                // Shows the lock markers for the terms listed in the current DataLock setting.
                UpdateDataLockSymbol(HyokaDoutokuJidoLogic.GetDataLockList(_CurrentSettingValues.DataLock));

                // The XML is keyed by the sub page code as a string; SetupGrid's column builders,
                // GetValidateInputLength and the report all reuse it.
                customConfigXML = HyokaDoutokuJidoLogic.GetCustomReportSettingXML(((int)SUB_PAGE_CODE.HYOKA_DOUTOKU).ToString(), _CurrentSettingValues);

                // Per-column byte limits taken from the XML; _IsEffectiveGridActiveValue looks
                // them up by column key.
                validateData = HyokaDoutokuJidoLogic.GetValidateInputLength(customConfigXML);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージを表示する
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビの初期化処理
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Only the class and student selectors are made visible; grade, subject, term and unit
            // are collapsed, and the year-term list box is enabled.
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode is set to true around the visibility changes below and set back to
                // false once they are done.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();
                // 左ナビの学年
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                // 左ナビのクラス
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                // 左ナビの教科
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                // 左ナビの学期
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                // 左ナビの単元
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                //左ナビの児童名
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                // 左ナビの年間学期(年間学期）リストボックス
                _leftNavi.HasNenkanGakkiListBox(true);

                // Suspension ends before the grade code is reset from the session, so that call
                // runs with the navi active.
                _leftNavi.suspendMode = false;

                // 左ナビの学年コードにセッションの値を再設定
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビの初期化処理
        /// </summary>
        public override void InitializeRightNavi()
        {
            // 右ナビの初期化
            rightNavi.suspendMode = true;

            // 各種表示
            rightNavi.InitializeRightNavi();

            // 保存
            rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            // 印刷
            rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            // 戻る
            rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            // 個人別/一覧表
            rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            // 通知箋文例（引き継ぎ含む）
            rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            // カスタム文例
            rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;

            // 通知箋文例引き継ぎ（全員）
            rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            // 通知箋文例引き継ぎ（選択）
            rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            // Excel出力
            rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            // グリッド操作
            rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            //コピー
            rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
            //貼付
            rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            //元に戻す
            rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            // 縮小貼付
            rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            //文例置換
            rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

            // 割り込み表示中は戻るボタンを表示
            if (InterruptMode)
            {
                // InterruptMode is set to false in InitializeControl, so this branch runs only
                // when InitializeRightNavi is called with the mode set elsewhere.
                rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            // Labels the two input-type radio buttons and starts on the per-student option, which
            // matches this screen.
            rightNavi.rbtnInputType_1.Content = "個人別";
            rightNavi.rbtnInputType_2.Content = "一覧表";
            rightNavi.rbtnInputType_1.IsChecked = true;

            // These captions replace whatever the navi set for the copy, paste and undo buttons.
            rightNavi.btnCopyData.Content = "コピー";
            rightNavi.btnClearData.Content = "貼り付け";
            rightNavi.btnFromEmpty.Content = "元に戻す";

            // 右ナビの初期化
            rightNavi.suspendMode = false;

            // The NAME values copy, past and del are the keys switched on in
            // ContexMenuOfGrid_ItemClicked, so renaming one here requires the same change there.
            base.CreateContexMenuOfGrid(new ContextMenuItems[]{
                new ContextMenuItems(){NAME = "copy", TEXT = "コピー", IS_USE = true},
                new ContextMenuItems(){NAME = "past", TEXT = "貼り付け", IS_USE = true},
                new ContextMenuItems(){NAME = "del", TEXT = "削除", IS_USE = true},
            }.ToList());
        }

        /// <summary>
        /// 初期化用メソッド
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl refreshes the settings, XML and limits that the
            // navi setup and the later SetupGrid depend on.
            try
            {
                // 画面の初期設定
                InitializeControl();

                // 左ナビの初期化
                InitializeLeftNavi();

                // 右ナビの初期化
                InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // Errors from any of the three steps are logged and shown here; none is rethrown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージを表示する
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 画面の初期データの読込
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// 読み込み処理前の前処理
        /// </summary>
        protected override void PreLoadData()
        {

        }

        /// <summary>
        /// グリッドの初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>対象とするグリッド</summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // A new array is returned on each call, with the left grid first and the right
                // grid second.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }



        /// <summary>
        /// グリッドの設定
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first; this override then clears the bindings and rebuilds the
            // columns for both grids.
            base.SetupGrid();

            //グリッド初期化
            ugdLeft.DataSource = null;
            // Both data sources are cleared before the bands are rebuilt, so stale bindings do not
            // keep old columns.
            ugdRight.DataSource = null;

            // グリッドの規模の設定
            HyokaDoutokuJidoLogic.SetScaleOfGrid(_CurrentSettingValues);

            //グリッドの描画に関するバンド構成の設定

            //左グリッドの学期番号、学期名の設定
            UltraGridBand bndLeft = ugdLeft.DisplayLayout.Bands[0];

            // ColumnLayout lets the logic class place the columns through row-layout info;
            // _MoveCursor later reads LabelPosition from that info.
            bndLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // グリッド列の設定
            HyokaDoutokuJidoLogic.AddDataColumnLeft(bndLeft, null, false, false, customConfigXML);

            // The left grid's width is the band's resolved layout width plus 2 pixels; OnResize
            // reuses this stored width, so the left grid never stretches with the panel.
            _ugdLefWidth = bndLeft.CardWidthResolved + 2;
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdLeft.Left = GRID_LEFT_POSITION;
            ugdLeft.Top = GRID_TOP_POSITION;
            // The left grid's height follows the panel height minus BOTTOM_SPACE_OFFSET, and the
            // right grid copies this height below.
            ugdLeft.Height = pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            UltraGridBand bndRight = ugdRight.DisplayLayout.Bands[0];
            bndRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // グリッド列の設定
            HyokaDoutokuJidoLogic.AddDataColumnRight(bndRight, null, false, false, customConfigXML);
            // Cell tooltips are turned off on the right grid, and empty rows fill the remaining
            // space.
            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdRight.Top = ugdLeft.Top;
            // The right grid starts just after the left grid; with the left width at 152 the
            // calculation is 4 + 152 - 2 = 154.
            ugdRight.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // The right grid takes the remaining width: with a panel width of 800 the width is 800
            // - (152 + 4 - 2) - 4 = 642, so the right grid ends at 796 and leaves the 4 pixel
            // right margin.
            ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;

            // Cells render as plain text, and the next call lets several cells be selected for the
            // multi-cell copy, paste and delete.
            ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;
            // 複数セルを選択にする
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// グリッドにデータを読み込む
        /// </summary>
        protected override bool LoadGridData()
        {
            // This method returns true only when both bindings succeed; any failure is logged and
            // wrapped in an ApplicationException, so it never returns false.
            try
            {
                // 左グリッドのバインド
                ugdLeft.DataSource = new System.Windows.Forms.BindingSource(HyokaDoutokuJidoLogic.GetGakkiListData(_CurrentSettingValues), null);

                //右グリッドの配置　通知表から
                dtDoutoku = HyokaDoutokuJidoLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, GetCacheOfJidoData, _CurrentSettingValues, false);

                // dtDoutoku is built with the print flag set to false from the cached
                // moral-education and student data, then bound, so later edits go into the table
                // that SaveData writes.
                ugdRight.DataSource = new System.Windows.Forms.BindingSource(dtDoutoku, null);

                // ハイフネーションの設定
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // OnLeftNaviChanged calls this method without a catch, so the wrapped exception
                // leaves that handler.
                throw new ApplicationException("道徳グリッドデータの初期化に失敗しました。", ex);
            }
            return true;
        }
        /// <summary>
        /// 印刷用のデータ読込み
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                // Rebuilds the print table with the print flag set to true from the same cache
                // getters that LoadGridData uses.
                dtDoutokuForPrint = HyokaDoutokuJidoLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, GetCacheOfJidoData, _CurrentSettingValues, true); 

            }
            catch (Exception ex)
            {
                // Only a warning is logged, so printing goes on with whatever dtDoutokuForPrint
                // held before.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            
        }

        /// <summary>
        /// グリッドの保存処理
        /// </summary>
        protected override bool SaveData()
        {
            // OnUpdateData uses this parameterless form, while Validate and the print path call
            // SaveData(false) directly.
            return SaveData(true);
        }
        protected override bool SaveData(bool messageDisp)
        {
            // result becomes true only once the write has succeeded and doCommit has run; every
            // other path returns false.
            var result = false;

            try
            {
                //データ保存前
                PreSaveData();

                // データ保存前の処理
                PreSave();

                // ts is handed only to doCommit, and doCommit runs only on ProcessingSuccess; on
                // any other status or on an exception, leaving the using block disposes the scope
                // without completing it, which System.Transactions treats as a rollback.
                using (var ts = new TransactionScope())
                {
                    _dcOfTsuchi.Connect(false);
                    // Writes the edited table for the current settings; its status decides between
                    // commit and error message.
                    ResultEnumStatus status = HyokaDoutokuJidoLogic.SetDoutokuData(_dcOfTsuchi, dtDoutoku, _CurrentSettingValues);

                    if (status == ResultEnumStatus.ProcessingSuccess)
                    {
                        //トランザクションを確定する
                        doCommit(ts, false);

                        var msg = string.Empty;

                        // This check runs after the commit, so a byte-limit failure does not block
                        // the save; it only adds the warning text to the success notice. Passing
                        // false suppresses the per-cell error toast. For a 400 byte limit the
                        // appended text asks for at most 200 full-width characters.
                        if (_ValidateSaveData(false, ref msg))
                        {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(msg))
                        {
                            // This branch runs only when validation failed and produced text,
                            // which happens on every failure because _IsEffectiveGridActiveValue
                            // always fills outMsg.
                            msg = string.Format("正常に登録しました\r\n{0}", msg);
                            ShowNotifyInformationMessage(msg);
                        }
                        result = true;
                        // _ValidateSaveData sets IsValidate in its finally, but this assignment
                        // then sets it to true after any successful save.
                        _quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        // On a failed status the transaction is not committed, result stays false
                        // and the cache below is not refreshed.
                        if (!string.IsNullOrEmpty(status.Message))
                            ShowNotifyErrorMessage(status.Message);
                    }
                }

                // 道徳のキャッシュを更新する
                if (result)
                {
                    // Runs after the using block but before DisConnect in finally, so the
                    // connection opened above is reused to reload the class's moral-education data
                    // into the shared cache.
                    int classCd = _CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.DoutokuData = HyokaDoutokuJidoLogic.GetCaheDataByClassOfDoutoku(_dcOfTsuchi, classCd);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user, and false is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // ShowExceptionMessage displays the error; the method then falls through and
                // returns the false result.
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Tells ugdRight_Enter to skip its first-cell default once, so focus returning to
                // the grid after a save does not jump to the top; ugdRight_Enter clears the flag
                // in its finally.
                _isInvalidResetOfActiveCell = true;
                // The connection is closed on every exit, including when an earlier step threw
                // before Connect was reached.
                _dcOfTsuchi.DisConnect();
            }
            return result;
        }

        /// <summary>
        /// アクティブセルのリセットなどの登録前の処理データ保存前の入力欄を整える
        /// </summary>
        public void PreSave()
        {
            // Clears the active cells and the right grid's selection before the save; failures are
            // only logged, so saving continues.
            try
            {
                ugdLeft.ActiveCell = null;
                ugdRight.ActiveCell = null;

                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 保存前にデータの検証を行う
        /// </summary>
        public override bool Validate()
        {
            // The method returns true whenever it returns; only the cache flag and IsEdit record
            // the outcome, and exceptions are logged and rethrown.
            try
            {
                if (IsEdit)
                {
                    // 通知箋文例などは誤入力防止の為閉じる
                    CloseTuutiBunreiWindow();
                    // The helper windows are closed before the save prompt so that they cannot
                    // insert text into the grid while the question is open.
                    CloseReplaceTextWindow();
                    CloseInsertCustomBunreiWindow();

                    // データを変更した場合のみ処理
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // A failed save marks the cache invalid, and IsEdit keeps its value, so
                        // the edits stay pending.
                        if (!SaveData(false))
                            _quatetoCache.IsValidate = false;
                    }
                    else
                    {
                        // Declining the save discards the pending state: the cache counts as valid
                        // and IsEdit is cleared, although the grid still shows the edited text.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// 登録前のチェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // This wrapper shows the per-cell error message and discards the warning text.
            var out_msg = string.Empty;
            return _ValidateSaveData(true, ref out_msg);
        }
        /// <summary>
        /// 登録前のチェック
        /// </summary>
        /// <param name="outMsg">外部パラメータ(警告メッセージ)</param>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            var result = true;
            try
            {
                // Every right-grid row is scanned, only its NAIYO cell is checked, and the scan
                // stops at the first row that fails.
                UltraGrid ugd = ugdRight;

                foreach (UltraGridRow row in ugd.Rows)
                {
                    var cell = row.Cells["NAIYO"];
                    {
                        // Passes the cell's current Value as a string; cells that are not editable
                        // always pass inside the check.
                        if (!_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // _IsEffectiveGridActiveValue has already activated the failing cell,
                            // so entering edit mode below opens that cell and SelectAll marks its
                            // text for correction; cells in hidden columns are left as they are.
                            if (!cell.Column.Hidden)
                            {
                                // チェック入力エラーのセルを編集状態にする
                                ugd.PerformAction(UltraGridAction.EnterEditMode);
                                cell.SelectAll();
                            }
                            // Returning from inside the loop still runs the finally below, which
                            // stores false in the cache.
                            result = false; 
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The wrapped exception reaches the caller; SaveData's catch logs it and shows it.
                throw new ApplicationException("登録前チェックで例外が発生しました。", ex);
            }
            finally
            {
                // Runs on every exit, including the rethrow path, where result still holds the
                // value it had when the exception occurred.
                _quatetoCache.IsValidate = result;
            }

            return result;
        }
        /// <summary>
        /// アクティブセルの値の字数などのチェック
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // This wrapper discards the message text and is used where only the toast matters.
            var out_msg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref out_msg);
        }
        /// <summary>
        /// アクティブセルの値の字数などのチェック
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // The check passes by default; only an editable cell whose trimmed text exceeds its
            // byte limit fails.
            var result = true;
            try
            {
                // Cells locked to ActivateOnly by ugdRight_InitializeRow skip the check and always
                // pass.
                if (cell.Activation == Activation.AllowEdit)
                {
                    var prop_nm = cell.Column.Key;
                    // Looks up the limit entry whose key matches the column key; with no entry,
                    // the default constant applies.
                    var v = HyokaDoutokuJidoLogic.GetValidateValue(validateData, prop_nm);
                    // Example: an entry VALUE of "300" allows 300 bytes and the message asks for
                    // 150 full-width characters; with no entry the limit is 400 bytes and 200
                    // characters. A VALUE that is not numeric makes int.Parse throw, and the catch
                    // below lets the cell pass.
                    var byte_cnt = v != null ? int.Parse(v.VALUE) : INPUT_MAX_LENGTH;
                    // Leading and trailing spaces are trimmed before counting, so they do not
                    // count toward the limit.
                    if (!CheckByteLength(targetValue.Trim(), byte_cnt))
                    {
                        // Activating the failing cell is what lets _ValidateSaveData put that cell
                        // into edit mode next.
                        cell.Activate();
                        // The caption comes from the limit entry when one exists, and otherwise
                        // from the column header.
                        var msg = v != null ? v.CAPTION : cell.Column.Header.Caption;
                        var setMsg =
                            string.Format("「{0}」の入力文字数が制限をこえました" + "\n" + "最大{1}文字（全角）までにしてください", msg, byte_cnt / 2);
                        // outMsg is set on every failure, even when no toast is shown.
                        outMsg = setMsg;
                        if (isShowMsg) ShowNotifyErrorMessage(setMsg);
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and result stays true, so an error during the check
                // never blocks input or saving.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 画面のサイズ変更
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            ugdLeft.Height = pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            // The left grid keeps the width fixed in SetupGrid, and only its height follows the
            // panel.
            ugdLeft.Width = _ugdLefWidth;

            ugdRight.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // This is the same remaining-width formula as in SetupGrid, so the right grid keeps
            // its 4 pixel right margin at any panel width.
            ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // 通知箋文例などは誤入力防止の為閉じる
            CloseTuutiBunreiWindow();
            // The helper windows are closed before any prompt so that they cannot change the grid
            // in the meantime.
            CloseReplaceTextWindow();
            CloseInsertCustomBunreiWindow();

            // The save prompt or the already-saved notice appears only when IsNotEntryJido returns
            // false; otherwise nothing happens.
            if (!IsNotEntryJido())
            {
                if (IsEdit)
                {
                    if (ShowYesNoMessage("表示されている道徳の設定を登録しますか？"))
                    {
                        // The return value is ignored; SaveData itself reports success or failure
                        // to the user.
                        SaveData();
                    }
                }
                else
                {
                    // With no pending edits, the user is only told that the data is already saved.
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビの変更
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // Settings are refreshed before the switch, so the reloads below use the newly
                // chosen class or term.
                SetCurrentSettingValues();

                // The cast assumes that the event always carries NaviEventArgs; any other type
                // would throw InvalidCastException here.
                NaviEventArgs ev = (NaviEventArgs)e;

                switch (ev.eventCommand)
                {
                    // A class change runs the full reinitialization, including InitializeControl,
                    // which reloads the XML and the byte limits, then rebuilds the columns and
                    // reloads the data.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // クラスの変更
                        InitialaizeClassControl();
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A year-term change keeps the control setup but rebuilds the columns, since
                    // the grid's scale depends on the settings, and then reloads.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:   // 年間学期の変更
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A term change keeps the columns and only rebinds the data.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE: // 学期の変更
                        LoadGridData();
                        break;

                    // Other commands skip reloading, but the title and grid view below are still
                    // refreshed.
                    default:
                        break;
                }
            }

            // The title is refreshed for every event, even when the guard above skipped the
            // reload.
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            InitializeGridView();
        }

        /// <summary>
        /// 右ナビの変更
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is handled by its own independent if block on eventCommand, so exactly
            // one block matches a given command value.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // 通知箋文例を表示する
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

            // The print command offers to save pending edits first; a failed save cancels
            // printing, while declining the save lets printing continue.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (!IsNotEntryJido())
                {
                    if (IsEdit)
                    {
                        if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!SaveData(false))
                                return;
                        }
                    }
                    // The print table is rebuilt just before Printout so that the report uses
                    // current cached data.
                    PrintLoadData();
                    Printout();
                }

            }

            // The copy, paste and clear commands need an active right-grid cell; without one they
            // do nothing.
            if (ugdRight.ActiveCell != null)
            {
                // 貼り付け
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    // This paste does not check for data locks itself; SetCellPastData still skips
                    // cells that are not AllowEdit.
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }

                // コピー
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
                {
                    if (ugdRight.ActiveCell != null)
                    {
                        CopyMultiSelectedCellsOfGrid(ugdRight);
                    }
                }

                // 貼り付け（データロックの確認あり）
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD)
                {
                    // The term code comes from the active row's GAKKI_CD text; a locked term stops
                    // the paste, and the lock check is asked to report it.
                    string JIDO_GAKKI_CD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    //データロックの学期なら実行しない
                    if (CheckIsDataLockOfGakki(int.Parse(JIDO_GAKKI_CD), true)) return;
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }

                // アクティブセルの解除
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    // Deactivating the cell ends any editing or highlight on it.
                    ugdRight.PerformAction(UltraGridAction.DeactivateCell);
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                // Excel output runs only when IsNotEntryJido returns false, after the helper
                // windows are closed.
                if (!IsNotEntryJido())
                    ExcelOutPut();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // 文例置換を表示する
                CloseTuutiBunreiWindow();
                CloseInsertCustomBunreiWindow();
                // The other helper windows are closed first, so only one helper window is open at
                // a time.
                ShowReplaceTextWindow();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                // The custom phrase window is opened for the current grade code.
                ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }

        }

        /// <summary>
        /// 右下グリッドの初期化
        /// </summary>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only the first time a row is initialized, not on later reinitialization.
            if (e.ReInitialize == false)
            {
                // GAKKI_CD must hold an integer string, because int.Parse throws otherwise.
                string JIDO_GAKKI_CD = e.Row.Cells["GAKKI_CD"].Value.ToString();

                //ここでデータロックの学期の場合色を変更する
                if (HyokaDoutokuJidoLogic.IsDataLockOfGakki(_CurrentSettingValues, int.Parse(JIDO_GAKKI_CD)))
                {
                    // In a locked term, every cell whose key contains NAIYO and does not start
                    // with HEAD becomes ActivateOnly and gets the lock colour; the paste, replace
                    // and length checks all skip cells that are not AllowEdit.
                    foreach (UltraGridCell cell in e.Row.Cells)
                    {
                        //ヘッダー以外の入力欄のみ対象
                        if (!cell.Column.Key.StartsWith("HEAD")
                            && cell.Column.Key.Contains("NAIYO"))
                        {
                            cell.Activation = Activation.ActivateOnly;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        private void ugdRight_Enter(object sender, EventArgs e)
        {
            // The first-cell default applies only when the grid has rows and no active cell.
            try
            {
                UltraGrid ugd = ugdRight;

                //フラグを確認する
                if (_isInvalidResetOfActiveCell) return;

                //ここでアクティブセルが未設定ならアクティブセルに最初のセルを指定しておく
                if (0 < ugd.Rows.Count && ugd.ActiveCell == null)
                {
                    // Activating the first cell gives the keyboard and paste commands a target
                    // immediately.
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // The skip flag set by SaveData lasts for exactly one Enter event.
                _isInvalidResetOfActiveCell = false;
            }
        }
        /// <summary>
        /// グリッドのキーイベント
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid ugd = (UltraGrid)sender;
            // Keys are ignored when there is no active cell.
            if (ugd.ActiveCell == null) return;

            // Enter moves the cursor when not editing; while editing it runs a length check
            // instead.
            if (e.KeyChar == '\r')
            {
                try
                {
                    // グリッドセルに入力中でない時
                    if (!ugd.ActiveCell.IsInEditMode)
                    {
                        // カーソル移動
                        _MoveCursor();
                    }
                    else
                    {
                        //文字数の確認
                        var targetValue = ugd.ActiveCell.Text;
                        // The result is not used here; the check only shows the error and
                        // activates the cell, and the key press is not marked handled.
                        _IsEffectiveGridActiveValue(ugd.ActiveCell, targetValue, true);
                    }

                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // Other keys on an editable cell switch it to edit mode, so typing starts without
                // a double-click.
                if (IsKeyPressCanEnterEditMode(ugd, e))
                {
                    // 入力可能なセルではキー入力で編集状態に移行する
                    DoEnterEditMode(ugd, e);
                }
            }
        }

        /// <summary>
        /// グリッドのキーイベント
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //矢印キーを処理し、編集中の場合はF2とReturn Key等の動作も加味する
                UltraGrid ugd = (UltraGrid)sender;
                // Keys are ignored when there is no active cell.
                if (ugd.ActiveCell == null) return;


                //カーソルキーの処理
                base.SetActionCursorKeyOfGrid(ugd, e);

                // KeyData must match exactly, so Ctrl+Shift+C, for example, falls through; while a
                // cell is being edited these keys are left to the editor.
                switch (e.KeyData)
                {
                    case Keys.C | Keys.Control://コピー
                        if (!ugd.ActiveCell.IsInEditMode)
                        {
                            CopyMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                    case (Keys.V | Keys.Control)://貼り付け
                        if (!ugd.ActiveCell.IsInEditMode)
                        {
                            PastMultiSelectedCellsOfGrid(ugd, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete://削除
                        if (!ugd.ActiveCell.IsInEditMode)
                        {
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                }

                // Every key except plain Enter is passed to the base edit-mode handler, since
                // ugd_KeyPress handles Enter.
                if (e.KeyData != Keys.Enter)
                    base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        #region カーソル移動
        /// <summary>
        /// Moves the active cell according to the user's cursor-move setting within the block of
        /// rows and data columns.
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid ugd = ugdRight;
            int row_index_FirstOfData = 0;
            int row_index_LastOfData = ugd.Rows.Count - 1;
            int col_index_FirstOfData = 0;
            //グリッド観点でカーソルが存在しているカラムのインデックスを算出
            var colColl = GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
            // ラベルのみの列とヘッダー列は対象外
            var col_array = colColl.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && (!q.Key.StartsWith("HEAD_"))).ToArray();

            // Hidden columns are dropped from the end. Example: for three columns where the last
            // two are hidden, the index starts at 2 and drops to 0. Index 0 is never tested, so it
            // stays at least 0 unless the array is empty, in which case it is -1.
            int col_index_LastOfData = col_array.Count() - 1;
            for (int i = col_index_LastOfData; i > 0; i--)
            {
                if (!col_array[i].Hidden) { break; }
                col_index_LastOfData -= 1;
            }

            // 方向指定 Constants.CURSOR_MOVE_* で参照する
            int mvCode = _CurrentSettingValues.CursorMove;
            ugd.Selected.Cells.Clear();
            // If GetNextMoveCell returns null, the next line throws, and ugd_KeyPress's catch logs
            // the error.
            ugd.ActiveCell = base.GetNextMoveCell(ugd, row_index_FirstOfData, row_index_LastOfData, col_index_FirstOfData, col_index_LastOfData, mvCode);
            ugd.ActiveCell.Selected = true;
        }
        #endregion

        /// <summary>
        /// グリッドの値変更処理（セルが値変更する時）
        /// </summary>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Only NAIYO columns are checked, and the cell's Text is measured on each change.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドの値変更処理
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Values are compared as strings, and this handler only sets IsEdit, never clears it;
            // Validate clears it when the user declines to save.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// グリッドのセルのアクティベート処理
        /// </summary>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // The highlight assumes that the left and right grids have the same row order, because
            // it uses the right row's index on the left grid.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                //ハイライトに変更
                #region ハイライトに変更

                string augCKey_JIDOUBUNRAN = "NAIYO";
                int act_Row_index = e.Cell.Row.Index;

                //列ヘッダー
                e.Cell.Band.Columns[augCKey_JIDOUBUNRAN].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //Ａ列
                //表示番号
                ugdLeft.Rows[act_Row_index].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //児童名
                ugdLeft.Rows[act_Row_index].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // The IME is turned on for NAIYO cells so that Japanese input is ready.
                ugdRight.ImeMode = ImeMode.On;
                #endregion

            }

            // The left grid's selection is cleared on every right-grid activation, whatever the
            // column.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// グリッドのセルの非アクティブ処理
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // ActiveCell here is the cell being left, so its row index undoes the highlight set in
            // ugdRight_BeforeCellActivate.
            string actCol_Key = ugdRight.ActiveCell.Column.Key;

            if (actCol_Key.StartsWith("NAIYO"))
            {
                //ハイライトを戻す
                #region ハイライトを戻す

                string augCKey_JIDOUBUNRAN = "NAIYO";
                int act_Row_index = ugdRight.ActiveCell.Row.Index;

                //列ヘッダー
                ugdRight.DisplayLayout.Bands[0].Columns[augCKey_JIDOUBUNRAN].Header.Appearance.ResetBackColor();

                //Ａ列
                //表示番号
                ugdLeft.Rows[act_Row_index].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                //児童名
                ugdLeft.Rows[act_Row_index].Cells["JIDO_NAME"].Appearance.ResetBackColor();
                #endregion
            }
        }

        /// <summary>
        /// 通知箋の貼り付け処理
        /// </summary>
        /// <param name="value"></param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Inserts the example text, then checks the resulting cell value against its byte
            // limit and shows an error if it is too long.
            UltraGrid ugd = ugdRight;
            _OnTuutiBunreiEvent(ugd, value);
            if (ugd.ActiveCell != null)
                _IsEffectiveGridActiveValue(ugd.ActiveCell, ugd.ActiveCell.Value != null ? ugd.ActiveCell.Value.ToString() : string.Empty, true);
        }
        /// <summary>
        /// 通知箋の貼り付け用の共通処理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pastValue"></param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // The insert offset stays 0 unless the cell is being edited, so a cell that is not
                // in edit mode gets the text at its start.
                int pos = 0;
                // Only NAIYO cells accept inserted text; any other active column or no active cell
                // shows the select-a-field message.
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    string JIDO_GAKKI_CD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    //データロックの学期の場合は触らない
                    if (CheckIsDataLockOfGakki(int.Parse(JIDO_GAKKI_CD), true)) { return; }
                    // While editing, SelStart gives the caret position for the insert.
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        pos = grid.ActiveCell.SelStart;
                    }
                    string H = (grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty);
                    string HH = InsertContentToText(pos, H, pastValue);
                    
                    // The combined text replaces the cell's value in one step.
                    grid.ActiveCell.SetValue(HH, true);
                }
                else
                {
                    // The return ends the method without changing anything.
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are logged and rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 印刷プレビュー用設定
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // A progress form stays open while the report is built and is closed in finally; any
            // exception is logged and the method returns null.
            FrmProgress frmProgress = null;

            SectionDocument document = null;
            try
            {
                // プログレス表示
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                DataTable dt = null;

                // JidoAll selects the rows: 0 prints every row, 1 prints the student in JidoCd,
                // and any other value prints an inclusive attendance-number range; with from 3 and
                // to 7 the filter reads JIDO_SYUSSEKI_BANGO >= 3 AND JIDO_SYUSSEKI_BANGO <= 7.
                if (JidoAll == 0)
                {
                    dt = dtDoutokuForPrint;
                }
                else if (JidoAll == 1)
                {
                    // The student code is written into the filter unquoted, so it is compared as a
                    // number.
                    dt = DataRowsToDataTable(dtDoutokuForPrint, dtDoutokuForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
                }
                else
                {
                    dt = DataRowsToDataTable(dtDoutokuForPrint, dtDoutokuForPrint.Select(string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

                // The report gets the per-student page type, the defaults and the same custom XML
                // that the grid columns use.
                RptHyokaDoutokuItiran report = new RptHyokaDoutokuItiran();
                //レポートの読み込みを行う
                report.PageType = PAGE_INPUT_TYPE.JIDO;
                report.TitleName = "道徳";
                report.DefaultSettingData = HyokaDoutokuJidoLogic.GetDefaultSettingData();
                report.CustomSettingXML = customConfigXML;

                // The header objects are built from the current settings and cache before the data
                // is attached.
                report.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                //DataTableをReportObjectに結合する
                report.DataSource = dt;

                //余白及び用紙設定の反映
                if (PageSettings != null)
                    this.SetPageSettings(report, PageSettings);

                // These margins are set after SetPageSettings, so they override the top and bottom
                // values of any passed settings.
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;

                //レポートに対して縮小印刷の指定を行う
                if (IsReduce)
                    this.SetIsReduce(report);

                //レポートを実行しページをロードする
                report.Run();

                //レポートビューワにドキュメントを渡す
                document = report.Document;
            }
            catch (ApplicationException ae)
            {
                // ApplicationException is logged as an error and any other exception as a warning;
                // in both cases document stays null.
                LoggerWrap.Error(ae.Message, ae.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose have separate try blocks, so a failure in one does not skip
                // the other.
                if (frmProgress != null)
                {
                    try { frmProgress.Close(); }
                    catch (Exception e) { LoggerWrap.Error(e.Message, e.StackTrace); }
                    try { frmProgress.Dispose(); }
                    catch (Exception e) { LoggerWrap.Error(e.Message, e.StackTrace); }
                }
            }

            return document;
        }
        /// <summary>
        /// DataTableの件数だけを別DataTableにする
        /// </summary>
        /// <param name="srcDt"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the schema, so the result starts empty and receives just the rows
            // selected below.
            DataTable dt = srcDt.Clone();
            dt.NewRow();

            foreach (DataRow dr in rows)
            {
                // ImportRow copies each row's values, so building the report does not touch
                // dtDoutokuForPrint; with no matching rows the table is empty but keeps its
                // columns.
                dt.ImportRow(dr);
            }
            return dt;
        }

        /// <summary>
        /// FrmPdfPreviewに投げるDocumentを取得する
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // FrmPrintPage calls this method with the dialog's choices; for a preview the document
            // is also passed to the preview viewer.
            SectionDocument document = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            if (isPreview)
            {
                CreatePreviewViewerDocument(document);
            }
            return document;
        }

        /// <summary>
        /// 入力中帳票印刷処理
        /// </summary>
        private void Printout()
        {
            GetPreview();

            // The print info reads class name, term name and an empty third part, joined by
            // full-width slashes.
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／" + string.Empty;

            using (FrmPrintPage frm = new FrmPrintPage())
            {
                // The dialog's first document is built for the current student only, with no page
                // settings and no reduction; later requests come back through ReportPrintRequest.
                frm.QuatetoCache = _quatetoCache;

                PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;
                frm.ListMode = false;
                frm.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);
                frm.ReportPrintRequest += new quateto.Common.Misc.ReportPrint(ReportPrintRequest);
                frm.MyPrintDialog = _PrintDialog;
                // ShowDialog blocks until the print page closes, and the using block then disposes
                // it.
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// コンテキストメニュー上でのボタンクリック
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // ActiveGrid can be either grid; the item names match those created in
            // InitializeRightNavi, and unknown names do nothing.
            try
            {
                if (ActiveGrid != null)
                {
                    UltraGrid grid = ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(grid);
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
                // The menu is hidden on every exit, including after an exception.
                GridContextMenuStrip.Hide();
            }
        }
        /// <summary>
        /// カラム情報からコピー・貼付する対象ではない列をフィルタリングする
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            //テキスト項目が入るのは NAIYO のみ
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("NAIYO") && q.CellActivation != Activation.Disabled).ToList();
        }
        /// <summary>
        /// 貼付時のセルの操作
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Cells that are not AllowEdit, such as those in locked terms, are skipped.
            string key = column.Key;
            UltraGridCell activeCell = grid.Rows[row].Cells[key];
            if (activeCell.Activation != Activation.AllowEdit) return;

            //貼付時に入力確認は複数セル貼付なら行わない
            bool IsMultiGrid = IsColumnsSelectedCells(grid, false);
            // Only a single-cell paste is length-checked with a message, and the value is set even
            // when it is too long; multi-cell pastes skip the check.
            if (!IsMultiGrid)
            {
                _IsEffectiveGridActiveValue(activeCell, value, true);
            }

            activeCell.SetValue(value, true);
        }

        /// <summary>
        /// 文例置換時の貼付処理（アクティブセルのみ）
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // The replace acts only on the active cell, and only when it is not being edited, is
            // editable and the data is not locked.
            bool replaced = false;


            if (ugdRight.ActiveCell != null
                    && !ugdRight.ActiveCell.IsInEditMode
                    && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                    && !_IsDataLock)
            {
                // A non-empty search text replaces every occurrence in the cell, because
                // String.Replace replaces them all; for example, a cell holding よく twice gets both
                // occurrences replaced.
                if (!string.IsNullOrEmpty(beforeText)
                    && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    replaced = true;
                }
                else if (string.IsNullOrEmpty(beforeText)
                    && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text fills a cell only when that cell is empty.
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    replaced = true;
                }
            }

            // When nothing changed, the replace window's topmost setting is turned off while the
            // message is shown and turned back on afterwards.
            if (!replaced)
            {
                SetTopMostReplaceTextWindow(false);
                ShowInformationMessage(NOT_REPLACE_MESSAGE);
                SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 文例置換時の貼付処理（全体）
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // replaceCount is passed by ref and added to, not reset, so the caller's starting
            // value carries over.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                // Each row needs an editable NAIYO cell; _IsDataLock blocks every row when it is
                // set.
                if (row.Cells["NAIYO"].Activation == Activation.AllowEdit && !_IsDataLock)
                {
                    if (!string.IsNullOrEmpty(beforeText)
                        && row.Cells["NAIYO"].Value.ToString().Contains(beforeText))
                    {
                        // The count grows by CountOf's result for the search text before the
                        // replace.
                        replaceCount += row.Cells["NAIYO"].Value.ToString().CountOf(beforeText);
                        row.Cells["NAIYO"].SetValue(row.Cells["NAIYO"].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    else if (string.IsNullOrEmpty(beforeText)
                        && string.IsNullOrEmpty(row.Cells["NAIYO"].Value.ToString()))
                    {
                        row.Cells["NAIYO"].SetValue(afterText, true);
                        // Filling an empty cell when the search text is empty counts as one
                        // replacement.
                        replaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 文例置換の結果を表⽰する
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // The replace window's topmost setting is turned off so that the result message is
            // shown while the window is not topmost.
            SetTopMostReplaceTextWindow(false);

            try
            {
                // A count of zero shows the no-replace message; otherwise, for example, 3 produces
                // 3件の置換を行いました。
                if (replaceCount == 0) ShowInformationMessage(NOT_REPLACE_MESSAGE);
                else ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));

                // Topmost is restored only when the message call did not throw.
                SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>「通知箋文例・学習状況引継ぎ文例状況」からの貼付 個別</summary>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            // A locked term stops the paste before any cell is touched.
            UltraGrid ugd = ugdRight;
            //データロックの学期の場合は実行しない
            if (CheckIsDataLockOfGakki(true)) { return; }
            if (ugdRight.ActiveCell != null)
            {
                // A cell that is being edited, not editable, or under _IsDataLock is silently left
                // unchanged.
                if (!ugdRight.ActiveCell.IsInEditMode
                    && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                    && !_IsDataLock)
                {
                    // The cell is not in edit mode, so _OnTuutiBunreiEvent inserts the text at
                    // offset 0.
                    _OnTuutiBunreiEvent(ugd, customBunreiData);
                }

            }
            else
            {
                // Shown only when there is no active cell.
                ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>「通知箋文例・学習状況引継ぎ文例状況」からの貼付 全体</summary>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // Holds the NAIYO column key used for every row below.
            string colCaption_Naiyo = "NAIYO";
            //データロックの学期の場合は実行しない
            if (CheckIsDataLockOfGakki(true)) { return; }
            // 入力枠アクティブの時
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // An active NAIYO cell is required before the loop runs; each editable row then
                // gets the text inserted at offset 0, with no length check.
                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    //ここでデータロックの学期の場合実行しない
                    if (row.Cells[colCaption_Naiyo].Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        // SetValue writes the combined text back into each row's NAIYO cell.
                        row.Cells[colCaption_Naiyo].SetValue(
                            InsertContentToText(
                                    0,
                                    row.Cells[colCaption_Naiyo].Value.ToString(),
                                    customBunreiData),
                            true);
                    }
                }
            }
            else
            {
                // Shown when no NAIYO cell is active.
                ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        #region Designer generated code

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base
            // control release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
