/*
 * Lists the units of the grade below the current one in a check-box grid and copies the checked
 * ones into the parent test-setting screen. InitializeLoadData has the parent screen (a SetteiTest
 * taken from the left navigation) load its data, then lowers the grade code on every cached
 * test-setting row and in the current settings. PreLoadData and LoadGridData turn that data into
 * _tangenDataForGrid, which is bound to ugdLeft. The add command, or the prompt in Validate, runs
 * AddTangen, which hands each checked row to the parent screen. The isAddPressed flag is shared by
 * AddTangen and Validate so that the validation that follows an add keeps the validation result
 * AddTangen chose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using quateto.Settei.Logics;
using quateto.Settei.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.Settei.Controls.Main.Sub
{
	/// <summary>
	/// 前学年の単元追加のFormクラス
	/// </summary>
	public class SetteiAddPrevTangen : SubHasGridBase
	{
		#region 変数
        /// <summary>
        /// 補充問題コード
        /// </summary>
        const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// グリッドの左の位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの上の位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 右下スペーサオフセット_右
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 右下スペーサオフセット_下
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// 右ナビゲーション	
        /// </summary>
        protected RightNaviSettei _rightNavi;

        /// <summary>
        /// グリッド表示用単元データ
        /// </summary>
        private List<SetteiTestGridData> _tangenDataForGrid;

        /// <summary>
        /// 元画面
        /// </summary>
        private SetteiTest baseForm;

        /// <summary>
        /// 前学年の単元追加ロジック
        /// </summary>
        private SetteiAddPrevTangenLogic setteiAddPrevTangenLogic = new SetteiAddPrevTangenLogic(BLCLSID.SetteiAddPrevTangenLogic);

        /// <summary>
        /// 設定テスト共通ロジック
        /// </summary>
        private SetteiTestLogic setteiTestLogic = new SetteiTestLogic(BLCLSID.SetteiTestLogic);

        /// <summary>
        /// 左ナビゲーションロジック
        /// </summary>
        private LeftNaviLogic leftNaviLogic = new LeftNaviLogic(BLCLSID.LeftNaviLogic);

        /// <summary>
        /// 追加実行中フラグ（追加ボタン押下時の行選択中フォーカス消滅処理における再度追加回避用）
        /// </summary>
        private bool isAddPressed = false;

        /// <summary>
        /// デザイナ コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;
		#endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetteiAddPrevTangen(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
		{
			InitializeComponent();
			_leftNavi = uctlLeftNavi;
			_rightNavi = uctlRightNavi;

			// baseForm stays null when the left navigation's body is not a SetteiTest, and
			// AddTangen then returns without adding anything.
			baseForm = _leftNavi.UctlSubBody as SetteiTest;

			TitleName = "前学年の単元追加";

			// The resize handler keeps the left grid sized to the panel, the right-navigation
			// handler routes the add and return commands, and the row handler formats each row
			// when it is first bound.
			Resize += new EventHandler(OnResize);
			RightNaviChanged += new System.EventHandler(OnRightNaviChanged);
			this.ugdLeft.InitializeRow += new InitializeRowEventHandler(ugdLeft_InitializeRow);
		}

		#region 初期化

		/// <summary>
		/// 全コントロールの初期化
		/// </summary>
		public override void InitializeControl()
		{
			// Errors are logged and shown to the user rather than rethrown, so the screen still
			// opens when one step fails.
			try
			{
				//今回はグリッド表示を試して欲しい
				pnlSubControl.Visible = false;
				// Undocking both grids lets SetupGrid and OnResize set their bounds by hand, since
				// a docked control has its bounds set by its container.
				this.ugdLeft.Dock = DockStyle.None;
				this.ugdRight.Dock = DockStyle.None;

				this.InterruptMode = false;

				// The test-other code is set only after the base class has filled
				// _CurrentSettingValues, so the assignment is not overwritten.
				base.SetCurrentSettingValues();

				this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
				// The cached grade name is set to the grade below the current one before the title
				// is built. At the end of this method it is set back to the current grade's name.
				this._quatetoCache.LeftNaviInfo.GAKUNEN_NAME = this.setteiAddPrevTangenLogic.GetGakunenName(this._CurrentSettingValues.GakunenCd - 1);

				//タイトル項目の情報
				_TitleInfoItems = new int[] { 2, 4 };
				// タイトル領域の情報の更新
				base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));

				//表示用文字列設定
				this.setteiTestLogic.SetValueLists(this.GetCacheOfKantenMaster, this.ugdLeft);

                //2011/02/15左ナビゲーション表示変更バグ対応
                this._quatetoCache.LeftNaviInfo.GAKUNEN_NAME = this.setteiAddPrevTangenLogic.GetGakunenName(this._CurrentSettingValues.GakunenCd);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 右ナビゲーションの初期化
		/// </summary>
		public override void InitializeRightNavi()
		{
			// The add button is made visible only when IsUnderDevelopmentFunc is false.
			if (!IsUnderDevelopmentFunc)
			{
				this._rightNavi.fncAdd.Visibility = System.Windows.Visibility.Visible;
			}
		}

		/// <summary>
		/// データのバリデートを行います。
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// ロストフォーカスしていないデータがある場合ロストフォーカスする
			ugdLeft.UpdateData();

			// 変更のある単元が存在するかのチェック
			this.IsEdit = this._tangenDataForGrid.Any(tangen => tangen.IS_SYUKEI == Convert.ToByte(true));

			// IsEdit is true when at least one row is still checked, which means the user checked
			// units but did not add them.
			if (this.IsEdit)
			{
				// 単元欄を選択したまま戻るボタンを押した場合
				if (this._isReturnPressed)
				{
					// After the return button, the user is only offered the add. In any other case
					// a yes answer adds the units and then saves the parent screen.
					if (ShowYesNoMessage("単元を追加していません。単元の追加を行いますか？"))
					{
						this.AddTangen();
					}
				}
				else if (ShowYesNoMessage("単元を追加していません。単元の追加をして保存しますか？"))
				{
					// 単元追加処理を行う場合
					AddTangen();
					// 元フォームの保存処理
					baseForm.Save();
				}

				// 変更フラグを初期化しておく
				this._tangenDataForGrid.ForEach(tangen =>
				{
					// The checks are cleared whatever the answer, so the same prompt does not
					// appear again on the next validation.
					tangen.IS_SYUKEI = Convert.ToByte(false);
				});
			}

			// 追加実行中フラグがTRUEの時はフラグを戻すだけ、それ以外はバリデート通過とする
            if (this.isAddPressed)
            {
                // After an add, only the flag is cleared, and IsValidate keeps the value AddTangen
                // set: true after an add, false when no row was checked. Validate returns true in
                // every case.
                this.isAddPressed = false;
            }
            else
            {
                this._quatetoCache.IsValidate = true;
            }
			return true;
		}

		/// <summary>
		/// 初期表示用データの取得を行います。
		/// </summary>
		protected override void InitializeLoadData()
		{
			//単元データを取得
			try
			{
				// 基画面のデータ取得処理にて生成される情報も存在するので、基画面情報取得処理を呼びます。
				baseForm.InitializeGridData();

				// 基画面で生成したキャッシュの取得しなおしと、加工を行う
				this._testSettingData = this.GetCacheOfTestSettingData;
				// 対象学年を前学年にする
				this._testSettingData.ForEach(x =>
				{
					// Every cached row is moved down one grade. For example, grade 4 rows become
					// grade 3, and AddTangen adds the one back before each row goes to the parent
					// screen.
					x.GAKUNEN_CD -= 1;
				});

				// 業者教科書選択に戻った時に処理できるように、設定値情報の変更を行っておく
				this._CurrentSettingValues.GakkiCd = 9;
				// The term code is set to 9 and the grade code is lowered by one, so the settings
				// describe the earlier grade when control goes back to the textbook-company
				// selection.
				this._CurrentSettingValues.GakunenCd -= 1;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 表示用グリッド一覧を取得します
		/// </summary>
		protected override UltraGrid[] FormGrids
		{
			// Both grids are returned, although only ugdLeft is shown and bound.
			get { return new UltraGrid[] { ugdLeft, ugdRight }; }
		}

		/// <summary>
		/// 表示前のデータ読込を行います。
		/// </summary>
		protected override void PreLoadData()
		{
			//単元データを取得
			try
			{
				// 単元情報を、管理テスト用断分実施月情報を加えて更新
				this._tangenData = this.setteiTestLogic.GetUpdateTangenData(new List<TangenData>(),
					this._testSettingData, false, this._CurrentSettingValues);
			}
			catch (Exception ex)
			{
				// The unit data is built from an empty unit list plus _testSettingData, which
				// already holds the lowered grade codes.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 右グリッドのレイアウトを設定します。
		/// </summary>
		protected override void SetupGrid()
		{
			// 基底処理・・新規ボタン無効化
			base.SetupGrid();

			// グリッドの二重更新防止
			ugdLeft.DataSource = null;
			// Both data sources are cleared before the band layout and columns are rebuilt.
			ugdRight.DataSource = null;

			// The right grid is hidden, so all selection takes place in the left grid.
			this.ugdRight.Visible = false;

			//拡大率に合わせて、グリッドのカラム幅等を変更する
			this.setteiAddPrevTangenLogic.SetScaleOfGrid(this._CurrentSettingValues);

			#region 左グリッド構成
			// 行レイアウトを列レイアウトにする
			this.ugdLeft.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			//列挿入
			this.setteiAddPrevTangenLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false);

			// 左グリッドの位置、表示枠幅等を設定
			ugdLeft.Left = ___GRID_LEFT_POSITION;
			ugdLeft.Top = ___GRID_TOP_POSITION;
			// The grid fills the panel, less the offsets. For example, an 800×600 panel gives a
			// grid 792 wide (800−4−4) and 599 high (600−1).
			ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
			ugdLeft.Width = pnlSubBody.Width - ___GRID_LEFT_POSITION - ___RIGHT_SPACE_OFFSET;

			//観点リストの設定
			string kyokaCode = this._CurrentSettingValues.KyokaCd.ToString();
			// The value list is looked up by subject code, so KyokaCd 2 uses the list named
			// "KANTEN_2" for all three viewpoint columns. A code of zero or less leaves those
			// columns without a list.
			if (this._CurrentSettingValues.KyokaCd > 0)
			{
				ugdLeft.DisplayLayout.Bands[0].Columns["KANTEN_CD_1"].ValueList
					= ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyokaCode];
				ugdLeft.DisplayLayout.Bands[0].Columns["KANTEN_CD_2"].ValueList
					= ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyokaCode];
				ugdLeft.DisplayLayout.Bands[0].Columns["KANTEN_CD_3"].ValueList
					= ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyokaCode];
			}
			#endregion
		}

		/// <summary>
		/// 表示グリッドにデータを読込ます。
		/// </summary>
		/// <returns></returns>
		protected override bool LoadGridData()
		{
			try
			{
				// テスト対象グリッド情報を生成
				this._tangenDataForGrid = this.setteiTestLogic.CreateTangenDataForGrid(this._tangenData,
					new List<TANGEN_SYOSETUMON_DAT>(), this._CurrentSettingValues,
					jalleNo.Common.Logics.KantenIdHelper.IsKnowledgeAndSkillBunkatu(this._CurrentSettingValues.KyokaCd, this.GetCacheOfKantenMaster),
					jalleNo.Common.Logics.KantenIdHelper.IsThinkingBunkatu(this._CurrentSettingValues.KyokaCd, this.GetCacheOfKantenMaster));

				// 単元チェックボックスを初期化
				this._tangenDataForGrid.ForEach(tangen =>
				{
					tangen.IS_SYUKEI = Convert.ToByte(false);
				});

				// リスト形式に変換して表示
				this._BindingSource = new BindingSource(this._tangenDataForGrid, null);
				// Binding through a BindingSource over _tangenDataForGrid means that checking a
				// cell writes IS_SYUKEI straight into the list items that Validate and AddTangen
				// read.
				ugdLeft.DataSource = this._BindingSource;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Unlike the other loading steps, a failure here is rethrown, wrapped in an
				// ApplicationException.
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}

			return true;
		}
		#endregion
		#region グリッドのイベント
		/// <summary>	
		/// リサイズイベント処理								
		/// </summary>		
		protected override void OnResize(object sender, System.EventArgs e)
		{
			// Only the size is recalculated, with the same formula as SetupGrid. The left and top
			// positions stay at the constants.
			ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
			ugdLeft.Width = pnlSubBody.Width - ___GRID_LEFT_POSITION - ___RIGHT_SPACE_OFFSET;
		}

		/// <summary>
		/// 右ナビ使用イベント
		/// </summary>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{
			// The cast assumes every RightNaviChanged event carries a NaviEventArgs.
			NaviEventArgs args = (SubBase.NaviEventArgs)e;
			switch (args.eventCommand)
			{
				// 追加ボタンが押されたら、単元追加処理を行う
				case (int)RIGHTNAVI_COMMON_EVENT_TYPE.ADD:
					AddTangen();
					break;
				// 戻るボタンクリック時
				case (int)RIGHTNAVI_COMMON_EVENT_TYPE.RETURN:
					// The flag is read by Validate to choose the prompt that adds without saving.
					_isReturnPressed = true;
					break;
			}
		}

		/// <summary>
		/// 行データの初期化イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			//2011/02/15左ナビゲーション表示変更バグ対応
			//２回処理が走るのを止める
			if (!e.ReInitialize)
			{
				// The suspend flag stays true while this handler writes cells and is cleared at
				// the end. ORDERNO is the row index plus one, so the first row shows 1. A
				// reinitialized row is skipped, so the formatting runs only once per row.
				this._ugdLeftSuspend = true;
				//行を編集不可にする
				this._RowCellToReadOnly(e.Row, true);

				//行番号を埋める
				e.Row.Cells["ORDERNO"].Value = e.Row.Index + 1;
				e.Row.Appearance.BackColor2 = System.Drawing.Color.Aqua;

				// The term-name cell is coloured from the row's term code text.
				e.Row.Cells["GAKKI_NAME"].Appearance.BackColor = base.GetCellBackColorByGakki(e.Row.Cells["GAKKI_CD"].Text);

				this._ugdLeftSuspend = false;
			}
		}

		/// <summary>
		/// グリッド行セルの読み取り専用切り替え
		/// </summary>
		/// <param name="row">切り替える行オブジェクト</param>
		/// <param name="isReadOnly">読み取り専用か否か</param>
		private void _RowCellToReadOnly(UltraGridRow row, bool isReadOnly)
		{
			try
			{
				// All the unit and score cells follow isReadOnly. The IS_SYUKEI check box is
				// always editable, so read-only rows can still be selected for adding.
				Activation activation = isReadOnly ? Activation.NoEdit : Activation.AllowEdit;

				//編集不可/可

				row.Cells["TANGEN_NAME"].Activation = activation;
				row.Cells["KANTEN_CD_1"].Activation = activation;
				row.Cells["HAITEN_1"].Activation = activation;
				row.Cells["KANTEN_CD_2"].Activation = activation;
				row.Cells["HAITEN_2"].Activation = activation;
				row.Cells["KANTEN_CD_3"].Activation = activation;
				row.Cells["HAITEN_3"].Activation = activation;
				row.Cells["IS_SYUKEI"].Activation = Activation.AllowEdit;

			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// A failure, such as a missing column key, is logged and rethrown wrapped in an
				// ApplicationException.
				throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
			}
		}
		#endregion
		/// <summary>
		/// 単元の追加を行います。
		/// </summary>
        private void AddTangen()
        {
            try
            {
                // 追加実行フラグをON
                this.isAddPressed = true;
                // The flag is set before the early returns, so even an add that does nothing makes
                // the next Validate only clear the flag.
                if (this.baseForm == null)
                {
                    return;
                }

                // When no row is checked, the user is told, IsValidate is set to false, and
                // nothing is copied.
                if (!this._tangenDataForGrid.Any(tangen => tangen.IS_SYUKEI == Convert.ToByte(true)))
                {
                    ShowNotifyInformationMessage("単元を選択していません。");
                    // 選択単元なしの為、バリデート強制通過させない
                    _quatetoCache.IsValidate = false;
                    return;
                }

                this._tangenDataForGrid.ForEach(tangen =>
                {
                    //改訂データ（再編集用）に前学年データを追加
                    if (tangen.IS_SYUKEI == Convert.ToByte(true))
                    {
                        // 学期情報の取得
                        int gakkiCd = 0;

                        // The term comes from the left navigation unless that is the full-year
                        // type. In that case the parent screen derives the current term from the
                        // term settings and the term-system code.
                        if (this._quatetoCache.LeftNaviInfo.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                        {
                            gakkiCd = this._quatetoCache.LeftNaviInfo.GAKKI_CD;
                        }
                        else
                        {
                            gakkiCd = this.baseForm.GetNowGakki(this._quatetoCache.AppRecodeData.GakkiSettingData, this._CurrentSettingValues.GakkiseiCd);
                        }

                        string gakkiName = this.setteiTestLogic.GetGakkiNameOfValue(gakkiCd);
                        // The grade is raised by one to undo the decrement made in
                        // InitializeLoadData. Each added row is then unchecked, so repeating the
                        // add does not copy it twice.
                        tangen.GAKUNEN_CD = tangen.GAKUNEN_CD + 1;  //表示が学年でわかるよう、表示用変数は+1しておく
                        tangen.GAKKI_CD = gakkiCd;
                        tangen.GAKKI_NAME = gakkiName;

                        // 単元情報を基画面に登録
                        this.baseForm.AddJisakuTangen(tangen);

                        // 追加したらチェック状態を解除しておかないと、再度追加処理でチェックされたままなのでおかしくなる。
                        tangen.IS_SYUKEI = Convert.ToByte(false);
                    }
                });

                // Reached only after the checked rows have been copied, so validation passes.
                this._quatetoCache.IsValidate = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

		/// <summary>
		/// 使用リソースの破棄をおこないます。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit dispose and when it exists,
			// before the base class releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナのサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
