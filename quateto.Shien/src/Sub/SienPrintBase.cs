/*
 * Base screen for generating individual prints from a two-grid layout: ugdLeft is a fixed-height
 * header grid and ugdLeftB, below it, lists units whose rows the user activates before pressing
 * the create or copy buttons on the right navi. A derived class passes the print logic and the
 * unit column index to the constructor, then calls InitializeProperties, which wires the resize,
 * left navi, right navi and cell click events. Class or subject changes in the left navi refresh
 * the current settings and hasNeedKyoka, then rebuild the grids and reload data. Right navi
 * commands pass through ShowErrorMsgFromActiveRow, which checks the flag and the active row's
 * status before calling the virtual handlers that derived classes override.
 */
namespace quateto.Shien.Controls.Main.Sub
{
    using quateto.Common.Controls;
    using quateto.Common.Controls.Main;
    using quateto.Common.Controls.Main.Navi;
    using quateto.Shien.Controls.Main.Navi;
    using quateto.Shien.Logics;
    using SienPrintLogicBase = jalleNo.Shien.Logics.SienPrintLogicBase;
    using zaltaZo.Common;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Visibility = System.Windows.Visibility;

    public class SienPrintBase : SubHasGridBase
    {
        private const int GRID_LEFT_POSITION = 4;
        private const int GRID_TOP_POSITION = 0;
        private const int BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// Unit cell value that ChangeCellColor paints gray and that ActivateRow never highlights
        /// as a selected unit.
        /// </summary>
        protected const int JISAKU_TANGEN = 99;
        /// <summary>
        /// Pixels taken off the bottom grid's width so that its vertical scrollbar stays inside the
        /// panel.
        /// </summary>
        private const int SCROLL_BAR = 30;
        /// <summary>
        /// Index of the status column in the underlying DataRow, matching the row[3] read in
        /// ShowErrorMsgFromActiveRow; the grid's status cell is read at index 4 in SetupIsCreate.
        /// </summary>
        protected const int GRID_COLUMN_STATUS = 3;
        protected RightNaviSien _rightNavi;
        /// <summary>
        /// True when the current class has any of the listed subject assignments or is of class
        /// type 1; it gates the subject list, the title items and every create or copy command.
        /// </summary>
        protected bool hasNeedKyoka;
        protected bool selectedNeedKyoka;
        /// <summary>
        /// Index of the unit cell in ugdLeftB that ActivateRow reads and ChangeCellColor tests
        /// against JISAKU_TANGEN.
        /// </summary>
        protected int tangenCellNum;
        protected SienKobetsuPrintLogic sienPrintLogic;

        public SienPrintBase(SienKobetsuPrintLogic sienPrintLogic, int tangenCellNum)
        {
            this.sienPrintLogic = sienPrintLogic;
            this.tangenCellNum = tangenCellNum;
        }

        /// <summary>
        /// Must run from the derived constructor before the screen is used, since it attaches all
        /// event handlers. SetCurrentSettingValues must run before SetKyokaFlag, because the flag
        /// is computed from _CurrentSettingValues.ClassCd and KyokaCd.
        /// </summary>
        protected void InitializeProperties(string titleName, LeftNavi uctlLeftNavi, RightNaviSien uctlRightNavi)
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            pnlSubBody.Dock = DockStyle.Fill;

            this.IsUnderDevelopmentFunc = false;
            this.TitleName = titleName;
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.NO_USE;

            base.Resize += new EventHandler(this.OnResize);
           
            base.LeftNaviChanged += OnLeftNaviChanged;
            base.RightNaviChanged += OnRightNaviChanged;
            this.ugdLeftB.ClickCell += UgdLeftB_ClickCellEvent;
            this.SetCurrentSettingValues();
            this.SetKyokaFlag();
        }

        /// <summary>
        /// クラス変更時と初期起動時に呼ばれる。
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
               
                pnlSubControl.Visible = false;

                this.InterruptMode = false;

                this.SetCurrentSettingValues();

                this._CurrentSettingValues.ClassName = this.GetClassName;

                // Classes that need a subject show both class and subject in the title; otherwise
                // only the class is shown.
                if (!hasNeedKyoka)
                {
                    this._TitleInfoItems = new int[] {
                        (int) (LEFTNAVI_TYPE.CLASS)
                    };
                }
                else
                {
                    this._TitleInfoItems = new int[] {
                        (int) (LEFTNAVI_TYPE.CLASS),
                        (int) (LEFTNAVI_TYPE.KYOKA)
                    };
                }

                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        protected override Infragistics.Win.UltraWinGrid.UltraGrid[] FormGrids
        {
            get
            {
                // Only the two left grids are returned; ugdRight is hidden in SetupGrid and is
                // left out of this list.
                return new Infragistics.Win.UltraWinGrid.UltraGrid[] { ugdLeft, ugdLeftB };
            }
        }

