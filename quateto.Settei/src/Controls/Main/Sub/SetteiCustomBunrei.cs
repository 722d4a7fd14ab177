/*
 * Lets the user edit custom sample sentences for a chosen grade and class in a grid, and keeps
 * them in XML files under a settings folder beside the application's startup folder. The grade
 * combo lists 1年 to 6年, and the class combo is filled from the class-name XML for that grade.
 * Changing either combo first calls Validate, which offers to save unsaved edits, then updates
 * currentSettingGakunenCd or currentSettingClassCd. A class code of 0 selects the per-grade file
 * and any other code selects the per-class file, for both loading and saving. Rows added through
 * the right navigation, cell edits and pastes set IsEdit, and a successful save clears it and
 * marks the cache valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;

using jalleNo.Common;

using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;

using quateto.Common.Controls;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 自作文例の設定
    /// </summary>
    public class SetteiCustomBunrei : SubHasGridBase
    {
        #region --読込設定---------------------------------------------
        // 一覧グリッドXにかかっての　横 位置
        private const int GRID_LEFT_POSITION = 4;
        // パネルY１にかかっての　縦 位置
        private const int GRID_TOP_POSITION = 35;
        #endregion

        #region --定数定義---------------------------------------------
        // 下余白
        private const int BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// Relative to the parent of Application.StartupPath; this file holds the class names per
        /// grade that fill the class combo.
        /// </summary>
        private const string XML_CLASS_COMBOX_LIST_PATH = @"settings\customBunrei\settingClassName.xml";
        /// <summary>
        /// Used when currentSettingClassCd is 0, for both LoadGridData and SaveData.
        /// </summary>
        private const string XML_GAKUNE_BUNREI_LIST_PATH = @"settings\customBunrei\settingGakuneBunrei.xml";
        /// <summary>
        /// Used when currentSettingClassCd is non-zero; the grade and class codes are passed along
        /// so the logic can find the matching entries.
        /// </summary>
        private const string XML_CLASS_BUNREI_LIST_PATH = @"settings\customBunrei\settingClassBunrei.xml";

        /// <summary>
        /// Shown after WriteBunreiForGridData reports success.
        /// </summary>
        private const string SAVE_SUCCESS_MESSAGE = "正常に登録しました";
        /// <summary>
        /// Shown when WriteBunreiForGridData returns false; an exception during saving is rethrown
        /// instead.
        /// </summary>
        private const string SAVE_ERROR_MESSAGE = "XMLファイルとして保存できませんでした\n設定ファイルに不具合があります";
        /// <summary>
        /// Yes/no prompt raised by Validate while IsEdit is set.
        /// </summary>
        private const string SAVE_DATA_MESSAGE = "データが変更されております。保存しますか？";
        #endregion

        #region --プロパティ---------------------------------------------
        // 右ナビゲーション
        RightNaviSettei _rightNavi;
        #endregion
        #region --メンバ変数---------------------------------------------
        /// <summary>
        /// Blue explanatory caption placed above the grid by InitializeCustomComponent.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel utlCaption;
        /// <summary>
        /// SetupLabel is passed this field but creates its own label, so the label shown in the
        /// panel is a separate instance.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel utlGakunen;
        /// <summary>
        /// Passed to SetupLabel the same way as utlGakunen.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel utlClass;

        // 一覧表示・登録用
        private DataTable dtCustomBunreiData;

        // クラス名の一覧を格納
        private Dictionary<int, string> classNameList;

        // 現在の学年名とクラス名
        private int currentSettingGakunenCd;
        /// <summary>
        /// Key taken from classNameList for the displayed class name; when no entry matches,
        /// FirstOrDefault yields the default pair, so this becomes 0 and the grade-level file is
        /// used.
        /// </summary>
        private int currentSettingClassCd;

        // 学年の一覧を格納
        private List<string> gakunenComboList;

        // 初期データを見ているかどうか
        private bool isInitGakunenComboBox;
        /// <summary>
        /// Both flags start false and become true at the end of the first ValueChanged call, so an
        /// exception in that first call is swallowed without a message or a log entry.
        /// </summary>
        private bool isInitClassComboBox;

        // ビジネスロジック
        private SetteiCustomBunreiLogic setteiCustomBunreiLogic;

        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public SetteiCustomBunrei(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // Starts empty; it is replaced only when the class-name XML exists.
            classNameList = new Dictionary<int, string>();
            // Row index equals grade minus one, which SetupComboBoxDataSourc relies on, and
            // prefBox_ValueChanged turns a label back into a number by removing 年.
            gakunenComboList = new List<string>
            {
                {"1年"}, {"2年"}, {"3年"}, {"4年"}, {"5年"},{"6年"}
            };
            // Created before InitializeComponent because the combo and grid setup later in the
            // lifecycle calls into this logic object.
            setteiCustomBunreiLogic = new SetteiCustomBunreiLogic(BLCLSID.SetteiCustomBunreiLogic);
            // Must run before the handlers below are attached, because those lines use the grids
            // and combos it configures.
            InitializeComponent();

            // 説明ラベルの設置
            InitializeCustomComponent();

            // キャッシュ項目をセットする。
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            // With this false, InitializeRightNavi shows the save and add-row buttons.
            IsUnderDevelopmentFunc = false;

            // Passed to UpdateTitle in InitializeControl.
            this.TitleName = "自作文例の設定";
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            // Resets the right navigation to its first sub-page whenever this screen is built.
            _rightNavi.subPageCode = 0;

            // The handler recomputes the grid size with the same formula that SetupGrid uses.
            this.Resize += new System.EventHandler(this.OnResize);
            // Only the add-row command is handled; every other command is ignored.
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            // An update request goes through Validate, so unsaved edits are offered for saving
            // first.
            this.UpdateData += new EventHandler(OnUpdateData);
            // The grade and class combos drive which file and entries the grid shows.
            this.prefBox.ValueChanged += new EventHandler(this.prefBox_ValueChanged);
            this.cityBox.ValueChanged += new EventHandler(this.cityBox_ValueChanged);
            // Enter and leave handlers are shared by both combos to highlight the drop-down row
            // under the pointer.
            this.prefBox.MouseEnterElement += new UIElementEventHandler(this.MouseEnterElement);
            this.prefBox.MouseLeaveElement += new UIElementEventHandler(this.MouseLeaveElement);
            this.cityBox.MouseEnterElement += new UIElementEventHandler(this.MouseEnterElement);
            this.cityBox.MouseLeaveElement += new UIElementEventHandler(this.MouseLeaveElement);
            // Marks the screen as edited only when a cell's text really changed.
            this.ugdLeft.AfterCellUpdate += new CellEventHandler(this.ugdLeft_AfterCellUpdate);
            // Double-clicking a cell puts it into edit mode.
            this.ugdLeft.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            // Copy, paste and delete keys go through ugd_KeyDown.
            this.ugdLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugd_KeyDown);
        }
        #region --コントロールデザイン設定------------------------------
        /// <summary>
        /// デザイナーにより作成されたメソッド。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            this.SuspendLayout();
            // 
            // ugdLeft
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance1;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance4.BackColor = System.Drawing.SystemColors.Highlight;
            appearance4.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance4;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance3;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance5;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance7.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance8;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRight
            // 
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance10;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance13;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance14.BackColor = System.Drawing.SystemColors.Control;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance14;
            appearance15.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance15;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance16;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance17;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRightB
            // 
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightB.DisplayLayout.Appearance = appearance18;
            this.ugdRightB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightB.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance21.BackColor = System.Drawing.SystemColors.Highlight;
            appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightB.DisplayLayout.Override.ActiveRowAppearance = appearance21;
            this.ugdRightB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.CardAreaAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightB.DisplayLayout.Override.CellAppearance = appearance23;
            this.ugdRightB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightB.DisplayLayout.Override.CellPadding = 0;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance24.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.GroupByRowAppearance = appearance24;
            appearance25.TextHAlignAsString = "Left";
            this.ugdRightB.DisplayLayout.Override.HeaderAppearance = appearance25;
            this.ugdRightB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightB.DisplayLayout.Override.RowAppearance = appearance26;
            this.ugdRightB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightB.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
            this.ugdRightB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftB
            // 
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftB.DisplayLayout.Appearance = appearance28;
            this.ugdLeftB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftB.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftB.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftB.DisplayLayout.Override.CellAppearance = appearance32;
            this.ugdLeftB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftB.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.ugdLeftB.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.ugdLeftB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftB.DisplayLayout.Override.RowAppearance = appearance35;
            this.ugdLeftB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftB.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.ugdLeftB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRightDL
            // 
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightDL.DisplayLayout.Appearance = appearance37;
            this.ugdRightDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightDL.DisplayLayout.Override.ActiveCellAppearance = appearance38;
            appearance39.BackColor = System.Drawing.SystemColors.Highlight;
            appearance39.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightDL.DisplayLayout.Override.ActiveRowAppearance = appearance39;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance40.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.CardAreaAppearance = appearance40;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            appearance41.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightDL.DisplayLayout.Override.CellAppearance = appearance41;
            this.ugdRightDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightDL.DisplayLayout.Override.CellPadding = 0;
            appearance42.BackColor = System.Drawing.SystemColors.Control;
            appearance42.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance42.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance42.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.GroupByRowAppearance = appearance42;
            appearance43.TextHAlignAsString = "Left";
            this.ugdRightDL.DisplayLayout.Override.HeaderAppearance = appearance43;
            this.ugdRightDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            appearance44.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightDL.DisplayLayout.Override.RowAppearance = appearance44;
            this.ugdRightDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance45;
            this.ugdRightDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftDL
            // 
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftDL.DisplayLayout.Appearance = appearance46;
            this.ugdLeftDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveCellAppearance = appearance47;
            appearance48.BackColor = System.Drawing.SystemColors.Highlight;
            appearance48.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveRowAppearance = appearance48;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.CardAreaAppearance = appearance49;
            appearance50.BorderColor = System.Drawing.Color.Silver;
            appearance50.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftDL.DisplayLayout.Override.CellAppearance = appearance50;
            this.ugdLeftDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftDL.DisplayLayout.Override.CellPadding = 0;
            appearance51.BackColor = System.Drawing.SystemColors.Control;
            appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance51.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance51.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.GroupByRowAppearance = appearance51;
            appearance52.TextHAlignAsString = "Left";
            this.ugdLeftDL.DisplayLayout.Override.HeaderAppearance = appearance52;
            this.ugdLeftDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance53.BackColor = System.Drawing.SystemColors.Window;
            appearance53.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftDL.DisplayLayout.Override.RowAppearance = appearance53;
            this.ugdLeftDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance54.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance54;
            this.ugdLeftDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // pnlPrefLabel
            // 
            this.pnlPrefLabel.Size = new System.Drawing.Size(66, 23);
            // 
            // pnlCityLabel
            // 
            this.pnlCityLabel.Location = new System.Drawing.Point(256, 2);
            this.pnlCityLabel.Size = new System.Drawing.Size(62, 23);
            // 
            // pnlPrefBox
            // 
            this.pnlPrefBox.Location = new System.Drawing.Point(77, 3);
            // 
            // pnlCityBox
            // 
            this.pnlCityBox.Location = new System.Drawing.Point(324, 3);
            // 
            // pnlPlaceChoice
            // 
            this.pnlPlaceChoice.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPlaceChoice.Location = new System.Drawing.Point(0, 0);
            this.pnlPlaceChoice.Size = new System.Drawing.Size(680, 482);
            // 
            // prefBox
            // 
            this.prefBox.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            band1.ColHeadersVisible = false;
            this.prefBox.DisplayLayout.BandsSerializer.Add(band1);
            this.prefBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.prefBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.prefBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.prefBox.DropDownWidth = 0;
            this.prefBox.MaxDropDownItems = 10;
            // 
            // cityBox
            // 
            this.cityBox.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.cityBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cityBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cityBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cityBox.DropDownWidth = 0;
            this.cityBox.Enabled = true;
            this.cityBox.MaxDropDownItems = 10;
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // SetteiCustomBunrei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SetteiCustomBunrei";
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
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: owned components are released only on an explicit
            // dispose, then the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region --↓↓↓IControlBase interface member--↓↓↓


        /// <summary>　　初期データ取得処理,画面イニシャライズ処理</summary>
        public override void InitializeControl()
        {

            // Any failure is logged, shown to the user and rethrown, so the caller also sees the
            // screen failed to initialise.
            try
            {
                // オブジェクトの初期設定
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;

                // コントロール間インターラプト等の設定 
                base.InterruptMode = false;

                // 現在設定値更新処理
                base.SetCurrentSettingValues();

                // TitleInfo項目のリストアップ
                this._TitleInfoItems = new int[] { };

                // The title gets no extra info items because _TitleInfoItems is empty.
                base.SetCurrentSettingValues();
                base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                // Logging happens before the message box so the details are recorded even if the
                // dialog is dismissed.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
                throw;
            }
        }

        /// <summary>
        /// No screen-specific left navigation; the base behaviour is kept.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            base.InitializeLeftNavi();
        }

        public override void InitializeRightNavi()
        {
            // The buttons stay hidden while IsUnderDevelopmentFunc is true; the constructor sets
            // it to false.
            if (!IsUnderDevelopmentFunc)
            {
                // Visibility changes are bracketed by suspendMode so the navigation can apply them
                // together.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncBunreiGridAddNew.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// Left empty because loading happens when the class combo changes, through LoadGridData.
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// Builds a right-aligned, auto-sized label with the given text and name at (2, 2) and adds
        /// it to the panel.
        /// </summary>
        private void SetupLabel(UltraLabel uLabel, string lblText, string lblName, Panel panel)
        {
            // The parameter is overwritten here, so only the panel keeps a reference to this new
            // label.
            uLabel = new UltraLabel();
            uLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            uLabel.Appearance.BorderColor = System.Drawing.Color.Transparent;
            uLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            uLabel.Appearance.TextHAlignAsString = "Right";
            uLabel.Appearance.TextVAlignAsString = "Middle";
            uLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            uLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            uLabel.Font = new System.Drawing.Font("MS UI Gothic", 13.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            uLabel.Location = new System.Drawing.Point(2, 2);
            uLabel.Name = lblName;
            uLabel.AutoSize = true;
            uLabel.Text = lblText;
            panel.Controls.Add(uLabel);
            panel.ResumeLayout(false);
        }

        /// <summary>
        /// Binds the grade combo, selects the current grade, then fills the class combo from the
        /// XML and records the current grade and class codes.
        /// </summary>
        private void SetupComboBoxDataSourc()
        {
            // データソースに設定
            this.prefBox.DataSource = gakunenComboList;

            // GakunenCd maps to a row by subtracting one: grade 3 selects row 2, 3年; a grade
            // outside 1 to 6 makes the indexer throw.
            this.prefBox.SelectedRow = this.prefBox.Rows[_CurrentSettingValues.GakunenCd - 1];

            // Path.GetDirectoryName of the startup path gives its parent folder, so the XML is
            // looked up one level above the executable's folder.
            string folder = System.IO.Path.GetDirectoryName(Application.StartupPath);
            string xmlPath = System.IO.Path.Combine(folder, XML_CLASS_COMBOX_LIST_PATH);
            // ファイルの存在を確認
            if (File.Exists(xmlPath))
            {
                // Dictionaryで名前を取得
                classNameList = setteiCustomBunreiLogic.GetClassNameList(xmlPath, _CurrentSettingValues.GakunenCd);
                // Only the names are bound; codes are found again by name, so two classes with the
                // same name would resolve to the first matching key.
                this.cityBox.DataSource = classNameList.Values.ToList();
                // The first class is selected by default; this indexer throws if the XML gives no
                // classes for the grade.
                this.cityBox.SelectedRow = this.cityBox.Rows[0];
                // These codes are set only when the XML exists; otherwise they keep their earlier
                // values, which start at 0.
                currentSettingGakunenCd = _CurrentSettingValues.GakunenCd;
                // Looked up after selection because the code comes from the combo's displayed
                // text.
                currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == cityBox.Text).Key;
            }
            // Hides the header line of the class drop-down; this runs even when the XML is
            // missing.
            cityBox.DisplayLayout.Bands[0].ColHeadersVisible = false;
        }

        /// <summary>
        /// 「保存」ボタンを押下したときのイベント処理
        /// </summary>
        protected override bool SaveData()
        {
            // The save button path passes true for messageDisp.
            return this.SaveData(true);
        }
        /// <summary>
        /// 保存処理
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false if WriteBunreiForGridData reports failure, which leads to the error
            // notification below.
            bool saveSucc = false;
            string xmlPath = string.Empty;
            try
            {
                // Clearing the active cell first lets the DataRow states settle before the table
                // is written.
                PreSave();
                string folder = System.IO.Path.GetDirectoryName(Application.StartupPath);
                // Class code 0 means grade level, so that file is chosen; the same rule is used in
                // LoadGridData.
                if (currentSettingClassCd == 0)
                {
                    xmlPath = System.IO.Path.Combine(folder, XML_GAKUNE_BUNREI_LIST_PATH);
                }
                else
                {
                    xmlPath = System.IO.Path.Combine(folder, XML_CLASS_BUNREI_LIST_PATH);
                }

                // Writes the whole current table for the current grade and class codes.
                saveSucc = setteiCustomBunreiLogic.WriteBunreiForGridData(xmlPath, currentSettingGakunenCd, currentSettingClassCd, dtCustomBunreiData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // Exceptions are logged and rethrown, so neither notification below is shown in
                // that case.
                throw;
            }
            if (saveSucc)
            {
                ShowNotifyInformationMessage(SAVE_SUCCESS_MESSAGE);
                // Marking the cache valid and clearing IsEdit stops Validate from prompting again.
                _quatetoCache.IsValidate = true;
                IsEdit = false;
            }
            else
            {
                ShowNotifyErrorMessage(SAVE_ERROR_MESSAGE);
            }
            // Validate uses this result to decide whether the cache stays valid.
            return saveSucc;
        }
        /// <summary>
        /// 画面の入力チェックを行う。
        /// </summary>
        /// <returns>true：OK、false：NG</returns>
        public override bool Validate()
        {
            // Returns true in every non-exception path, so callers go ahead with the change once
            // the user has answered the prompt.
            try
            {
                // 変更されている場合
                if (IsEdit)
                {
                    // Yes saves now; No discards the pending edits by clearing IsEdit without
                    // writing anything.
                    if (ShowYesNoMessage(SAVE_DATA_MESSAGE))
                    {
                        // On a failed save the cache is marked invalid and IsEdit stays set, so
                        // the prompt comes back next time.
                        if (!SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // The rows in memory are not reloaded here; the next LoadGridData replaces
                        // them.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // Rethrown so the combo handlers' catch blocks can report the failure.
                throw;
            }

        }

        /// <summary>
        /// 保存前にグリッドのアクティブセルを解除する。
        /// </summary>
        public void PreSave()
        {
            // アクティブセルが存在したままだと DataRow のRowStateの値が戻らないので、移動しておく
            try
            {
                // Both grids lose their active cell and the right grid's cell selection is
                // cleared.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                // Failures are only logged as warnings, so saving still goes on.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 一覧上でのナビゲーションクリック時実行処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // A failure shows an error and is logged but is not rethrown, so the screen stays
            // usable.
            try
            {
                // The event arguments are cast to NaviEventArgs; only the add-row command does
                // anything here.
                switch (((NaviEventArgs)e).eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.CUSTOM_BUNREI_GRID_ADD_NEW:
                        // 新規行をグリッドに挿入する。
                        int maxRow = this.ugdLeft_AddNewRow(sender, e);
                        // The new row is found by its code, not assumed to be at the top, because
                        // header sorting can move it.
                        int index = 0;
                        foreach (UltraGridRow row in ugdLeft.Rows)
                        {
                            // Compares the first cell's value with the new code; with three
                            // existing rows the new code is 4 and the loop stops at the row
                            // showing 4.
                            if (maxRow == int.Parse(row.Cells[0].Value.ToString()))
                            {
                                break;
                            }
                            index++;
                        }
                        // If no row matched, index equals Rows.Count and nothing is activated.
                        if (ugdLeft.Rows.Count > index)
                        {
                            ugdLeft.Rows[index].Activate();
                            // Cell 2 is activated so the user can start typing in that column
                            // straight away.
                            ugdLeft.Rows[index].Cells[2].Activate();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("行の追加に失敗しました。\r\n設定ファイルに不具合があります。");
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// データ更新時の処理。
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Routes update requests through the same save prompt as the combos.
            this.Validate();
        }
        /// <summary>
        /// コンボ変更時イベント
        /// </summary>
        private void prefBox_ValueChanged(object sender, EventArgs e)
        {
            // On the first, initial-binding call, exceptions are swallowed silently; see
            // isInitGakunenComboBox.
            try
            {
                // Runs before the grade code changes, so a Yes answer saves edits under the
                // previous grade and class.
                Validate();
                // Removes 年 from the label to get the number: 4年 gives 4.
                currentSettingGakunenCd = int.Parse(prefBox.Text.Replace("年", ""));

                string folder = System.IO.Path.GetDirectoryName(Application.StartupPath);
                string xmlPath = System.IO.Path.Combine(folder, XML_CLASS_COMBOX_LIST_PATH);
                // ファイルの存在を確認
                if (File.Exists(xmlPath))
                {
                    // Dictionaryで名前を取得
                    classNameList = setteiCustomBunreiLogic.GetClassNameList(xmlPath, currentSettingGakunenCd);
                    // Rebinds the class combo with the new grade's classes and selects the first
                    // one.
                    this.cityBox.DataSource = classNameList.Values.ToList();
                    this.cityBox.SelectedRow = this.cityBox.Rows[0];
                    // If the XML is missing, the class code keeps its previous value while the
                    // grade has changed.
                    currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == cityBox.Text).Key;
                }
                cityBox.DisplayLayout.Bands[0].ColHeadersVisible = false;
                // Turning the combo off and on again leaves it enabled.
                prefBox.Enabled = false;
                prefBox.Enabled = true;
            }
            catch (Exception ex)
            {
                if (isInitGakunenComboBox)
                {
                    ShowErrorMessage("学年の変更に失敗しました。\r\n設定ファイルに不具合があります。");
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                }
            }
            // Set after the first call whatever its result, so later failures are reported.
            isInitGakunenComboBox = true;
        }

        /// <summary>
        /// コンボ変更時イベント
        /// </summary>
        private void cityBox_ValueChanged(object sender, EventArgs e)
        {
            // Like the grade handler, the first call's failure is not reported.
            try
            {
                // Edits are offered for saving while the previous class code is still current, so
                // they go to the right file.
                Validate();
                // A name not found in classNameList gives code 0, which loads the grade-level
                // file.
                currentSettingClassCd = classNameList.FirstOrDefault(x => x.Value == cityBox.Text).Key;
                // Replaces dtCustomBunreiData and the grid's binding with the selected class's
                // data.
                LoadGridData();
                // Same off-and-on toggle as in the grade handler; the combo ends up enabled.
                cityBox.Enabled = false;
                cityBox.Enabled = true;
            }
            catch (Exception ex)
            {
                if (isInitClassComboBox)
                {
                    ShowErrorMessage("クラスの変更に失敗しました。\r\n設定ファイルに不具合があります。");
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                }
            }
            isInitClassComboBox = true;
        }

        /// <summary>
        /// 説明ラベルを設置する
        /// </summary>
        private void InitializeCustomComponent()
        {
            // The caption is added to pnlSubControl, whose height is set to GRID_TOP_POSITION so
            // the grid placed at that top offset sits below it.
            this.utlCaption = new UltraLabel();
            this.utlCaption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.utlCaption.Appearance.TextHAlignAsString = "Left";
            this.utlCaption.Appearance.TextVAlignAsString = "Middle";
            this.utlCaption.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.utlCaption.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.utlCaption.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlCaption.Location = new System.Drawing.Point(2, 2);
            this.utlCaption.Name = "utlCaption";
            this.utlCaption.AutoSize = true;
            // Keeps the caption panel's height equal to the grid's top offset used in SetupGrid.
            pnlSubControl.Height = GRID_TOP_POSITION;
            var captionText = "※学年、クラス単位の自作文例を登録できます。項目名をクリックすると文章を並び替えることができます。";
            this.utlCaption.Text = captionText;
            // Layout is suspended while the label is added and resumed without forcing a layout
            // pass.
            pnlSubControl.SuspendLayout();
            pnlSubControl.Controls.Add(this.utlCaption);
            pnlSubControl.ResumeLayout(false);
        }

        /// <summary>
        /// 自作文例一覧表：一覧行を追加する
        /// </summary>
        private int ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            // Any failure is logged and wrapped in an ApplicationException; OnRightNaviChanged
            // catches it and shows a message.
            try
            {
                // The new code is the row count plus one, so with five rows the new row gets 5 + 1
                // = 6.
                var maxKymRirekiCount = dtCustomBunreiData.Rows.Count + 1;
                // Formatted as a two-digit month, a slash, and the day without padding.
                var today = DateTime.Now.Date.ToString("MM/d");

                // NewRow gives the table's schema; the remaining columns keep their defaults.
                DataRow dtr = dtCustomBunreiData.NewRow();
                dtr["TARGET_CODE"] = maxKymRirekiCount.ToString();
                dtr["DATE_TIME"] = today;
                dtr["NAIYO"] = "";
                dtr["MEMO"] = "";

                // Inserted at position 0 so it appears first in an unsorted grid.
                dtCustomBunreiData.Rows.InsertAt(dtr, 0);

                // The new empty row counts as an unsaved change, so switching grade or class will
                // prompt.
                IsEdit = true;
                // Returned so the caller can find and activate the new row.
                return maxKymRirekiCount;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("グリッドデータの行追加に失敗しました。", ex);
            }
        }
        /// <summary>
        /// 自作文例一覧表：セルの値が変わったら編集中にする
        /// </summary>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Text is compared, not objects, so a value changed and then changed back does not
            // mark the screen as edited.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// Highlights the drop-down row under the pointer in either combo.
        /// </summary>
        private void MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // Retrieve the row from the element
            UltraGridRow row = (UltraGridRow)e.Element.GetContext(typeof(UltraGridRow));

            // GetContext returns null when the element is not inside a row, such as the combo's
            // edit area, and nothing changes then.
            if (row != null)
            {
                // Highlight the row
                row.Appearance.BackColor = System.Drawing.SystemColors.Highlight;
                row.Appearance.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Restores the row to white and black when the pointer leaves it.
        /// </summary>
        private void MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // Retrieve the row from the element
            UltraGridRow row = (UltraGridRow)e.Element.GetContext(typeof(UltraGridRow));

            // Rows outside a row context are skipped, as in MouseEnterElement.
            if (row != null)
            {
                // Reset the row colors
                row.Appearance.BackColor = System.Drawing.Color.White;
                row.Appearance.ForeColor = System.Drawing.Color.Black;
            }
        }
        #endregion

        #region --↓↓↓一覧関連--↓↓↓
        /// <summary>設定を行うグリッドを返します</summary>
        /// <return>配列でグリッドのオブジェクトを返します</return>
        protected override UltraGrid[] FormGrids
        {
            // Only the left grid is given to the base class for setup.
            get
            {
                // The right grid is left out here and hidden in SetupGrid.
                return new UltraGrid[] { this.ugdLeft };
            }
        }

        /// <summary>初期グリッド列結合</summary>
        protected override void SetupGrid()
        {
            // 左一覧表
            base.SetupGrid();
            // Unbinds the grid before its columns are rebuilt; LoadGridData binds it again later.
            ugdLeft.DataSource = null;
            ugdRight.Visible = false;
            // The current setting values are passed so the logic can size the grid; this runs
            // before the columns are added.
            setteiCustomBunreiLogic.SetScaleOfGrid(_CurrentSettingValues);
            var scrollAreaOfLefaLayout = this.ugdLeft.DisplayLayout.Bands[0];

            // Column layout must be set before AddDataColumnLeft builds the columns.
            scrollAreaOfLefaLayout.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            setteiCustomBunreiLogic.AddDataColumnLeft(scrollAreaOfLefaLayout, null, false, false);

            // Scrollbars appear only when the rows or columns do not fit.
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Automatic;

            // グリッド幅保持
            base._ugdLefWidth = scrollAreaOfLefaLayout.CardWidthResolved + 20;

            // 空行は表示しない
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            // Columns stretch to the grid width.
            this.ugdLeft.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // グリッドの位置・大きさ
            this.ugdLeft.Left = GRID_LEFT_POSITION;
            // The top offset matches the caption panel height set in InitializeCustomComponent.
            this.ugdLeft.Top = GRID_TOP_POSITION;
            // Height is the body height minus 1; OnResize uses the same formula.
            this.ugdLeft.Height = this.pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            // Width subtracts the left offset on both sides plus 2: a body 700 wide gives 700 - 8
            // - 2 = 690.
            this.ugdLeft.Width = this.pnlSubBody.Width - GRID_LEFT_POSITION * 2 - 2;

            // 移動ではなく、ヘッダーのソート処理を行う
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;

            // 入力セルの選択方法を設定
            SetupDisplayLayoutCellSelectMode(this.ugdLeft, CellClickAction.CellSelect, SelectType.Extended);

            // 学年、クラスのラベル位置・大きさを設定
            SetupLabel(this.utlGakunen, "学年：", "utlGakunen", this.pnlPrefLabel);
            // Label creation runs before the combos are bound.
            SetupLabel(this.utlClass, "クラス：", "utlClass", this.pnlCityLabel);
            // 学年、クラスのデータソースと表示位置を設定
            SetupComboBoxDataSourc();

            // The place-choice panel, both labels and both combos are made visible after binding.
            this.pnlPlaceChoice.Visible = true;
            this.pnlPrefLabel.Visible = true;
            this.pnlPrefBox.Visible = true;
            this.pnlCityLabel.Visible = true;
            this.pnlCityBox.Visible = true;
            this.prefBox.Visible = true;
            this.cityBox.Visible = true;

        }

        /// <summary>
        /// サイズ変更イベント
        /// </summary>
        protected override void OnResize(object sender, System.EventArgs e)
        {
            // Must stay in step with the sizing in SetupGrid or the grid will jump on the first
            // resize.
            this.ugdLeft.Height = this.pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - GRID_LEFT_POSITION * 2 - 2;
        }


        /// <summary>グリッドデータを読込む</summary>
        protected override bool LoadGridData()
        {
            // The path rule matches SaveData: class code 0 uses the grade file, any other code
            // uses the class file.
            string xmlPath = string.Empty;
            try
            {
                string folder = System.IO.Path.GetDirectoryName(Application.StartupPath);
                // Relies on currentSettingClassCd being set before this call, which
                // cityBox_ValueChanged does.
                if (currentSettingClassCd == 0)
                {
                    xmlPath = System.IO.Path.Combine(folder, XML_GAKUNE_BUNREI_LIST_PATH);
                }
                else
                {
                    xmlPath = System.IO.Path.Combine(folder, XML_CLASS_BUNREI_LIST_PATH);
                }

                // The returned table becomes the shared table that add-row and SaveData work on.
                this.dtCustomBunreiData = setteiCustomBunreiLogic.CreateCustomBunreiForGridData(xmlPath, currentSettingGakunenCd, currentSettingClassCd);

                // Bound through a BindingSource so grid edits go straight to dtCustomBunreiData.
                this.ugdLeft.DataSource = new BindingSource(this.dtCustomBunreiData, null);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped and rethrown; cityBox_ValueChanged catches this and reports it after the
                // first call.
                throw new ApplicationException("自作文例グリッドデータの初期化に失敗しました。", ex);
            }
            // Returns true only when no exception happens, since failures are thrown.
            return true;
        }

        /// <summary>
        /// 自作文例グリッドキー操作処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            // Every exception is only logged, so a failing key action never ends the screen.
            try
            {
                // The handler is attached only to ugdLeft, but the grid is taken from sender.
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                    return;//入力候補一覧の時Nullになる
                // カーソルキーの挙動を差し替え
                SetActionCursorKeyOfGrid(grid, e);
                // Copy, paste and delete act on the selected cells only outside edit mode, so
                // inside a cell the keys keep their normal text-editing behaviour.
                switch (e.KeyData)
                {
                    case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C:
                        // コピー
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V:
                        // 貼り付け
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            // No extra argument is passed, so only the columns from
                            // GetColmunsFilterSelectedCell take pasted values.
                            PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case System.Windows.Forms.Keys.Delete:
                        // 削除
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            // Marking the event handled stops the grid's own handling of the key.
                            DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    default:
                        break;
                }
                // Every key except Return, including those just handled, can start edit mode
                // through CellActionEnterEditMode.
                if (e.KeyData != (System.Windows.Forms.Keys.Return))
                {
                    CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// 貼り付け処理のセル値設定
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // キーを使って ULTRAGRIDのセルを参照する
            string key = column.Key;
            // Cells are looked up by the column key, so the paste works even if the columns have
            // been reordered on screen.
            UltraGridCell cell = grid.Rows[row].Cells[key];

            // 編集可能なセル以外は処理しない
            if (cell.Activation != Activation.AllowEdit)
                return;

            // ★ULTRAGRIDのセルに値を設定する
            // ★本来であればセルにSetValueして、キー更新処理によってDataRow側に反映されるべきところだが
            // ★キー処理側からの反映がうまくいかないので、 SetValueのパラメータ２に true を渡して、DataRow側に
            // ★設定されるようにする
            base.IsColumnsSelectedCells(grid, false);   //中で 選択状態を解除しているところも注意の事
            // Only cells with AllowEdit activation reach this point.
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 選択可能な明細列を返す
        /// </summary>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Only visible NAIYO and MEMO columns that are not disabled can be selected, so copy,
            // paste and delete never touch the code or date columns.
            return colms.Where(q => !q.Hidden && (q.Key.StartsWith("NAIYO") || q.Key.StartsWith("MEMO")) && q.CellActivation != Activation.Disabled).ToList();
        }
        #endregion
    }
}
