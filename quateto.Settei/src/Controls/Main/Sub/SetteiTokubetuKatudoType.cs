/*
 * Drives a settings screen where the items of the special-activity record are edited in the
 * ugdLeft grid and stored in an XML settings file. InitializeControl resolves the file path.
 * InitializeLoadData reads the file into _xelmSettei and builds the _userCustomKomokuData list.
 * SetupGrid rebuilds the columns, and LoadGridData binds the list through a fresh BindingSource,
 * so grid edits and added rows land in that list. Right-navi buttons add, delete, reorder or reset
 * items and set IsEdit; ORDERNO carries the row order, and CUSTOM_TYPE_CD codes below 5 mark fixed
 * items that cannot be renamed or deleted. Saving checks name lengths, writes the list back into
 * the XML element, saves the file and reloads it; OnLeftNaviChanged first runs Validate, which
 * offers to save or discard pending edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using quateto.Common;
using quateto.Common.Controls.Main.Navi;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main;
using quateto.Settei.Logics;
using quateto.Settei.Controls.Main.Navi;
using System.Xml.Linq;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace quateto.Settei.Controls.Main.Sub
{
    public class SetteiTokubetuKatudoType : SubHasGridBase
    {
        private const char ___INDEX_DELIMITER = '_';          // Cellの名前を操作する際のデリミタ

        #region **** Grid表示に関するConstant ****
        /// <summary>
        /// Left and top offsets of ugdLeft inside pnlSubBody. The left offset is also subtracted
        /// from the width, along with the right space, so SetupGrid and OnResize keep the grid
        /// inside the panel.
        /// </summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;           // 表示Gridの左側の開始位置
        private const Int32 ___GRID_TOP_POSITION = 0;            // 表示Gridの上側の開始位置
        private const Int32 ___RIGHT_SPACE_OFFSET = 4;           // Gridウィンドウ部の右スペース
        private const Int32 ___BOTTOM_SPACE_OFFSET = 1;          // Gridウィンドウ部の下スペース
        #endregion


        #region ***** 項目設定Grid 初期化に関するConstant *****

        /// <summary>
        /// Fallback limit for CUSTOM_TYPE_NAME when the logic has no ValidateData for the key; the
        /// error message halves the limit into full-width characters. _IsEffectiveGridActiveValue
        /// instead compares this number against a plain character count.
        /// </summary>
        private const int ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH = 20; // 設定項目名の入力可能最大バイト数
        /// <summary>
        /// Row cap checked by ugdLeft_AddNewRow: once the grid holds 20 rows, adding is refused.
        /// </summary>
        private const int ___MAX_CUSTOM_KOMOKU = 20;                    // 設定項目の表示可能最大行
        /// <summary>
        /// Exclusive upper bound of the free-code search in ugdLeft_AddNewRow, so new codes come
        /// from 5 through 20, sixteen values in all.
        /// </summary>
        private const int ___MAX_CREATE_CUSTOM_ID = 21;                // 設定項目の作成可能なIDの最大値
        /// <summary>
        /// Lowest code a user-added item may get. ugdLeft_InitializeRow locks the name cell of any
        /// row whose CUSTOM_TYPE_CD is below this, and that lock also makes ugdLeft_DeleteRow
        /// refuse those rows.
        /// </summary>
        private const int ___START_CUSTOM_CD_NUMBER = 5;               // 設定項目ごとに付番される開始の値
        /// <summary>
        /// Word inserted into the ID-generation error and the cannot-delete message.
        /// </summary>
        private const string ___BASE_NAME = "項目";      // 観点の名称設定

        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に項目設定情報が存在しないため、行移動できません。";
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に項目設定情報が存在しないため、行移動できません。";
        private const string ___MSG_DELETE_KANTE_HYOKA = "本当にこの項目設定を削除してもよろしいですか？";

        #endregion

        /// <summary>
        /// Logic object that reads and writes the settings XML and supplies default items,
        /// validation limits, grid scaling and columns; the constructor that takes the navis
        /// replaces this first instance with a new one.
        /// </summary>
        private SetteiTokubetuKatudoTypeLogic SetteiTokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic(zaltaZo.Data.Enums.BLCLSID.SetteiTokubetuKatudoTypeLogic);

        /// <summary>
        /// The list the grid edits. LoadGridData wraps it in a BindingSource, so cell edits and
        /// rows added through _BindingSource change it, and SaveData serializes it into
        /// _xelmSettei. InitializeLoadData and _InitKantenHyokaData swap in a new list, so a rebind
        /// must follow each swap.
        /// </summary>
        List<UserCustomKomokuData> _userCustomKomokuData = new List<UserCustomKomokuData>();
        #region プロパティ

        /// <summary>
        /// Path set only in InitializeControl and used by both InitializeLoadData and SaveData, so
        /// it has to be set before any load or save.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// Settings element read from _xmlPath. SaveData writes the list into this element in
        /// place, saves the same element and then reads the file again.
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// 右ナビゲーション
        /// </summary>
        protected RightNaviSettei _rightNavi;
        #endregion


        #region ***** 表示関連 *****
        /// <summary>
        /// Connects the navis, sets the title and config cache mode, then wires the screen and grid
        /// events. subPageCode 0 is handed to the right navi before either navi is initialized.
        /// </summary>
        public SetteiTokubetuKatudoType(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            SetteiTokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic(zaltaZo.Data.Enums.BLCLSID.SetteiTokubetuKatudoTypeLogic);
            // コンポーネント初期化
            InitializeComponent();

            // メイン画面キャッシュモード設定
            _useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.CONFIG;

            #region フレーム作成

            // 動作モードの選択
            // --------------
            // IsUnderDevelopmentFunc = True 開発モード
            // IsWatingStartedFunc    = True 開発未見通し
            // IsUnderDevelopmentFunc = False 標準モード
            // ※ 現在処理中から機能開発に移行する場合は、IsUnderDevelopmentFunc ⇒ False に変更すること
            // 標準モード(通常業務を想定します)
            IsUnderDevelopmentFunc = false;
            #endregion

            // タイトル名
            TitleName = "特別活動の記録の項目設定";

            // Navi設定
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            // 右ナビ情報
            _rightNavi.subPageCode = 0;

            // **********************************************
            #region イベント定義
            // 項目設定 常時
            Resize += new System.EventHandler(OnResize);
            // 登録時
            UpdateData += new System.EventHandler(OnUpdateData);
            // 左側ナビを変更した場合
            LeftNaviChanged += new System.EventHandler(OnLeftNaviChanged);
            // 右側ナビを変更した場合
            RightNaviChanged += new System.EventHandler(OnRightNaviChanged);

            // Grid操作
            ugdLeft.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(ugdLeft_InitializeRow);
            ugdLeft.Enter += new EventHandler(ugd_Enter);
            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

            ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);                 // EnterKey
            ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);                        // F2,TabKey
            ugdLeft.Enter += new EventHandler(ugd_Enter);
            ugdLeft.BeforeExitEditMode += new BeforeExitEditModeEventHandler(ugdLeft_BeforeExitEditMode);
            ugdLeft.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ugdLeft_BeforeRowsDeleted);        // 行削除前のアラート表示
            ugdLeft.BeforeRowUpdate += new CancelableRowEventHandler(ugdLeft_BeforeRowUpdate);                // アップデートされる前
            ugdLeft.CellChange += new CellEventHandler(ugdLeft_CellChange);                                   // セルの値が変更された場合
            #endregion
        }
        /// <summary>
        /// Runs only the field initializers: components, both navis and all event handlers stay
        /// unset, and every screen method below relies on them.
        /// </summary>
        public SetteiTokubetuKatudoType()
        {
        }

        #endregion

        #region Override処理

        /// <summary>
        /// First stage of InitialaizeClassControl. It is the only place that sets _xmlPath, so it
        /// must run before InitializeLoadData. The title info item list {2} goes to MakeTitleInfo
        /// after SetCurrentSettingValues has refreshed _CurrentSettingValues. Any exception is
        /// logged and shown, not rethrown.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                _xmlPath = SetteiTokubetuKatudoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_tokubetu_katudotype.xml");
                // The sub-control panel is hidden and, next, both grids are undocked. SetupGrid
                // and OnResize can then place ugdLeft through explicit Left, Top, Width and
                // Height, which a docking container would otherwise override.
                pnlSubControl.Visible = false;

                // 上下にスプリットした時の名残が残っていたので、とりあえず0と0にします。
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                // 校正データの変更があるかどうか false:ない、true:ある
                InterruptMode = false;

                // ステータスバー情報の作成
                _TitleInfoItems = new int[] { 2 };
                SetCurrentSettingValues();
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }


        /// <summary>
        /// Standard mode only. The base call and all visibility changes run while suspendMode is
        /// true. Only the grade list ends up visible and enabled, and the screen reacts to it
        /// through OnLeftNaviChanged.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (IsUnderDevelopmentFunc == false)
            {
                // 左ナビ制御はoff(イベント処理抑止)
                _leftNavi.suspendMode = true;

                // 基底クラスのメソッドをコール
                base.InitializeLeftNavi();

                // 左ナビ情報の表示/反映指定
                // 学年
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Visible;

                // クラス
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
                // 教科
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                // 通知教科
                _leftNavi.grdTuutiKyoka.Visibility = System.Windows.Visibility.Collapsed;
                // 学期
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                // 単元
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                // 児童
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

                // 学年の活性化
                _leftNavi.IsEnableGakunenListBox = true;

                // 通知教科の活性化
                _leftNavi.EnableTuutiKyokaListBox();

                // 左ナビ制御はonに戻す(イベント処理開始)
                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// Standard mode only: shows the save button and the grid toolbar, relabels its four
        /// buttons for item operations and shows the reset button. Their presses arrive in
        /// OnRightNaviChanged as GRID_ADD_NEW, GRID_DELETE, GRID_MOVE_UP, GRID_MOVE_DOWN and
        /// INIT_VALUE.
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (IsUnderDevelopmentFunc == false)
            {
                // 右ナビ制御はoff(イベント処理抑止)
                _rightNavi.suspendMode = true;

                // 基底クラスの制御に従う(保存ボタンがラベルの下にあるクラスです)
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;

                #region 右ナビ情報の表示/反映指定 *********************************
                //大観点一覧テーブル操作コントロールの表示を行う
                _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;

                // 項目追加
                _rightNavi.btnGridAddNew.Content = "項目追加";

                // 項目削除
                _rightNavi.btnGridDelete.Content = "項目削除";

                // 項目移動(上)
                _rightNavi.btnGridMoveUp.Content = "▲項目移動";

                // 項目移動(下)
                _rightNavi.btnGridMoveDown.Content = "▼項目移動";

                // 初期化
                _rightNavi.btnInitializeValue.Visibility = System.Windows.Visibility.Visible;

                // 項目追加
                _rightNavi.btnGridAddNew.Visibility = System.Windows.Visibility.Visible;

                // 項目削除
                _rightNavi.btnGridDelete.Visibility = System.Windows.Visibility.Visible;

                // 項目移動(下)
                _rightNavi.btnGridMoveDown.Visibility = System.Windows.Visibility.Visible;

                // 項目移動(上)
                _rightNavi.btnGridMoveUp.Visibility = System.Windows.Visibility.Visible;

                #endregion *************************************************
                // 右ナビ制御はonに戻す(イベント処理開始)
                _rightNavi.suspendMode = false;
            }
        }
        /// <summary>
        /// Order matters: InitializeControl sets _xmlPath and the current settings before the navis
        /// are configured. No data is loaded here; InitialaizeReturnControl and OnLeftNaviChanged
        /// run the load sequence.
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                InitializeControl();
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }


        /// <summary>
        /// サブ項目からの復帰時の制御
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Refreshed first so that InitializeLoadData and SetupGrid below read up-to-date
            // _CurrentSettingValues.
            SetCurrentSettingValues();

            InitializeLeftNavi();

            // データロード
            InitializeLoadData();

            // Same order as the reload in OnLeftNaviChanged: the XML goes into the list, then the
            // columns are rebuilt with DataSource cleared. The final binding step goes through the
            // base class's LoadData rather than calling LoadGridData directly.
            PreLoadData();
            SetupGrid();
            LoadData();
        }
        #endregion

        #region ***** データ処理 *****

        /// <summary>
        /// データの読み込み
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Reads the whole settings file; the element is kept so SaveData can write into
                // it.
                _xelmSettei = SetteiTokubetuKatudoTypeLogic.GetSettingXML(_xmlPath);

                // Builds the item list for the current settings from the XML element, with the
                // logic's default item list passed in as well. If this throws, the message is
                // shown and _userCustomKomokuData keeps its previous contents.
                _userCustomKomokuData = SetteiTokubetuKatudoTypeLogic.GetCustomTypeDataXML(
                    _xelmSettei,
                    SetteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 事前データロード
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// データグリッドの初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// Builds a new array holding only ugdLeft on every call; ugdRight is not part of it.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get { return new UltraGrid[] { ugdLeft }; }
        }
        #endregion


        #region ***** 各種処理(データ取込や整形処理等) *****


        #region ***** 表示データ作成 *****

        /// <summary>
        /// 項目設定Gridのセットアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // 基底クラスに処理を行う
            base.SetupGrid();

            // 選択クラスのチェンジが走るためnullを設定しておく(選択したらnullにことに注意)
            ugdLeft.DataSource = null;
            // Clearing DataSource above means the columns added below are set up before
            // LoadGridData binds a new BindingSource. ugdRight stays hidden because only ugdLeft
            // holds data.
            ugdRight.Visible = false;

            // 倍率を設定しないと表示が崩れるので周知を徹底し、且つ設定しやすくしました
            SetteiTokubetuKatudoTypeLogic.SetScaleOfGrid(_CurrentSettingValues);

            //行(バンド0を作る)
            UltraGridBand band0 = ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout is chosen before AddDataColumnLeft adds the columns to band 0;
            // _MoveCursor later reads each column's RowLayoutColumnInfo.LabelPosition.
            band0.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;

            // The handlers in this class read cells by the keys CUSTOM_TYPE_CD, CUSTOM_TYPE_NAME
            // and ORDERNO, so the columns added here must carry those keys.
            SetteiTokubetuKatudoTypeLogic.AddDataColumnLeft(band0, null,
                false, false, _CurrentSettingValues);

            // 位置と大きさを再度変更(これはLogicで勝手に変更している為こちらで対応
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Bounds are set after AddDataColumnLeft so they win over what the logic changed.
            // Example: a pnlSubBody 600 high and 800 wide gives height 599 and width 800 - 4 - 4 =
            // 792 at left 4, leaving 4 pixels on the right.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = (pnlSubBody.Width - ___RIGHT_SPACE_OFFSET - ___GRID_LEFT_POSITION);
            // Turns the input method editor on while the grid has focus.
            ugdLeft.ImeMode = System.Windows.Forms.ImeMode.On;
        }

        /// <summary>
        /// 項目設定Gridへのデータ束縛
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Builds a new BindingSource over the list on every call. ugdLeft_AddNewRow adds
                // through _BindingSource, so adding depends on a bind having happened.
                _BindingSource = new BindingSource(_userCustomKomokuData, null);
                ugdLeft.DataSource = _BindingSource;
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                // Any binding failure reaches the caller as an ApplicationException.
                throw new ApplicationException("学習の記録の観点の取得に失敗しました。", exp);
            }

            // Reaching this line means the bind succeeded; failure always leaves by exception.
            return true;
        }
        #endregion

        #region ***** データ保存 *****

        /// <summary>
        /// データの保存
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Path used by OnUpdateData.
            return SaveData(true);
        }
        /// <summary>
        /// データの保存(ポップアップの抑止)
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless validation passes and SaveXmlData reports success.
            var result = false;
            try
            {
                // A failing name check returns false here without writing anything; the check has
                // already focused the bad cell.
                if (_ValidateSaveData())
                {
                    try
                    {
                        // 保存前にグリッドデータの編集を終了
                        PreSave();
                        // PreSave has to come first so a value still being edited reaches the list
                        // before SetCustomTypeDataXML copies the list into _xelmSettei under the
                        // current settings.
                        SetteiTokubetuKatudoTypeLogic.SetCustomTypeDataXML(_xelmSettei,
                            _userCustomKomokuData, _CurrentSettingValues);
                        try
                        {
                            // Errors from the file write are logged and rethrown to the catch
                            // below, which shows them; result then stays false.
                            result = SaveXmlData(_xelmSettei, _xmlPath);
                        }
                        catch (Exception exp)
                        {
                            LoggerWrap.Error(exp.Message, exp.StackTrace);
                            throw exp;
                        }
                        if (result)
                        {
                            // After a successful write the file is read again and rebound, so the
                            // grid shows what GetCustomTypeDataXML builds from the saved element.
                            InitializeLoadData();
                            LoadGridData();
                        }
                    }
                    catch (Exception exp)
                    {
                        // Failures in the write or reload steps are logged as warnings and shown
                        // to the user.
                        LoggerWrap.Warning(exp.Message, exp.StackTrace);
                        ShowExceptionMessage(exp);
                    }
                }
            }
            catch (Exception exp)
            {
                // Reached by the ApplicationException from _ValidateSaveData; it is only logged,
                // with no message, and false is returned.
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
            return result;
        }


        /// <summary>
        /// 保存前の編集用META情報を初期化
        /// </summary>
        public void PreSave()
        {
            // Clearing ActiveCell takes the grid off the cell being edited, so its pending value
            // is pushed into the bound item before the list is serialized. A failure here is only
            // logged.
            try
            {
                // 保存前にActiveCellを初期化して保存イベントを発生させる 
                ugdLeft.ActiveCell = null;
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }

        }
        #endregion

        #region ***** 検証処理 *****

        /// <summary>
        /// 登録ボタンを押した際のバリデーション
        /// </summary>
        /// <returns>True:OK/False:NG</returns>
        public override bool Validate()
        {
            try
            {
                // Returns false only when the chosen save fails. Choosing No drops the edit flag and marks the cache as
                // valid, so the unsaved changes are discarded without blocking navigation.
                if (IsEdit == true)
                {
                    // Asks once; a Yes runs the full validate, write and reload path through
                    // SaveData(false).
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false))
                        {
                            // Marking the cache invalid and returning false lets OnLeftNaviChanged
                            // stop before reloading, so the unsaved grid stays on screen.
                            _quatetoCache.IsValidate = false;
                            return false;
                        }
                    }
                    else
                    {
                        // 値を戻します
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                // Unlike most handlers here, the exception is rethrown after logging, so callers
                // such as OnLeftNaviChanged receive it.
                throw;
            }
        }



        /// <summary>
        /// 保存時のチェック
        /// </summary>
        /// <returns>True:OK/False:NG</returns>
        private bool _ValidateSaveData()
        {
            // まずは正常として処理開始(重要)
            var result = true;
            // The finally block copies result to _quatetoCache.IsValidate whether the check
            // passes, fails or throws; on a throw it stores whatever result held at that point.
            try
            {
                // 設定項目名項目入力数上限チェック（Grid行）
                try
                {
                    UltraGrid grid = ugdLeft;
                    // Rows are checked top to bottom and the loop stops at the first failing name,
                    // so one save reports at most one error.
                    foreach (UltraGridRow row in grid.Rows)
                    {
                        // 設定項目名入力数上限チェック
                        if (_IsEffectiveInputLength(grid, row, "CUSTOM_TYPE_NAME") == false)
                        {
                            // バリデーションエラー
                            grid.ActiveRow = row;
                            // _IsEffectiveInputLength has already shown its message and activated
                            // the cell; these steps also open the editor and select the text so
                            // the user can retype at once.
                            grid.ActiveCell = row.Cells["CUSTOM_TYPE_NAME"];
                            grid.PerformAction(UltraGridAction.EnterEditMode);
                            grid.ActiveCell.SelectAll();
                            result = false;
                            break;
                        }
                    }
                }
                catch (Exception exp)
                {
                    LoggerWrap.Error(exp.Message, exp.StackTrace);
                    // Grid errors become an ApplicationException, which the outer catch of
                    // SaveData logs.
                    throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", exp);
                }
            }
            finally
            {
                // アプリケーションスコープに値を保存
                _quatetoCache.IsValidate = result;
            }

            return result;
        }

        #region ***** 文字数超過チェック(観点の名前) *****

        /// <summary>
        /// 文字数超過チェック
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="row">対象行</param>
        /// <param name="gridKey">対象項目</param>
        /// <returns>true:OK,false:NG</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey)
        {
            // Overload that always shows the message; used by _ValidateSaveData and
            // ugdLeft_CellChange.
            return _IsEffectiveInputLength(grid, row, gridKey, true);
        }

        /// <summary>
        /// 文字数超過チェック(アラートの表示が可能)
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="row">対象行</param>
        /// <param name="gridKey">対象項目</param>
        /// <param name="isShowMs">表示フラグ(true:能動的に出す、false:能動的に出さない)</param>
        /// <returns>true:OK,false:NG</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey, bool isShowMs)
        {
            // Starts true, so any exception caught below leaves the row accepted; for example, a
            // VALUE that Int32.Parse rejects skips the check.
            var result = true;
            try
            {
                // 信頼性が乏しいので、Logicでやる等も検討しました が あまり変わり映えがないので止めました
                ValidateData maxValues = SetteiTokubetuKatudoTypeLogic.GetValidateValue(gridKey);
                // The limit comes from the logic's ValidateData for this column key, parsed from
                // its VALUE text. When none is found, the 20 constant applies.
                Int32 maxValue = (maxValues != null) ? Int32.Parse(maxValues.VALUE) : ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH;
                // 文字数チェック
                if (CheckByteLengthAndEmpty(row.Cells[gridKey].Text.Trim(), maxValue) == false)
                {
                    // Trimmed text failing CheckByteLengthAndEmpty against maxValue marks the row
                    // invalid even when no message is wanted.
                    result = false;
                    if (isShowMs == true)
                    {
                        // 文字数超過エラー　セルにフォーカスして入力を促す
                        row.Cells[gridKey].Activate();
                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells[gridKey];
                        String captionName = maxValues.CAPTION;
                        // The limit is halved for the message, as full-width characters. A VALUE
                        // of 40 reads as at most 20 characters, and 21 rounds down to 10 by
                        // integer division.
                        String msg = String.Format("「{0}」の入力文字数が制限をこえました\n1～最大{1}文字（全角）までにしてください", captionName, maxValue / 2);
                        ShowNotifyErrorMessage(msg);
                    }
                }

            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
            return result;
        }

        #endregion ***** 文字数チェック(観点の名前) *****
        #endregion


        #endregion 各種処理(データ取込や整形処理等)




        #region ***** システムが作る描画の制御 *****

        /// <summary>
        /// 可変ウィンドウのリサイズ変更
        /// 
        /// 項目設定の場合はGridの横幅と位置を動的に変更する
        /// 
        /// 理由は他クラスと一緒
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // 可変ウィンドウのリサイズ対応 Grid Auto Size
            ugdLeft.Height = (pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET);
            // Same sizing formula as SetupGrid, reapplied on every resize because the grid is
            // undocked; a panel 1000 wide gives a grid 992 wide.
            ugdLeft.Width = (pnlSubBody.Width - ___RIGHT_SPACE_OFFSET - ___GRID_LEFT_POSITION);
        }

        #endregion

        #region ***** イベント処理 *****


        #region ***** 左ナビ処理 *****

        /// <summary>
        /// 左ナビの学年選択時の契機によるマスタ再度読み込み処理(活動名称のみ)
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // The cast expects every LeftNaviChanged to carry NaviEventArgs; any other EventArgs
            // type throws InvalidCastException here.
            SubBase.NaviEventArgs args = (SubBase.NaviEventArgs)e;
            // Pending edits are settled first. If the user chose to save and the save failed,
            // nothing is reloaded and the title is not updated.
            if (!Validate())
            {
                return;
            }
            // Settings are refreshed only after Validate, so a save triggered there still writes
            // under the _CurrentSettingValues of the previous selection.
            SetCurrentSettingValues();

            switch (args.eventCommand)
            {
                case (int)zaltaZo.Data.Enums.LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE: // 左ナビの学年が変わった場合
                case (int)zaltaZo.Data.Enums.LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE: // 左ナビの通知教科が変わった場合
                    // Grade and subject changes reload everything: the XML for the new settings is
                    // read, the columns are rebuilt with DataSource cleared, and the new list is
                    // bound. Other commands only refresh the title.
                    InitializeLoadData();
                    PreLoadData();
                    SetupGrid();
                    LoadGridData();
                    break;
            }

            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
        }

        #endregion

        #region ***** 右ナビ処理 *****

        /// <summary>
        /// 右ナビボタン処理の契機によるマスタ再度読み込み処理(活動名称のみ)
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            UltraGrid grid = ugdLeft;
            // Every toolbar command, adding and resetting included, needs at least one row; an
            // empty grid gets an error message instead, so these buttons cannot give an empty grid
            // its first row.
            if (grid.Rows.Count > 0)
            {
                // Unknown command codes match no case and do nothing.
                switch (((SubBase.NaviEventArgs)e).eventCommand)
                {
                    case (int)zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW: // 行追加ボタン
                        ugdLeft_AddNewRow(sender, e);
                        break;
                    case (int)zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE: // 行削除ボタン
                        ugdLeft_DeleteRow(sender, e);
                        break;
                    case (int)zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP: // 行上移動ボタン
                        ugdLeft_MoveUpRow(sender, e);
                        break;
                    case (int)zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN: // 行下移動ボタン
                        ugdLeft_MoveDownRow(sender, e);
                        break;
                    case (int)zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE: // 項目初期化ボタン
                        _InitKantenHyokaData();
                        break;
                }
            }
            else
            {
                ShowNotifyErrorMessage("自作の単元以外はこの操作は有効ではありません");
            }
        }

        /// <summary>
        /// 右ナビの保存が押下された際の契機による登録処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Saves only when there are edits and the user confirms; with no edits an information
            // message is shown instead.
            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている項目の設定を保存しますか？"))
                {
                    SaveData();
                }
            }
            else
            {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// 項目設定を初期化平観点表に戻します制御
        /// </summary>
        private void _InitKantenHyokaData()
        {
            try
            {
                bool dialogResult = ShowYesNoMessage("初期値に戻します。登録の際、登録済みの特別活動の記録の情報は、\n項目情報等とともに削除されますがよろしいですか？");
                if (dialogResult)
                {
                    // Only the in-memory list is replaced with the logic's defaults. The XML file
                    // stays untouched until a save, and the IsEdit flag set below makes Validate
                    // and OnUpdateData offer that save.
                    _userCustomKomokuData = SetteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList();
                    // SetupGrid clears DataSource before LoadGridData binds a new BindingSource,
                    // because the old one still wraps the list that was just replaced.
                    SetupGrid();
                    LoadGridData();
                    IsEdit = true;
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }
        #endregion

        #region ***** Grid処理 *****

        #region **項目設定GridのボタンGrid行選択イベント処理-(行追加、(行挿入)、行削除、行移動開始)**



        /// <summary>
        /// 項目設定Gridの行を新規作成し追加する(追加は末尾に行う)
        /// </summary>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdLeft;
                // Rows are counted on the grid: with 19 rows one more is allowed, with 20 the else
                // branch refuses.
                if (___MAX_CUSTOM_KOMOKU > grid.Rows.Count)
                {
                    // Always at least 1 inside this branch, so the test in the loop below never
                    // skips an iteration.
                    Int32 remainingQuota = ___MAX_CUSTOM_KOMOKU - grid.Rows.Count; // ラスト(20行目の)のお知らせのために事前にやる
                    int minUnusedId = 0;
                    // 空いているナンバリングを探す
                    for (int i = ___START_CUSTOM_CD_NUMBER; i < ___MAX_CREATE_CUSTOM_ID; i++)
                    {
                        if (remainingQuota > 0)
                        {
                            // Finds the lowest CUSTOM_TYPE_CD from 5 through 20 that no item in
                            // the list uses. Example: codes 1 to 6 and 8 in use gives 7; with 5
                            // through 20 all taken, minUnusedId stays 0.
                            var matchData = _userCustomKomokuData.FirstOrDefault(q => q.CUSTOM_TYPE_CD == i);
                            {
                                if (matchData == null) { minUnusedId = i; break; }
                            }
                        }
                    }

                    // 5から21の範囲で配置出来なかったらエラー通知をして終了
                    if (minUnusedId == 0)
                    {
                        // 0 means the range has no free code, so no row is added.
                        ShowNotifyErrorMessage(String.Format("{0}のＩＤを生成できませんでした", ___BASE_NAME));
                        return;
                    }
                    //行追加
                    UserCustomKomokuData newData = new UserCustomKomokuData()
                    {
                        NENDO = _CurrentSettingValues.Nendo,
                        GAKUNEN_CD = _CurrentSettingValues.GakunenCd,
                        KYOKA_CD = _CurrentSettingValues.TuutiKyokaCd,
                        CUSTOM_TYPE_CD = minUnusedId,
                        CUSTOM_TYPE_NAME = "新しい項目",
                        IS_USE = 1,
                        ORDERNO = (grid.Rows.Count + 1)
                    };

                    // Adding through the BindingSource puts the item into both the grid and
                    // _userCustomKomokuData, so the next save serializes it. ORDERNO is the row
                    // count plus one: with 7 rows the new item gets 8.
                    _BindingSource.Add(newData);
                    IsEdit = true;

                }
                else
                {
                    ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        // 項目設定Gridの選択行を削除する
        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdLeft;
                string msg = ___MSG_DELETE_KANTE_HYOKA;

                // 削除する行が選択されているかどうか判定する
                if (0 < grid.Rows.Count)
                {
                    if (grid.ActiveRow != null)
                    {
                        // Only rows whose name cell allows editing can be deleted;
                        // ugdLeft_InitializeRow disables that cell for codes below 5, so those
                        // items are refused here.
                        if (grid.ActiveRow.Cells["CUSTOM_TYPE_NAME"].Activation == Infragistics.Win.UltraWinGrid.Activation.AllowEdit)
                        {
                            // アラート表示
                            if (ShowYesNoMessage(msg))
                            {
                                // Index and ORDERNO are read before Delete, because the active row
                                // is gone afterwards.
                                var currentIndex = grid.ActiveRow.Index;
                                var currentOrderNo = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);
                                var customId = Convert.ToInt32(grid.ActiveRow.Cells["CUSTOM_TYPE_CD"].Value);

                                // アクティブ行削除
                                grid.ActiveRow.Delete();


                                // 削除行が最終行場合は1つ前のCELLをアクティブにする
                                if (grid.Rows.Count == currentIndex && 0 < grid.Rows.Count)
                                {
                                    // When the deleted row was the last one, its old index now
                                    // equals the row count, so the row above is activated; a grid
                                    // left empty skips this.
                                    grid.Rows[currentIndex - 1].Activate();
                                }

                                // データ繰り上げ処理
                                this._StuffRowData(grid, currentIndex, currentOrderNo, "0", "ORDERNO");

                                // 行のインデックス振り直し
                                for (var i = 0; i < grid.Rows.Count; i++)
                                {
                                    // The shift above writes formatted numbers from the deleted
                                    // row's index on; this loop then rewrites every row as 1..n in
                                    // display order. Example: deleting the second of four rows
                                    // leaves ORDERNO 1, 2, 3.
                                    grid.Rows[i].Cells["ORDERNO"].Value = i + 1;
                                }
                                IsEdit = true;
                            }
                        }
                        else
                        {
                            ShowNotifyErrorMessage(String.Format("選択した{0}は削除することはできません", ___BASE_NAME));
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage("項目の情報が選択されていません");
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("登録されている行がないため、削除することは出来ません");
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 項目設定Gridの選択行を上に移動する
        /// </summary>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            // Row 0 cannot move up; any other active row swaps places with the row above, and the
            // ORDERNO values stay with the positions.
            try
            {
                UltraGrid grid = ugdLeft;

                // 次の行が選択されているかどうか判定する
                if (grid.ActiveRow != null)
                {
                    // 一つ前のインデックスであることを確認(index > 0)
                    if (grid.ActiveRow.Index > 0)
                    {
                        // 上の行とスワップを行う
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("項目が選択されていません");
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 項目設定Gridの選択行を下に移動する
        /// </summary>
        private void ugdRight_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdRight;

                // 次の行が選択されているかどうか判定する
                if (grid.ActiveRow != null)
                {
                    // 下行が存在するかを判定し、下行があればスワップを行う
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("項目が選択されていません");
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        ///  項目設定Gridの選択行を下に移動する
        /// </summary>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdLeft;

                // 次の行が選択されているかどうか判定する
                if (grid.ActiveRow != null)
                {
                    // 下行が存在するかを判定し、下行があればスワップを行う
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        // The last row, index Count - 1, cannot move down; any other active row
                        // swaps places with the row below.
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("項目が選択されていません");
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }


        /// <summary>
        /// データグリッド列に項目通しを指定して書き込み
        /// </summary>
        /// <param name="grid">データグリッドオブジェクト</param>
        /// <param name="startRowIndex">データグリッド書き込み開始行インデックス</param>
        /// <param name="startNumber">書き込み開始値の指定</param>
        /// <param name="format">表記形式の指定</param>
        /// <param name="cellName">変更セル名</param>
        private void _StuffRowData(UltraGrid grid, int startRowIndex, int startNumber, string format, string cellName)
        {
            // Writes consecutive numbers into cellName from startRowIndex to the last row,
            // beginning at startNumber. An empty format stores ints, and any other format stores
            // number.ToString(format), so "0" turns 3 into "3". Failures reach the caller wrapped
            // in an ApplicationException.
            try
            {
                // 整数設定
                int number = startNumber;
                string stringNumber = string.Empty;

                // 行全てに指定した項目を足していく
                for (var i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    if (format.Equals(string.Empty))
                    {
                        grid.Rows[i].Cells[cellName].Value = number;
                    }
                    else
                    {
                        stringNumber = number.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = stringNumber;
                    }
                    number++;
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", exp);
            }
        }

        /// <summary>
        /// グリッドの列の整数値データを実行コマンドに基づきスワップする
        /// </summary>
        /// <param name="swapFromRowIndex">移動元行</param>
        /// <param name="swapToRowIndex">移動先行</param>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            // Both ORDERNO values are read by position before the move and written back by
            // position, so order numbers follow places, not rows. Example: A(1) above B(2) with B
            // active; moving B to index 0 gives B, A, then index 1 gets 2 and index 0 gets 1,
            // leaving B=1, A=2.
            try
            {
                //引数指定した項目をスワップする
                UltraGrid grid = ugdLeft;
                int currentRowNumber;  // 確認用整数値データ：現在行
                int nextRowNumber;     // 確認用整数値データ：次行

                // グリッドデータID項目取得
                currentRowNumber = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                // Rows.Move below moves the active row, not the row at swapFromRowIndex, so the
                // source index has to be the active row's index; the callers here pass
                // ActiveRow.Index.
                nextRowNumber = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);

                // 指定行のデータを選択行を入れ替える
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);

                // スワップ後の行に再度上記で取得した値を入れる
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = currentRowNumber;
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = nextRowNumber;
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }
        private void ugdLeft_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            try
            {
                // ugdLeft_DeleteRow has already asked with its own Yes/No dialog, so the grid's
                // built-in delete prompt is turned off.
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowNotifyErrorMessage(exp.Message);
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }
        #endregion  **項目設定GridのボタンGrid行選択イベント処理-(行追加、行挿入、行削除、行移動開始)**
        #region ***** グリッド制御 *****
        /// <summary>
        /// 行追加起動後のGrid描画のイベント(項目が立ち上がった時の制御)
        /// </summary>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // 再描画でなかったらという条件式
            if (!e.ReInitialize)
            {
                // 項目名のセルに値(入り口)が設定できているのかを確認
                if (e.Row.Cells["CUSTOM_TYPE_CD"].Value.IsNullValue() == false)
                {
                    // 5より小さかったら(INDEX:0~3がデータ取得できる場合は401/平均点に置き換え不可)
                    int val = (int)e.Row.Cells["CUSTOM_TYPE_CD"].Value;
                    // Only a row's first initialization is handled. A code below 5 disables and
                    // greys the name cell, which blocks renaming and also makes ugdLeft_DeleteRow
                    // refuse the row. The (int) cast above needs the cell value to be a boxed int.
                    if (val < ___START_CUSTOM_CD_NUMBER)
                    {
                        e.Row.Cells["CUSTOM_TYPE_NAME"].Activation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                        e.Row.Cells["CUSTOM_TYPE_NAME"].Appearance.BackColor = System.Drawing.Color.LightGray;
                    }
                }
            }
        }
        /// <summary>
        /// Grid内カーソル移動
        /// </summary>
        private void _MoveCursor(UltraGrid grid)
        {

            // Row bounds for GetNextMoveCell run from 0 to the last row index, for example 0..4
            // with five rows.
            int minX = 0;
            int maxX = grid.Rows.Count - 1;
            int minY = 0;

            UltraGridColumn[] columns = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Only columns that show a label and whose key does not start with HEAD_ count as
            // cursor stops.
            UltraGridColumn[] layoutColumns = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray(); //無いデータのHEAD_の文字があるのと<none />で記載がある為に参照しないように対応

            int maxY = layoutColumns.Count() - 1; // ヘッダーやチェックボックスはExcludeするための計算
            // Trailing hidden columns are dropped from the right bound, stopping at the first
            // visible one; index 0 is never examined. Example: five layout columns with the last
            // two hidden give maxY 2.
            for (int i = maxY; i > 0; i--)
            {
                if (layoutColumns[i].Hidden == true)
                {
                    maxY = maxY - 1;
                }
                else
                {
                    break;
                }
            }

            // カーソル移動の設定を取得
            var cursorMove = _CurrentSettingValues.CursorMove;

            // GetNextMoveCell picks the next cell from these bounds and the user's CursorMove
            // setting, and that cell is then opened for editing.
            grid.ActiveCell = GetNextMoveCell(grid, minX, maxX, minY, maxY, cursorMove);
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        #region **** セル値の文字列から数値を抜き出して文字列を構築した値と返却 ****

        /// <summary>
        /// グリッドのアクティブセルの値の値が、自然数判定(0以上)がfalseだった場合は空を返すメソッド
        /// </summary>
        /// <param name="cell">アクティブセル</param>
        /// <param name="isShowMsg">true:NGメッセージ描画するfNG、false:メッセージ描画しない</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // 結果変数
            bool result = true;
            try
            {
                // 場合分け
                string hyokakomukuName = "";
                // Only an activated cell of the KANITAI_HYOKA_NAME column is checked, and every
                // other column passes. There the text must be 1 to 19 characters, so 20 fails.
                // Exceptions are logged and leave the result true.
                if (cell.Column.Key.Equals("KANITAI_HYOKA_NAME") && cell.Activated)
                {
                    // 評価項目名
                    hyokakomukuName = (targetValue.Length < ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH && targetValue.Length > 0) ? "" : "評価項目名は１-16文字以内で入力してください。";
                    if (hyokakomukuName != "")
                    {
                        result = false;
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
            return result;
        }

        #endregion


        #endregion

        #region ***** セル、グリッド イベント *****

        /// <summary>
        /// Gridの移動を行う(TAB押下時とShift + TAB押下時のイベント)
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                // Tab and Shift+Tab are special-cased below; afterwards every key, whichever
                // branch ran, also goes to the base CellActionEnterEditMode. Errors are only
                // logged, never shown.
                switch (e.KeyData)
                {
                    // Tab from the last column of the last row moves focus to the next control and
                    // marks the key handled.
                    case Keys.Tab:
                        UltraGridCell cell = grid.ActiveCell;
                        if (cell != null)
                        {
                            // This bound counts every column of band 0, hidden ones included.
                            int columnLimit = grid.DisplayLayout.Bands[0].Columns.Count - 1;
                            int rowLimit = grid.Rows.Count - 1;
                            if (cell.Column.Index.Equals(columnLimit))
                            {
                                if (cell.Row.Index.Equals(rowLimit))
                                {
                                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;

                    // Shift+Tab from the first cell of the first row moves focus to the previous
                    // control and marks the key handled.
                    case (Keys.Shift | Keys.Tab):
                        UltraGridCell cell2 = grid.ActiveCell;
                        if (cell2 != null)
                        {
                            if (cell2.Column.Index.Equals(0))
                            {
                                if (cell2.Row.Index.Equals(0))
                                {
                                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                }

                // F2 押下時の処理 共通があったので流用
                CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
        }

        /// <summary>
        /// グリッドのフォーカス取得イベント
        /// </summary>
        private void ugd_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                // An empty grid is left alone; otherwise, when no cell is active, the first cell
                // of the first row becomes active so keyboard input has a cell to go to.
                if (0 < grid.Rows.Count)
                {
                    if (grid.ActiveCell == null)
                    {
                        grid.ActiveCell = grid.Rows[0].Cells[0];
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
        }
        #endregion


        #region ***** 項目設定Grid イベント *****  

        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key ('\r') is handled; other keys pass through untouched.
            UltraGrid grid = (UltraGrid)sender;

            // Enterが押下されたら処理する
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (grid.ActiveCell == null) { return; }

                    // Underscores are removed before the check, so they do not count toward the
                    // length.
                    string inputText = grid.ActiveCell.Text.Replace("_", string.Empty);

                    // NGだったら不許可アラート
                    if (_IsEffectiveGridActiveValue(grid.ActiveCell, inputText, true))
                    {
                        // 許可アラート
                        _MoveCursor(grid);
                    }
                    else
                    {
                        // F2処理を行うことによって不許可が出たセル座標のセルエディットを有効かさせTRUEを表示させておく
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        // On a failed check the cursor stays on this cell with its text selected
                        // for retyping; on success _MoveCursor moves on to the next cell instead.
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (Exception exp)
                {
                    LoggerWrap.Error(exp.Message, exp.StackTrace);
                    ShowExceptionMessage(exp);
                }
            }

        }



        /// <summary>
        ///  編集モード終了前のイベント
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            var isCancelEvent = e.CancellingEditOperation;
        }

        private void ugdLeft_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
        }

        /// <summary>
        /// 項目設定Gridのセルのほとんどの項目の値に変更があった場合のFLG
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
            // 項目の設定情報なので、名前以外は回りくどい表現で制御する意味がない
            if (e.Cell.Column.Key.StartsWith("CUSTOM_TYPE_NAME"))
            {
                // Name cells are checked as they change, with the error message shown. Any change
                // in any column marks the screen edited, so Validate and OnUpdateData will offer
                // to save.
                _IsEffectiveInputLength((UltraGrid)sender, e.Cell.Row, e.Cell.Column.Key);
            }
            IsEdit = true;
        }

        #endregion


        #endregion

        #endregion

        #region フィールド

        /// <summary>
        /// Container for designer components, created in InitializeComponent and released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。コード エディタで編集しないでください。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; the base class is disposed in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the component container and selects font-based auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }

        #endregion


    }

}