        /// <summary>
        /// グリッドのセットアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // Both grids are unbound first so that the columns added below by the print logic
            // start from an empty band.
            base.SetupGrid();

            this.ugdLeftB.Visible = true;
            this.ugdRight.Visible = false;
            this.ugdLeft.DataSource = null;
            this.ugdLeftB.DataSource = null;

            /* 倍率の設定 */
            this.sienPrintLogic.SetScaleOfGrid(this._CurrentSettingValues);

            int totalWidth, totalHeight1;

            #region "グリッドレイアウト"
            UltraGridBand band = this.ugdLeft.DisplayLayout.Bands[0];
            band.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.sienPrintLogic.AddDataColumnLeft(band, null, false, false);
            // The header grid is sized to the card width the column layout resolves to, plus 2
            // pixels; OnResize later widens it to the full panel width.
            this._ugdLefWidth = band.CardWidthResolved + 2;
            #endregion
            this.ugdLeft.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.White;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Black;
            totalWidth = this._ugdLefWidth;
            // The header grid is 330 pixels high in either font mode, and the bottom grid starts
            // at the same offset.
            totalHeight1 = this._CurrentSettingValues.AppRecodeData.IsLargeFontMode ? 330 : 330;

            this.ugdLeft.Left = GRID_LEFT_POSITION;
            this.ugdLeft.Top = GRID_TOP_POSITION;
            this.ugdLeft.Height = totalHeight1;
            this.ugdLeft.Width = totalWidth;
			this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
			this.ugdLeft.DisplayLayout.Override.CellAppearance.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.ugdLeft.DisplayLayout.Override.CellAppearance.BorderColor = Color.White;
			this.ugdLeft.DisplayLayout.Override.RowAppearance.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;

            #region "グリッドレイアウト"
            UltraGridBand bandDown = this.ugdLeftB.DisplayLayout.Bands[0];
            bandDown.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.sienPrintLogic.AddDataColumnLeftB(bandDown, null, false, false);
            #endregion
            // The bottom grid takes whatever height is left below the header grid plus one pixel:
            // with a 700-pixel panel and a 330-pixel header grid it gets 371 pixels.
            totalWidth = this.pnlSubBody.Width - SCROLL_BAR;
            this._ugdBottomHeight = this.pnlSubBody.Height - this.ugdLeft.Height + BOTTOM_SPACE_OFFSET;

