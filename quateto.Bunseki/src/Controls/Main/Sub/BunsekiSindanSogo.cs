/*
 * Drives a screen of two stacked grids. The upper grid (ugdLeft) is bound to per-kanten diagnosis
 * rows with editable SINDAN_ text columns, and the lower grid (ugdRight) is bound to per-tangen
 * score rows. Navi events rebuild the screen in a fixed order: InitializeLoadData fills the shared
 * base lists (_tangenData, _jidoTokutenData and the totatudo lists), PreLoadData turns them into
 * grid rows, SetupGrid lays out columns and sizes, and LoadGridData rebinds. Saving or clearing
 * diagnosis text validates the SINDAN_ cells, writes through _dcOfShukei inside a
 * TransactionScope, then reloads. Printing rebuilds separate lists in PrintLoadData and filters
 * them into a report shown through FrmPrintPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Transactions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Base.Extensions;
using quateto.Bunseki.Controls.Main.Navi;
using quateto.Bunseki.Reports;
using quateto.Bunseki.Logics;
using CONTROLS = zaltaZo;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using PageSettings = System.Drawing.Printing.PageSettings;
using Visibility = System.Windows.Visibility;

namespace quateto.Bunseki.Controls.Main.Sub
{
    /// <summary>
    /// 成績分析画面（成績分析（面談用診断シート ）
    /// </summary>
    public class BunsekiSindanSogo : SubHasGridBase
    {
        /// <summary>定数：タイトル名</summary>
        private const String ___TITLE = "診断シート（総合）";
        /// <summary>定数：スクロールバー</summary>
        private const Int32 ___SCROLL_BAR = 18;
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>定数：左グリッド 幅</summary>
        private const Int32 ___LEFT_GRID_WIDTH = 500;
        /// <summary>定数：左グリッド 高さ</summary>
        private const Int32 ___LEFT_GRID_HEIGHT = 284;
        /// <summary>定数：グリッド位置 左端</summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;
        /// <summary>定数：グリッド位置 上端</summary>
        private const Int32 ___GRID_TOP_POSITION = 0;
        /// <summary>定数：左・右空白位置 調整</summary>
        private const Int32 ___LEFT_RIGHT_SPACE_OFFSET = 30;
        /// <summary>定数：右空白位置 調整</summary>
        private const Int32 ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>定数：下部空白位置 調整</summary>
        private const Int32 ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>定数：グループ名（試験）</summary>
        private const Int32 ___TASSEI_TEST_TYPE = 22;
        ///**********************************************
        // クラス変数
        ///**********************************************
        /// <summary>教科データ</summary>
        private List<KyokaData> _kyokaData;
        /// <summary>自動  到達度データ</summary>
        private List<JidoTokutenData> _jidoTotatudoData;
        /// <summary>クラス  到達度データ</summary>
        private List<JidoTokutenData> _classTotatudoData;
        /// <summary>右ナビ</summary>
        private RightNaviBunseki _rightNavi;
        /// <summary>評価基準データ</summary>
        private List<HyokakijyunData> _hyokaKijyunData = null;
        /// <summary>単元毎観点データ</summary>
        private List<TangenHasKantenData> _tangenHasKantenData = null;
        /// <summary>単元データ</summary>
        private List<TangenData> _tangenData = null;
        /// <summary>観点診断グリッドデータ</summary>
        private List<BunsekiSindanTangenGridData> _sindanTangenData = new List<BunsekiSindanTangenGridData>();
        /// <summary>観点診断データ</summary>
        private List<BunsekiSindanTangenGridData> _BunsekiTangenList = new List<BunsekiSindanTangenGridData>();
        /// <summary>自動得点データ</summary>
        private List<JidoTokutenData> _jidoTokutenData;
        /// <summary>単元順序ごとのデータ（Todo１・Todo２・Todo３・…）</summary>
        private List<TangenData> _tangenJyunkyoData;
        /// <summary>表示方法</summary>
        private DISP_MODE _dispModeType = DISP_MODE.TOKUTEN;
        /// <summary>観点診断グリッドデータ</summary>
        private List<BunsekiSindanKantenGridData> _bunsekisindanKantenList = null;
        /// <summary>観点診断データ (学習達成度のデータ)</summary>
        private List<BunsekiSindanKantenGridData> _sindanKantenData = new List<BunsekiSindanKantenGridData>();
        /// <summary>単元区分</summary>
        private TANGEN_TYPE _tangenType = TANGEN_TYPE.TEST;
        /// <summary>
        /// Supplies everything on the kanten side: the kyoka list, the upper grid's rows and
        /// columns, and the save and clear operations for diagnosis text. It is created once per
        /// screen instance and reused by every reload.
        /// </summary>
        private BunsekiSindanKantenLogic BunsekiSindanKantenLogic = new BunsekiSindanKantenLogic(BLCLSID.BunsekiSindanKantenLogic);
        /// <summary>
        /// Supplies the tangen side: tangen ordering, weighted jido scores, the lower grid's rows
        /// in test or order mode, and the lower grid's columns.
        /// </summary>
        private BunsekiSindanTangenLogic BunsekiSindanTangenLogic = new BunsekiSindanTangenLogic(BLCLSID.BunsekiSindanTangenLogic);
        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BunsekiSindanSogo(LeftNavi uctlLeftNavi, RightNaviBunseki uctlRightNavi)
        {
            // Runs before any handler is attached because it creates c1RadarChart and c1Chart1.
            // PreLoadData and PrintLoadData later hand these chart controls to the logic classes,
            // so they must exist first.
            InitializeComponent();

            // 親側の帳票キャッシュモードを利用
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;

            // 左ナビ
            _leftNavi = uctlLeftNavi;

            // 右ナビ
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 401;

            // タイトル名
            TitleName = ___TITLE;

            // 印刷ダイアログ
            _PrintDialog = new PrintDialog();

            // サイズ変更
            Resize += new EventHandler(OnResize);

            // 左ナビチェンジ
            LeftNaviChanged += new EventHandler(OnLeftNaviChanged);

            // 右ナビチェンジ
            RightNaviChanged += new EventHandler(OnRightNaviChanged);

            // 更新
            //右ボタン登録
            UpdateData += new EventHandler(OnUpdateData);

            // KeyPress
            ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            // Enter and printable characters are handled in KeyPress, and function keys in
            // KeyDown. Both handlers are attached only to the upper grid.
            ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);

            // ダブルクリック
            ugdLeft.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);

            // グリッドEnter
            ugdLeft.Enter += new EventHandler(ugdLeft_Enter);
            // CellUpdate Event
            ugdLeft.AfterCellUpdate += new CellEventHandler(ugdLeft_AfterCellUpdate);

            // グリッドのアクティブセル変更直前に参照できるイベント追加
            ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(ugdLeft_BeforeCellActivate);

            // グリッドにてセルの値変更 template areaを含む
            ugdLeft.CellChange += new CellEventHandler(ugdLeft_CellChange);

            // 観点名取得 
            ugdLeft.InitializeRow += new InitializeRowEventHandler(ugdLeft_InitializeRow);

            // 左グリッド行描画 色を付ける
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);

        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Failures are logged and shown here instead of propagated, so InitialaizeClassControl
            // still goes on to set up both navis when this step fails.
            try
            {
                // エディットコントロール非表示
                pnlSubControl.Visible = false;

                // グリッドのドッキング
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                InterruptMode = false;

                // These three navi kinds are what MakeTitleInfo puts into the title, both at the
                // end of this method and after every left navi change.
                _TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.KYOKA, (int)LEFTNAVI_TYPE.GAKKI, (int)LEFTNAVI_TYPE.TANGEN };
                // Reloads _CurrentSettingValues from the navis first, so the fields overwritten
                // below are not replaced again by stale navi state.
                SetCurrentSettingValues();

                //コンフィグ情報に基づいて現在の設定を作り直す
                _CurrentSettingValues.DispKantenBunkatu = this.GetCacheOfConfigInfoDataByGengoBunkatu == 1 ? KANTEN_BUNKATU.BUNKATU : KANTEN_BUNKATU.NORMAL;
                _CurrentSettingValues.TestOtherCd = 1;
                // This second assignment is the one that stays, so DispKantenBunkatu becomes
                // whichever KANTEN_BUNKATU member has the same integer value as the config
                // setting.
                _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)this.GetCacheOfConfigInfoDataByGengoBunkatu;
                // IsChecked is a nullable bool, so comparing with true treats an unset radio
                // button (null) the same as unchecked, which gives NO.
                if (_rightNavi.rbtnDispClassAvg_1.IsChecked == true)
                {
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
                }
                else
                {
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.NO;
                }

                // 単元区分をテストを初期値表示にする
                _CurrentSettingValues.DispTangenType = TANGEN_TYPE.TEST;
                // PreLoadData and PrintLoadData branch on this field, not on the setting, so both
                // must be reset together. A class change always brings the screen back to the test
                // view.
                _tangenType = TANGEN_TYPE.TEST;

                // 表示モード
                if (_rightNavi.rbtnDispHantei_1.IsChecked == true)
                {
                    _CurrentSettingValues.DispHantei = BOOL_YES_NO.YES;
                }
                else
                {
                    _CurrentSettingValues.DispHantei = BOOL_YES_NO.NO;
                }

                // タイトル描画
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            }
            catch (Exception ex)
            {
                // Only logs and reports the failure; the method returns normally with whatever
                // settings were assigned before the exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージハンドリング
                ShowExceptionMessage(ex);
            }

        }

        /// <summary>
        /// 左ナビ初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // When the development flag is set, the left navi is left exactly as the previous
            // screen configured it.
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode is set to true here and back to false after the changes below. Any
                // new navi change should stay between the two assignments.
                _leftNavi.suspendMode = true;
                // Grade and tangen pickers are hidden. Tangen type is chosen instead through the
                // right navi's DISP_TANGEN_TYPE command, which OnRightNaviChanged handles.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;

                // クラス選択表示
                _leftNavi.grdClass.Visibility = Visibility.Visible;

                // 教科選択表示
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;

                // 学期リスト表示
                _leftNavi.grdGakki.Visibility = Visibility.Visible;

                // 単元非表示
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;

                // 自動表示
                _leftNavi.grdJido.Visibility = Visibility.Visible;

                // 左ナビ 教科リスト制御
                _leftNavi.KyokaUseType = KYOKA_USE_TYPE.DEFAULT;

                // 学年末がない場合、学年末以外の状態に設定する
                _leftNavi.EnableKyokaListBox();

                // 年間リスト及び学期リストを「年間」しかない状態で、本画面に遷移する場合
                _leftNavi.HasNenkanGakkiListBox(false);

                // 保護を解除
                _leftNavi.suspendMode = false;

                // 左ナビゲーションの学年に現在のクラスの学年をセットしなおす
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビ初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Same development-flag gate as the left navi; when it is set, the right navi keeps
            // its previous state.
            if (!IsUnderDevelopmentFunc)
            {
                // Opens the same suspendMode bracket as the left navi; it is closed at the end of
                // this block.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = Visibility.Visible; // 診断文登録
                _rightNavi.fncPrint.Visibility = Visibility.Visible; // 印刷

                _rightNavi.fncGakusyuTotatudo.Visibility = Visibility.Collapsed; // 観点達成表示を行うか否か（学習達成度）
                _rightNavi.fncOutputType.Visibility = Visibility.Visible; // 印刷範囲
                _rightNavi.fncSettei.Visibility = Visibility.Visible; // 共通設定
                _rightNavi.fncDispKyoka.Visibility = Visibility.Collapsed; // 表示する教科（学習達成度）
                _rightNavi.fncDispMode.Visibility = Visibility.Visible; // 表示
                _rightNavi.fncDispClassAvg.Visibility = Visibility.Visible; // ライン表示
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible; // 表示単位
                _rightNavi.fncDispHantei.Visibility = Visibility.Visible; // 判定表示
                _rightNavi.fncSetteiRadar.Visibility = Visibility.Collapsed; // レーダーチャート設定
                _rightNavi.fncSetteiSindanbunKanten.Visibility = Visibility.Collapsed; // 診断文・観点設定
                _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed; // Excel出力

                // Shows the grid control panel; its commands arrive through OnRightNaviChanged.
                _rightNavi.fncGridControl.Visibility = Visibility.Visible;

                // The shared average-line caption is retitled to read as a class average line on
                // this screen.
                _rightNavi.txtDispClassAvg.Text = "クラス平均ライン";
                // The print range option is reset to the third radio button every time the right
                // navi is initialized, so an earlier choice does not carry over.
                _rightNavi.rbtnOutputType_3.IsChecked = true;


                // 表示単位の表示・非表示
                if (_quatetoCache.LeftNaviInfo.KYOKA_CD == Constants.KyokaCdJapanese)
                {
                    // The display-unit option is offered only when the left navi's kyoka is
                    // Japanese. A config value of 1 checks the first radio button; any other value
                    // checks the second.
                    _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
                    // 表示単位の設定
                    if (this.GetCacheOfConfigInfoDataByGengoBunkatu == 1)
                    {
                        _rightNavi.rbtnDispGengo_1.IsChecked = true;
                    }
                    else
                    {
                        _rightNavi.rbtnDispGengo_2.IsChecked = true;
                    }
                }
                else
                {
                    // For any other kyoka the unit selector is hidden. OnLeftNaviChanged repeats
                    // this check after each kyoka change.
                    _rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
                }
                // Closes the suspendMode bracket opened above.
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 初期表示前の準備
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Settings come first, then the left navi, then the right navi. InitializeControl
            // catches its own errors, but an exception from InitializeLeftNavi lands here and
            // skips the right navi setup.
            try
            {
                // 初期化
                InitializeControl();
                // 左ナビ初期化
                InitializeLeftNavi();
                // 右ナビ初期化
                InitializeRightNavi();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージハンドリング
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 表示データ取得
        /// </summary>
        protected override void InitializeLoadData()
        {
            // PreLoadData and PrintLoadData depend on these results, and _tangenData must be read
            // first because every later call takes it. If one call throws, the fields assigned
            // before it hold new data and the rest keep their previous values.
            try
            {
                // 単元データ
                _tangenData = this.GetCacheOfTangenData;
                // 評価基準データ 
                _hyokaKijyunData = this.GetCacheOfHyokakijyunData; 
                // 単元順教データ
                _tangenJyunkyoData = BunsekiSindanTangenLogic.GetTangenJyunkyoData(_tangenData, _CurrentSettingValues);
                // 自動・クラス得点を取得 （偏差値・順位得点）
                _jidoTokutenData = BunsekiSindanTangenLogic._GetJidoTokutenOfOmomi(this.GetCacheOfTokutenData, _tangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
                // 自動の到達度
                _jidoTotatudoData = BunsekiSindanKantenLogic.GetJidoTotatudoData(this.GetCacheOfTokutenData, _tangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
                // クラスの到達度
                _classTotatudoData = BunsekiSindanKantenLogic.GetTotatudoOfClass(this.GetCacheOfTokutenData, _tangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so callers go on to PreLoadData with the
                // partly refreshed data.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // メッセージハンドリング
                ShowExceptionMessage(ex);
            }

        }

        /// <summary>
        /// 前準備
        /// </summary>
        protected override void PreLoadData()
        {
            // Builds both grids' row lists from the data loaded by InitializeLoadData. It also
            // needs _tangenType and _dispModeType to be current, because both steer which rows are
            // produced.
            try
            {
                // 教科
                _kyokaData = BunsekiSindanKantenLogic.GetKyokaDataBySelect(this.GetCacheOfKyokaMaster, _CurrentSettingValues);

                // 押しされたボタンが登録済みか未登録かフラグを格納
                _CurrentSettingValues.DispModeType = this._dispModeType;

                // 得点
                if (_tangenType == TANGEN_TYPE.TEST)
                {
                    // Test mode builds rows per test tangen from _tangenData. Any other tangen
                    // type uses the ordered _tangenJyunkyoData. The hidden c1Chart1 control is
                    // handed to the logic in both branches.
                    _sindanTangenData = BunsekiSindanTangenLogic.GetTokutenEachOfTestTangenDataByJido(_tangenData, this.GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, c1Chart1);
                }
                else
                {
                    _sindanTangenData = BunsekiSindanTangenLogic.GetTokutenEachOfJyunyoTangenDataByJido(_tangenJyunkyoData, this.GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, c1Chart1);
                }

                // 観点診断
                {
                    // The kanten step has its own try block. If it fails, only a warning is logged
                    // and _sindanKantenData keeps its previous contents, while the tangen rows
                    // above are still refreshed.
                    try
                    {
                        // The connection opened here is closed in the finally block below, so it
                        // is released whether the fetch succeeds or throws.
                        _dcOfShukei.Connect(isParallel: false);
                        _sindanKantenData = BunsekiSindanKantenLogic.GetSindanKantenDataByJido(_dcOfShukei, _kyokaData, this.GetCacheOfKantenMaster, _jidoTotatudoData, _classTotatudoData, this.GetCacheOfJidoData, _hyokaKijyunData, _CurrentSettingValues, c1RadarChart);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfShukei.DisConnect();
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures outside the kanten block are rethrown as ApplicationException. The navi
                // handlers in this class do not catch it; RemoveData and SaveData do.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// プリント用データ作成
        /// </summary>
        private void PrintLoadData()
        {
            // Mirrors PreLoadData but calls the non-ByJido logic methods with a trailing false. It
            // writes to _BunsekiTangenList and _bunsekisindanKantenList, so the lists bound to the
            // grids are not replaced. It reuses _kyokaData from the last PreLoadData.
            try
            {
                // 得点
                if (_tangenType == TANGEN_TYPE.TEST)
                {
                    // Same test-or-order branch as PreLoadData, keyed on the same _tangenType
                    // field, so the printed rows follow the tangen type currently on screen.
                    _BunsekiTangenList = BunsekiSindanTangenLogic.GetTokutenEachOfTestTangenData(_tangenData, this.GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, c1Chart1, false);
                }
                else
                {
                    _BunsekiTangenList = BunsekiSindanTangenLogic.GetTokutenEachOfJyunyoTangenData(_tangenJyunkyoData, this.GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, c1Chart1, false);
                }

                // 観点診断
                {
                    try
                    {
                        // The connection is opened and closed the same way as in PreLoadData. A
                        // kanten failure only logs a warning and leaves the previous print list in
                        // place.
                        _dcOfShukei.Connect(isParallel: false);
                        _bunsekisindanKantenList = BunsekiSindanKantenLogic.GetSindanKantenData(_dcOfShukei, _kyokaData, this.GetCacheOfKantenMaster, _jidoTotatudoData, _classTotatudoData, this.GetCacheOfJidoData, _hyokaKijyunData, _CurrentSettingValues, c1RadarChart, false);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfShukei.DisConnect();
                    }
                }

            }
            catch (Exception ex)
            {
                // Rethrown as ApplicationException to the PRINT branch of OnRightNaviChanged,
                // which does not catch it, so Printout is not reached.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// データを取得し、グリッドバインド
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// グリッド配列呼出し
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // Returns a new array with just the two grids this screen binds. The other grids
            // configured in InitializeComponent are not included.
            get { return new UltraGrid[] { ugdLeft, ugdRight }; }
        }

        /// <summary>
        /// グリッド設定
        /// </summary>
        protected override void SetupGrid()
        {
            // The lower grid is made visible before base.SetupGrid runs, so the base setup works
            // on both grids in their shown state.
            ugdRight.Visible = true;
            base.SetupGrid();

            // 観点グリッドの設定
            BunsekiSindanKantenLogic.SetScaleOfGrid(_CurrentSettingValues);

            // バンド取得
            UltraGridBand band = ugdLeft.DisplayLayout.Bands[0];

            // 複数行モード
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // データ列追加(生データ)
            BunsekiSindanKantenLogic.AddDataColumnLeft(band, null, false, false, _CurrentSettingValues);

            // 空行表示
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // グリッドサイズ
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            // The upper grid is pinned to the top of the body panel. The lower grid's Top is
            // computed from this grid's Height.
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Upper grid height: 286 + 18 = 304 in normal mode, or 396 + 18 = 414 in large-font
            // mode. The 18 leaves room for a horizontal scroll bar.
            ugdLeft.Height = ((_CurrentSettingValues.AppRecodeData.IsLargeFontMode) ? 396 : 286) + ___SCROLL_BAR;
            //↓125%, 150%起動対応
            ugdLeft.Width = this.pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;

            // セルごとに表示スタイルを指定
            ugdLeft.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

            // アクティブ行・カード・セルの表示をするかしないか。
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;

            // セル選択方式の設定
            SetupDisplayLayoutCellSelectMode(ugdLeft, CellClickAction.Edit, SelectType.Single);

            //-------------------------------------
            // 単元グリッドの設定
            //-------------------------------------
            // 表示前の下準備 列の幅を計算する
            BunsekiSindanTangenLogic.SetScaleOfGrid(_CurrentSettingValues);

            // バンド取得
            UltraGridBand band2 = this.ugdRight.DisplayLayout.Bands[0];

            // 複数行モード
            band2.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // データ列追加
            BunsekiSindanTangenLogic.AddDataColumnLeft(_tangenHasKantenData, band2, null, false, false);

            // 空行表示
            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // グリッドサイズ
            ugdRight.Left = ___GRID_LEFT_POSITION;
            // The lower grid starts one pixel below the upper one. With an upper height of 304,
            // Top is 305.
            ugdRight.Top = ugdLeft.Height + 1;
            // The lower grid takes the rest of the panel height minus two pixels. For a 700-pixel
            // panel and an upper height of 304: 700 - (305 + 1) = 394.
            ugdRight.Height = this.pnlSubBody.Height - ((ugdLeft.Height + 1) + 1);
            //↓125%, 150%起動対応
            ugdRight.Width = this.pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;
        }

        /// <summary>
        /// データグリッドにデータを設定
        /// </summary>
        /// <returns>検索結果有：true、検索結果無：false</returns>
        protected override Boolean LoadGridData()
        {
            try
            {
                // Set to true when either grid already had a BindingSource. Only in that case is
                // the garbage collection below requested.
                Boolean IsNull = false;
                // 左グリッド
                BindingSource bindSource = ugdLeft.DataSource as BindingSource;
                // Each grid gets a new BindingSource over the current list before the old source
                // is cleared, so the grid is never bound to the source being cleared.
                ugdLeft.DataSource = new BindingSource(_sindanKantenData, null);

                // 右グリッド
                BindingSource bindSource2 = ugdRight.DataSource as BindingSource;
                ugdRight.DataSource = new BindingSource(_sindanTangenData, null);

                #region 1度もバインドされていないものに対してClearを実行すると例外が発生するため、
                //        過去一度でもバインドされている場合はClearを実行する
                if (bindSource != null)
                {
                    // bindSource is null on the first load, because the DataSource was not yet a
                    // BindingSource, so the Clear call only runs from the second load on.
                    bindSource.Clear();
                    IsNull = true;

                }
                // Same first-load guard for the lower grid's previous source.
                if (bindSource2 != null)
                {
                    bindSource2.Clear();
                    IsNull = true;
                }

                // Requests a full collection only after at least one earlier source has been
                // cleared.
                if (IsNull)
                {
                    // 使用されなくなったメモリを解放する
                    GC.Collect();
                }
                #endregion

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any binding failure is rethrown as ApplicationException with a fixed message.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// 診断文の初期化
        /// </summary>
        /// <returns></returns>
        private bool RemoveData()
        {
            // Clears the saved diagnosis text. IsValid becomes true only after the logic returns
            // true and the commit runs.
            bool IsValid = false;
            try
            {
                // Runs the base class's pre-save step before the transaction, the same as SaveData
                // does.
                base.PreSaveData();
                //トランザクション
                using (TransactionScope scope = new TransactionScope())
                {
                    // 診断文データ削除
                    _dcOfShukei.Connect(isParallel: false);
                    try
                    {
                        // If the logic returns false or throws, doCommit is skipped and IsValid
                        // stays false, so the screen is not reloaded.
                        if (BunsekiSindanKantenLogic.InitKantenShindanbunData(_dcOfShukei, _CurrentSettingValues))
                        {
                            // コミット
                            base.doCommit(scope, false);
                            // Marks the shared cache as valid after a successful clear, the same
                            // as a successful save does.
                            _quatetoCache.IsValidate = true;
                            IsValid = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        // The connection is closed in finally whether the clear committed, failed
                        // or threw.
                        _dcOfShukei.DisConnect();
                    }
                }
                // 登録成功時に画面を再表示
                if (IsValid)
                {
                    // Reloads from the data source so the grids show the cleared text. This uses
                    // the base LoadData, not LoadGridData.
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                // Reload failures, including the ApplicationException that PreLoadData can throw,
                // are only logged here, and the method returns IsValid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return IsValid;
        }


        /// <summary>
        /// 診断文の登録
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // Returns false without touching the database when any editable SINDAN_ cell fails
            // validation.
            bool IsValid = false;
            try
            {
                // 入力チェック
                if (_ValidateSaveData())
                {
                    // 初期化
                    base.PreSaveData();
                    //事前処理
                    PreSave();

                    //トランザクション
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // The connection is opened inside the TransactionScope and closed in
                        // finally.
                        _dcOfShukei.Connect(isParallel: false);
                        try
                        {
                            // 診断文データ設定
                            if (BunsekiSindanKantenLogic.SetKantenSindanbunData(_dcOfShukei, _sindanKantenData, this.GetCacheOfKantenMaster, _CurrentSettingValues))
                            {
                                // コミット
                                base.doCommit(scope);
                                // After a commit the cache is marked valid. IsEdit is not changed
                                // here.
                                _quatetoCache.IsValidate = true;
                                IsValid = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            // A write failure is logged as a warning. IsValid stays false and no
                            // reload happens.
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            _dcOfShukei.DisConnect();

                        }
                    }
                    // 登録成功時に画面を再表示
                    if (IsValid)
                    {
                        // Rebuilds the rows and rebinds after a successful save, so the grids show
                        // what was stored.
                        PreLoadData();
                        SetupGrid();
                        LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Validation exceptions, which _ValidateSaveData rethrows, also end here and give
                // a false result.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return IsValid;
        }

        /// <summary>
        /// 診断文の登録
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Delegates with messageDisp set to true. Validate and the print path call
            // SaveData(false) directly.
            return this.SaveData(true);
        }


        /// <summary>
        /// 保存前の事前処理
        /// </summary>
        public void PreSave()
        {
            // Errors while clearing the active cells are only logged, so the save goes on
            // regardless.
            try
            {

                // ugdLeftのActiveCellをクリアする
                // 未初期化or指定した範囲外のセルでUltraGridCell.ActivateAndEnterEditMode()やUltraGridCell.IsInEditModeする
                // とインデックス範囲外例外がでるため、ここでクリアしておく。
                this.ugdLeft.ActiveCell = null;
                // The lower grid's active cell and selection are cleared too, not just those of
                // the edited upper grid.
                this.ugdRight.ActiveCell = null;
                // Leaves no selected cells in the lower grid.
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 保存データ（診断文）のバリデートチェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // Starts as true, so a grid with no rows, or no editable SINDAN_ cells, passes.
            bool IsValid = true;
            try
            {
                // グリッドの診断分チェックループ
                foreach (UltraGridRow row in this.ugdLeft.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        // Only read-write SINDAN_ columns are checked. Keys that contain SINDAN_
                        // without starting with it reach _IsEffectiveGridActiveValue but pass,
                        // because that method checks only keys that start with SINDAN_.
                        if (cell.Column.Key.Contains("SINDAN_") && (cell.Column.CellActivation == Activation.AllowEdit))
                        {
                            // バリデートチェック
                            if (!_IsEffectiveGridActiveValue(cell, cell.Text, true))
                            {
                                // Stops at the first over-long cell. That cell has already been
                                // activated and its message shown, so later cells are not checked.
                                IsValid = false;
                                return IsValid;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are rethrown as ApplicationException. The finally block still
                // writes the current IsValid value to the cache first.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // Runs on every exit, including the early return, so the cache always reflects the
                // last validation result.
                _quatetoCache.IsValidate = IsValid;
            }
            return IsValid;
        }

        /// <summary>
        /// グリッドに入力された値が有効か判定
        /// 桁数チェックをする
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, String targetValue, Boolean isShowMsg)
        {
            // Starts as true, so columns outside SINDAN_ and any exception both give a passing
            // result.
            bool res = true;
            try
            {
                // 観点診断文の桁数チェック
                if (cell.Column.Key.StartsWith("SINDAN_"))
                {
                    // 最大バイト数
                    int maxByteLength = 510;
                    // The text is trimmed before measuring, so leading and trailing spaces do not
                    // count toward the 510-byte limit.
                    if (!CheckByteLength(targetValue.Trim(), maxByteLength))
                    {
                        if (isShowMsg)
                        {
                            // The failing cell is activated before the message is shown. The
                            // message halves the byte limit, 510 / 2 = 255, and states that as
                            // full-width characters at two bytes each.
                            cell.Activate();
                            ShowNotifyErrorMessage(string.Format("「観点診断文」の入力文字数が制限をこえました\n最大{0}文字（全角）までにしてください", maxByteLength / 2));
                        }
                        res = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure inside the check is logged, and res keeps its current value.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // False only when the byte check has failed.
            return res;
        }

        /// <summary>
        /// 登録確認メッセージ表示
        /// </summary>
        /// <returns></returns>
        public override Boolean Validate()
        {
            // Always returns true. The real outcome is left in _quatetoCache.IsValidate: false
            // after a failed save, true after the user chooses to discard.
            try
            {
                // データが更新されていれば更新
                if (IsEdit)
                {
                    // Yes saves without the message flag. If that save fails, IsValidate is forced
                    // to false.
                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // No discards the edits: the cache is marked valid and IsEdit is cleared,
                        // so the prompt does not come back.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrows with the original stack after logging.
                throw;
            }
        }
        #region 左ナビゲーション・右ナビゲーション 操作時の処理

        /// <summary>
        /// 左ナビ操作時の処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnLeftNaviChanged(Object sender, EventArgs e)
        {
            // When the development flag is set, no data is reloaded, but the title and the
            // display-unit visibility below are still updated.
            if (!IsUnderDevelopmentFunc)
            {
                // 選択している値の更新
                SetCurrentSettingValues();

                // Casts the arguments to NaviEventArgs. Any other EventArgs type throws
                // InvalidCastException here.
                switch (((NaviEventArgs)e).eventCommand)
                {
                    // A class change also reruns InitialaizeClassControl, which resets the
                    // settings, both navis and the tangen type to TEST before loading data.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE: // クラス変更
                        // 初期表示前の準備
                        InitialaizeClassControl();
                        // 表示データを取得
                        InitializeLoadData();
                        // 表示前の前処理
                        PreLoadData();
                        // グリッド初期化
                        SetupGrid();
                        // グリッド表示
                        LoadGridData();
                        // Ends the class change after the full reload: init, load, prepare, lay
                        // out, bind.
                        break;
                    // A kyoka change keeps the current navi setup and only reloads data and grids.
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE: // 教科変更
                        // 表示データを取得
                        InitializeLoadData();
                        // 表示前の前処理
                        PreLoadData();
                        // グリッド初期化
                        SetupGrid();
                        // グリッド表示
                        LoadGridData();
                        // Ends the kyoka change reload.
                        break;
                    // Gakki changes and tangen changes share the same full data reload.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:  // 学期変更
                    // Falls through to the gakki branch.
                    case (int)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:  // 成績種別変更
                        // 表示データを取得
                        InitializeLoadData();
                        // 表示前の前処理
                        PreLoadData();
                        // グリッド初期化
                        SetupGrid();
                        // グリッド表示
                        LoadGridData();
                        // Ends the shared gakki and tangen reload.
                        break;
                    // Other left navi commands only refresh the settings, title and unit
                    // visibility.
                    default:
                        // Leaves the switch without a reload.
                        break;

                }
            }

            // タイトル描画  グリッドが更新されてから実行
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            // Here the Japanese check reads _CurrentSettingValues.KyokaCd, refreshed above.
            // InitializeRightNavi instead checks _quatetoCache.LeftNaviInfo.
            if (_CurrentSettingValues.KyokaCd == Constants.KyokaCdJapanese)
            {
                // Shows the display-unit selector for the Japanese kyoka.
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
            }
            else
            {
                // Hides the display-unit selector for any other kyoka.
                _rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// 右ナビ操作時の処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnRightNaviChanged(Object sender, EventArgs e)
        {
            // Right navi commands reload only from PreLoadData on. They reuse the base lists from
            // the last InitializeLoadData.
            switch (((NaviEventArgs)e).eventCommand)
            {
                // Printing rebuilds the print lists from the current settings and then opens the
                // print form.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT: // 印刷
                    // 時間割登録画面の場合は処理を行わない
                    if (IsNotEntryJidoOrTangen())
                    {
                        // Skips printing when IsNotEntryJidoOrTangen reports true.
                        break;
                    }
                    // 編集中の場合は、いったん保存
                    if(IsEdit)
                    {
                        // Saves with the message flag off and ignores the result. Answering No
                        // prints without saving, and IsEdit stays set.
                        if (ShowYesNoMessage("データが変更されております。印刷の前に一度診断文を保存しますか？"))
                        {
                            this.SaveData(false);
                        }
                    }
                    // Must run before Printout, because PreviewPrint filters the lists that
                    // PrintLoadData fills.
                    PrintLoadData();
                    Printout();
                    // Ends the print command.
                    break;
                // Clears the diagnosis text after a confirmation prompt.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE: // 初期化
                    // 診断文リセットボタンの動作
                    if (!ShowYesNoMessage("「学習の様子」の診断文を初期化してもよろしいですか？\n" +
                        "初期化した場合には入力された文章は削除されます。"))
                    {
                        // Declining the prompt leaves the data untouched.
                        break;
                    }
                    // A failed clear stops here without the completion message.
                    if (RemoveData() == false) break;

                    // 表示前の前処理
                    PreLoadData();
                    // Rebuilds the grid layout after the clear.
                    SetupGrid();
                    // Rebinds both grids to the rebuilt lists.
                    LoadGridData();
                    // Shown only after a successful clear and a rebind that did not throw.
                    ShowNotifyInformationMessage("「学習の様子」の診断文は初期化されました");
                    // Ends the clear command.
                    break;
                // Switches the lower grid between test tangen and ordered tangen rows.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_TANGEN_TYPE: // 表示する単元のタイプ変更
                    // An event value of 1 selects TEST; any other value, such as 2, selects
                    // JYUNKYO.
                    this._tangenType = ((NaviEventArgs)e).eventValue == 1 ? TANGEN_TYPE.TEST : TANGEN_TYPE.JYUNKYO;
                    // 前準備
                    PreLoadData();
                    // Rebuilds the layout for the new tangen type.
                    SetupGrid();
                    // Rebinds to the rows built for the new tangen type.
                    LoadGridData();
                    // Ends the tangen type command.
                    break;
                // The mode is kept in _dispModeType and copied into the settings at the start of
                // PreLoadData. That is why PreLoadData has to run again after the change.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE: // 表示モード変更
                    // An eventValue of 2 shows every row. Any other value falls back to
                    // TOKUTEN.
                    this._dispModeType = ((NaviEventArgs)e).eventValue == (int)DISP_MODE.ALPHABET ? DISP_MODE.ALPHABET : DISP_MODE.TOKUTEN;
                    // 前準備
                    PreLoadData();
                    // Rebuilds the layout for the new display mode.
                    SetupGrid();
                    // Rebinds with the rows built in the new mode.
                    LoadGridData();
                    // Ends the display mode command.
                    break;
                // These three commands rebuild the rows and layout and then reload through the
                // base LoadData instead of LoadGridData.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:　// チェックボックス変更
                // Shares the reload of the average-line change.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_LANG_BUNKATU:　// 表示単位変更
                // Shares the same reload.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HANTEI:　// 判定表示変更
                    // 前準備
                    PreLoadData();
                    // Rebuilds the layout after the option change.
                    SetupGrid();
                    // Reloads through the base class.
                    LoadData();
                    // Ends the option commands.
                    break;
                // Saving from the right navi does nothing here. Saves go through the UpdateData
                // event to OnUpdateData instead.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SAVE:　// 更新
                    // Leaves the switch without saving.
                    break;
            }
        }
        #endregion

        #region 各種イベント
        /// <summary>
        /// フォームサイズの変更時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void OnResize(Object sender, EventArgs e)
        {
            // グリッドサイズ
            //↓125%, 150%起動対応
            ugdLeft.Width = (this.pnlSubBody.Width) - ___RIGHT_SPACE_OFFSET * 2;
            // Only widths and the lower grid's height follow the panel; the upper grid's height
            // stays as SetupGrid set it. For an 800-pixel panel and an upper height of 304: 800 -
            // 306 = 494.
            ugdRight.Height = this.pnlSubBody.Height - ((ugdLeft.Height + 1) + 1);
            //↓125%, 150%起動対応
            ugdRight.Width = this.pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;
        }

        /// <summary>
        /// 更新ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnUpdateData(Object sender, EventArgs e)
        {
            // 時間割登録画面の場合は処理を行わない
            if (IsNotEntryJido())
            {
                // Skips saving when IsNotEntryJido reports true.
                return;
            }

            // IsEdit is set only by AfterCellUpdate, so with no changed SINDAN_ cell the user just
            // sees the already-registered notice.
            if (IsEdit)
            {
                // After a Yes, the save is wrapped in performance start and end log entries.
                if (base.ShowYesNoMessage("表示されている観点の診断文を登録しますか？"))
                {
                    //PT計測
                    LoggerWrap.Performance(PerformanceEnum.Save, "(並列化対象外)「成績分析(面談用診断シート)」の保存開始");
                    //現在の観点診断文を保存
                    SaveData();
                    //PT計測
                    LoggerWrap.Performance(PerformanceEnum.Save, "(並列化対象外)「成績分析(面談用診断シート)」の保存終了");
                }
            }
            else
            {
                // Shown when IsEdit is false and there is nothing unsaved.
                base.ShowNotifyInformationMessage("既に登録済みです");
            }

        }
        #endregion

        #region グリッドイベント

        /// <summary>
        /// グリッド行描画 観点名を取得
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugdLeft_InitializeRow(Object sender, InitializeRowEventArgs e)
        {
            // Runs only on the first initialization of each row. Running it again would add
            // another leading newline to the already vertical KYOKA_NAME text and convert it a
            // second time.
            if (!e.ReInitialize)
            {
                // ちょっと処理が重いかも
                foreach (var cell in e.Row.Cells)
                {
                    // Grade color applies to columns whose key contains HYOKA but does not start
                    // with HEAD.
                    if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                    {
                        // The grade coloring itself comes from the base class.
                        base.ChangeFontColorOfABC(cell);
                    }
                    // Only the KYOKA_NAME column is rewritten.
                    if (cell.Column.Key == "KYOKA_NAME")
                    {
                        // Writes the text back as a leading newline followed by its VerticalWrite
                        // form, through the cell's Value.
                        cell.Value = "\n" + cell.Text.VerticalWrite();
                    }
                }
            }
        }

        /// <summary>
        /// グリッド行描画
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_InitializeRow(Object sender, InitializeRowEventArgs e)
        {
            // Same first-initialization guard as the upper grid.
            if (!e.ReInitialize)
            {
                // ちょっと処理が重いかも
                foreach (var cell in e.Row.Cells)
                {
                    // Columns containing TOTATU, other than HEAD ones, get grade coloring and
                    // alignment.
                    if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("TOTATU"))
                    {
                        // Uses the same base grade coloring as the upper grid.
                        base.ChangeFontColorOfABC(cell);
                        // This is a substring test: "B" is centered and "85" is right-aligned.
                        // Empty text also counts as contained, so it is centered too.
                        if ("ABCDE".Contains(cell.Text))
                        {
                            // Grade letters are centered; everything else falls to the right
                            // alignment in the else branch.
                            cell.Appearance.TextHAlign = HAlign.Center;
                        }
                        else { cell.Appearance.TextHAlign = HAlign.Right; }
                    }
                }
            }
        }

        /// <summary>
        /// グリッドEnter時の処理 
        /// 未登録でEnterキーを押下させた場合に、最初のセルへカーソルを移動する
        /// （自動Gridから遷移させた場合の処理）
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugdLeft_Enter(Object sender, EventArgs e)
        {
            // Entering the upper grid gives the lower grid an active cell. Lookup errors are only
            // logged.
            try
            {
                // Uses the lower grid even though this handler is attached to the upper grid's
                // Enter event.
                var grid = ugdRight;
                // Only activates the lower grid's first cell when the grid has rows and no cell is
                // active yet.
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    // Row 0, cell 0 of the lower grid becomes its active cell.
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// KeyPress押下時イベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugd_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // The sender is always ugdLeft, because this handler is attached only there.
            var grid = (UltraGrid)sender;
            // With no active cell there is nothing to move or edit.
            if (grid.ActiveCell == null) return;

            // [Enter]ｷｰを押下された場合
            if (e.KeyChar == '\r')
            {
                // グリッド内からEnter押下された場合、前方向にｶｰｿﾙを移動する
                if (grid.ActiveCell.Column.Key.StartsWith("SINDAN_"))
                {
                    // Enter in a SINDAN_ column either moves the cursor or validates; errors are
                    // shown to the user.
                    try
                    {
                        // つづきのセルからEnterキー押下された場合
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            // 入力後のカーソル移動
                            _MoveCursor();
                        }
                        else
                        {
                            // While editing, Enter only runs the length check, with a message if
                            // it fails; the cursor does not move.
                            this._IsEffectiveGridActiveValue(grid.ActiveCell, grid.ActiveCell.Text, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and shown to the user.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        // メッセージハンドリング
                        ShowExceptionMessage(ex);
                    }
                }
            }
            else
            {
                // 対象の列がキー入力で編集モードに入る
                // 半角スペースキー + 入力可能文字を受け付ける
                if (grid.ActiveCell.Column.Key.StartsWith("SINDAN_") && IsKeyPressCanEnterEditMode(grid, e))
                {
                    // グリッドをファンクションキーで操作時の入力処理
                    DoEnterEditMode(grid, e);
                }
            }
        }

        /// <summary>
        /// KeyDown押下時イベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugd_KeyDown(Object sender, KeyEventArgs e)
        {
            // Every non-Enter key in a SINDAN_ column can start editing; Enter is left to
            // KeyPress.
            try
            {
                var grid = (UltraGrid)sender;
                // With no active cell the key is ignored.
                if (grid.ActiveCell == null) return;

                // グリッド内からEnter押下された場合
                if (e.KeyData != System.Windows.Forms.Keys.Enter)
                {
                    // アクティブセルが存在する様に見えるのに、ここで存在しないくなるのは、ここにくるまでにForcusが移っているため
                    if (grid.ActiveCell.Column.Key.StartsWith("SINDAN_"))
                    {
                        // 対象の列がファンクションキー押下で編集モードに入る
                        CellActionEnterEditMode(grid, e.Modifiers, e.KeyCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソルを移動する 
        /// </summary>
        private void _MoveCursor()
        {
            // Moves the cursor in the lower grid, not in the grid that raised the key event.
            var grid = ugdRight;

            // The movement range spans every row of the grid.
            int start_row = 0;
            // The last row index, one less than the row count.
            int end_row = grid.Rows.Count - 1;
            // Column movement starts from the first column.
            int start_col = 0;
            // Columns with no label position or a HEAD_ key are left out of the range.
            UltraGridColumn[] columns = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // RowLayoutColumnInfo.LabelPosition == 非表示 列を除く
            var visibleColumns = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
            // With no qualifying columns, end_col is -1 and the loop below does not run.
            int end_col = visibleColumns.Count() - 1;
            // Trailing Hidden columns are trimmed. With 6 columns whose last two are hidden,
            // end_col goes from 5 to 3. Index 0 is never tested.
            for (int i = end_col; i > 0; i--)
            {
                if (!visibleColumns[i].Hidden)
                {
                    // Stops at the first visible column from the end.
                    break;
                }
                // Drops one hidden column from the range.
                end_col--;
            }

            // 入力後のカーソル移動方向
            int cursormove = _CurrentSettingValues.CursorMove;

            // Captured before the selection is cleared.
            var cell = grid.ActiveCell;
            // 列と行の選択背景色が異なって表示されるのを避けるため
            // カーソル移動前にグリッドで選択されているセルをクリアしておく
            grid.Selected.Cells.Clear();

            // 次のセルへ
            grid.ActiveCell = base.GetNextMoveCell(grid, start_row, end_row, start_col, end_col, cursormove);
            // The new cell is marked selected after the old selection was cleared, so only it
            // shows highlighted.
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// グリッドで、入力された値が【有効と知る】前に値が変更されたかを見ることが出来る
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugdLeft_CellChange(Object sender, CellEventArgs e)
        {
            /* template areaセルの入力は、CellChangeイベントで捉える */
            if (e.Cell.Column.Key.StartsWith("SINDAN_"))
            {
                // Every change to a SINDAN_ cell, including each keystroke, runs the length check
                // with messages on.
                UltraGrid ug = (sender as UltraGrid);
                // バリデートチェック
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }
        /// <summary>
        /// グリッドセル内容を変更時に値を比較する
        /// 値が変更されていた場合は、フォーカスアウトされたタイミングでIsEditをTrueに変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AfterCellUpdate(Object sender, CellEventArgs e)
        {
            // 診断文が変更されているかを確認しIsEdit== trueにする
            if (e.Cell.Column.Key.StartsWith("SINDAN_") && e.Cell.Value.ToNullOrString() != e.Cell.OriginalValue.ToNullOrString())
            {
                // String forms of Value and OriginalValue are compared. Typing text and then
                // restoring the original leaves IsEdit unchanged. Only Validate's discard path
                // resets it.
                IsEdit = true;
            }

        }

        /// <summary>
        /// グリッド セルアクティベート前のイベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ugdLeft_BeforeCellActivate(Object sender, CancelableCellEventArgs e)
        {
        }

        /// <summary>
        /// グリッドからフォーカスが外れた際呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        #endregion

        #region データ取得処理
        #endregion

        #region 印刷レポート作成

        /// <summary>
        /// 印刷レポート作成
        /// </summary>
        /// <param name="PageSettings">PageSettingsクラス</param>
        /// <param name="IsReduce">縮小印刷を行う場合はTRUE／行わない場合はFALSE</param>
        /// <param name="isPrevirw">プレビューか</param>
        /// <param name="JidoAll">自動出力か手動出力か</param>
        /// <returns>印刷ドキュメント</returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, Boolean IsReduce, Boolean isPrevirw, int JidoAll, int from, int to)
        {
            // A progress form is shown for the whole report build and closed in finally.
            FrmProgress frmProg = null;
            // Stays null when the build fails, so callers receive null.
            SectionDocument _Document = null;
            try
            {
                // Created inside try so the finally block can close it.
                frmProg = new FrmProgress();
                frmProg.Show();
                frmProg.Refresh();

                // Both print lists are chosen by JidoAll below.
                List<BunsekiSindanKantenGridData> _printBunsekisindanKantenList = null;
                List<BunsekiSindanTangenGridData> _printBunsekitangenList = null;
                // ALL prints the full lists from PrintLoadData unchanged.
                if (JidoAll == (int)PRINT_SELECT_TYPE.ALL)
                {
                    // 全教科ようはデータを設定
                    // 閲覧データはそのままとする
                    _printBunsekisindanKantenList = this._bunsekisindanKantenList;
                    // The report shares these list instances; it gets no copies.
                    _printBunsekitangenList = this._BunsekiTangenList;
                }
                else if (JidoAll == (int)PRINT_SELECT_TYPE.SELECT)
                {
                    // 自動出力用はwhereで対象を絞り込む
                    _printBunsekisindanKantenList = this._bunsekisindanKantenList.
                        Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD
                                && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD
                                && q.KYOKA_CD == _quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                    // SELECT keeps only rows for the left navi's current jido, gakki and kyoka.
                    _printBunsekitangenList = this._BunsekiTangenList.
                        Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD
                                && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD
                                && q.KYOKA_CD == _quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                }
                else
                {
                    // 手動出力用はwhereで対象を絞り込む
                    _printBunsekisindanKantenList = this._bunsekisindanKantenList.
                        Where(q => q.SYUSSEKI_BANGO >= from
                                && q.SYUSSEKI_BANGO <= to
                                && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD
                                && q.KYOKA_CD == _quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                    // Any other value keeps rows whose SYUSSEKI_BANGO falls between from and to,
                    // both inclusive, within the current gakki and kyoka. For example, from 3 to 5
                    // keeps numbers 3, 4 and 5.
                    _printBunsekitangenList = this._BunsekiTangenList.
                        Where(q => q.SYUSSEKI_BANGO >= from
                                && q.SYUSSEKI_BANGO <= to
                                && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD
                                && q.KYOKA_CD == _quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                }

                // A new report object is built on every call, so earlier runs leave no state
                // behind.
                RptBunsekiSindanSougou rpt = new RptBunsekiSindanSougou();

                //帳票ヘッダ用オブジェクトを作成
                rpt.MakeHeaderDetailObject(_CurrentSettingValues);

                //タイトルセット
                rpt.SetTitle(this._quatetoCache);

                // 観点分割などを設定
                rpt.sindanKantenData = _printBunsekisindanKantenList;

                // コメントデータを印刷
                if (_printBunsekitangenList.Count != 0)
                {
                    // Tangen rows drive the report when there are any. Otherwise the kanten rows
                    // become the data source. The kanten list is always passed through
                    // sindanKantenData.
                    rpt.DataSource = _printBunsekitangenList;
                }
                else
                {
                    rpt.DataSource = _printBunsekisindanKantenList;
                }


                // A null PageSettings, as on the first call from Printout, keeps the report's
                // default page setup.
                if (PageSettings != null)
                {
                    //印刷設定を行う
                    SetPageSettings(rpt, PageSettings);
                }
                // The margins are set after SetPageSettings, so they override whatever it applied.
                rpt.PageSettings.Margins.Top = 0.5f;
                // The bottom margin is also fixed on every call.
                rpt.PageSettings.Margins.Bottom = 0.25f;

                //縮小印刷を行う場合
                if (IsReduce)
                {
                    //印刷設定を行う
                    SetIsReduceBySize(rpt, PRINT_PAPER_SIZE.B4SIZE);
                }

                // Generates the pages; the built document is taken right after.
                rpt.Run();
                //ドキュメント設定
                _Document = rpt.Document;
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException is logged as an error; the method still returns null.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                // Other failures are logged as warnings and also give null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // プログレスバーを閉じる
                if (frmProg != null)
                {
                    // Close and Dispose have separate try blocks, so a failed Close does not skip
                    // the Dispose.
                    try
                    {
                        // Closes the progress form.
                        frmProg.Close();
                    }
                    catch (Exception ex)
                    {
                        // Only logged.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    // Dispose runs even after Close failed.
                    try
                    {
                        // Disposes the progress form.
                        frmProg.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Only logged.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }


                }
            }

            // The built document, or null after a failure.
            return _Document;
        }
        /// <summary>
        /// FrmPrintPage calls this through the ReportPrint delegate. Its isPreview and isReduce
        /// parameters come in the opposite order from PreviewPrint's, and are passed on in
        /// PreviewPrint's order.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // レポートを印刷する
            SectionDocument ardocument = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            // プレビューオンであればプレビューを起動する
            if (isPreview)
            {
                // Opens the preview viewer only on request; the document is returned either way.
                base.CreatePreviewViewerDocument(ardocument);
            }
            // Returned for the print form to use.
            return ardocument;
        }

        /// <summary>
        /// （帳票印刷に必須です）
        /// 印刷画面を開きます
        /// </summary>
        private void Printout()
        {
            // The print form is disposed once its modal dialog closes.
            using (FrmPrintPage frm = new FrmPrintPage())
            {
                // The form gets the same cache, so its navi info matches the filters used in
                // PreviewPrint.
                frm.QuatetoCache = _quatetoCache;
                // The PDF save name is the screen title.
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                // Passes the print info, with its updated PDF name, to the form.
                frm.PrintCustomInfo = PrintCustomInfo;
                // truen遷移時はプレビュー起動後は閉じない
                // falseの場合は閉じて次へ遷移
                frm.PreviewCloseMode = false;
                // リストモードオン
                // false = labelモード
                frm.ListMode = false;

                // 1回ここを呼ぶ必要がある
                frm.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);

                // Later preview and print requests from the form rebuild the report through
                // ReportPrintRequest.
                frm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                // Reuses the print dialog created in the constructor.
                frm.MyPrintDialog = _PrintDialog;
                // Modal: Printout returns only when the form closes.
                frm.ShowDialog(this);
            }
        }

        #endregion

        #region コンポーネント
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary> 
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose and when the container exists.
            // base.Dispose runs in every case.
            if (disposing &&
                    components != null)
            {
                // Releases the designer components.
                components.Dispose();
            }
            // Always passes the call on to the base class.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナサポートに必要なメソッドです - コード エディタで
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance122 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BunsekiSindanSogo));
            this.c1RadarChart = new C1.Win.C1Chart.C1Chart();
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).BeginInit();
            this.pnlPrefBox.SuspendLayout();
            this.pnlCityBox.SuspendLayout();
            this.pnlBatchSetBtn.SuspendLayout();
            this.pnlPlaceChoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1RadarChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.c1Chart1);
            this.pnlSubBody.Controls.Add(this.c1RadarChart);
            this.pnlSubBody.Controls.SetChildIndex(this.pnlPlaceChoice, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeft, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRight, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.c1RadarChart, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.c1Chart1, 0);
            // 
            // ugdLeft
            // 
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance37;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance38;
            appearance41.BackColor = System.Drawing.SystemColors.Highlight;
            appearance41.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance41;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance42;
            appearance61.BorderColor = System.Drawing.Color.Silver;
            appearance61.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance61;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            // スペースをあけないと、グリッド上でのマウスホバー時の移動が起こりにくい
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance62.BackColor = System.Drawing.SystemColors.Control;
            appearance62.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance62.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance62.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance62.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance62;
            appearance63.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance63;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance64.BackColor = System.Drawing.SystemColors.Window;
            appearance64.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance64;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance65.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance65;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRight
            // 
            appearance66.BackColor = System.Drawing.SystemColors.Window;
            appearance66.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance66;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance67.BackColor = System.Drawing.SystemColors.Window;
            appearance67.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance67;
            appearance68.BackColor = System.Drawing.SystemColors.Highlight;
            appearance68.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance68;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance69.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance69;
            appearance70.BorderColor = System.Drawing.Color.Silver;
            appearance70.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance70;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance71.BackColor = System.Drawing.SystemColors.Control;
            appearance71.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance71.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance71.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance71;
            appearance72.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance72;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance73.BackColor = System.Drawing.SystemColors.Window;
            appearance73.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance73;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance74.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance74;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRightB
            // 
            appearance75.BackColor = System.Drawing.SystemColors.Window;
            appearance75.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightB.DisplayLayout.Appearance = appearance75;
            this.ugdRightB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance76.BackColor = System.Drawing.SystemColors.Window;
            appearance76.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightB.DisplayLayout.Override.ActiveCellAppearance = appearance76;
            appearance77.BackColor = System.Drawing.SystemColors.Highlight;
            appearance77.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightB.DisplayLayout.Override.ActiveRowAppearance = appearance77;
            this.ugdRightB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance78.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.CardAreaAppearance = appearance78;
            appearance79.BorderColor = System.Drawing.Color.Silver;
            appearance79.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightB.DisplayLayout.Override.CellAppearance = appearance79;
            this.ugdRightB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightB.DisplayLayout.Override.CellPadding = 0;
            appearance80.BackColor = System.Drawing.SystemColors.Control;
            appearance80.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance80.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance80.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance80.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.GroupByRowAppearance = appearance80;
            appearance93.TextHAlignAsString = "Left";
            this.ugdRightB.DisplayLayout.Override.HeaderAppearance = appearance93;
            this.ugdRightB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance94.BackColor = System.Drawing.SystemColors.Window;
            appearance94.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightB.DisplayLayout.Override.RowAppearance = appearance94;
            this.ugdRightB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance97.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightB.DisplayLayout.Override.TemplateAddRowAppearance = appearance97;
            this.ugdRightB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftB
            // 
            appearance98.BackColor = System.Drawing.SystemColors.Window;
            appearance98.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftB.DisplayLayout.Appearance = appearance98;
            this.ugdLeftB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance99.BackColor = System.Drawing.SystemColors.Window;
            appearance99.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftB.DisplayLayout.Override.ActiveCellAppearance = appearance99;
            appearance100.BackColor = System.Drawing.SystemColors.Highlight;
            appearance100.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftB.DisplayLayout.Override.ActiveRowAppearance = appearance100;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance101.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.CardAreaAppearance = appearance101;
            appearance102.BorderColor = System.Drawing.Color.Silver;
            appearance102.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftB.DisplayLayout.Override.CellAppearance = appearance102;
            this.ugdLeftB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftB.DisplayLayout.Override.CellPadding = 0;
            appearance103.BackColor = System.Drawing.SystemColors.Control;
            appearance103.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance103.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance103.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance103.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.GroupByRowAppearance = appearance103;
            appearance104.TextHAlignAsString = "Left";
            this.ugdLeftB.DisplayLayout.Override.HeaderAppearance = appearance104;
            this.ugdLeftB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance105.BackColor = System.Drawing.SystemColors.Window;
            appearance105.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftB.DisplayLayout.Override.RowAppearance = appearance105;
            this.ugdLeftB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance106.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftB.DisplayLayout.Override.TemplateAddRowAppearance = appearance106;
            this.ugdLeftB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRightDL
            // 
            appearance107.BackColor = System.Drawing.SystemColors.Window;
            appearance107.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightDL.DisplayLayout.Appearance = appearance107;
            this.ugdRightDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance108.BackColor = System.Drawing.SystemColors.Window;
            appearance108.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightDL.DisplayLayout.Override.ActiveCellAppearance = appearance108;
            appearance109.BackColor = System.Drawing.SystemColors.Highlight;
            appearance109.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightDL.DisplayLayout.Override.ActiveRowAppearance = appearance109;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance110.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.CardAreaAppearance = appearance110;
            appearance111.BorderColor = System.Drawing.Color.Silver;
            appearance111.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightDL.DisplayLayout.Override.CellAppearance = appearance111;
            this.ugdRightDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightDL.DisplayLayout.Override.CellPadding = 0;
            appearance112.BackColor = System.Drawing.SystemColors.Control;
            appearance112.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance112.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance112.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.GroupByRowAppearance = appearance112;
            appearance113.TextHAlignAsString = "Left";
            this.ugdRightDL.DisplayLayout.Override.HeaderAppearance = appearance113;
            this.ugdRightDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance114.BackColor = System.Drawing.SystemColors.Window;
            appearance114.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightDL.DisplayLayout.Override.RowAppearance = appearance114;
            this.ugdRightDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance115.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance115;
            this.ugdRightDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftDL
            // 
            appearance116.BackColor = System.Drawing.SystemColors.Window;
            appearance116.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftDL.DisplayLayout.Appearance = appearance116;
            this.ugdLeftDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance117.BackColor = System.Drawing.SystemColors.Window;
            appearance117.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveCellAppearance = appearance117;
            appearance118.BackColor = System.Drawing.SystemColors.Highlight;
            appearance118.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveRowAppearance = appearance118;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance119.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.CardAreaAppearance = appearance119;
            appearance120.BorderColor = System.Drawing.Color.Silver;
            appearance120.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftDL.DisplayLayout.Override.CellAppearance = appearance120;
            this.ugdLeftDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftDL.DisplayLayout.Override.CellPadding = 0;
            appearance121.BackColor = System.Drawing.SystemColors.Control;
            appearance121.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance121.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance121.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance121.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.GroupByRowAppearance = appearance121;
            appearance122.TextHAlignAsString = "Left";
            this.ugdLeftDL.DisplayLayout.Override.HeaderAppearance = appearance122;
            this.ugdLeftDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance133.BackColor = System.Drawing.SystemColors.Window;
            appearance133.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftDL.DisplayLayout.Override.RowAppearance = appearance133;
            this.ugdLeftDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance134.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance134;
            this.ugdLeftDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // prefBox
            // 
            ultraGridBand1.ColHeadersVisible = false;
            this.prefBox.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.prefBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.prefBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.prefBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // 
            // cityBox
            // 
            this.cityBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cityBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cityBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // c1RadarChart
            // 
            this.c1RadarChart.BackColor = System.Drawing.Color.Transparent;
            this.c1RadarChart.Interaction.RotateData = "AxesXY;None;Left";
            this.c1RadarChart.Interaction.ScaleData = "AxesXY;Control;Left";
            this.c1RadarChart.Interaction.TranslationData = "AxesXY;Shift;Left";
            this.c1RadarChart.Interaction.ZoomData = "AxisX;Alt;Left";
            this.c1RadarChart.Location = new System.Drawing.Point(467, 268);
            this.c1RadarChart.Name = "c1RadarChart";
            this.c1RadarChart.PropBag = resources.GetString("c1RadarChart.PropBag");
            this.c1RadarChart.Size = new System.Drawing.Size(200, 200);
            this.c1RadarChart.TabIndex = 5;
            this.c1RadarChart.Visible = false;
            // 
            // c1Chart1
            // 
            this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
            this.c1Chart1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.c1Chart1.Location = new System.Drawing.Point(203, 224);
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            this.c1Chart1.Size = new System.Drawing.Size(306, 111);
            this.c1Chart1.TabIndex = 6;
            this.c1Chart1.Visible = false;
            // 
            // BunsekiSindanSogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "BunsekiSindanSogo";
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).EndInit();
            this.pnlPrefBox.ResumeLayout(false);
            this.pnlPrefBox.PerformLayout();
            this.pnlCityBox.ResumeLayout(false);
            this.pnlCityBox.PerformLayout();
            this.pnlBatchSetBtn.ResumeLayout(false);
            this.pnlPlaceChoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1RadarChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>観点別正答率レーダーチャート</summary>
        protected C1.Win.C1Chart.C1Chart c1RadarChart;
        /// <summary>教科別正答率スプライン曲線</summary>
        private C1.Win.C1Chart.C1Chart c1Chart1;
        #endregion

        #endregion
    }
}
