/*
 * Runs a monthly attendance-entry panel built on four Infragistics grids. ugdLeft shows the cached
 * JidoData rows. ugdRight holds one sign column and one holiday checkbox per day of currentMonth,
 * and ugdLeftB and ugdRightB show totals beneath them. A class or month change in the left navi
 * reloads the cache fields, rebuilds the grid columns for currentMonth and rebinds, in that order.
 * Every edit path (keys, context menu, double click, soft keyboard, automatic input, holiday
 * toggle) writes into dtJidoSysseki, then recomputes the totals through SetteiSyussekiboLogic and
 * rebuilds ugdRightB's columns. Saving, Excel export and printing all read that same table.
 */
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Linq;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using quateto.Settei.Reports;
using zaltaZo;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using GrapeCity.ActiveReports.Document;
using quateto.Settei.Forms;


namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 出欠入力パネル
    /// </summary>
    public class SetteiSyussekibo : SubHasGridBase
    {
        //////////// 定数 ////////////
        #region 定数
        /// <summary>
        /// グリッド配置の左位置
        /// </summary>
        private const int GRID_LEFT_POSITION = 4;
        /// <summary>
        /// グリッド配置の上位置
        /// </summary>
        private const int GRID_TOP_POSITION = 0;
        /// <summary>
        /// 下部スペースオフセット
        /// </summary>
        private const int BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// スクロールバー幅
        /// </summary>
        private const int SCROLL_BAR = 25;
        /// <summary>
        /// 左右スペースオフセット
        /// </summary>
        private const int LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// 右スペースオフセット
        /// </summary>
        private const int RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// 入力バインディング情報XML読み込みパス
        /// </summary>
        private const string XML_INPUT_SIGN_LIST_PATH = @"settings\syussekibo\settingInputSign.xml";
        /// <summary>
        /// Excel出力エラーメッセージ
        /// </summary>
        private const string EXCEL_OUTPUT_ERROR_MESSAGE = "Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります";
        /// <summary>
        /// セルが選択されてない時のエラーメッセージ
        /// </summary>
        private const string NO_ACTIVE_CELL_ERROR_MESSAGE = "入力欄を選択してください";
        /// <summary>
        /// 入力できないセルが選択されているときのエラーメッセージ
        /// </summary>
        private const string NOT_INPUT_CELL_ERROR_MESSAGE = "入力できないセルです";
        /// <summary>
        /// 入力符号設定していない時のエラーメッセージ
        /// </summary>
        private const string NOT_INPUT_SIGN_ERROR_MESSAGE = "設定されていない入力符号です";

        #endregion

        //////////// インスタンス変数 ////////////
        #region インスタンス変数

        /// <summary>
        /// サブパネル：右ナビ性
        /// </summary>
        private RightNaviSettei _rightNavi;
        /// <summary>
        /// 月リスト
        /// </summary>
        private List<string> monthComboList = new List<string>() { "1月","2月","3月","4月","5月","6月","7月","8月","9月","10月","11月","12月"};
        /// <summary>
        /// 自動出欠のグリッドバインが用のデータテブール
        /// </summary>
        private DataTable dtJidoSysseki;
        /// <summary>
        /// 合計出席のバインディングデータテーブル
        /// </summary>
        private DataTable dtTotalSyusseki;
        /// <summary>
        /// 出席レコーダーデータ
        /// </summary>
        private List<ShusekiboData> _shusekibo;
        /// <summary>
        /// 月別合計データ
        /// </summary>
        private List<MonthlyShusekiData> _monthlySyukketu;
        /// <summary>
        /// 右下グリッドデータ
        /// </summary>
        private List<SyussekiboPrintData> _syussekiDateOfjido;
        /// <summary>
        /// 出席簿データ(印刷処理共通用)
        /// </summary>
        private List<SyussekiboPrintData> _printSyussekiboData;
        /// <summary>
        /// 現在月
        /// </summary>
        private int currentMonth = 1;
        /// <summary>
        /// カスタム帳票データXML
        /// </summary>
        private XElement customConfigXML;
        /// <summary>
        /// 入力符号コードと符号のテーブル
        /// </summary>
        private Dictionary<int, string> inputSignTable = new Dictionary<int, string>();
        /// <summary>
        /// 入力編集コードとその数のテーブル
        /// </summary>
        private Dictionary<int, string> numOfInputSignTable = new Dictionary<int, string>();
        /// <summary>
        /// 入力符号設定ファイルのパス
        /// </summary>
        private string settingInputSignPath;
        /// <summary>
        /// 出席簿入力ロジッククラス
        /// </summary>
        private SetteiSyussekiboLogic setteiSyussekiboLogic = new SetteiSyussekiboLogic(BLCLSID.SetteiSyussekiboLogic);

        #endregion

        //////////// プロパティ ////////////
        #region プロパティ

        /// <summary>
        /// 出席簿入力DaTaTableのプロパティ
        /// </summary>
        private DataTable dtSyussekiforPrint { get; set; }
        #endregion

        //////////// コンストラクタ ////////////
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public SetteiSyussekibo(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            //////////// データを使って、画面レイアウトを動的に作成する ////////////
            //インボキー部品が作成される
            InitializeComponent();
            // The sub-control panel stays hidden and caching uses CONFIG mode. Clearing
            // IsUnderDevelopmentFunc lets InitializeLeftNavi, InitializeRightNavi and
            // OnLeftNaviChanged do their work; while it is true they return early or skip their
            // body.
            pnlSubControl.Visible = false;
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            this.IsUnderDevelopmentFunc = false;
            //グリッドコンテキスト
            this.GridContextMenuStrip = new ContextMenuStrip();
            // タイトルをセットする
            this.TitleName = "出席簿の入力";

            #region 左右ナビ初期値をセットする

            /////////////////////////////
            // 左ナビ
            /////////////////////////////
            // 選択されている組名称無情報をセットする
            _leftNavi = uctlLeftNavi;
            _leftNavi.setCurrentMonth();
            /////////////////////////////
            // 右ナビ
            /////////////////////////////
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;
            #endregion

            #region 自動出欠入力初期化
            // currentMonth starts from the system clock (1 to 12) and is replaced only by
            // MONTH_CHANGE in OnLeftNaviChanged. It picks the day columns that SetupGrid builds
            // and is the month passed to every totals recomputation, to printing, to the Excel
            // file name and to the save.
            currentMonth = System.DateTime.Now.Month;
            //設定値入力符号アドレス設定
            string solutionPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
            // The settings file sits under the parent of the startup folder. For example, a
            // startup path ending in \App\bin gives \App\settings\syussekibo\settingInputSign.xml.
            settingInputSignPath = System.IO.Path.Combine(solutionPath, XML_INPUT_SIGN_LIST_PATH);

            //入力符号と入力符号アドレステーブルの登録
            try
            {
                // If the file is absent, both tables stay the empty dictionaries from their
                // initializers. If reading it throws, both become null. The same file is read
                // twice with different flags: the false result is the code-to-sign table used for
                // cell values, validation and defaults, and the true result is the table that
                // double-click cycling walks through.
                if (System.IO.File.Exists(settingInputSignPath))
                {

                    inputSignTable = setteiSyussekiboLogic.GetInputSignTableData(settingInputSignPath, false);
                    numOfInputSignTable = setteiSyussekiboLogic.GetInputSignTableData(settingInputSignPath, true);
                }
            }
            catch (Exception)
            {
                inputSignTable = null;
                numOfInputSignTable = null;
            }

            //イベント定義
            //パネルリサイズイベント
            this.Resize += new EventHandler(this.OnResize);
            //右ナビゲータイベント
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            //左ナビゲータイベント
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            // 保存クリックイベント
            this.UpdateData += new EventHandler(this.OnUpdateData);

            //左上画面行情報を変更したとき
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            // Scroll and activation handlers are attached here for ugdLeft as well as ugdRight.
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;
            // 右画面セル更新イベント
            ugdRight.AfterCellUpdate += ugdRight_AfterCellUpdate;
            // Copy, paste and delete keys are handled only on ugdRight. ugd_KeyDown also
            // recomputes totals after each key.
            ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            //右下画面行情報を変更したとき
            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate += ugdRight_AfterCellActivate;
            //右画面セルダブルクリック
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.ugd_DoubleClickCell);
            // ugdRight's BeforeCellActivate runs ugdLeft_BeforeCellActivate, which rebuilds the
            // context menu and sets the IME mode for the cell about to become active.
            ugdRight.BeforeCellActivate += ugdLeft_BeforeCellActivate;
            // Only the bottom grid's column-scroll handler is attached in the constructor. Within
            // this class, ugdRight_AfterColRegionScroll is attached only inside
            // ugdRightB_AfterColRegionScroll, so top-to-bottom scroll syncing starts after the
            // bottom grid has scrolled once.
            ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;
            
            //グリッドマウスダウンイベント
            ugdRight.MouseDown += base.DoMouseDown_ContextMenuStrip;
            // Holiday checkboxes in ugdRight's column headers go through
            // BeforeHeaderCheckStateChanged, which can reject or rewrite the new state before it
            // is applied.
            ugdRight.BeforeHeaderCheckStateChanged += BeforeHeaderCheckStateChanged;
            #endregion
        }
        #endregion

        //////////// パブリックメソッド ////////////
        #region パブリックメソッド

        /// <summary>
        /// 画面アイテムの初期化を実施する<br />
        /// ※ InitializeControlをオーバーライド
        /// </summary>
        /// <returns></returns>
        public override void InitializeControl()
        {
            // Any exception here is logged and shown rather than rethrown, so the panel can remain
            // partly initialised. Callers such as InitialaizeClassControl carry on to the navi
            // setup afterwards.
            try
            {
                /////////////////////////////////////////////////////////////////////////////////
                // グリッドのドッキングを停止する
                //   ※位置と表示サイズの指定を有効にするため
                /////////////////////////////////////////////////////////////////////////////////
                ugdLeft.Dock = DockStyle.None;
                // Undocking both main grids lets the explicit Left, Top, Width and Height values
                // set in SetupGrid and OnResize take effect.
                ugdRight.Dock = DockStyle.None;

                // The title info shows the class and the term, in that order. MakeTitleInfo
                // receives the same array again in OnLeftNaviChanged.
                this.InterruptMode = false;
                base.SetCurrentSettingValues();
                _TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.CLASS,
                                              (int)LEFTNAVI_TYPE.GAKKI};

                //右ナビの出欠入力カーソルを初期化する

                _rightNavi.rbtnMoveCursor2.IsChecked = true;
                // The right navi's rbtnMoveCursor2 and CURSOR_MOVE.DOWN are set together, matching
                // the pairing in OnSoftKeyCursorSetRequest. SetCurrentSettingValues is then called
                // a second time, after this change. MoveCursor later reads CursorMove to choose a
                // direction.
                _CurrentSettingValues.CursorMove = (int)CURSOR_MOVE.DOWN;
                base.SetCurrentSettingValues();

                // 印刷ダイアログ情報を初期化する
                _PrintDialog = new PrintDialog();
                // 帳票情報を初期化する
                customConfigXML = setteiSyussekiboLogic.GetCustomReportSettingXML("503", _CurrentSettingValues);

                // customConfigXML, loaded just above, is handed to the report in PreviewPrint.
                base.UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

                //コンテクスメニュー初期状態作成
                ContextMenuItems[] initValues = new ContextMenuItems[]
                {
                   new ContextMenuItems() { NAME = "copy" , TEXT = "コピー" ,IS_USE= true},
                   new ContextMenuItems() { NAME = "past" , TEXT = "貼り付け" ,IS_USE= true},
                   new ContextMenuItems() { NAME = "del" , TEXT = "削除" ,IS_USE= true}
                };

                // The first menu enables copy, paste and delete. ugdLeft_BeforeCellActivate
                // replaces it for each cell. ContexMenuOfGrid_ItemClicked switches on the NAME
                // values "copy", "past" and "del", so the names must stay the same in both places.
                base.CreateContexMenuOfGrid(initValues.ToList());

            }
            catch (Exception ex)
            {
                // Exceptionオブジェクトをログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // メッセージ表示メソッド
                base.ShowExceptionMessage(ex);

            }
        }
        /// <summary>
        /// 左画面初期化
        /// </summary>
        /// <returns></returns>
        public override void InitializeLeftNavi()
        {
            // The left navi is held in suspendMode while the base setup runs and the class and
            // month selectors are made visible, then it is released.
            if (this.IsUnderDevelopmentFunc)
                return;

            // 左ナビゲータを変更不可にする
            _leftNavi.suspendMode = true;

            base.InitializeLeftNavi();

            // 左ナビの表示設定
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdMonth.Visibility = System.Windows.Visibility.Visible;
            //左ナビを変更可能にする
            _leftNavi.suspendMode = false;
        }

        /// <summary>
        /// 右ナビの表示を制御する
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Makes visible the right-navi functions that OnRightNaviChanged and OnUpdateData
            // handle: save, automatic input, sign settings, soft keyboard, Excel, print and cursor
            // direction. suspendMode is held on while this runs.
            if (this.IsUnderDevelopmentFunc)
                return;

            /////////////////////////////
            // 右ナビいじパス
            /////////////////////////////
            //右ナビを変更不可にする
            _rightNavi.suspendMode = true;

            // 右ナビの表示設定
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSyussekiInput.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSettingInputSymbol.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncCursor.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSetteiCursor.Visibility = System.Windows.Visibility.Visible;

            //右ナビを変更可能にする
            _rightNavi.suspendMode = false;
        }

        /// <summary>
        /// クラス登録系のコントロール初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The order is screen, then left navi, then right navi. Each step catches its own
            // exceptions, so this outer catch only sees failures that escape them.
            try
            {
                //画面を初期化する
                this.InitializeControl();
                //左ナビを初期化する
                this.InitializeLeftNavi();
                //右ナビを初期化する
                this.InitializeRightNavi();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージ表示メソッド
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 画面に表示するデータを読み込む
        /// </summary>
        /// <returns></returns>
        protected override void InitializeLoadData()
        {
            // Only in wizard mode are the attendance records and monthly totals reread from the
            // database by class code into the application cache. Otherwise the cache is used as it
            // stands.
            try
            {
                ///////////////////////////////////////
                // アプリケーションキャシュの初期化
                ///////////////////////////////////////
                if (IsWizardFrom)
                {
                    _dcOfShukei.Connect(false);
                    try
                    {
                        _quatetoCache.AppRecodeData.JidoShusekiData = setteiSyussekiboLogic.GetCaheDataOfShusekibo(_dcOfShukei,
                                                               _CurrentSettingValues.ClassCd);

                        _quatetoCache.AppRecodeData.MonthlyShusekiData = setteiSyussekiboLogic.GetCaheDataOfMonthlyShusekibo(_dcOfShukei,
                                                                      _CurrentSettingValues.ClassCd);

                    }
                    catch (Exception ex)
                    {
                        // A failed cache read is logged as a warning only, so loading continues
                        // with whatever the cache already held. The connection is closed in
                        // finally either way.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfShukei.DisConnect();
                    }
                }


                ///////////////////////////////////////
                // グリッドで使うバリューリストを作成する
                ///////////////////////////////////////
                // グリッドで使うバリューリストを作成する
                setteiSyussekiboLogic.SetValueLists(ugdLeft);

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                //メッセージ表示
                base.ShowExceptionMessage(ex);

            }
        }

        /// <summary>
        /// データアクセス前のデータ情報を準備する
        /// </summary>
        protected override void PreLoadData()
        {
            // Takes the cached records and monthly totals into fields. This must run after
            // InitializeLoadData, which may refresh the cache, and before LoadGridData, which
            // builds the tables from these fields.
            _shusekibo = GetCasheOfJidoShusekiData;
            _monthlySyukketu = GetCasheOfMonthlyJidoShusekiData;
        }

        #endregion // パブリックメソッド

        //////////// OnEventイベント  ////////////
        #region OnEventイベント

        #region 右ナビ固有のボタンクリックイベント

        /// <summary>
        /// 右ナビがクリックされた時の処理をします<br />
        /// 自動出欠入力、入力符号設定、ソフトキーボード、Excel出力、印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 2012.10.4 ： 新規作成
        /// </history>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // NaviEventArgs引数が渡っているかの判定
            SubBase.NaviEventArgs naviEventArgs = ((SubBase.NaviEventArgs)(e));


            // e is cast directly, so an argument that is not a NaviEventArgs throws
            // InvalidCastException. Commands that are not listed fall through and do nothing.
            switch (naviEventArgs.eventCommand)
            {
                //自動出欠入力
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SYUSSEKI_INPUT:
                    InputSyussekiData();
                    break;
                //入力符号設定
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SETTING_INPUT_SYMBOL:
                    // The settings dialog opens only when the XML file exists. Otherwise an error
                    // names the missing file, and nothing else changes.
                    if (File.Exists(settingInputSignPath))
                    {
                        var frmsetInputSign = new FrmSetteiInputSign();

                        // The old table is kept so edits can be detected. For each old code, a
                        // sign that differs in the dialog's table sets IsEdit, and the loop stops
                        // at the first difference. The dialog's table must contain every old code,
                        // because the indexer throws KeyNotFoundException for a missing key.
                        Dictionary<int, string> inputSignTable_old = inputSignTable;
                        frmsetInputSign.ShowDialog(this);
                        inputSignTable = frmsetInputSign.getInputSignTable();
                        foreach (var inputSignDic in inputSignTable_old)
                        {
                            if (inputSignDic.Value != inputSignTable[inputSignDic.Key])
                            {
                                IsEdit = true;
                                break;
                            }
                        }
                        // numOfInputSignTable is reread from the file rather than taken from the
                        // dialog. UpdataDictionary then receives dtJidoSysseki together with the
                        // new and old sign tables, before the totals are rebuilt.
                        numOfInputSignTable = setteiSyussekiboLogic.GetInputSignTableData(settingInputSignPath, true);
                        setteiSyussekiboLogic.UpdataDictionary(dtJidoSysseki, currentMonth, inputSignTable, inputSignTable_old);

                        // This totals refresh is repeated throughout the class. UpdataDataTable
                        // gets dtJidoSysseki and dtTotalSyusseki and returns the monthly data.
                        // UpdataDataTableOfDay returns the per-day data. AddDataColumnRightB
                        // rebuilds ugdRightB's band columns from that per-day list, and the grids
                        // are then redrawn.
                        _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                        _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);


                        UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                        bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                        setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                        ugdRight.Refresh();
                        ugdRightB.Refresh();
                    }
                    else
                        base.ShowNotifyErrorMessage("settingInputSign.xmlが見つかりません。");
                    break;
                //やわらかいキーボード
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD:

                    // The soft keyboard opens in attendance mode. The active cell's name and date
                    // are sent to it at once, so it does not wait for the next cell activation.
                    base.ShowSoftKeyWindow(SOFTKEYBORD_MODE.SYUSSEKI, false, null);

                    SendSoftKeybordParams(ugdRight);
                    break;

                //エクセル出力
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL:
                    // The replace and custom-text windows are closed first. When IsNotEntryJido()
                    // is false, unsaved edits may be saved and the print data rebuilt, and a
                    // failed save stops the export. ExcelOutPut runs even if the user declines to
                    // save, and also when IsNotEntryJido() is true, in which case PrintLoadData is
                    // skipped.
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();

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

                        PrintLoadData();

                    }
                    ExcelOutPut();
                    break;

                //印刷
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                    // Unlike Excel output, printing does nothing when IsNotEntryJido() is true.
                    // SaveData(false) suppresses the success message. If the user declines to
                    // save, the printout still shows the unsaved edits, because PrintLoadData and
                    // the report both read dtJidoSysseki.
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();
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
                        PrintLoadData();
                        Printout();
                    }
                    break;



            }

        }

        #endregion

        #region コンボボックス変更イベント
        /// <summary>
        /// コンボボックス変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // SetCurrentSettingValues runs before the switch so that the class and month it picks
            // up are the ones the reload uses.
            if (!IsUnderDevelopmentFunc)
            {
                this.SetCurrentSettingValues();
                var leftValues = (NaviEventArgs)e;
                switch (leftValues.eventCommand)
                {
                    // A class change runs the full sequence: controls and navis are initialised,
                    // the cache is reloaded, the class name is set, the fields are taken from the
                    // cache, the columns are built and the data is bound. SetupGrid must come
                    // before LoadGridData because it clears the data sources and creates the day
                    // columns that the new tables bind to.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        //処理中のコントロールを初期化する
                        this.InitialaizeClassControl();
                        //データセットを再読み込みする
                        this.InitializeLoadData();

                        //ワークにクラス名を設定する
                        _CurrentSettingValues.ClassName = GetClassName;
                        //画面に表示するデータを読み込む
                        this.PreLoadData();
                        //画面のロードが必要となるタイミングで、グリッドをセットアップする
                        this.SetupGrid();
                        this.LoadGridData();

                        break;
                    // A month change skips control and navi initialisation. currentMonth must be
                    // updated before SetupGrid and LoadGridData, because both build columns and
                    // tables for that month.
                    case (int)LEFTNAVI_EVENT_TYPE.MONTH_CHANGE:
                        //データセットを再読み込みする
                        this.InitializeLoadData();
                        //初期化
                        currentMonth = base.GetMonth_CD;
                        //画面に表示するデータを読み込む
                        this.PreLoadData();
                        //画面のロードが必要となるタイミングで、グリッドをセットアップする
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
            }


            // The title is refreshed on every call, even when IsUnderDevelopmentFunc skips the
            // reload.
            base.UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
        }

        #endregion

        #region グリッドイベント

        /// <summary>
        /// 休日の設定用のチェックボックス内容定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeHeaderCheckStateChanged(object sender, Infragistics.Win.UltraWinGrid.BeforeHeaderCheckStateChangedEventArgs e)
        {
            // The day number is the text after "CHECKBOX_" in the column's string form. For
            // example, CHECKBOX_12 gives parts ["12"] and index 12. When nothing parses, the
            // handler returns and the grid applies the change unaltered.
            const string holidayKey = "CHECKBOX_";
            string[] parts = e.Column.ToString().Split(new[] { holidayKey }, StringSplitOptions.RemoveEmptyEntries);

            int index;
            bool initFlg = false;

            if (!int.TryParse(parts.FirstOrDefault(), out index))
                return;

            // These are the keys of the day-index columns: four in ugdRight (date header, weekday,
            // sign, checkbox) and seven total columns in ugdRightB.
            var checkBox = string.Format(holidayKey + "{0}", index);
            var dateKey = string.Format("HEAD_DATE_VALUE_{0}", index);
            var dayKey = string.Format("HEAD_DAY_{0}", index);
            var syussekiKey = string.Format("SYUSSEKI_VALUE_{0}", index);
            var totalSyussekiKey = string.Format("TOTAL_SYUSSEKI_{0}", index);
            var totalSuspensionKey = string.Format("TOTAL_SYUSSEKI_SUSPENSION_{0}", index);
            var totalKibikiKey = string.Format("TOTAL_KIBIKI_{0}", index);
            var totalSicknessKey = string.Format("TOTAL_SICKNESS_{0}", index);
            var totalTroubleKey = string.Format("TOTAL_TROUBLE_ABSENCE_{0}", index);
            var totalDelayKey = string.Format("TOTAL_DELAY_{0}", index);
            var totalEarlyKey = string.Format("TOTAL_LEAVE_EARLY_{0}", index);

            Activation activation = Activation.AllowEdit;
            System.Drawing.Color color = System.Drawing.Color.White;
            System.Drawing.Color color_dis = System.Drawing.Color.White;
            System.Drawing.Color color_title = System.Drawing.Color.LightCyan;
            System.Drawing.Color color_title_Disable = System.Drawing.Color.LightCyan;

            // Both queries match exact keys for this one day and are enumerated lazily by the
            // styling loops below. Their Contains filters there therefore keep every column
            // already matched.
            var ugdRightleft = ugdRight.DisplayLayout.Bands[0].Columns.All
                .Where(q => ((UltraGridColumn)q).Key.Equals(dateKey)
                    || ((UltraGridColumn)q).Key.Equals(dayKey)
                    || ((UltraGridColumn)q).Key.Equals(syussekiKey)
                    || ((UltraGridColumn)q).Key.Equals(checkBox));

            var ugdRightright = ugdRightB.DisplayLayout.Bands[0].Columns.All.Where(q => ((UltraGridColumn)q).Key.Equals(totalSyussekiKey)
                    || ((UltraGridColumn)q).Key.Equals(totalSuspensionKey)
                    || ((UltraGridColumn)q).Key.Equals(totalKibikiKey)
                    || ((UltraGridColumn)q).Key.Equals(totalSicknessKey)
                    || ((UltraGridColumn)q).Key.Equals(totalTroubleKey)
                    || ((UltraGridColumn)q).Key.Equals(totalDelayKey)
                    || ((UltraGridColumn)q).Key.Equals(totalEarlyKey));

            // While dtJidoSysseki is null, before LoadGridData has run, no row is read or written.
            // Only the styling for the incoming state is applied.
            if (dtJidoSysseki != null)
            {

                // An Indeterminate current state is taken as the first display. The real state is
                // read from the first data row's CHECKBOX_ value, with this handler detached until
                // it is reattached below. initFlg then keeps the totals from being recomputed for
                // this read.
                if (e.CurrentCheckState == CheckState.Indeterminate)
                {
                    ugdRight.BeforeHeaderCheckStateChanged -= BeforeHeaderCheckStateChanged;
                    initFlg = true;
                    if (dtJidoSysseki.Rows.Count > 0)
                    {
                        DataRow firstRow = dtJidoSysseki.Rows[0];
                        if (firstRow != null)
                        {
                            // The stored value is unboxed straight to CheckState, which works when
                            // the column holds an int or a CheckState. With zero rows,
                            // NewCheckState is left as the grid supplied it.
                            e.NewCheckState = (CheckState)firstRow[holidayKey + index];
                        }
                        else
                        {
                            e.NewCheckState = CheckState.Unchecked;
                        }
                    }
                    ugdRight.BeforeHeaderCheckStateChanged += BeforeHeaderCheckStateChanged;
                }
                else if (e.NewCheckState == CheckState.Checked)
                {
                    // Checking a day as a holiday must be confirmed. On yes, every row gets
                    // CHECKBOX_n set to Checked (1) and its SYUSSEKI_VALUE_n cleared, and IsEdit
                    // is raised. On no, the new state is forced back to Unchecked, so the styling
                    // below stays editable.
                    if (ShowYesNoMessage("現在設定されている出欠情報が削除されます。" + Environment.NewLine + "休日に変更してもよろしいですか。"))
                    {
                        foreach (var row in dtJidoSysseki.Rows)
                        {
                            ((DataRow)row)[holidayKey + index] = (int)e.NewCheckState;
                            ((DataRow)row)[string.Format("SYUSSEKI_VALUE_{0}", index)] = string.Empty;
                        }
                        this.IsEdit = true;
                        initFlg = false;
                    }
                    else
                    {
                        e.NewCheckState = CheckState.Unchecked;
                    }
                }
                else
                {
                    // Unchecking needs no confirmation. Each row's flag is written, and any signs
                    // remaining in that day's column are kept.
                    foreach (var row in dtJidoSysseki.Rows)
                    {
                        ((DataRow)row)[holidayKey + index] = (int)e.NewCheckState;
                    }
                    this.IsEdit = true;
                    initFlg = false;
                }
            }

            // A checked (holiday) day is disabled and painted Moccasin in both its cells and its
            // headers. Otherwise it stays editable, with white cells and LightCyan headers. In
            // ugdRightB only the header colours change.
            if (e.NewCheckState == CheckState.Checked)
            {
                activation = Activation.Disabled;
                color = System.Drawing.Color.Moccasin;
                color_dis = System.Drawing.Color.Moccasin;
                color_title = System.Drawing.Color.Moccasin;
                color_title_Disable = System.Drawing.Color.Moccasin;
            }

            foreach (UltraGridColumn column in ugdRightleft.Where(q => ((UltraGridColumn)q).Key.Contains("HEAD_DATE_VALUE_")
                    || ((UltraGridColumn)q).Key.Contains("HEAD_DAY_")
                    || ((UltraGridColumn)q).Key.Contains("SYUSSEKI_VALUE_")
                    || ((UltraGridColumn)q).Key.Contains("CHECKBOX_")))
            {
                column.CellActivation = activation;
                column.CellAppearance.BackColor = color;
                column.CellAppearance.BackColorDisabled = color_dis;
                column.Header.Appearance.BackColor = color_title;
                column.Header.Appearance.BackColorDisabled = color_title_Disable;
            }

            //右下部分
            foreach (UltraGridColumn column in ugdRightright.Where(q => ((UltraGridColumn)q).Key.Contains("TOTAL_SYUSSEKI_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_SYUSSEKI_SUSPENSION_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_KIBIKI_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_SICKNESS_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_TROUBLE_ABSENCE_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_DELAY_")
                    || ((UltraGridColumn)q).Key.Contains("TOTAL_LEAVE_EARLY_")))
            {
                column.Header.Appearance.BackColor = color_title;
                column.Header.Appearance.BackColorDisabled = color_title_Disable;
            }

            // Totals are rebuilt only after a real change, not after the Indeterminate read, and
            // only when at least one sign is configured.
            if (!initFlg && inputSignTable.Count() != 0)
            {
                _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);


                UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                ugdRight.Refresh();
                ugdRightB.Refresh();
            }
        }





        /// <summary>
        /// ugd上でキー入力したときの編集処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // sender is cast to UltraGrid, and the handler does nothing without an active
                // cell. Any exception is logged but not shown.
                UltraGrid ugd = (UltraGrid)sender;

                if (ugd.ActiveCell == null)
                    return;
                // The base cursor-key handling runs before the copy, paste and delete cases below.
                base.SetActionCursorKeyOfGrid(ugd, e);

                switch (e.KeyData)
                {
                    //コピー
                    case (Keys.Control | Keys.C):
                        // Copy, paste and delete act only outside edit mode, so in edit mode the
                        // keys keep their normal text behaviour. e.Handled stops the grid's own
                        // handling only when this code acted.
                        if (ugd.ActiveCell.IsInEditMode == false)
                        {
                            CopyMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;

                    //貼り付け
                    case (Keys.Control | Keys.V):
                        // Paste needs every piece of the clipboard to be a configured sign (see
                        // CheckClipText). A rejected paste shows an error, except in REMARKS
                        // columns, where it returns silently without the totals refresh.
                        if (CheckClipText())
                        {
                            if (ugd.ActiveCell.IsInEditMode == false)
                            {
                                PastMultiSelectedCellsOfGrid(ugd);
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            if (ugd.ActiveCell.Column.Key.StartsWith("REMARKS"))
                                return;


                            base.ShowNotifyErrorMessage("入力符号に登録されている文字を入力してください。");
                        }
                        break;

                    //削除
                    case (Keys.Delete):
                        if (ugd.ActiveCell.IsInEditMode == false)
                        {
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;

                }
                // Totals are rebuilt after any key in a column not starting with REMARKS,
                // including keys that changed nothing.
                if (!ugd.ActiveCell.Column.Key.StartsWith("REMARKS"))
                {
                    _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                    _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                    UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                    bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                    setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);


                    ugdRight.Refresh();
                    ugdRightB.Refresh();

                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// 保存チェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // (検証の結果ﾌﾗｸﾞ) キャッシュのプロパティにセットするのは最後
            bool result_flg = true;
            // Every row of dtJidoSysseki is walked, and each column whose name contains IS_USE_ is
            // read as a byte. A value of another type, or DBNull, makes the unboxing throw
            // InvalidCastException, which is rethrown as ApplicationException. The finally block
            // writes result_flg to _quatetoCache.IsValidate even when the method throws.
            int count = 0;           

            try
            {
                DataTable kihonDt = dtJidoSysseki;
                foreach (DataRow row in kihonDt.Rows)
                {
                    bool msgFlg = true;

                    #region 各セルの値チェック
                    foreach(DataColumn column in kihonDt.Columns)
                    {
                        if(column.ColumnName.Contains("IS_USE_"))
                        {
                            byte CheckBoxVal = (byte)row[column.ColumnName];
                        }
                    }
                    #endregion チェック項目の確認

                    if (!msgFlg)
                    {
                        result_flg = false;
                        break;
                    }

                    count++;

                }
                return result_flg;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // キャッシュには最後に設定する
                _quatetoCache.IsValidate = result_flg;

            }
        }

        /// <summary>
        /// 画面のグリッド一覧
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // These are the four grids the base class works with: both main grids and both
                // total grids.
                return new UltraGrid[] { ugdLeft, ugdLeftB, ugdRight, ugdRightB };
            }
        }

        /// <summary>
        /// グリッドフォーム作成（セットアップ）
        /// </summary>
        /// <history>
        /// 2013.1.8 ： 新規作成
        /// </history>
        protected override void SetupGrid()
        {
            // The total grids are made visible on every setup.
            base.SetupGrid();
            ugdLeftB.Visible = true;
            ugdRightB.Visible = true;
            /////////////////////////////
            // グリッドをnullに初期化しておく
            /////////////////////////////
            ugdLeft.DataSource = null;
            // The data sources are cleared before the columns are rebuilt for the new month.
            // LoadGridData binds ugdLeft and ugdRight again afterwards.
            ugdRight.DataSource = null;
            ugdLeftB.DataSource = null;
            ugdRightB.DataSource = null;


            ///////////////////////////////////////
            // グリッドのレイアウトを生成する
            ///////////////////////////////////////
            setteiSyussekiboLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左のグリッドの作成
            UltraGridBand bandL = ugdLeft.DisplayLayout.Bands[0];
            bandL.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            setteiSyussekiboLogic.AddDataColumnLeft(bandL, null, false, false);
            // The left width is the band's resolved card width plus 2. ugdLeftB and the horizontal
            // offset of both right grids reuse it.
            _ugdLefWidth = bandL.CardWidthResolved + 2;
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = GRID_LEFT_POSITION;
            ugdLeft.Top = GRID_TOP_POSITION;
            // The grid height leaves room for the bottom grid plus 1. For example, with a body 600
            // high and _ugdBottomHeight 80, the height is 600 - 81 = 519.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + BOTTOM_SPACE_OFFSET);
            ugdLeft.Width = _ugdLefWidth;
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;
            // 左下のグリッドの作成
            UltraGridBand bandLB = ugdLeftB.DisplayLayout.Bands[0];
            bandLB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            setteiSyussekiboLogic.AddDataColumnLeftB(bandLB, null, false, false, currentMonth);
            // The bottom height is the band's header height plus 25 for the scroll bar. A header
            // 55 high gives 80, and the grid's top is then 600 - 81 = 519 in a body 600 high.
            _ugdBottomHeight = bandLB.TotalHeaderHeight + SCROLL_BAR;
            ugdLeftB.Left = GRID_LEFT_POSITION;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + BOTTOM_SPACE_OFFSET);
            ugdLeftB.Width = _ugdLefWidth;
            ugdLeftB.Height = _ugdBottomHeight;
            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;
            // 右のグリッドの作成
            UltraGridBand bandR = ugdRight.DisplayLayout.Bands[0];
            // The active row in both main grids uses the same selection colours, so the row stays
            // highlighted on both sides.
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            bandR.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            setteiSyussekiboLogic.AddDataColumnRight(bandR, null, false, false, currentMonth);

            ugdRight.Top = ugdLeft.Top;
            // LEFT_RIGHT_SPACE_OFFSET is -2, so the right grids overlap the left by 2 pixels. With
            // a left width of 202 in a body 1000 wide, Left is 4 + 202 - 2 = 204 and Width is 1000
            // - 204 - 4 = 792.
            ugdRight.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            // ugdRight scrolls only vertically. The horizontal bar belongs to ugdRightB, and the
            // column-scroll handlers keep the two grids' horizontal positions in step.
            ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;
            // 右下のグリッドの作成
            ugdRightB.Top = ugdLeftB.Top;
            ugdRightB.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // The bottom grid subtracts 20 instead of RIGHT_SPACE_OFFSET (4), so it is 16 pixels
            // narrower than ugdRight. With the numbers above, it is 776 wide.
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - 20;
            ugdRightB.Height = _ugdBottomHeight;
            ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

            #region グリッドのアクティブ選択方法を決める
            // グリッドのセル選択モードの設定
            // ※ 行選択(RowSelect)でセル選択不可にすると、セルのフォーカス、セルの編集モードが出来なくなる
            // ※ セル選択(CellSelect)の場合は、行選択にはならない
            // ※ リテラシとしては、行選択(RowSelect)にセル選択(CellSelect)を加えて選択すればよいと思うのだが・・・。
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
            #endregion


            // グリッドの貼り付け制御 複数行の貼り付けをしない
            base.SetIsUsePastMultiLineMode(false);
        }

        /// <summary>
        /// コンテキストメニューアイテムがクリックされた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Nothing happens without an active grid, and the menu is hidden in finally in
                // every case. Errors are logged as warnings only.
                if (ActiveGrid != null)
                {
                    UltraGridBand bandRB = null;
                    UltraGrid grd = ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        //コピー
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grd);
                            break;

                        //貼り付け
                        case "past":
                            // Menu paste follows the same clipboard rule as Ctrl+V, with the
                            // totals refresh afterwards. A rejected paste in a REMARKS column
                            // returns silently, though finally still hides the menu.
                            if (CheckClipText())
                            {
                                PastMultiSelectedCellsOfGrid(grd);
                                _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                                bandRB = ugdRightB.DisplayLayout.Bands[0];
                                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                                ugdRight.Refresh();
                                ugdRightB.Refresh();
                            }
                            else
                            {
                                if (grd.ActiveCell.Column.Key.StartsWith("REMARKS"))
                                    return;


                                base.ShowNotifyErrorMessage("入力符号に登録されている文字を入力してください。");
                            }
                            break;

                        //削除
                        case "del":
                            // Delete always refreshes the totals and then redraws the whole
                            // control. Copy needs no refresh.
                            DeleteMultiSelectedCellsOfGrid(grd);
                            _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                            _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                            bandRB = ugdRightB.DisplayLayout.Bands[0];
                            bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                            setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                            this.Refresh();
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
        /// グリッドにデータバインド
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 2013.1.8 ： 新規作成
        /// </history>
        protected override bool LoadGridData()
        {

            try
            {
                // 複数のデータ取得する時使用します
                List<DataTable> objDtSyussekiInforDatas = new List<DataTable>();

                ////////////////////////////////////////
                // グリッドの表示情報を取得する
                ////////////////////////////////////////
                ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                // The first returned table becomes dtJidoSysseki, the per-day sign data bound to
                // ugdRight, saved and printed. The second becomes dtTotalSyusseki, which every
                // totals refresh receives.
                objDtSyussekiInforDatas = setteiSyussekiboLogic.GetSyussekiboDataTable(GetCacheOfJidoData, _shusekibo, _monthlySyukketu, currentMonth, inputSignTable);

                dtJidoSysseki = objDtSyussekiInforDatas[0];

                dtTotalSyusseki = objDtSyussekiInforDatas[1];

                // Totals and ugdRightB columns are built before ugdRight is bound, so the bottom
                // grid is ready when the top one appears.
                _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                ugdRight.DataSource = new BindingSource(dtJidoSysseki, null);
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, a failure is wrapped and rethrown as
                // ApplicationException, so callers see it.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptionはそのままthrow
                throw new ApplicationException("出席簿入力グリッドデータの初期化に失敗しました。", ex);
            }

            return true;
        }
        protected virtual void ugdRightB_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // The other grid's handler is detached while its position is set, so a scroll event
            // raised by this change cannot call back into this one. It is reattached afterwards,
            // which also attaches it the first time through.
            ugdRight.AfterColRegionScroll -= ugdRight_AfterColRegionScroll;
            ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRight.Refresh();

            ugdRight.AfterColRegionScroll += ugdRight_AfterColRegionScroll;
        }
        protected virtual void ugdRight_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // This mirrors the bottom-grid handler, copying ugdRight's horizontal position to
            // ugdRightB with the reverse handler detached meanwhile.
            ugdRightB.AfterColRegionScroll -= ugdRightB_AfterColRegionScroll;
            ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRightB.Refresh();
            ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;
        }
        private void PrintLoadData()
        {
            //レポート印刷対象データを取得する
            try
            {
                // Print rows are built from the in-memory dtJidoSysseki, the month and the signs.
                // On failure, only a warning is logged and _printSyussekiboData keeps its previous
                // value.
                _printSyussekiboData = setteiSyussekiboLogic.CreateSyussekiDataGridForPrint(dtJidoSysseki, currentMonth, inputSignTable);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        protected override void OnResize(object sender, EventArgs e)
        {
            // Resizing reuses the _ugdBottomHeight and left width from the last SetupGrid. Only
            // heights, tops and right-side widths change. The left height here is 2 pixels more
            // than SetupGrid gives it.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + BOTTOM_SPACE_OFFSET)+2;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + BOTTOM_SPACE_OFFSET);
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + BOTTOM_SPACE_OFFSET);
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - 20;
        }
        /// <summary>
        /// グリッド1のセルをドダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // A cell with no value is ignored entirely, including REMARKS handling.
            if (e.Cell.Value == null)
                return;

            if (e.Cell.Column.Key.StartsWith("SYUSSEKI_VALUE_"))
            {
                int inputSignValue = 0;
                // Only editable sign columns cycle, so holiday days, set to Disabled by the
                // checkbox handler, are skipped.
                if (e.Cell.Row.Band.Columns[e.Cell.Column.Key].CellActivation != Activation.AllowEdit)
                    return;

                string targetValue = e.Cell.Value.ToNullOrString(true);

                // The cell moves to the next code in numOfInputSignTable. A value stored under key
                // 3 becomes the value under key 4. When several keys share the value, the last is
                // used. A value not in the table leaves the index at 0, so the cell gets the key-0
                // value if one exists.
                if (numOfInputSignTable.ContainsValue(targetValue))
                {

                    inputSignValue = numOfInputSignTable.Where(x => x.Value == targetValue).Last().Key;
                    // An empty cell starts from code 0, so its next value is code 1's, unless
                    // inputSignTable's code 1 sign is itself empty.
                    if (targetValue.Equals(string.Empty))
                        inputSignValue = (inputSignTable[1].Equals(string.Empty)) ? inputSignValue : 0;

                    // Codes below 7 advance by one. Code 7 or above becomes 99, the marker for
                    // wrapping around.
                    if (inputSignValue < 7)
                    {
                        inputSignValue = inputSignValue + 1;
                    }
                    else
                    {
                        inputSignValue = 99;
                    }
                }
                // A missing target code means the settings file is inconsistent, so the cell is
                // left unchanged and an error is shown.
                if (inputSignValue != 99 && !numOfInputSignTable.ContainsKey(inputSignValue))
                {
                    base.ShowNotifyErrorMessage("設定ファイルに不具合があります");
                    return;
                }

                // On wrap, the cell becomes empty, or takes numOfInputSignTable's code 1 value
                // when inputSignTable's code 1 sign is empty. Otherwise it takes the value of the
                // code chosen above. The totals are rebuilt afterwards.
                e.Cell.Value = (inputSignValue == 99) ? ((inputSignTable[1].Equals(string.Empty)) ? numOfInputSignTable[1] : string.Empty) : numOfInputSignTable[inputSignValue];
                _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                this.Refresh();
            }
            // A double click on REMARKS leaves edit mode and marks the screen edited, even if the
            // text did not change.
            if (e.Cell.Column.Key.Equals("REMARKS"))
            {
                UltraGrid grd = (UltraGrid)sender;

                if (grd != null && grd.ActiveCell != null)
                {
                    //ダブルクリック時は、マウスダウン後の左クリックで非活性になっている編集モードを再度、活性化する
                    //※ 編集マスクドたぺーすの場合は、一度編集モードを受けないと、カーソルが表示されない
                    grd.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    IsEdit = true;
                }
            }
        }

        #endregion

        #region ナビ固有のボタンのクリックイベント

        /// <summary>
        /// 保存クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            //同時アクセス他ユーザーがデータを更新していた場合、本操作を無効にする
            if (CheckIsDataLockOfGakki(true))
                return;

            // Saving needs registered data and, when there are changes, the user's confirmation.
            // SaveData() shows its own success message, and a failure shows the error here. With
            // no changes, the user is told the data is already registered.
            if (IsNotEntryJido())
            {
                return;
            }

            //ワーニング：データが変更されている場合は変更クリックを認証する
            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている出席簿の内容を登録しますか？"))
                {
                    // 保存するメソッド
                    LoggerWrap.Performance(PerformanceEnum.Save, "「出席簿」の保存理開始");
                    if (!SaveData())
                        base.ShowNotifyErrorMessage("出席簿の登録に失敗しました。");
                    LoggerWrap.Performance(PerformanceEnum.Save, "「出席簿」の保存終了");
                }
            }
            else
            {
                if (IsNotEntryJido())
                {
                    return;
                }
                base.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // An attendance cell counts as edited only when its text differs from OriginalValue.
            if (e.Cell.Column.Key.StartsWith("SYUSSEKI_VALUE_") && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
            // With automatic evaluation on, any update in a HANTEI column also marks the screen
            // edited.
            if(_CurrentSettingValues.IsAutoHyotei== true && e.Cell.Column.Key.StartsWith("HANTEI"))
            {
                IsEdit = true;
            }
        }
        #endregion
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                // Each time the active cell changes, the soft keyboard gets the current name and
                // date. The base handler runs even after a logged failure.
                UltraGrid ugrd = (UltraGrid)sender;
                if (ugrd.ActiveCell != null)
                    SendSoftKeybordParams(ugrd);
            }

            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            base.ugdRight_AfterCellActivate(sender, e);
        }

        /// <summary>
        /// ラベル作成
        /// </summary>
        /// <param name="lblText">文字</param>
        /// <param name="lblName">名前</param>
        /// <param name="panel">設置場所</param>
        private void SetupLabel(UltraLabel uLabel, string lblText, string lblName, Panel panel)
        {

            // A new label is created: transparent, right-aligned and vertically centred, at 2,0
            // inside the panel. The panel is then moved to the left edge, 5 pixels below the grid
            // top.
            uLabel = new UltraLabel();
            #region uLabel1の設定

            uLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            uLabel.Appearance.BorderColor = System.Drawing.Color.Transparent;
            uLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            uLabel.Appearance.TextHAlignAsString = "Right";
            uLabel.Appearance.TextVAlignAsString = "Middle";
            uLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            uLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            uLabel.Font = new System.Drawing.Font("MS UI Gothic", 13.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            uLabel.Location = new System.Drawing.Point(2, 0);
            uLabel.Name = lblName;
            uLabel.AutoSize = true;

            uLabel.Text = lblText;

            #endregion

            // コントロールの追加
            panel.Controls.Add(uLabel);

            //位置、サイズ調整
            panel.Left = 0;
            panel.Top = GRID_TOP_POSITION + 5;
            // 休日設定メッセージエリアレイアウト調整
            panel.ResumeLayout(false);
        }
        /// <summary>
        /// エクセル出力
        /// </summary>
        /// <history>
        /// 2013.1.11 ： 新規作成
        /// </history>
        protected override void ExcelOutPut()
        {
            // Both main grids are redrawn before export. The default file name joins the class
            // name and month, for example 出席簿_<CLASS_NAME>_4月.
            ugdRight.Refresh();
            ugdRightB.Refresh();
            // ファイルダイアログに出す時の初期値を取得する
            string fileName = string.Format("出席簿_{0}_{1}月", _quatetoCache.LeftNaviInfo.CLASS_NAME, currentMonth);
            // ファイルダイアログから保存先のファイルのパスを受け取る

            string excelPath = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName, ".xls"
                            , "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // もしファイル指定しなかったらこのメソッドが抜け出す。
            if (excelPath != null)
            {
                Workbook exlWorkbook = new Workbook();

                // The grids are placed on the sheet by row and column: ugdLeft at row 2, column 0,
                // and ugdRight at row 2, column 2. The bottom grids start below the left grid's
                // rows plus 3. For 30 rows, rowOverall is 33 and they start at row 35.
                this.ugeExcelExport.Export(this.ugdLeft, exlWorkbook, 2, 0);
                
                this.ugeExcelExport.Export(this.ugdRight, exlWorkbook, 2, 2);
                int rowOverall = this.ugdLeft.Rows.Count + 3;

                this.ugeExcelExport.Export(this.ugdLeftB, exlWorkbook, 2+rowOverall, 0);
                this.ugeExcelExport.Export(this.ugdRightB, exlWorkbook, 2+rowOverall, 2);
                
                try
                {
                    // Only IOException, where the file is already open elsewhere, and
                    // UnauthorizedAccessException, where the location is not writable, are caught
                    // here. A cancelled dialog gives a null path and nothing is written.
                    exlWorkbook.Save(excelPath);
                }
                catch (IOException ex)
                {
                    // Exceptionオブジェクトをログ出力
                    LoggerWrap.Error(ex.Message, ex.StackTrace);

                    base.ShowNotifyErrorMessage(EXCEL_OUTPUT_ERROR_MESSAGE);

                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        /// <summary>
        /// 自動出欠入力
        /// </summary>
        private void InputSyussekiData()
        {


            // Automatic input needs an active cell in a SYUSSEKI_VALUE_ column of ugdRight.
            // Otherwise it does nothing and shows no message.
            if (ugdRight.ActiveCell != null)
            {
                // 選択のセルが出席は場合じゃない場合、処理中断
                if (!ugdRight.ActiveCell.Column.Key.Contains("SYUSSEKI_VALUE_"))
                    return;

                string[] separatingStrings = { "SYUSSEKI_VALUE_" };
                string key = ugdRight.ActiveCell.Column.Key.ToString();
                int activeDay;

                // The day is the number after the prefix. For example, SYUSSEKI_VALUE_15 gives day
                // 15, and a non-numeric suffix stops the input.
                if ((!int.TryParse(key.Split(separatingStrings, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out activeDay)))
                    return;

                string headDateKey = ugdRight.ActiveCell.Column.Key;

                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    // Each row whose day checkbox is Unchecked gets the code 1 sign, so holiday
                    // days are left alone. inputSignTable must contain code 1, because the indexer
                    // throws otherwise.
                    if ((int)row.Cells[string.Format("CHECKBOX_{0}", activeDay)].Value == (int)CheckState.Unchecked)
                        row.Cells[headDateKey].Value = inputSignTable[1];
                }
                setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                this.ugdRight.Refresh();
                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);
                this.ugdRightB.Refresh();
            }
        }

        /// <summary>
        /// 表示されている出席簿を登録する
        /// ※　ユーザー操作なし ※文書番号の自動取得時などに実施
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // The parameterless save shows the success message.
            return SaveData(true);
        }
        /// <summary>
        /// 表示されている出席簿を登録する
        /// ※　ユーザー操作なし ※文書番号の自動取得時などに実施
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // The flow is: validate dtJidoSysseki, run the pre-save steps, write inside a
            // transaction, then reload the cache. IsEdit is cleared only on success. Any
            // exception, including the ApplicationException from _ValidateSaveData, is logged, and
            // false is returned.
            bool result_flg = false;

            try
            {
                if (_ValidateSaveData())
                {
                    try
                    {
                        // Both pre-save steps run before the transaction starts. PreSave clears
                        // ugdLeft's active cell.
                        base.PreSaveData();
                        this.PreSave();

                        // doCommit is called only when SetSyussekiboData returns true. Otherwise
                        // the scope is disposed without it.
                        using (TransactionScope scope = new TransactionScope())
                        {
                            _dcOfShukei.Connect(false);

                            if (setteiSyussekiboLogic.SetSyussekiboData(_dcOfShukei, dtJidoSysseki, _CurrentSettingValues, currentMonth, inputSignTable))
                            {
                                doCommit(scope);
                                result_flg = true;
                                // アプリケーションキャシュ　バリデート状態情報は、OK
                                _quatetoCache.IsValidate = true;
                                // In wizard mode, a successful save also lets the wizard move to
                                // its next page.
                                if (IsWizardFrom)
                                    _quatetoCache.WizardSettingInfo.IsWizardNextPage = true;

                            }
                        }

                        ///////////////////////////////////////
                        // アプリケーションキャシュの初期化
                        ///////////////////////////////////////
                        if (result_flg)
                        {
                            // The cache is reloaded after the transaction scope ends but before
                            // finally disconnects, so it reuses the same connection.
                            _quatetoCache.AppRecodeData.JidoShusekiData = setteiSyussekiboLogic.GetCaheDataOfShusekibo(_dcOfShukei,
                                                              _CurrentSettingValues.ClassCd);
                            _quatetoCache.AppRecodeData.MonthlyShusekiData = setteiSyussekiboLogic.GetCaheDataOfMonthlyShusekibo(_dcOfShukei,
                                                          _CurrentSettingValues.ClassCd);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error during the save is logged only. result_flg stays false, so
                        // IsEdit stays set and this method shows no message.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfShukei.DisConnect();
                    }
                }

                // messageDisp controls only the success message. Failures show nothing here, so
                // callers report them.
                if (result_flg)
                {
                    if (messageDisp == true)
                        base.ShowNotifyInformationMessage("正常に登録しました");


                    IsEdit = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result_flg;
        }

        public void PreSave()
        {
            try
            {
                // Clearing ugdLeft's active cell runs before the save. A failure is only logged.
                ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                // Exceptionオブジェクトをログ出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        private void updataDataTable(object sender, int jidoCode, int syussekiStatus)
        {
        }

        /// <summary>
        /// レポートビューワ
        /// </summary>
        /// <param name="isReduce">縮小印刷するかどうか。　ツー・アップ■印刷の時はTrueです！通常はFalseです。</param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(PageSettings pageSettings, bool isReduce)
        {
            ///////////////////////////////////////////
            //// プログレスを表示する
            ///////////////////////////////////////////
            FrmProgress frmProgress = null;
            // Builds and runs the RptSyussekiItiran report from dtJidoSysseki and
            // _printSyussekiboData, with a progress form shown meanwhile. Any exception is logged
            // and null is returned, so callers must handle a null document.
            SectionDocument document = null;

            
            try
            {
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();
                //ドッドレンポートを作成する。
                RptSyussekiItiran blankReport = new RptSyussekiItiran();
                // MakeHeaderDetailObject receives the settings, cache, print rows and day table
                // before DataSource is set. ClassName is refreshed first so the header uses the
                // current class.
                blankReport.DefaultSettingData = setteiSyussekiboLogic.GetDefaultSettingData();
                blankReport.CustomSettingXML = customConfigXML;
                _CurrentSettingValues.ClassName = GetClassName;
                blankReport.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache, _printSyussekiboData, dtJidoSysseki);
                blankReport.DataSource = dtJidoSysseki;
                ////////////// 印刷設定
                if (pageSettings != null)
                    SetPageSettings(blankReport, pageSettings);

                // The margins are set after SetPageSettings, so these values override any margins
                // it applies.
                blankReport.PageSettings.Margins.Top = 0.5F;
                blankReport.PageSettings.Margins.Bottom = 0.25F;
                blankReport.PageSettings.Margins.Left = 0.5F;
                blankReport.PageSettings.Margins.Right = 0.5F;

                ///////////
                // リデュース印刷の場合はリデュース対象にする
                ///////////
                if (isReduce)
                    SetIsReduce(blankReport, PRINT_PAPER_SIZE.A3SIZE);

                // document is assigned only after Run returns, so it stays null when rendering
                // throws.
                blankReport.Run();

                document = blankReport.Document;
            }
            catch (ApplicationException ex)
            {
                // Exceptionオブジェクトをログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                // Exceptionオブジェクトをログ出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose are tried separately, so a failed Close still lets Dispose
                // run.
                if (frmProgress != null)
                {
                    //Formのクローズ処理
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        // Exceptionオブジェクトをログ出力
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    //Formのdispose処理
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }

            }
            //////////////////////
            // プログレスバーここから停止する
            //////////////////////

            return document;

        }

        /// <summary>
        /// 印刷　ビューワから印刷ボタンをクリックした時
        /// 通常印刷(縮小しない)
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // The viewer form calls this through its ReportPrintRequest event. The report is
            // rendered again with the chosen page settings and reduce flag, and shown in a preview
            // when asked.
            SectionDocument document = this.PreviewPrint(pageSettings, isReduce);
            if (isPreview)
                this.CreatePreviewViewerDocument(document);

            return document;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        /// <returns></returns>
        private void Printout()
        {
            // 印刷プレビューメソッド
            base.GetPreview();

            // テスト印刷文言を初期化しておく
            _CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";

            // The viewer form starts with a document rendered without page settings or reduction,
            // and A3 as the default paper. The form is disposed by the using block after its modal
            // dialog closes.
            using (FrmNonePrintRangePage frm = new FrmNonePrintRangePage())
            {
                frm.QuatetoCache = this._quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                this.PrintCustomInfo.IsReduce = false;
                this.PrintCustomInfo.Orientatio = 2;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;
                frm.ARDocument = PreviewPrint(null, false);
                frm.DefaultPaperKind = PaperKind.A3;
                frm.ReportPrintRequest += ReportPrintRequest;
                frm.MyPrintDialog = _PrintDialog;
                frm.ShowDialog();
            }
        }
        #region ソフトキーボードイベント

        /// <summary>
        /// 出席簿入力のソフトキーボードリクエスト値が変更されたのイベント
        /// </summary>
        /// <param name="syussekiboCd"></param>
        protected override void OnSoftKeySyussekiSetRequest(int syussekiboCd)
        {
            try
            {
                // A sign code from the soft keyboard is written into ugdRight's selection. Both an
                // active row and an active cell are needed, and the column must be editable.
                UltraGrid grid = this.ugdRight;
                if (grid == null) return;


                if (grid.ActiveRow == null || grid.ActiveCell == null)
                {
                    base.ShowNotifyErrorMessage(NO_ACTIVE_CELL_ERROR_MESSAGE);
                    return;
                }

                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    base.ShowNotifyErrorMessage(NOT_INPUT_CELL_ERROR_MESSAGE);
                    return;
                }
                // Known codes are pasted as their sign. The cursor advances only when the active
                // cell is selected.
                if (inputSignTable.ContainsKey(syussekiboCd))
                {
                    PastMultiSelectedCellsOfGrid(grid, inputSignTable[syussekiboCd]);
                    //貼り付ける時選択しているセルを移動する
                    if (grid.ActiveCell.Selected)
                        MoveCursor();
                }
                else
                {
                    // An unknown code shows an error, yet the totals are still rebuilt below.
                    base.ShowErrorMessage(NOT_INPUT_SIGN_ERROR_MESSAGE);
                }
                _monthlySyukketu = setteiSyussekiboLogic.UpdataDataTable(dtJidoSysseki, dtTotalSyusseki, currentMonth, inputSignTable);
                _syussekiDateOfjido = setteiSyussekiboLogic.UpdataDataTableOfDay(dtJidoSysseki, currentMonth, inputSignTable);

                UltraGridBand bandRB = ugdRightB.DisplayLayout.Bands[0];
                bandRB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                setteiSyussekiboLogic.AddDataColumnRightB(bandRB, null, false, false, currentMonth, _syussekiDateOfjido);

                ugdRight.Refresh();
                ugdRightB.Refresh();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is logged and rethrown to the caller, unlike most handlers here.
                throw;
            }

        }

        /// <summary>
        /// 選択しているセル(カラム)の配列をフィルターして、返却する
        /// 非表示／備考／見出し／チェックボックス／入力不可の列は、合計・必須の列を除いて対象外
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // TOTAL and MUST columns are always kept, even when hidden or disabled, because they
            // are OR-ed outside the negation. Other columns are dropped when hidden, disabled or
            // prefixed REMARKS, HEAD or CHECK. For example, a visible SYUSSEKI_VALUE_3 is kept,
            // and a Disabled one is dropped.
            return colms.Where(q => !(q.Hidden || q.Key.StartsWith("REMARKS") || q.Key.StartsWith("HEAD")
                                || q.Key.StartsWith("CHECK") || q.CellActivation == Activation.Disabled)
                                || q.Key.StartsWith("TOTAL") || q.Key.StartsWith("MUST")).ToList();
        }
        /// <summary>
        /// 選択しているセル(カラム)のペースト
        /// 出席欄のみ可能
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Only visible SYUSSEKI_VALUE_ cells in a column other than NoEdit take pasted text.
            // The cell itself must also be AllowEdit, which a holiday column's Disabled activation
            // prevents.
            string key = column.Key;
            UltraGridCell cell = grid.Rows[row].Cells[key];

            //ユーザー定義／合計セル／チェックボックス／ その中に編集できるかどうか
            if (key.Contains("SYUSSEKI_VALUE_") == false
                || cell.Hidden
                || column.CellActivation == Activation.NoEdit)
                return;


            if (grid.Rows.Count <= row)
                return;

            // SetValue with true records the change in the grid's undo history.
            if (cell.Activation == Activation.AllowEdit)
                cell.SetValue(value, true);
        }

        /// <summary>
        /// 出欠入力のソフトキーボードのカーソルリクエスト値が変更されたのイベント
        /// </summary>
        /// <param name="mode"></param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // RIGHT selects rbtnMoveCursor_1, and any other mode selects rbtnMoveCursor2, the same
            // button that InitializeControl pairs with DOWN.
            if (mode == CURSOR_MOVE.RIGHT)
            {
                _rightNavi.rbtnMoveCursor_1.IsChecked = true;
            }
            else
            {
                _rightNavi.rbtnMoveCursor2.IsChecked = true;
            }
        }
        /// <summary>
        /// カーソルを設定された移動条件によって移動する
        /// </summary>
        protected override void MoveCursor()
        {
            // The move is limited to ugdRight, from row 0 to the last row. ActiveCell must be set
            // on entry, because its column index is read before moving.
            UltraGrid grid = ugdRight;


            int topRow = 0;
            int btmRow = grid.Rows.Count - 1;
            int leftIndex = 0;

            // 次のセルに移動する前に、セルの位置を変更前の位置を取得しておく
            int preActiveCellIndex = grid.ActiveCell.Column.Index;

            //可変配列にしているので、表示された順番で取得できるはず
            UltraGridColumn[] cols = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Movable columns are those without LabelOnly that are neither HEAD_ nor REMARKS.
            // CHECKBOX_ columns are included whatever their label, because that test is OR-ed
            // outside the others.
            var tempcols = cols.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                                            && q.Key.StartsWith("HEAD_") == false && q.Key.Equals("REMARKS") == false
                                            || q.Key.StartsWith("CHECKBOX_") == true).ToArray();


            int rightIndex = tempcols.Count() - 1;

            // Trailing hidden columns are trimmed from rightIndex. With 10 columns where the last
            // two are hidden, rightIndex goes from 9 to 7. The loop stops at index 1, so index 0
            // is never examined.
            for (int i = rightIndex; i > 0; i--)
            {
                if (tempcols[i].Hidden == false)
                    break;

                rightIndex--;
            }

            int dir = _CurrentSettingValues.CursorMove;

            // カーソルの移動先を決める
            grid.ActiveCell = GetNextMoveCell(grid, topRow, btmRow, leftIndex, rightIndex, dir);

            // Leaving and re-entering edit mode puts the new cell into editing, and it is then
            // selected so the next soft-keyboard paste follows it.
            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            //選択状態にする
            grid.ActiveCell.Selected = true;



            //横の場合、移動したら、ActiveColScrollRegion.Positionを一番左に移動させるようにする
            if (grid.ActiveCell.Column.Index < preActiveCellIndex)
            {
                // A move that lands on a lower column index scrolls ugdRight back to the far left.
                grid.ActiveColScrollRegion.Position = 0;
            }
        }

        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // Runs only while the soft keyboard window is open, and only when
            // SetInitialCellPosition accepts a SYUSSEKI_VALUE_ cell.
            if (_softKeyWindow != null)
            {
                if (!SetInitialCellPosition(grid, "SYUSSEKI_VALUE_"))
                    return;

                // The JIDO_CD cell text must be an integer, since int.Parse throws otherwise. No
                // matching JidoData leaves the name unchanged.
                int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                JidoData jidoName = GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();

                //玄間名
                if (jidoName != null)
                    _softKeyWindow.SetJidoName(jidoName.JIDO_NAME_BANGO);

                //日
                string targetDateName = string.Empty;
                string columnKey = grid.ActiveCell.Column.Key;
                // For month 4 and key SYUSSEKI_VALUE_15, the label is 4月15日. Any other column
                // sends an empty label.
                if (columnKey.Contains("SYUSSEKI_VALUE_"))
                    targetDateName = string.Format("{0}月{1}日", currentMonth, columnKey.Replace("SYUSSEKI_VALUE_", ""));

                _softKeyWindow.SetKantenName(targetDateName);
            }
        }
        #endregion
        /// <summary>
        /// クリップボードのテキストのチェック
        /// </summary>
        private bool CheckClipText()
        {
            // The clipboard text is split on CRLF and tab, and every piece must equal a configured
            // sign. A trailing CRLF yields an empty last piece, which must also match.
            string clipText = Clipboard.GetText();

            string[] spText = new string[] { "\r\n", "\t" };

            // 改行とTabで区切って、データ個数を算出する
            string[] rowValues = clipText.Split(spText, StringSplitOptions.None);

            foreach (string text in rowValues)
            {
                // FirstOrDefault returns a default pair with a null Value when no sign matches, so
                // a null Value means the piece is not allowed.
                KeyValuePair<int, string> keyValuePair = inputSignTable.FirstOrDefault(q => q.Value == text);
                if(keyValuePair.Value == null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// セルアクティベート変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        /// 2012.12.6 ： 新規作成
        /// </history>
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Four menu states are set here. REMARKS disables the menu with IME on. Other columns
            // that are not sign columns allow copy only, with IME on. Disabled (holiday) sign
            // columns disable the menu. Editable sign columns get all three items, with IME
            // disabled.
            if (e.Cell.Column.Key.StartsWith("REMARKS"))
            {
                GridContextMenuStrip.Enabled = false;
                ugdLeft.ImeMode = ImeMode.On;
                return;
            }


            if (!e.Cell.Column.Key.StartsWith("SYUSSEKI_VALUE"))
            {
                base.DeleteContexMenuOfGrid();
                //コンテクスメニュー初期状態作成
                ContextMenuItems[] initValues = new ContextMenuItems[]
                {
                   new ContextMenuItems() { NAME = "copy" , TEXT = "コピー" ,IS_USE= true},
                   new ContextMenuItems() { NAME = "past" , TEXT = "貼り付け" ,IS_USE= false},
                   new ContextMenuItems() { NAME = "del" , TEXT = "削除" ,IS_USE= false}
                };

                base.CreateContexMenuOfGrid(initValues.ToList());
                GridContextMenuStrip.Enabled = true;
                ugdLeft.ImeMode = ImeMode.On;
                return;
            }
            if (e.Cell.Column.CellActivation == Activation.Disabled)
            {
                GridContextMenuStrip.Enabled = false;
                ugdLeft.ImeMode = ImeMode.On;
                return;
            }
            else
            {
                base.DeleteContexMenuOfGrid();
                //コンテクスメニュー初期状態作成
                ContextMenuItems[] initValues = new ContextMenuItems[]
                        {
                           new ContextMenuItems() { NAME = "copy" , TEXT = "コピー" ,IS_USE= true},
                           new ContextMenuItems() { NAME = "past" , TEXT = "貼り付け" ,IS_USE= true},
                           new ContextMenuItems() { NAME = "del" , TEXT = "削除" ,IS_USE= true}
                        };

                base.CreateContexMenuOfGrid(initValues.ToList());
                GridContextMenuStrip.Enabled = true;
                ugdLeft.ImeMode = ImeMode.Disable;
            }

        }
        /// <summary>
        /// クィットメソッド
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
                // Returns true on every path that does not throw, including right away when the
                // term's data is locked. Declining to save discards the edits and marks the screen
                // valid. A failed save leaves IsEdit set and IsValidate false.
                if (CheckIsDataLockOfGakki(false))
                    return true;

                base.CloseSoftKeyWindow();
                if (this.IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!IsNotEntryJido())
                        {
                            if (!this.SaveData(false))
                            {
                                _quatetoCache.IsValidate = false;
                            }
                        }
                        else
                        {
                            _quatetoCache.IsValidate = true;
                            this.IsEdit = false;
                        }
                    }
                    else
                    {
                        _quatetoCache.IsValidate = true;
                        this.IsEdit = false;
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
        #endregion

       
        
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, when one was created, before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