            this.ugdLeftB.Left = GRID_LEFT_POSITION;
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + BOTTOM_SPACE_OFFSET);
            // This assignment is the top value that remains, so the bottom grid starts at 330
            // regardless of the value computed on the line above.
            this.ugdLeftB.Top = this._CurrentSettingValues.AppRecodeData.IsLargeFontMode ? 330 : 330;
            this.ugdLeftB.Width = totalWidth;
            this.ugdLeftB.Height = this._ugdBottomHeight;
            this.ugdLeftB.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ugdLeftB.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
            this.ugdLeftB.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
        }

        /// <summary>
        /// リサイズイベント(オーバーライド)
        /// </summary>      
        protected override void OnResize(object sender, EventArgs e)
        {
            this.ugdLeft.Height = this._CurrentSettingValues.AppRecodeData.IsLargeFontMode ? 330 : 330;
            this.ugdLeft.Width = this.pnlSubBody.Width;
            //小標題は上端から一行目を挿入するための下駄履かせ(+2)
            this.ugdLeftB.Top = this._CurrentSettingValues.AppRecodeData.IsLargeFontMode ? 330 : 330;
            this.ugdLeftB.Height = (this.pnlSubBody.Height - this.ugdLeft.Height) + BOTTOM_SPACE_OFFSET + 2;
            this.ugdLeftB.Width = this.pnlSubBody.Width - SCROLL_BAR;
        }




        #region "画面レイアウト"
        /// <summary>
        /// Leaves only the class selector and the subject-for-individual-print selector visible.
        /// suspendMode is set around the visibility changes and cleared before the subject list is
        /// filled.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                base.InitializeLeftNavi();

                this._leftNavi.suspendMode = true;

                this._leftNavi.HideTangenListBox = true;

                this._leftNavi.InitTangenListBox();
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed;
                this._leftNavi.grdKyokaToKobetusPrint.Visibility = Visibility.Visible;

                this._leftNavi.HasNenkanGakkiListBox(false);

                this._leftNavi.suspendMode = false;

                // The subject list is only filled for classes that need a subject, while enabling
                // it, multi-select of children and the grade reset run in every case.
                if (hasNeedKyoka)
                {
                    this._leftNavi.InitKyokaListBoxToKobetuPrint();
                }
                this._leftNavi.EnableKyokaListBoxAtKobetuPrint();
                this._leftNavi.UseJidoMultiSelect();
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// Hides the save, print, input, output, settings, Excel and keyboard buttons and shows
        /// only create print and operation type, with suspendMode set for the duration. The
        /// keyboard button is shown and then hidden again, so it ends up collapsed.
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                this._rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = Visibility.Collapsed;
                _rightNavi.fncPrint.Visibility = Visibility.Collapsed;
                _rightNavi.fncInputType.Visibility = Visibility.Collapsed;
                _rightNavi.fncOutputType.Visibility = Visibility.Collapsed;
                _rightNavi.fncHyokaKijyun.Visibility = Visibility.Collapsed;

                _rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
                _rightNavi.fncSettei.Visibility = Visibility.Collapsed;
                _rightNavi.fncSetteiTokuten.Visibility = Visibility.Collapsed;
                _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed;
                _rightNavi.fncSoftKeybord.Visibility = Visibility.Collapsed;
                _rightNavi.fncCreatePrint.Visibility = Visibility.Visible;

                _rightNavi.fncOperationType.Visibility = Visibility.Visible;

                this._rightNavi.suspendMode = false;
            }


        }
        #endregion

        /// <summary>
        /// 新しいクラスの画面初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                //新しいクラスを選択
                InitializeLeftNavi();
                //タイトル等の設定
                InitializeControl();

                //右ナビの情報を書き換える（データが変わらなくてもナビの情報を書き換えると選択状態になってしまうため初期化後に呼ぶ）
                //データが変わらない場合でもこいつじゃないと表示が更新されない
                InitializeRightNavi();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                ShowExceptionMessage(e);
            }
        }



        /// <summary>
        /// セルの色変更.
        /// </summary>
        protected void ChangeCellColor(int cellNum)
        {
            // Every row is repainted on each call, so whatever highlight a row had before is
            // cleared: rows whose cell equals JISAKU_TANGEN become gray and all others white.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ugdLeftB.Rows)
            {
                Infragistics.Win.UltraWinGrid.CellsCollection cells = row.Cells;
                // A null or DBNull value counts as not JISAKU_TANGEN. Any other value that is not
                // an int throws here.
                if (cells[cellNum].Value != null && cells[cellNum].Value != DBNull.Value && (int)cells[cellNum].Value == JISAKU_TANGEN)
                {
                    row.Appearance.BackColor = Color.Gray;
                    continue;
                }
                row.Appearance.BackColor = Color.White;
            }
        }

        /// <summary>
        /// プリント生成ボタン押下.
        /// </summary>
        protected virtual void ClickCreatePrint()
        {
        }

		/// <summary>
		/// ひな型コピーボタン押下.
		/// </summary>
		protected virtual void ClickCopyData()
		{
		}

        /// <summary>
        /// Yes/No/Cancel prompt with Yes as the default button; the caller decides what each answer
        /// means for the print.
        /// </summary>
        protected DialogResult AskShowJidoNameMsgBox()
        {
            return ShowMessage("作成するプリントに児童名を表示しますか？", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        #region method

        /// <summary>
        /// アクティブ行が選択された.
        /// </summary>
        protected void ActivateRow(UltraGridRow row)
        {
            // The derived hook runs before the repaint, so any background color it sets on rows is
            // overwritten by ChangeCellColor.
            this.onActivateRow(row);

            if (row != null)
            {
                var targetCell = row.Cells[tangenCellNum];

                // All rows are reset first and only then is the clicked row highlighted, so at
                // most one row is Moccasin at a time. A row whose unit cell is 99, null or DBNull
                // keeps its gray or white color.
                this.ChangeCellColor(tangenCellNum);

                //単元が選択されているか判定
                if (targetCell.Value != null && targetCell.Value != DBNull.Value && (int)targetCell.Value != SienPrintBase.JISAKU_TANGEN)
                {
                    //単元が選択
                    //行を黄色に変更
                    row.Appearance.BackColor = Color.Moccasin;
                }
            }
            else
            {
                this.ChangeCellColor(tangenCellNum);
            }
        }

        protected virtual void onActivateRow(UltraGridRow row)
        {

        }

        /// <summary>
        /// 必要な教科フラグの取得
        /// </summary>
        private void SetKyokaFlag()
        {
            // The class cache is expected to contain an entry for the current class code, since
            // the result is dereferenced without a check.
            ClassAssignData classAssignData = GetCacheOfClassAssignData.Find(x => x.CLASS_CD == _CurrentSettingValues.ClassCd);

            this.hasNeedKyoka =
                (
                    classAssignData.IS_KYOKA_1 != null ||
                    classAssignData.IS_KYOKA_3 != null ||
                    classAssignData.IS_KYOKA_4 != null ||
                    classAssignData.IS_KYOKA_2 != null ||
                    classAssignData.IS_KYOKA_10 != null ||
                    classAssignData.CLASS_TYPE_CD == 1
                );


            //選択教科が必要な教科か
            selectedNeedKyoka =
                _CurrentSettingValues.KyokaCd == Constants.KyokaCdJapanese ||
                _CurrentSettingValues.KyokaCd == Constants.KyokaCdMath ||
                _CurrentSettingValues.KyokaCd == Constants.KyokaCdScience ||
                _CurrentSettingValues.KyokaCd == Constants.KyokaCdSociety ||
                _CurrentSettingValues.KyokaCd == Constants.KyokaCdForeignLanguage;
        }

        /// <summary>
        /// 年度取得
        /// </summary>
        protected int GetNendo()
        {
            // Returns 0 when CURRENT_NENDO cannot be parsed as an integer, because TryParse leaves
            // the output at 0 on failure.
            int result = 0;

            int.TryParse(Constants.CURRENT_NENDO, out result);

            return result;
        }

        /// <summary>
        /// 「作成」チェックボックスの制御.
        /// </summary>
        protected void SetupIsCreate()
        {
            var rows = this.ugdLeftB.Rows;

            /* 現在の学期取得 */
            string semester = this.getSemester(DateTime.Today);

            /* rowsの数だけ回す */
            foreach (UltraGridRow row in rows.All)
            {
                UltraGridCell cellIsCreate = row.Cells[0];
                UltraGridCell cellSemester = row.Cells[2];
                UltraGridCell cellStatus = row.Cells[4];

                string status = (string)cellStatus.Value;
                string date = (string)cellSemester.Value;

                /* 現在の学期と同じ場合はチェックを入れる */
                if (date == semester && status != SienPrintLogicBase.GRID_STATUS_UNSCORED)
                {
                    cellIsCreate.Value = true;
                }

                if (status == SienPrintLogicBase.GRID_STATUS_UNSCORED)
                {
                    /* 未採点は無効に */
                    cellIsCreate.Activation = Activation.Disabled;
                }
            }
        }

        /// <summary>
        /// 学校設定取得
        /// </summary>
        private string getSemester(DateTime date)
        {
            /* 学校設定ロジック */
            quateto.Settei.Logics.SetteiGakkoLogic get = new quateto.Settei.Logics.SetteiGakkoLogic(BLCLSID.SetteiGakkoLogic);

            /* キャッシュデータ取得 */
            List<GakkiStartEndData> cmbGakkiList = get.GetGakkiSettingList(this.GetCacheOfGakkiSettingData, int.Parse(Constants.CURRENT_NENDO));

            int gakkoSetteiId = 0;
            get.GetGakkoSetteingData(ref gakkoSetteiId);

            if (gakkoSetteiId == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
            {

                DateTime zenkiStart = new DateTime(date.Year, cmbGakkiList[3].START_DATE.Month, cmbGakkiList[3].START_DATE.Day);
                DateTime kokiStart = new DateTime(date.Year, cmbGakkiList[4].START_DATE.Month, cmbGakkiList[4].START_DATE.Day);

                // Two-term example with starts on April 1 and October 1: December 5 and February 1
                // both fall outside April 1 to October 1, so both are second term.
                if (zenkiStart <= date && date < kokiStart)
                {
                    return "前期";
                }
                else if (kokiStart <= date || date < zenkiStart)
                {
                    return "後期";
                }

            }
            else if (gakkoSetteiId == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
            {

                DateTime zenkiStart = new DateTime(date.Year, cmbGakkiList[0].START_DATE.Month, cmbGakkiList[0].START_DATE.Day);
                DateTime chunkiStart = new DateTime(date.Year, cmbGakkiList[1].START_DATE.Month, cmbGakkiList[1].START_DATE.Day);
                DateTime kokiStart = new DateTime(date.Year, cmbGakkiList[2].START_DATE.Month, cmbGakkiList[2].START_DATE.Day);


                // Three-term example with starts on April 1, September 1 and January 8: the third
                // term starts before the second within the calendar year, so the wrap-around test
                // is used. November 10 is on or after September 1, so it is 2学期. February 1 fails
                // both tests and, being on or after January 8, is 3学期.
                if (zenkiStart <= date && date < chunkiStart) return "1学期";
                else if (kokiStart < chunkiStart ? (chunkiStart <= date || date < kokiStart) : (chunkiStart <= date && date < kokiStart)) return "2学期";
                else if (kokiStart <= date || date < zenkiStart) return "3学期";




            }

            return string.Empty;
        }

        /// <summary>
        /// Extra condition that derived screens can override to block create and copy commands; the
        /// base version never blocks.
        /// </summary>
        protected virtual bool isPassOtherCellSelectTerms()
        {
            return true;
        }

        #endregion



        /// <summary>
        /// 右ナビ変更イベント
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Create and copy both go through the active row guard, help opens directly, and any
            // other command is ignored.
            switch (((SubBase.NaviEventArgs)e).eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.CREATE_PRINT:        //印刷イベントがコール
                    ShowErrorMsgFromActiveRow(() => this.ClickCreatePrint());
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA:        //プリントひな型を配布
                    ShowErrorMsgFromActiveRow(() => this.ClickCopyData());
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_HELP:
                    LinkToHelpDocument();
                    break;
            }
        }

        /// <summary>
        /// Runs the action only when the class needs a subject, the derived condition passes and
        /// ugdLeftB has an active row whose DataRow status is not unscored. An unscored row gets
        /// its own message, and any other failure shows the generic invalid operation message. The
        /// active row's ListObject must be a DataRowView.
        /// </summary>
        private void ShowErrorMsgFromActiveRow(Action action)
        {
            if (hasNeedKyoka && this.isPassOtherCellSelectTerms() && this.ugdLeftB.ActiveRow != null)
            {
                DataRowView view = (DataRowView)this.ugdLeftB.ActiveRow.ListObject;
                DataRow row = view.Row;
                string status = row[3].ToString();
                if (status.Equals(SienPrintLogicBase.GRID_STATUS_UNSCORED))
                {
                    this.ShowNotifyErrorMessage("未採点です。");
                    return;
                }
                action.Invoke();
                return;
            }
            else
            {
                this.ShowNotifyErrorMessage("この操作は無効です。\n単元が選択されていないか、\n生成可能な教科を担当していません。");
            }
        }

        /// <summary>
        /// 左ナビ変更イベント(OnLeftNaviChanged）
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // Settings and the subject flag are refreshed before dispatch, so the
                // reinitialisation below already sees the newly chosen class or subject.
                this.SetCurrentSettingValues();
                this.SetKyokaFlag();

                quateto.Common.Controls.Main.SubBase.NaviEventArgs ne =
                (quateto.Common.Controls.Main.SubBase.NaviEventArgs)e;

                switch (ne.eventCommand)   
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change rebuilds the navis, title, cached data and grid layout
                        // before loading rows. A subject change only rebuilds the grid and reloads
                        // rows.
                        InitialaizeClassControl();
                        InitializeLoadData();
                        ResumeLayout(false);
                        SetupGrid();
                        this.LoadGridData();
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
                // Runs for every left navi command, including ones the switch does not handle, so
                // the title always reflects the refreshed settings.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            
        }

        private void UgdLeftB_ClickCellEvent(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            // Clicking any cell activates its row and applies the highlight rules in ActivateRow.
            this.ActivateRow(e.Cell.Row);
        }

        /// <summary>
        /// 操作マニュアル表示
        /// </summary>
        private void LinkToHelpDocument()
        {
            try
            {
                //ドキュメントファイル名
                string fileName = "個別プリント利用方法.html";

                // The help file is looked up in a help folder beside the application's startup
                // directory, one level up from it.
                string targetPath = System.IO.Path.GetFullPath(Application.StartupPath + @"\..\help\" + fileName);

                if (!string.IsNullOrEmpty(targetPath))
                {
                    System.Diagnostics.Process.Start(targetPath);
                }
            }
            catch (Exception e)
            {
                // Failures while opening the help page are only logged as warnings, and no message
                // is shown to the user.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }
    }
}
