/*
 * Base WPF UserControl for the right-hand navigation bar. Each button or radio handler turns a
 * click into one of two events: RightNaviCommonButtonClick, which carries a
 * RIGHTNAVI_COMMON_EVENT_TYPE code and an int, or SetteiPageButtonClick, which carries a
 * SETTEI_PAGE_CD settings-page code. The listener does the actual work. Many handlers first raise
 * OnValidateUpdate and then read IsValidate from the shared AppCache, so validation listeners must
 * set that flag before they return. Radio handlers get their value from empty virtual On...Checked
 * hooks that subclasses override, and most of them stay silent while suspendMode is true. The
 * class also stores bookmark pages in the cache and runs existence and data-lock checks before it
 * opens the HYOKA_TANGEN settings page.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Misc;
using quateto.Common.Logics;
using zaltaZo.Config;
using System.Windows.Input;
using zaltaZo.Common.Utils;
namespace quateto.Common.Controls.Main.Navi
{
    /// <summary>
    /// 右ナビゲーションバーの基本クラス
    /// </summary>
    public partial class RightNaviBase : UserControl
    {

        #region 変数宣言

        /// <summary>
        /// Shared application cache from AppCache.GetInstance(). Handlers read IsValidate from it
        /// after raising OnValidateUpdate. The bookmark methods and the HYOKA_TANGEN pre-check
        /// read, and in SetBookmarkPage modify, the data it holds.
        /// </summary>
        protected AppCache _quatetoCache = AppCache.GetInstance();

        /// <summary>
        /// Used by the HYOKA_TANGEN pre-check helpers to read the data-lock list and the filtered
        /// JidoData and TangenData lists from cached data.
        /// </summary>
        private BaseLogic baseLogic = new BaseLogic(BLCLSID.BaseLogic);

        public int subPageCode { get; set; }

        /// <summary>
        /// InitializeRightNavi resets this to false each time it runs.
        /// </summary>
        public bool IsSideButtonOfSidoYouroku { get; set; }

        /// <summary>
        /// Reentrancy flag shared by btnInputType_Checked, btnModeChange_Checked and
        /// btnOutputType_Checked. A call that arrives while it is true returns at once without
        /// validating or raising anything. This covers Checked events raised from inside
        /// OnValidateUpdate listeners or CancelInputTypeChecked while one of those handlers is
        /// still working.
        /// </summary>
        private bool _isValidateBusy = false;

        /// <summary>
        /// While true, the radio handlers that test it skip their event, so code can set radio
        /// states without notifying listeners. rbtnOrderBy_Checked and the button click handlers do
        /// not consult it.
        /// </summary>
        public bool suspendMode = false;

        #endregion

        #region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RightNaviBase()
        {
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 右ナビゲーションバーの初期化を行なう
        /// </summary>
        /// <remarks>
        /// 起動時にしか発生しないイベント処理およびデザインモードで設定してある値を取得し、
        /// 必要なプロパティに保存
        /// </remarks>
        public virtual void InitializeRightNavi()
        {
            //保存項目に関しては左ナビが保存をするので、ここで取得、あるいは保存を行なう必要がない
            this.IsSideButtonOfSidoYouroku = false;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 右ナビゲーションバーの共通ボタンクリックイベント
        /// </summary>
        public virtual event NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE> RightNaviCommonButtonClick;

        /// <summary>
        /// 右ナビゲーションバーの設定ボタンクリックイベント
        /// </summary>
        public virtual event NaviCommonEventHander<SETTEI_PAGE_CD> SetteiPageButtonClick;

        /// <summary>
        /// 入力内容の検証・更新を行う
        /// </summary>
        public virtual event ValidateUpdateEventHander OnValidateUpdate;

        #endregion

        #region グリッド操作

        /// <summary>
        /// グリッド行追加
        /// </summary>
        protected void btnBunreiGridAddNew_Click(object sender, RoutedEventArgs e)
        {
            // The null test means a click with no subscriber does nothing. Every handler in this
            // class uses the same pattern before raising an event.
            if (RightNaviCommonButtonClick != null)
            {
                // Buttons that carry no parameter always pass 0 as the int argument. Only the
                // radio handlers and btnPageSelect_Click put a real value there.
                this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.CUSTOM_BUNREI_GRID_ADD_NEW, 0);
            }
        }

        #endregion

        #region どのページでも硬大機能

        /// <summary>
        /// 通常表示・入力に移動するボタン
        /// </summary>
        protected void btnSyussekiInput_Click(object sender, RoutedEventArgs e)
        {
            // Forwards only the code. Any page change happens in the listener, and no validation
            // runs first, unlike btnReturn_Click.
            if (RightNaviCommonButtonClick != null)
            {
                this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SYUSSEKI_INPUT, 0);
            }
        }

        /// <summary>
        /// 設定・印字追加に移動するボタン
        /// </summary>
        protected void btnSettingInputSymbol_Click(object sender, RoutedEventArgs e)
        {
            // Same forwarding pattern with SETTING_INPUT_SYMBOL. Nothing in this class checks
            // IsValidate before it.
            if (RightNaviCommonButtonClick != null)
            {
                this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SETTING_INPUT_SYMBOL, 0);
            }
        }

        /// <summary>
        /// 出欠簿出力⇔入力を行うボタン
        /// </summary>
        protected void btnSyussekiboDataInput_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Sends SYUSSEKIBO_INPUT. This is separate from btnInputSyussekibo_Click, which
                // checks for a settings file and opens a settings page instead.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SYUSSEKIBO_INPUT, 0);
            }
        }

        /// <summary>
        /// 文例一括更新を行うボタン(IsUpdateMode=Tureのとき、文例登録）
        /// </summary>
        protected void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Uses the same SAVE code that btnReturn_Click raises after a passing validation.
                // Here SAVE is sent without any validation step.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SAVE, 0);
            }
        }

        /// <summary>
        /// Raises ADD, then runs the whole btnReturn_Click sequence with the same sender and args.
        /// A single click can therefore produce ADD, RETURN, a validation pass and possibly SAVE.
        /// </summary>
        protected void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.ADD, 0);
            }

            // Runs after ADD has been delivered, so listeners see the addition before the return,
            // validate and save steps.
            btnReturn_Click(sender, e);
        }

        /// <summary>
        /// 帳票出力を行うボタン
        /// </summary>
        protected void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // PRINT is forwarded directly. Any preparation of printed data is left to the
                // listener.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.PRINT, 0);
            }
        }

        /// <summary>
        /// ソフトキーボードボタンのクリックイベント
        /// </summary>
        /// <remarks>
        /// 自クラスを継承したクラスでオーバーライドした場合はその下部でイベントも記述
        /// </remarks>
        protected virtual void SoftKeybordButton_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Virtual so that subclasses can add behaviour. The remarks ask overrides to raise
                // the event themselves below their own code.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD, 0);
            }
        }

        /// <summary>
        /// 文例⇔印字にページ移動するボタン
        /// </summary>
        /// <remarks>
        /// 自クラスを継承したクラスでオーバーライドした場合はその下部でイベントも記述
        /// </remarks>
        protected virtual void btnBunreiRead_Click(object sender, RoutedEventArgs e)
        {
            //文例⇔印字ページクリック
            if (RightNaviCommonButtonClick != null)
            {
                // TUUTI_BUNREI. The three handlers that follow send the related
                // TUUTI_CUSTOM_BUNREI, TUUTI_BUNREI_ADD and TUUTI_BUNREI_SELECT codes in the same
                // way.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI, 0);
            }
        }

        /// <summary>
        /// 文例⇔印字にページ移動するボタン
        /// </summary>
        /// <remarks>
        /// 自クラスを継承したクラスでオーバーライドした場合はその下部でイベントも記述
        /// </remarks>
        protected virtual void btnReadCustomBunrei_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI, 0);
            }
        }

        /// <summary>
        /// 文例⇔印字にページ移動するボタン
        /// </summary>
        /// <remarks>
        /// 自クラスを継承したクラスでオーバーライドした場合はその下部でイベントも記述
        /// </remarks>
        protected virtual void btnBubreiTorokuAll_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD, 0);
            }
        }
        /// <summary>
        /// 文例⇔印字にページ移動するボタン
        /// </summary>
        /// <remarks>
        /// 自クラスを継承したクラスでオーバーライドした場合はその下部でイベントも記述
        /// </remarks>
        protected virtual void btnBubreiTorokuSelect_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_SELECT, 0);
            }
        }

        /// <summary>
        /// 観点出力一覧（文字表記）をクリップボードに出力を行うボタン
        /// </summary>
        protected void btnOutputSidoItiran_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // YOUROKU_OUTPUT. Any clipboard work is done by the listener, not here.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_OUTPUT, 0);
            }
        }

        /// <summary>
        /// 観点一括入力画面に移動を行うボタン
        /// </summary>
        protected void btnInputSidoItiran_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_INPUT, 0);
            }
        }

        /// <summary>
        /// Excelファイル出力を行なうボタン
        /// </summary>
        protected void btnOutputExcel_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // EXCEL. No file dialog or path handling happens in this class.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL, 0);
            }
        }

        /// <summary>
        /// 校務システム用ファイル出力を行うボタン
        /// </summary>
        protected void btnOutputKoumuRenkei_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.KOUMU_RENKEI, 0);
            }
        }

        /// <summary>
        /// C4th連携ファイル出力を行うボタン
        /// </summary>
        protected void btnOutputC4thRenkei_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.C4TH, 0);
            }
        }

        /// <summary>
        /// 使い方ボタン押下時のイベント
        /// </summary>
        protected void btnHowToUse_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TO_HELP, 0);
            }
        }

        /// <summary>
        /// 前のページに戻る
        /// </summary>
        protected void btnReturn_Click(object sender, RoutedEventArgs e)
        {
            // Order matters here: RETURN is sent first, then OnValidateUpdate runs, then
            // IsValidate is read. Listeners of RETURN therefore see the state before validation.
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.RETURN, 0);
            }
            // Gives validation listeners a chance to update _quatetoCache.IsValidate. With no
            // subscriber, the flag keeps whatever value it last had.
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            // Both conditions are needed. SAVE is raised only when the value just set by
            // validation is true and a listener exists. A failed validation ends the sequence
            // after RETURN.
            if (_quatetoCache.IsValidate && RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SAVE, 0);
            }

        }

        /// <summary>
        /// 終了ボタンが押された場合の処理
        /// </summary>
        protected void btnExit_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // EXIT is forwarded with no validation or save step. Any confirmation is up to the
                // listener.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.EXIT, 0);
            }
        }

        /// <summary>
        /// データの切り取り処理を行う
        /// </summary>
        protected void btnFromEmpty_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Together with btnToEmpty_Click this is a two-step pair. This class keeps no
                // state between the two clicks, so any cut data must be held by the listener.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY, 0);
            }
        }

        /// <summary>
        /// 切り取ったデータを貼り付ける
        /// </summary>
        protected void btnToEmpty_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY, 0);
            }
        }

        /// <summary>
        /// テキストを置換する
        /// </summary>
        protected void btnReplaceText_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT, 0);
            }
        }

        /// <summary>
        /// データコピー
        /// </summary>
        protected void btnCopyData_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA, 0);
            }
        }

        /// <summary>
        /// クリップボードに貼り付け
        /// </summary>
        protected void btnToClipboard_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD, 0);
            }
        }

        /// <summary>
        /// データ入力を行うボタン
        /// </summary>
        protected void btnPlotData_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA, 0);
            }
        }

        /// <summary>
        /// クリップボードからデータ取得
        /// </summary>
        protected void btnReloadData_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.RELOAD_DATA, 0);
            }
        }

        /// <summary>
        /// データ再取得
        /// </summary>
        protected void btnPastData_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA, 0);
            }
        }

        /// <summary>
        /// データ消去
        /// </summary>
        protected void btnClearData_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA, 0);
            }
        }

        /// <summary>
        /// グリッド行追加
        /// </summary>
        protected void btnGridAddNew_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // General grid add. btnBunreiGridAddNew_Click sends the separate
                // CUSTOM_BUNREI_GRID_ADD_NEW code for its own grid.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW, 0);
            }
        }

        /// <summary>
        /// グリッド行上に移動
        /// </summary>
        protected void btnGridMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Row moves and deletes carry no row index (value 0). The listener must use its
                // own current selection.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP, 0);
            }
        }

        /// <summary>
        /// グリッド行下に移動
        /// </summary>
        protected void btnGridMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN, 0);
            }
        }

        /// <summary>
        /// グリッド行削除
        /// </summary>
        protected void btnGridDelete_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE, 0);
            }
        }

        /// <summary>
        /// 初期値取得
        /// </summary>
        protected void btnInitializeValue_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // INIT_VALUE is sent without validation, so unsaved input is not checked before
                // the listener runs.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE, 0);
            }
        }

        /// <summary>
        /// 観点データを前歴へ追加
        /// </summary>
        protected void btnAddPrevTangen_Click(object sender, RoutedEventArgs e)
        {
            // ADD_PREV_TANGEN is raised here before any validation, whatever the outcome.
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.ADD_PREV_TANGEN, 0);
            }

            // After this call IsValidate decides which of the two branches below runs.
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            // When validation passes, listeners get ADD_PREV_TANGEN once plus the ADD_PREV_TANGEN
            // settings-page event. When it fails, they get ADD_PREV_TANGEN a second time and no
            // settings-page event.
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.ADD_PREV_TANGEN, 0);
                }
            }
            else
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // Second delivery of the same code in the failing branch.
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.ADD_PREV_TANGEN, 0);
                }
            }

        }

        /// <summary>
        /// 観点出力
        /// </summary>
        protected void btnTangenExport_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_EXPORT, 0);
            }
        }

        /// <summary>
        /// 観点取込
        /// </summary>
        protected void btnTangenImport_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_IMPORT, 0);
            }
        }

        /// <summary>
        /// 集計印刷
        /// </summary>
        protected void btnCreatePrint_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.CREATE_PRINT, 0);
            }
        }

        /// <summary>
        /// 自動管理番号を参照するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispJidoKanriCd_Checked(object sender, RoutedEventArgs e)
        {
            // Checked events fire for programmatic changes too, so suspendMode lets code set this
            // radio without sending DISP_JIDO_KANRI_CD.
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // new on an enum gives its zero value. If the subclass hook leaves it
                    // untouched, listeners receive 0.
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    // The subclass override reads its own radio buttons and writes the choice into
                    // value by ref. The base hook is empty.
                    this.OnDispJidoKanriCdChecked(ref value);
                    // The enum is cast to int because the event's second argument is an int. The
                    // listener must cast it back to BOOL_YES_NO.
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_JIDO_KANRI_CD, (int)value);
                }
            }
        }

        /// <summary>
        /// Empty base hook. Leaving value unchanged means rbtnDispJidoKanriCd_Checked sends 0.
        /// </summary>
        protected virtual void OnDispJidoKanriCdChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 入力欄の移動方向を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnMoveCursor_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // Same pattern with CURSOR_MOVE: it starts at the zero value, and the
                    // OnMoveCursorChecked override fills it in.
                    CURSOR_MOVE value = new CURSOR_MOVE();
                    this.OnMoveCursorChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.CURSOR_MOVE, (int)value);
                }
            }
        }

        protected virtual void OnMoveCursorChecked(ref CURSOR_MOVE value)
        {

        }

        /// <summary>
        /// 観点入力時の並び順を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnOrderBy_Checked(object sender, RoutedEventArgs e)
        {
            // Unlike its neighbours this handler has no suspendMode test, so KANTEN_ORDER is sent
            // even while suspendMode is true.
            if (RightNaviCommonButtonClick != null)
            {
                // The zero value of KANTEN_ORDER is sent when OnOrderByChecked is not overridden.
                KANTEN_ORDER value = new KANTEN_ORDER();
                this.OnOrderByChecked(ref value);
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.KANTEN_ORDER, (int)value);
            }
        }

        protected virtual void OnOrderByChecked(ref KANTEN_ORDER value)
        {

        }

        /// <summary>
        /// 入力欄の種類を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnInputType_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set by one of the three guarded handlers. A nested call returns here without
                // validating or raising anything.
                if (_isValidateBusy)
                {
                    return;
                }
                // Set before OnValidateUpdate so that Checked events raised during validation or
                // cancellation hit the guard above.
                _isValidateBusy = true;

                if (OnValidateUpdate != null)
                {
                    // Listeners are expected to update IsValidate here. The check that follows
                    // reads it right away.
                    this.OnValidateUpdate();
                }

                // On failed validation, the CancelInputTypeChecked hook lets a subclass undo the
                // radio change, and listeners get no INPUT_TYPE event.
                if (!_quatetoCache.IsValidate)
                {
                    CancelInputTypeChecked();
                }
                else
                {
                    // suspendMode is tested only after validation. Even a suspended change
                    // therefore triggers OnValidateUpdate, and can trigger a cancel.
                    if (!suspendMode)
                    {
                        if (RightNaviCommonButtonClick != null)
                        {
                            // Plain int, not an enum. The OnInputTypeChecked override supplies the
                            // code, and 0 is sent when it does nothing.
                            int value = 0;
                            this.OnInputTypeChecked(ref value);
                            RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE, value);
                        }
                    }
                }
            }
            finally
            {
                // Clears the flag when the body finishes or throws, so an exception from a
                // listener does not leave these handlers blocked.
                _isValidateBusy = false;
            }
        }

        /// <summary>
        /// 表示入力と印字編集モードを切り替えるラジオボタン押下時のイベント
        /// </summary>
        protected virtual void btnModeChange_Checked(object sender, RoutedEventArgs e)
        {
            // Body identical to btnInputType_Checked: same guard flag, same cancel hook, same
            // OnInputTypeChecked hook and same INPUT_TYPE code. Only the control wired to it
            // differs.
            try
            {
                if (_isValidateBusy)
                {
                    return;
                }
                _isValidateBusy = true;

                if (OnValidateUpdate != null)
                {
                    this.OnValidateUpdate();
                }

                if (!_quatetoCache.IsValidate)
                {
                    // Uses the same cancel hook as the input-type radios, so an override of
                    // CancelInputTypeChecked must handle both groups.
                    CancelInputTypeChecked();
                }
                else
                {
                    if (!suspendMode)
                    {
                        if (RightNaviCommonButtonClick != null)
                        {
                            int value = 0;
                            // Shares OnInputTypeChecked with btnInputType_Checked. The override
                            // decides which radio group's state becomes value.
                            this.OnInputTypeChecked(ref value);
                            RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE, value);
                        }
                    }
                }
            }
            finally
            {
                // Resets the flag shared with the other two guarded handlers.
                _isValidateBusy = false;
            }
        }

        /// <summary>
        /// Empty base hook called by all three guarded handlers when IsValidate is false after
        /// validation. That includes btnOutputType_Checked.
        /// </summary>
        protected virtual void CancelInputTypeChecked()
        {

        }

        /// <summary>
        /// Empty base hook shared by btnInputType_Checked and btnModeChange_Checked. The int
        /// written by ref is sent as the INPUT_TYPE value.
        /// </summary>
        protected virtual void OnInputTypeChecked(ref int value)
        {

        }

        /// <summary>
        /// 入力欄の元号を分割するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnGengo_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // KANTEN_BUNKATU value sent as GENGO_TYPE. rbtnDispGengo_Checked uses the same
                    // enum but a different code and hook.
                    KANTEN_BUNKATU value = new KANTEN_BUNKATU();
                    this.OnGengoChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.GENGO_TYPE, (int)value);
                }
            }
        }

        protected virtual void OnGengoChecked(ref KANTEN_BUNKATU value)
        {

        }

        /// <summary>
        /// 評価数と評価結果、総合評価を表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispHyoka_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 出力対象を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnOutputType_Checked(object sender, RoutedEventArgs e)
        {
            // Third handler guarded by _isValidateBusy. It follows the same validate-then-forward
            // order but sends OUTPUT_TYPE.
            try
            {
                if (_isValidateBusy)
                {
                    return;
                }
                _isValidateBusy = true;
                if (OnValidateUpdate != null)
                {
                    this.OnValidateUpdate();
                }

                if (!_quatetoCache.IsValidate)
                {
                    // Even for output type, a failed validation goes through
                    // CancelInputTypeChecked. No separate cancel hook exists for this group.
                    CancelInputTypeChecked();
                }
                else
                {
                    if (!suspendMode)
                    {
                        if (RightNaviCommonButtonClick != null)
                        {
                            int value = 0;
                            // OnOutTypeChecked supplies a plain int. 0 is sent when it is not
                            // overridden.
                            this.OnOutTypeChecked(ref value);
                            RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.OUTPUT_TYPE, value);
                        }
                    }
                }
            }
            finally
            {
                _isValidateBusy = false;
            }
        }

        /// <summary>
        /// Empty base hook for btnOutputType_Checked.
        /// </summary>
        protected virtual void OnOutTypeChecked(ref int value)
        {

        }

        /// <summary>
        /// 表示入力の表示順を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispOrderBy_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // DISP_ORDER value sent with the ORDERBY code. This is distinct from
                    // KANTEN_ORDER, which rbtnOrderBy_Checked sends.
                    DISP_ORDER value = new DISP_ORDER();
                    this.OnDispOrderByChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.ORDERBY, (int)value);
                }
            }
        }

        protected virtual void OnDispOrderByChecked(ref DISP_ORDER value)
        {

        }

        /// <summary>
        /// 教科を軸にするかクラスを軸にするかを切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispKyoka_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // DISP_KYOKA zero value unless OnDispKyokaChecked sets it.
                    DISP_KYOKA value = new DISP_KYOKA();
                    this.OnDispKyokaChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KYOKA, (int)value);
                }
            }
        }

        protected virtual void OnDispKyokaChecked(ref DISP_KYOKA value)
        {

        }

        /// <summary>
        /// 一覧表示と個人表示を切り替えるラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispMode_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // DISP_MODE comes from OnDispModeChecked and is forwarded with the code of the
                    // same name.
                    DISP_MODE value = new DISP_MODE();
                    this.OnDispModeChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE, (int)value);
                }
            }
        }

        protected virtual void OnDispModeChecked(ref DISP_MODE value)
        {

        }

        /// <summary>
        /// 観点入力メニューの右ナビに表示される観点毎の総合評価を
        /// 表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispKantenGokei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // The BOOL_YES_NO handlers from here to rbtnAutoCalc_Checked all share one
                    // shape. Each checks suspendMode and a subscriber, calls its own hook, and
                    // casts the result to int. Only the hook and the event code differ.
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispKantenGokeiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_GOKEI, (int)value);
                }
            }
        }

        protected virtual void OnDispKantenGokeiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 集計入力メニューの右ナビに表示される最大値・最小値・平均を
        /// 表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispShukeiHantei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // DISP_SHUKEI_HANTEI. Its hook is OnDispShukeiHanteiChecked.
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispShukeiHanteiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_HANTEI, (int)value);
                }
            }
        }

        protected virtual void OnDispShukeiHanteiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 集計入力メニューの右ナビに表示される度数分布を
        /// 表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispShukeiTotatudo_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    // The handler is named Totatudo, but its hook and code are spelled Toutatudo.
                    // A subclass must override OnDispShukeiToutatudoChecked.
                    this.OnDispShukeiToutatudoChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_TOUTATUDO, (int)value);
                }
            }
        }

        protected virtual void OnDispShukeiToutatudoChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 集計入力メニューの右ナビに表示される一覧表示時の
        /// 各集計項目の総合評価を表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispItiranGoukei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispItiranGoukeiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_GOUKEI, (int)value);
                }
            }
        }

        protected virtual void OnDispItiranGoukeiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 集計入力メニューの右ナビに表示される一覧表示時の
        /// 成績の簡易合計を表示するか否かのラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispItiranKanitai_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispItiranKanitaiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_KANITAI, (int)value);
                }
            }
        }

        protected virtual void OnDispItiranKanitaiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される１学期を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispGakki_One_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispGakki_OneChecked(ref value);
                    // Each term radio (One, Two, Three, Nenkan) has its own hook and its own
                    // DISP_GAKKI_ code. The four settings reach listeners as separate events.
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_ONE, (int)value);
                }
            }
        }

        protected virtual void OnDispGakki_OneChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される２学期を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispGakki_Two_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {

                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispGakki_TwoChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_TWO, (int)value);
                }
            }
        }

        protected virtual void OnDispGakki_TwoChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される３学期を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispGakki_Three_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispGakki_ThreeChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_THREE, (int)value);
                }
            }
        }

        protected virtual void OnDispGakki_ThreeChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される年間を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispGakki_Nenkan_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispGakki_NenkanChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_NENKAN, (int)value);
                }
            }
        }

        protected virtual void OnDispGakki_NenkanChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される簡易合計を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispKanitai_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispKanitaiChecked(ref value);
                    // DISP_KANITAI. This is different from DISP_ITIRAN_KANITAI, which
                    // rbtnDispItiranKanitai_Checked sends.
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANITAI, (int)value);
                }
            }
        }

        protected virtual void OnDispKanitaiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示されるクラス平均を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispClassAvg_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispClassAvgChecked(ref value);
                    // The class-average radio sends the DISP_HEIKINTEN code.
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN, (int)value);
                }
            }
        }

        protected virtual void OnDispClassAvgChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される観点別総合評価を表示するか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispThink_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.suspendMode)
            {
                if (this.RightNaviCommonButtonClick != null)
                {
                    // KANTEN_BUNKATU again. The hook for this handler is OnDispThinkChecked,
                    // declared further down after OnDispGengoChecked.
                    KANTEN_BUNKATU value = new KANTEN_BUNKATU();
                    this.OnDispThinkChecked(ref value);
                    // DISP_KANTEN_THINK_BUNKATU. rbtnDispGengo_Checked below sends
                    // DISP_KANTEN_LANG_BUNKATU for its own radio group.
                    this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_THINK_BUNKATU, (int)value);
                }
            }
        }

        /// <summary>
        /// 学期成績分析表メニューの右ナビに表示される成績を分割するか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispGengo_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.suspendMode)
            {
                if (this.RightNaviCommonButtonClick != null)
                {
                    KANTEN_BUNKATU value = new KANTEN_BUNKATU();
                    this.OnDispGengoChecked(ref value);
                    // This is separate from rbtnGengo_Checked: that handler uses OnGengoChecked
                    // and the GENGO_TYPE code.
                    this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_LANG_BUNKATU, (int)value);
                }
            }
        }

        protected virtual void OnDispGengoChecked(ref KANTEN_BUNKATU value)
        {

        }

        /// <summary>
        /// Empty base hook used by rbtnDispThink_Checked.
        /// </summary>
        protected virtual void OnDispThinkChecked(ref KANTEN_BUNKATU value)
        {

        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される評価③を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispHantei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispHanteiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HANTEI, (int)value);
                }
            }
        }

        protected virtual void OnDispHanteiChecked(ref BOOL_YES_NO value)
        {
        }

        /// <summary>
        /// 学期成績メニューの右ナビに表示される学年評定を表示をするか否かの
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnDispHyotei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnDispHyoteiChecked(ref value);
                    RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HYOTEI, (int)value);
                }
            }
        }

        protected virtual void OnDispHyoteiChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// 自動計算を有効にするか否か
        /// ラジオボタン押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void rbtnAutoCalc_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode)
            {
                if (this.RightNaviCommonButtonClick != null)
                {
                    BOOL_YES_NO value = new BOOL_YES_NO();
                    this.OnAutoCalcChecked(ref value);
                    // AUTO_CALC carries the BOOL_YES_NO value from OnAutoCalcChecked. 0 is sent
                    // without an override.
                    this.RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.AUTO_CALC, (int)value);
                }
            }
        }

        protected virtual void OnAutoCalcChecked(ref BOOL_YES_NO value)
        {

        }

        /// <summary>
        /// Marking the routed MouseDoubleClick as handled stops handlers further up the element
        /// tree from acting on it, unless they are registered for handled events.
        /// </summary>
        protected virtual void btnSetteiTangenHyoka_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            /*
             * 観点評価ボタンのダブルクリックで不具合が起こるため、
             * イベントを処理済みにする。
             */
            e.Handled = true;
        }

        /// <summary>
        /// 観点評価のボタンが押された場合の処理
        /// 設定画面と通常画面で共有している
        /// </summary>
        protected virtual void btnSetteiTangenHyoka_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs, but this handler does not read IsValidate afterwards. Whether the
            // settings page opens depends only on IsValidateTangenHyokaTransitions.
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            // Starts as TANGEN_HYOKA_SUCCESS. The check overwrites it only on failure, with
            // TANGEN_HYOKA_JIDO_ERROR, TANGEN_HYOKA_TEST_ERROR or TANGEN_HYOKA_LOCK_ERROR.
            RIGHTNAVI_COMMON_EVENT_TYPE tangenHyokaErrType = RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_SUCCESS;
            if (IsValidateTangenHyokaTransitions(ref tangenHyokaErrType))
            {
                if (SetteiPageButtonClick != null)
                {
                    // The HYOKA_TANGEN page is requested only when every check passed.
                    SetteiPageButtonClick(SETTEI_PAGE_CD.HYOKA_TANGEN, 0);
                }
            }
            else
            {
                if (RightNaviCommonButtonClick != null)
                {
                    // The failing check's error code is forwarded so the listener can tell which
                    // condition stopped the transition.
                    RightNaviCommonButtonClick(tangenHyokaErrType, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される授業を行わない日・
        /// 各学期を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiJikanwari_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                // Settings-page buttons like this one open their page with no validation step.
                // Compare btnSetteiKanitai_Click and the handlers after it.
                SetteiPageButtonClick(SETTEI_PAGE_CD.JIKANWARI, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される行事予定を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiGyojiyotei_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.GYOJI_YOTEI, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示されるデータロックを押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiDataLock_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.DATALOCK, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される学校情報を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiGakko_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.GAKKO, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される授受情報を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiJyunkyo_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.JYUNKYO, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される訪問先情報を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiTeacher_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.TEACHER, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示されるクラス情報を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiClass_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.CLASS, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される自動メニューを押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiJido_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.JIDO, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示されるレーダーチャートを押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiRadar_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.RADAR, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される観点診断文を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiSindanbunTangen_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.SINDAN_TANGEN, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される観点診断文を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiSindanbunKanten_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                SetteiPageButtonClick(SETTEI_PAGE_CD.SINDAN_KANTEN, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される観点を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiKanitai_Click(object sender, RoutedEventArgs e)
        {
            // Gated: the KANITAI page opens only if validation leaves IsValidate true. A failed
            // validation sends nothing at all.
            if (OnValidateUpdate != null)
            {
                this.OnValidateUpdate();
            }
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.KANITAI, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される特記を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiTokuten_Click(object sender, RoutedEventArgs e)
        {
            if (SetteiPageButtonClick != null)
            {
                // Sends the same KANITAI page code as btnSetteiKanitai_Click, but without running
                // OnValidateUpdate or checking IsValidate.
                SetteiPageButtonClick(SETTEI_PAGE_CD.KANITAI, 0);
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される評価規準を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiHyokakijyun_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    // HYOKA_KIJYUN opens only after a passing validation, the same gating used by
                    // btnSetteiKanitai_Click.
                    SetteiPageButtonClick(SETTEI_PAGE_CD.HYOKA_KIJYUN, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される教科/クラスを押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiOmomi_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.OMOMI, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される集約教科を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiSyuanKyoka_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.SYUAN_KYOKA, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される項目を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnSetteiKomoku_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }

            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    // KODO_TYPE is the default page. An override of OnSetteiKomokuByChecked may
                    // replace it with another SETTEI_PAGE_CD before it is sent.
                    SETTEI_PAGE_CD value = SETTEI_PAGE_CD.KODO_TYPE;
                    this.OnSetteiKomokuByChecked(ref value);
                    SetteiPageButtonClick(value, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される自動評定を押下時のイベント
        /// </summary>
        protected virtual void btnSetteiAutoHyotei_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    // Fixed GAKUSYU_HYOTEI page. No hook is offered here, unlike
                    // btnSetteiKomoku_Click.
                    SETTEI_PAGE_CD value = SETTEI_PAGE_CD.GAKUSYU_HYOTEI;
                    SetteiPageButtonClick(value, 0);
                }
            }
        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示される自動評定を押下時のイベント
        /// </summary>
        protected virtual void btnSetteiAutoYourokuHyoka_Click(object sender, RoutedEventArgs e)
        {
            if (OnValidateUpdate != null)
            {
                OnValidateUpdate();
            }
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    // Fixed YOUROKU_HYOUKA page after a passing validation.
                    SETTEI_PAGE_CD value = SETTEI_PAGE_CD.YOUROKU_HYOUKA;
                    SetteiPageButtonClick(value, 0);
                }
            }
        }

        /// <summary>
        /// Empty base hook. Without an override, btnSetteiKomoku_Click always requests KODO_TYPE.
        /// </summary>
        protected virtual void OnSetteiKomokuByChecked(ref SETTEI_PAGE_CD value)
        {

        }

        /// <summary>
        /// 学期設定メニューの右ナビに表示されるカスタム文例登録を押下時のイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnCreateCustomBunrei_Click(object sender, RoutedEventArgs e)
        {
            // Reads IsValidate without raising OnValidateUpdate first, so it acts on whatever
            // value the most recent validation left.
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.CREATE_CUSTOM_BUNREI, 0);
                }
            }
        }



        /// <summary>
        /// 学期設定メニューの右ナビに表示された出欠簿印字追加を
        /// クリックしたときのイベント
        /// </summary>
        /// <remarks>
        /// このボタンを使用するクラスでオーバーライドすること
        /// </remarks>
        protected virtual void btnInputSyussekibo_Click(object sender, RoutedEventArgs e)
        {
            // カレントフォルダの1つ上をルートフォルダにして設定
            string startupPath = Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
            // The base folder is the parent of the Windows Forms startup folder. For example, if
            // StartupPath is ...\root\bin, the file looked for is
            // ...\root\settings\syussekibo\settingInputSign.xml.
            string FilePath = Path.Combine(startupPath, "settings\\syussekibo\\settingInputSign.xml");
            // The file's existence is checked before validation state, so a missing file always
            // stops the click, whatever IsValidate holds.
            if (!File.Exists(FilePath))
            {
                // Shows an error box titled with the configured product name. No event is raised
                // on this path.
                System.Windows.Forms.MessageBox.Show("settingInputSign.xmlが存在しません。",
                    AppConfig.AppSettings.ProductName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // Like btnCreateCustomBunrei_Click, this reads IsValidate without running
            // OnValidateUpdate.
            if (_quatetoCache.IsValidate)
            {
                if (SetteiPageButtonClick != null)
                {
                    SetteiPageButtonClick(SETTEI_PAGE_CD.INPUT_SYUSSEKIBO, 0);
                }
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// Lets outside code open a settings page through the same event the buttons use. Because
        /// it invokes the event without the null test used elsewhere, a subscriber must be attached
        /// before it is called.
        /// </summary>
        public void ShowSettiPage(SETTEI_PAGE_CD eventType, int value)
        {
            SetteiPageButtonClick(eventType, value);
        }
        
        #endregion

        #region 非公開メソッド

        #region このクラスでは使用しないメソッド

        /// <summary>
        /// Empty public method. Calling it has no effect in this class.
        /// </summary>
        public void UpdateTopNavi()
        {

        }

        #endregion

        #region ブックマーク関連処理

        /// <summary>
        /// ブックマークを追加する
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        public void SetBookmarkPage(int code,string name)
        {

            // Code 0 is never stored, so GetBookmarkPage(0) finds nothing unless such an entry was
            // added elsewhere.
            if (code == 0)
            {
                return;
            }

            //すでに登録されているかチェック
            List<BookmarkPage> itemPageCheck 
                = _quatetoCache.AppRecodeData.MyBookmarkPage.Where
                    (q => q.PageCode == code).ToList();

            // If the code is already present, every matching entry is renamed and nothing is
            // added. For example, a list holding (5,"A") becomes (5,"B") after
            // SetBookmarkPage(5,"B"), while SetBookmarkPage(7,"C") appends a new (7,"C").
            if (itemPageCheck.Count > 0)
            {
                //リフレッシュ時は、上書きする
                foreach(BookmarkPage item in itemPageCheck)
                {
                    // Changes the objects in the cached list in place, so anyone holding a
                    // reference to these BookmarkPage objects sees the new name.
                    item.PageName = name;
                }

            }
            else
            {
                // New entries go to the end of MyBookmarkPage, which keeps insertion order for
                // codes not seen before.
                _quatetoCache.AppRecodeData.MyBookmarkPage.Add(new BookmarkPage(code, name));
            }

        }
        
        /// <summary>
        /// 選択されているブックマークページを取得する
        /// </summary>
        /// <param name="code"></param>
        public BookmarkPage GetBookmarkPage(int code)
        {
            // Returns the first entry whose PageCode matches, or null when there is none. Callers
            // must handle null.
            return  _quatetoCache.AppRecodeData.MyBookmarkPage.Where
                    (q => q.PageCode == code).FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// 入力系右ナビのページリンクボタン（Tagの番号のページへ切り替える）
        /// </summary>
        protected void btnPageSelect_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // The page number comes from the sender's Tag. A Tag of "3" gives 3 and a null Tag
                // gives 0. A non-numeric Tag throws FormatException, and a sender that is not a
                // FrameworkElement throws InvalidCastException.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.PAGE_SELECT, Convert.ToInt32(((FrameworkElement)sender).Tag));
            }
        }

        /// <summary>
        /// 観点評価実施状況の書き込みボタン
        /// </summary>
        protected void btnWriteTangenHyoka_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // TANGEN_HYOKA_SAVE is sent without the OnValidateUpdate step that
                // btnSetteiTangenHyoka_Click runs.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_SAVE, 0);
            }
        }

        /// <summary>
        /// 観点評価実施状況の消去ボタン
        /// </summary>
        protected void btnClearTangenHyoka_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_CLEAR, 0);
            }
        }

        /// <summary>
        /// 編集モードラジオボタン
        /// </summary>
        protected void rbtnEditMode_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                // Sent on Click rather than Checked, so it fires on every click of this radio,
                // even one that is already selected, and suspendMode does not affect it.
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_EDITMODE, 0);
            }
        }

        /// <summary>
        /// プレビューモードラジオボタン
        /// </summary>
        protected void rbtnPreviewMode_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviCommonButtonClick != null)
            {
                RightNaviCommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_PREVIEWMODE, 0);
            }
        }

        #region プライべートメソッド

        /// <summary>
        /// 観点評価ボタンの遷移前チェック
        /// </summary>
        /// <returns></returns>
        private bool IsValidateTangenHyokaTransitions(ref RIGHTNAVI_COMMON_EVENT_TYPE tangenHyokaErrType)
        {
            // Checks run in a fixed order: assigned subjects, jido data, tangen data for those
            // subjects, then the data lock. The first failure sets tangenHyokaErrType and returns
            // false.
            List<DataLockData> DataLockList = null;
            List<KYOKA_LOCK_DAT> kyokaLockList = null;
            List<int> chargeClassCdData = null;

            bool isTangenHyokaLock = false;
            bool isEmptyOrDelLockData = false;
            bool isValidate = false;
            // Class and term selected in the left navigation. They filter both lock lists below.
            int selectedClassCd = this._quatetoCache.LeftNaviInfo.CLASS_CD;
            int selectedGakkiCd = this._quatetoCache.LeftNaviInfo.GAKKI_CD;

            //データが存在するかを確認(自分の水準データが削除された場合でもエラーにならないようにする処理が含まれています。)
            chargeClassCdData = this.GetChargeClass();

            //自動管理データ有無チェック
            if (!this.IsEntryJido(ref tangenHyokaErrType))
            {
                // No jido data: tangenHyokaErrType is already TANGEN_HYOKA_JIDO_ERROR.
                return false;
            }

            // 観点データ有無
            if (!this.IsEntryTangen(chargeClassCdData, ref tangenHyokaErrType))
            {
                // None of the assigned subjects has tangen data: tangenHyokaErrType is
                // TANGEN_HYOKA_TEST_ERROR. An empty subject list always ends here.
                return false;
            }

            //データロック取得
            DataLockList = this.baseLogic.GetDataLockList(this._quatetoCache.AppConfigInfo.SETTING_DATALOCK(selectedClassCd));

            //クラス教科データロック取得
            kyokaLockList = this._quatetoCache.AppConfigInfo.IsKyokaLockList.Where(
                item => item.CLASS_CD == selectedClassCd && item.GAKKI_CD == selectedGakkiCd).ToList();

            //観点評価ロックフラグ
            isTangenHyokaLock = this._quatetoCache.AppConfigInfo.IsKyokaLockList.Where(
                item => item.CLASS_CD == selectedClassCd && item.GAKKI_CD == selectedGakkiCd).Any();
        

            //教科ロックチェック（全教科ロックチェック）
            isEmptyOrDelLockData = DataLockList.Where(
                item => item.GAKKI_CD == selectedGakkiCd && item.IS_LOCK == true).Any();

            //教科ロックチェック（封じている教科かをチェック）
            if (kyokaLockList.Aggregate(new List<KYOKA_LOCK_DAT>(), (list, lockData) =>
                {
                    // Collects the selected class and term's subject-lock rows whose KYOKA_CD is
                    // one of the user's subjects and whose LOCK is false. If any exist,
                    // isTangenHyokaLock is set to true.
                    if (chargeClassCdData.Contains(lockData.KYOKA_CD) && !lockData.LOCK)
                        list.Add(lockData);
                    // The accumulator is returned each step, so the fold works like a Where filter
                    // followed by Any.
                    return list;
                }).Any())
            {
                isTangenHyokaLock = true;
            }

            // The result is decided by the data-lock rows. Any row for the selected term with
            // IS_LOCK true gives TANGEN_HYOKA_LOCK_ERROR. For example, with term 2 selected, rows
            // (term 1, locked) and (term 2, unlocked) pass.
            if (isEmptyOrDelLockData)
            {
                //データロック中
                tangenHyokaErrType = RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_LOCK_ERROR;
            }
            else
            {
                // Reached only when the jido, tangen and data-lock checks have all passed.
                isValidate = true;
            }

            return isValidate;
        }

        /// <summary>
        /// ログインしているユーザが担当している教科を抽出
        /// </summary>
        /// <returns></returns>
        private List<int> GetChargeClass()
        {
            // Builds the list of subject numbers, 1 to 12, that the user handles in the class
            // selected in the left navigation.
            List<int> chargeClassCdData = null;
            CLASS_ASSIGN_DAT classAssign = null;
            try
            {
                //担当クラスの有無を取得
                classAssign = _quatetoCache.AppRecodeData.ClassAssignData.Where(
                    item => item.CLASS_CD == _quatetoCache.LeftNaviInfo.CLASS_CD).FirstOrDefault();

                if (classAssign == null)
                {
                    // No assignment row for the class gives an empty list. IsEntryTangen then
                    // matches no tangen data and fails with TANGEN_HYOKA_TEST_ERROR.
                    return new List<int>();
                }

                // CLASS_TYPE_CD 0 builds the list from the twelve IS_KYOKA flags, and any other
                // value gives all twelve subjects. For example, IS_KYOKA_2 = 1 and IS_KYOKA_5 = 1
                // with every other flag 0 gives [2, 5]. A flag is taken only when it equals 1.
                if (classAssign.CLASS_TYPE_CD == 0)
                {
                    chargeClassCdData = new List<int>();

                    if (classAssign.IS_KYOKA_1 == 1)
                    {
                        chargeClassCdData.Add(1);
                    }

                    if (classAssign.IS_KYOKA_2 == 1)
                    {
                        chargeClassCdData.Add(2);
                    }

                    if (classAssign.IS_KYOKA_3 == 1)
                    {
                        chargeClassCdData.Add(3);
                    }

                    if (classAssign.IS_KYOKA_4 == 1)
                    {
                        chargeClassCdData.Add(4);
                    }

                    if (classAssign.IS_KYOKA_5 == 1)
                    {
                        chargeClassCdData.Add(5);
                    }

                    if (classAssign.IS_KYOKA_6 == 1)
                    {
                        chargeClassCdData.Add(6);
                    }

                    if (classAssign.IS_KYOKA_7 == 1)
                    {
                        chargeClassCdData.Add(7);
                    }

                    if (classAssign.IS_KYOKA_8 == 1)
                    {
                        chargeClassCdData.Add(8);
                    }

                    if (classAssign.IS_KYOKA_9 == 1)
                    {
                        chargeClassCdData.Add(9);
                    }

                    if (classAssign.IS_KYOKA_10 == 1)
                    {
                        chargeClassCdData.Add(10);
                    }

                    if (classAssign.IS_KYOKA_11 == 1)
                    {
                        chargeClassCdData.Add(11);
                    }

                    if (classAssign.IS_KYOKA_12 == 1)
                    {
                        chargeClassCdData.Add(12);
                    }
                }
                else
                {
                    //担任 ⇒ 全教科見えるようにする
                    //専門(単数・複数)　⇒　すべて見えるようにする。
                    chargeClassCdData = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
                }
            }
            catch (ArgumentNullException e)
            {
                // The exception is logged and not rethrown. The method then returns whatever
                // chargeClassCdData held when the exception was raised, which is null if the list
                // had not yet been created.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return chargeClassCdData;
        }

        /// <summary>
        /// 観点評価まで遷移する際の、自動管理番号の存在チェック
        /// </summary>
        /// <returns></returns>
        private bool IsEntryJido(ref RIGHTNAVI_COMMON_EVENT_TYPE tangenHyokaErrType)
        {
            // Returns true when any jido data exists. Otherwise it writes TANGEN_HYOKA_JIDO_ERROR
            // into the caller's variable.
            List<JidoData> jido = null;
            bool isValidate = false;

            //自動管理番号の存在チェック
            jido = _quatetoCache.AppRecodeData.JidoData != null
                ? this.baseLogic.GetJidoDataOfCache(_quatetoCache.AppRecodeData.JidoData) //データがない場合もあるため、その場合は、空のリストを発行する
                : new List<JidoData>();

            // A null JidoData in the cache becomes an empty list above, so a missing cache and an
            // empty result both fail here.
            if (jido.Count == 0)
            {
                //データなし
                tangenHyokaErrType = RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_JIDO_ERROR;
            }
            else
            {
                isValidate = true;
            }

            return isValidate;
        }

        /// <summary>
        /// 観点評価まで遷移する際の、観点の存在チェック
        /// </summary>
        /// <returns></returns>
        private bool IsEntryTangen(List<int> chargeClassCdData,ref RIGHTNAVI_COMMON_EVENT_TYPE tangenHyokaErrType)
        {
            // Returns true when at least one tangen row, filtered by GAKKISEI_CD, belongs to a
            // subject in chargeClassCdData.
            List<TangenData> tangen = null;
            bool isValidate = false;

            //観点のデータの存在チェック
            tangen = _quatetoCache.AppRecodeData.TangenData != null
                ? this.baseLogic.GetTangenDataOfCache(_quatetoCache.AppRecodeData.TangenData, _quatetoCache.AppConfigInfo.GAKKISEI_CD) //データがない場合もあるため、その場合は、空のリストを発行する
                : new List<TangenData>();

            //担当教科の観点を抽出
            var tangenList = tangen.Aggregate(new List<TangenData>(), (list, item) =>
            {
                // Keeps rows whose KYOKA_CD is in the subject list. For example, subjects [2, 5]
                // and rows with KYOKA_CD 1, 2, 2 and 7 keep the two rows for subject 2, so the
                // check passes.
                if (chargeClassCdData.Contains(item.KYOKA_CD))
                    list.Add(item);
                return list;
            });
            // No matching rows means TANGEN_HYOKA_TEST_ERROR. An empty subject list or an empty
            // tangen cache both end here.
            if (!tangenList.Any())
            {
                //データなし
                tangenHyokaErrType = RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_TEST_ERROR;
            }
            else
            {
                isValidate = true;
            }

            return isValidate;
        }

        #endregion
    }

}
#endregion
