/*
 * Shows a class's results list as two side-by-side Infragistics grids, with Excel export and an
 * ActiveReports printout. The left grid holds one row per pupil and the right grid holds score and
 * evaluation columns built per subject and viewpoint. Data flows through shared fields in a fixed
 * order: InitializeLoadData fills the pupil score lists, PreLoadData builds _kantenEachOfKyoka and
 * _gakkiList, SetupGrid builds columns and positions the grids, and LoadGridData binds the tables.
 * Left-navi class changes and right-navi display toggles rerun parts of this chain. Printing and
 * export read the tables and grids this chain leaves behind.
 */
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using quateto.Common;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Utils;
using quateto.ShukeiOutput.Logics;
using quateto.ShukeiOutput.Controls.Main.Navi;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using Visibility = System.Windows.Visibility;

namespace quateto.ShukeiOutput.Controls.Main.Sub
{
    /// <summary>
    /// 成績一覧表
    /// </summary>

    public class OutputSeisekiItiran : SubHasGridBase
    {
        /// <summary>
        /// 成績一覧表ロジック
        /// </summary>
        private Logics.OutputSeisekiItiranLogic OutputSeisekiItiranLogic;

        /// <summary>
        /// 左グリッドの幅
        /// </summary>
        private const int ___LEFTGRID_WIDTH = 182;

        /// <summary>
        /// 右余白
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下余白
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// グリッドの左位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの上位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右グリッド間の余白
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 評価基準データ
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData;

        /// <summary>
        /// 右のナビゲーターバー
        /// </summary>
        protected RightNaviOutput _rightNavi;

        /// <summary>
        /// 児童得点データ
        /// </summary>
        private List<JidoTokutenData> _jidoTokutenData;

        /// <summary>
        /// 児童Kanitaiデータ
        /// </summary>
        private List<JidoTokutenData> _jidoKanitaiData;

        /// <summary>
        /// 観点ごとの教科データ
        /// </summary>
        private List<TangenOrKantenEachOfOther> _kantenEachOfKyoka;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Pupil table built by LoadGridData from the pupil cache and bound to the left grid.
        /// </summary>
        private DataTable _dtJido { get; set; }

        private DataTable _dtScheme { get; set; }

        /// <summary>
        /// Score and evaluation table bound to the right grid and also used as the printed report's
        /// DataSource, so printing shows what the last LoadGridData produced.
        /// </summary>
        private DataTable _dtTokutenHyoka { get; set; }

        /// <summary>
        /// 年間モードかどうか
        /// </summary>
        public bool isNenkan { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputSeisekiItiran(LeftNavi uctlLeftNavi, RightNaviOutput uctlRightNavi)
        {
            OutputSeisekiItiranLogic = new OutputSeisekiItiranLogic(BLCLSID.OutputSeisekiItiranLogic);
            this.InitializeComponent();

            this._useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            // With this false, the bodies of InitializeLeftNavi, InitializeRightNavi and the
            // left-navi handler all run.
            IsUnderDevelopmentFunc = false;
            this.TitleName = "成績一覧表";

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            // In year mode, PreLoadData keeps every term instead of only the current one.
            isNenkan = true;

            // A single dialog instance is handed to each print popup, so every Printout call
            // shares the same PrintDialog object.
            this._PrintDialog = new PrintDialog();

            // Resize relayouts the grids with the same formula SetupGrid uses.
            this.Resize += new System.EventHandler(OnResize);
            LeftNaviChanged += new System.EventHandler(OnLeftNaviChanged);
            RightNaviChanged += new System.EventHandler(OnRightNaviChanged);
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);

            // Only the right grid gets this handler, so score-cell coloring never touches the left
            // pupil grid.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
        }

        #region DrawFunction
        /// <summary>
        /// 画面ｺﾝﾄﾛｰﾙの初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // 現在設定値を作る
                _CurrentSettingValues.GengoKanten = 2; // 校点を1:漢字の校点で表示2:成績一覧表作成時に任意で指定3の中から設定、管理者ﾒﾆｭｰのﾏｽﾀｶﾝﾘ→漢点換算計算式設定→学年毎

                // Both grids are undocked so SetupGrid and OnResize can place them by Left, Top,
                // Width and Height.
                pnlSubControl.Visible = false;
                var dockStyle = ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                // 割り込みモードの解除
                InterruptMode = false;

                // タイトル更新
                this._TitleInfoItems = new int[] { 1 };

                //管理者設定の設定値
                SetCurrentSettingValues();
                // After the admin settings are read, these lines force display defaults: all
                // subjects, totals and Kanitai columns, and all three terms plus the yearly
                // column.
                _CurrentSettingValues.TestOtherCd = 1;
                _CurrentSettingValues.DispKyoka = DISP_KYOKA.ALL;
                _CurrentSettingValues.DispKantenBunkatu = GetCacheOfConfigInfoDataByGengoBunkatu == 1 ? KANTEN_BUNKATU.BUNKATU : KANTEN_BUNKATU.NORMAL;
                _CurrentSettingValues.DispItiranGoukei = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispItiranKanitai = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispGakki_One = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispGakki_Two = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispGakki_Three = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispGakki_Nenkan = BOOL_YES_NO.YES;
                // This direct cast replaces the conditional value assigned a few lines above, so
                // the config integer maps straight onto KANTEN_BUNKATU.
                _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)GetCacheOfConfigInfoDataByGengoBunkatu;
                _CurrentSettingValues.DispModeType = DISP_MODE.ALPHABET;
                // The title info is built from _TitleInfoItems, which was set to the single item 1
                // above.
                UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user rather than rethrown, so the screen may
                // stay with partly applied settings.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーターバー設定
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // The visibility changes are bracketed by suspendMode true and false, and the
                // gakunen reset runs only after suspendMode is cleared.
                this._leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                // Only the class selector stays visible. Grade, subject, term, unit and pupil
                // selectors are collapsed.
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed;
                this._leftNavi.suspendMode = false;
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーターバー設定
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                this._rightNavi.suspendMode = true;
                this._rightNavi.fncPrint.Visibility = Visibility.Visible;
                this._rightNavi.fncHyokaKijyun.Visibility = Visibility.Visible;
                this._rightNavi.fncOutputType.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispHyokakijyun.Visibility = Visibility.Collapsed;
                this._rightNavi.fncSettei.Visibility = Visibility.Visible;
                this._rightNavi.fncDispOrderBy.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispKyoka.Visibility = Visibility.Visible;
                this._rightNavi.fncDispMode.Visibility = Visibility.Visible;
                this._rightNavi.fncDispKantenGokei.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispKanitai.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispClassAvg.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispThink.Visibility = Visibility.Collapsed;
                this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
                this._rightNavi.fncDispShukeiHantei.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispShukeiToutatudo.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispItiranGoukei.Visibility = Visibility.Visible;
                this._rightNavi.fncDispItiranKanitai.Visibility = Visibility.Visible;
                this._rightNavi.fncDispGakki_One.Visibility = Visibility.Visible;
                this._rightNavi.fncDispGakki_Two.Visibility = Visibility.Visible;
                this._rightNavi.fncDispGakki_Three.Visibility = Visibility.Visible;
                this._rightNavi.fncDispGakki_Nenkan.Visibility = Visibility.Visible;
                // Mode 1 is labelled as reach rate and mode 2 as A・B・C, and the check state below
                // is chosen from DispModeType.
                this._rightNavi.rbtnDispMode_1.Content = "到達率";
                this._rightNavi.rbtnDispMode_2.Content = "A・B・C";
                // The initial DispModeType is ALPHABET, not TOTATUDO, so the A・B・C
                // button starts checked.
                if (_CurrentSettingValues.DispModeType == DISP_MODE.TOTATUDO)
                {
                    this._rightNavi.rbtnDispMode_1.IsChecked = true;
                }
                else
                {
                    this._rightNavi.rbtnDispMode_2.IsChecked = true;
                }

                this._rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// Full reload in the order the fields need: data lists first, then derived lists, then
        /// grid columns, then bound data.
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            try
            {
                // 現在設定値を作る
                SetCurrentSettingValues();

                // データを取込む						
                InitializeLoadData();

                // データを事前処理する
                PreLoadData();

                // Gridを設定する
                SetupGrid();

                // グリットにデータを設定する
                LoadData();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// A new array is returned on each access, left grid first. Base code looping over it sees
        /// both grids.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new[] { ugdLeft, ugdRight };
            }
        }

        /// <summary>
        /// グリットの設定
        /// </summary>
        protected override void SetupGrid()
        {
            // 親側のGrid初期化処理
            base.SetupGrid();

            // Both grids are detached from their data before their bands are rebuilt. LoadGridData
            // binds them again afterwards.
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            // フォントの設定をおこない、Viewableを計算する
            OutputSeisekiItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            if (FormGrids != null)
            {
                foreach (var ugd in FormGrids)
                {
                    // Both grids use the same fixed row height so their rows line up side by side.
                    ugd.DisplayLayout.Override.DefaultRowHeight = 30;
                }
            }

            // 必要なGridのBandを作成する
            {
                UltraGridBand layout = ugdLeft.DisplayLayout.Bands[0];
                layout.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                // ヘッダー情報の設定
                OutputSeisekiItiranLogic.AddDataColumnLeft(layout, null, false, false, _CurrentSettingValues);

                // The left grid width comes from the resolved card width of its columns plus 2
                // pixels, not from a fixed constant.
                _ugdLefWidth = layout.CardWidthResolved + 2;

                // These literals equal ___GRID_LEFT_POSITION and ___GRID_TOP_POSITION. The height
                // is the panel height minus ___BOTTOM_SPACE_OFFSET (1).
                this.ugdLeft.Left = 4;this.ugdLeft.Top = 0;this.ugdLeft.Width = _ugdLefWidth;this.ugdLeft.Height = this.pnlSubBody.Height - 1;

                // The left grid shows no scrollbars of its own.
                ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None; // スクロールバーを表示しない

                {
                    var layout1 = ugdRight.DisplayLayout.Bands[0];
                    layout1.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                    // ヘッダー情報の設定
                    OutputSeisekiItiranLogic.AddDataColumnRight(layout1, null, false, false, _kantenEachOfKyoka, _CurrentSettingValues);

                    ugdRight.Top = ugdLeft.Top;
                    // Example: with a left grid 180 pixels wide and a 1000-pixel panel, Left = 4 +
                    // 180 - 2 = 182, overlapping the left grid by 2 pixels. Width = 1000 - (180 +
                    // 4 - 2) - 4 = 814, leaving the right edge 4 pixels inside the panel.
                    ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
                    ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
                    ugdRight.Height = ugdLeft.Height;
                }
            }
        }

        /// <summary>
        /// 画面ｺﾝﾄﾛｰﾙの初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The settings are set first because InitializeRightNavi reads DispModeType to choose
            // which radio button to check.
            try
            {
                // 画面ｺﾝﾄﾛｰﾙの初期化
                this.InitializeControl();

                // 左ﾅﾋﾞﾊﾞｰの初期化
                this.InitializeLeftNavi();

                // 右ﾅﾋﾞﾊﾞｰの初期化
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region Loader
        /// <summary>
        /// データロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Unit and criteria data come straight from the cache. The two pupil lists are
                // derived by the logic from the score, Kanitai score and pupil caches under the
                // current settings.
                _tangenData = this.GetCacheOfTangenData;
                _hyokaKijyunData = this.GetCacheOfHyokakijyunData;
                _jidoTokutenData = OutputSeisekiItiranLogic.GetJidoTotatudoDataWithNenkan(this.GetCacheOfTokutenData, this._tangenData, this.GetCacheOfJidoData, this._CurrentSettingValues);
                _jidoKanitaiData = OutputSeisekiItiranLogic.GetJidoKanitaiData(this.GetCacheOfTokutenKanitaiData, this._tangenData, this.GetCacheOfJidoData, this._CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // On failure the lists keep their previous values, and later steps run on them.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データの事前処理
        /// </summary>
        protected override void PreLoadData()
        {
            //教科と換算値情報を取ってくる
            _kantenEachOfKyoka = OutputSeisekiItiranLogic.GetKantenEachOfKyoka(this.GetCacheOfKyokaMaster, this.GetCacheOfKantenMaster, this._CurrentSettingValues);

            // Example: if GetGakkiList returns terms 1, 2 and 3 and GetGakkiCd is 2, year mode
            // keeps all three terms, while term mode keeps only [2].
            if (isNenkan)
            {
                this._gakkiList = this.GetGakkiList.ToList();
            }
            else
            {
                this._gakkiList = this.GetGakkiList.Where(q => q.GAKKI_CD == this.GetGakkiCd).ToList();
            }
        }

        /// <summary>
        /// グリットにデータを設定する前の処理
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // The right table combines the viewpoint list and term list from PreLoadData with
                // the pupil score, Kanitai and criteria data from InitializeLoadData.
                this._dtJido = OutputSeisekiItiranLogic.GetJidoData(this.GetCacheOfJidoData, this._CurrentSettingValues);
                this._dtTokutenHyoka = OutputSeisekiItiranLogic.CreateTokutenForGridData(this._kantenEachOfKyoka, this._gakkiList, this._jidoTokutenData, this._jidoKanitaiData, this.GetCacheOfJidoData, this._hyokaKijyunData, this._CurrentSettingValues);

                ugdLeft.DataSource = new BindingSource(this._dtJido, null);
                ugdRight.DataSource = new BindingSource(this._dtTokutenHyoka, null);
            }
            catch (Exception ex)
            {
                // Failures are only logged as warnings, and true is returned anyway, so callers
                // cannot detect a failed bind from the result.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return true;
        }
        #endregion
        #region EventFunction

        /// <summary>
        /// OnResize処理
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // The left grid keeps its width on resize. Only its height follows the panel, and the
            // right grid takes the remaining width.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;

            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
        }

        /// <summary>
        /// LeftNaviのOnChanged処理
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // 現在設定値を作る
                base.SetCurrentSettingValues();
                // The args must be a NaviEventArgs. Any other type makes the cast yield null and
                // the member access throw.
                switch ((e as NaviEventArgs).eventCommand)
                {
                    // A class change reinitializes settings and navis, then refetches and rebuilds
                    // everything, calling LoadGridData directly to bind the tables.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // ﾘﾀｰﾝ実行時の初期化
                        this.InitialaizeClassControl();
                                              
                        // データをﾛｰﾄﾞしておく
                        this.InitializeLoadData();

                        // 事前処理
                        this.PreLoadData();

                        // 現在設定値でGrid初期化
                        SetupGrid();

                        // Gridにﾃﾞｰﾀ設定
                        this.LoadGridData();
                        break;
                }
            }
            // タイトル更新
            UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }

        /// <summary>
        /// RightNaviのOnChanged処理
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each listed display toggle rebuilds the derived lists, columns and bound data but
            // does not call InitializeLoadData, so the pupil score lists are not refetched.
            switch ((e as NaviEventArgs).eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_KANITAI:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_GOUKEI:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_ONE:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_TWO:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_THREE:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_NENKAN:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.OUTPUT_TYPE:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_LANG_BUNKATU:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
            }

            // 印刷プレビュー
            if ((e as NaviEventArgs).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // Printing and export run only when IsNotEntryJidoOrTangen returns false.
                if (!this.IsNotEntryJidoOrTangen())
                {
                    this.Printout();
                }
            }

            // excel出力
            if ((e as NaviEventArgs).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                if (!this.IsNotEntryJidoOrTangen())
                {
                    this.ExcelOutPut();
                }
            }
        }


        /// <summary>
        /// 行の初期化時に得点セルのフォント色を変更する
        /// </summary>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Coloring is applied only on a row's first initialization, not when the row is
            // reinitialized.
            if (!e.ReInitialize)
            {
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    // A column qualifies when its key contains TOKUTEN, unless the key begins with
                    // HEAD.
                    if (!cell.Column.Key.StartsWith("HEAD") &&
                        cell.Column.Key.Contains("TOKUTEN"))
                    {
                        ChangeFontColorOfABC(cell);
                    }
                }
            }
        }
        #endregion

        #region NormalFunciton

        /// <summary>
        /// EXCELで出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            // For example, class name 1組 gives the default name 1組_成績一覧表. The title is joined into
            // the format string itself, not passed as an argument.
            var defaultName = string.Format("{0}_" + this.TitleName, _quatetoCache.LeftNaviInfo.CLASS_NAME);
            string path = zaltaZo.Common.Utils.Util.GetSaveFileName(
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), defaultName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null path from the save dialog means nothing is exported.
            if (path != null)
            {
                var workbook = new Workbook();
                // Both grids go into one workbook starting at row index 2. The left grid starts at
                // column index 0 and the right grid at column index 3.
                ugeExcelExport.Export(ugdLeft, workbook, 2, 0);
                ugeExcelExport.Export(ugdRight, workbook, 2, 3);

                try
                {
                    // Only IOException and UnauthorizedAccessException are handled here. Any other
                    // exception from Save leaves this method.
                    workbook.Save(path);
                }
                catch (System.IO.IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }

        #region PrintControl
        /// <summary>
        /// 印刷用Reportのデータを作成します。
        /// </summary>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw)
        {
            // A progress form is shown while the report is built. Any exception is only logged,
            // and the method then returns null.
            FrmProgress frmMessage = null;
            SectionDocument reportDoc = null;

            try
            {
                frmMessage = new FrmProgress();
                frmMessage.Show();
                frmMessage.Refresh();

                var report = new Reports.RptOutputSeiseki();

                // レポート作成
                report.MakeHeaderDetailObject(_kantenEachOfKyoka, this._CurrentSettingValues, this._quatetoCache);
                // The report binds to the right-grid table. Its header layout is built from the
                // same viewpoint list used for the grid columns.
                report.DataSource = _dtTokutenHyoka;

                // ページレベルで設定された用紙設定情報を、レポート全体に反映させます
                if (PageSettings != null)
                {
                    // Printout passes null here, so the first document is built without applying
                    // page settings.
                    SetPageSettings(report, PageSettings);
                }

                //上下余白を設定
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;
                
                if (IsReduce)
                {
                    SetIsReduce(report);
                }

                // レポートを出力
                report.Run();
                reportDoc = report.Document;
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
                // Close and Dispose each have their own try, so a failing Close still lets Dispose
                // run.
                if (frmMessage != null)
                {
                    try
                    {
                        frmMessage.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        frmMessage.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            // This is null when building the report failed.
            return reportDoc;
        }

        /// <summary>
        /// 印刷用Reportのデータを作成します。
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // The caller's argument order differs from PreviewPrint's, so the flags are passed by
            // position in PreviewPrint's order: reduce first, then preview.
            var doc = this.PreviewPrint(pageSettings, isReduce, isPreview);

            if (isPreview)
            {
                // The preview viewer is created only for preview requests. The document is
                // returned in both cases.
                this.CreatePreviewViewerDocument(doc);
            }

            return doc;
        }

        /// <summary>
        /// 印刷アクション
        /// </summary>
        private void Printout()
        {
            // The popup first gets a document built with no page settings and no reduction. Later
            // rebuilds go through the ReportPrintRequest delegate with the popup's own settings.
            using (FrmNonePrintRangePage popup = new FrmNonePrintRangePage())
            {
                popup.QuatetoCache = this._quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                popup.PrintCustomInfo = this.PrintCustomInfo;
                popup.PreviewCloseMode = false;
                popup.ARDocument = PreviewPrint(null, false, false);
                popup.ReportPrintRequest += ReportPrintRequest;
                popup.MyPrintDialog = this._PrintDialog;
                // The popup is modal, and the using block disposes it once the dialog closes.
                popup.ShowDialog(this);
            }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose. The base class always gets
            // the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the component container and font-based autoscaling are set up here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
