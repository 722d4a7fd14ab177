/*
 * Builds a WinForms panel that holds the Home right navigation, a WPF control, inside an
 * ElementHost. It then asks the base class to load the content page whose type is resolved from
 * the content name. The right navigation's button events are wired to handlers that pass them on
 * to the content body held in base._uctlSubBody. A busy flag keeps private-button clicks from
 * being dispatched while an earlier one is still running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using quateto.Common.Controls.Main.Navi;
using quateto.Home.Controls.Main.Navi;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using System.Windows.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Misc;

namespace quateto.Home.Controls.Main
{
	/// <summary>
	/// 右ナビゲーションの共通コントロールを使用しないので、
	/// MainRightNaviBaseからの派生クラスで作成する。
	/// （HOMEだけ特殊なので）
	/// 
	/// 注意１：NEW演算子はMainのコントロールを使用しない場合にもしようしないと
	///　　　　フォームのデザイン時の動作がおかしくなる。
	/// </summary>
	public class MainRightNaviHomeBase : MainRaightNaviBase
	{
		#region 内部変数
        /// <summary> 右ナビゲーションオブジェクト </summary>
        private RightNaviHome _uctlRightNavi;

        /// <summary> デザイナ用コンテナ </summary>
        private System.ComponentModel.IContainer components;
		#endregion 

		#region コンストラクタ（ファンクション）
        /// <summary>
        ///  Base更新メソッド呼出用の、C#コントロールの親クラスを具象化するためのコンストラクタ
        /// （Fromから呼出し） 
        /// </summary>
        /// <param name="uctlContent">コンテンツページファイル名称とコンテンツのWPFコントロールの名称</param>
		/// <param name="leftNavi">呼び出し側の左ナビのオブジェクト</param>
        public MainRightNaviHomeBase(String uctlContent, LeftNavi leftNavi)
        {
			// The Analyze calls bracket InitializeComponent with _S and _E markers so its load
			// time can be measured; the content switch below is bracketed the same way.
			LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeComponent_S");
			InitializeComponent();
			LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeComponent_E");

			// Stored before the content switch because the same field is passed to
			// SwitchToContentBodyPage2 below.
			this._uctlLeftNavi = leftNavi;

			//右ナビ作成
			this.SuspendLayout();
			// Layout stays suspended until the host, the navigation and the content have all been
			// added, and is resumed once after the content switch.
			this._uctlRightNavi = new RightNaviHome();


			System.Windows.Forms.Integration.ElementHost e = new
				System.Windows.Forms.Integration.ElementHost();

			e.Font = new System.Drawing.Font("MS Pゴシック", 8F,
				System.Drawing.FontStyle.Bold);
	
			// Fill docking makes the host take up all of pnlMainRight.
			e.Dock = DockStyle.Fill;
			e.Child = this._uctlRightNavi;
			this.pnlMainRight.Controls.Add(e);

			// The fully qualified name is built from "Sub" and uctlContent; Type.GetType returns
			// null rather than throwing when the name cannot be resolved, and the result is passed
			// on unchecked.
			Type type = Type.GetType(FullPathController.fncToCreateContentsFullyQualifiedName("Sub", uctlContent));


			LoggerWrap.Analyze(PerformanceEnum.Load, "SwitchToContentBodyPage2_S");
			base.SwitchToContentBodyPage2<LeftNavi, RightNaviHome>(uctlContent, this._uctlLeftNavi, this._uctlRightNavi, type);

			LoggerWrap.Analyze(PerformanceEnum.Load, "SwitchToContentBodyPage2_E");
			base.ResumeLayout();

			// Handlers are attached only after the content has been switched in, so any event the
			// right navigation raises during construction reaches none of them.
			this._uctlRightNavi.OnValidateUpdate += (base.uctlRightNavi_ValidateUpdate);

			this._uctlRightNavi.RightNaviCommonButtonClick += (new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(this.uctlRightNavi_CommonButtonClick));

			this._uctlRightNavi.RightNaviPrivateButtonClick += (new NaviCommonEventHander<RIGHTNAVI_TOP_EVENT_TYPE>(this.uctlRightNavi_PrivateButtonClick));

			this._uctlRightNavi.SetteiPageButtonClick += (new NaviCommonEventHander<SETTEI_PAGE_CD>(base.uctlRightNavi_SetteiPageButtonClick));

			this.Load += new System.EventHandler(OnLoad);
        }
        #endregion

		#region イベント（ファンクション）OnLoad
		private void OnLoad(Object sender, EventArgs e)
		{
		}
		#endregion 

		#region プロパティ(ファンクション)左ナビの初期化
		/// <summary>
		/// 表示中のコンテンツに左ナビの初期化を行わせます
		/// </summary>
		public override void InitialaizeLeftNavi()
		{
			// Left navigation setup is delegated to the content body held in _uctlSubBody.
			this._uctlSubBody.InitializeLeftNavi();
		}
		#endregion

		#region イベント（ファンクション）本家 uctlRightNavi_PrivateButtonClick
		/// <summary>
		/// 上部個別ボタンクリック時ハンドラ
		/// </summary>
		/// <param name="eventType">イベント種別</param>
		/// <param name="value">イベント付加情報</param>
		protected void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_TOP_EVENT_TYPE eventType, int value)
		{
			// A click that arrives while an earlier dispatch is still running is dropped, not
			// queued; the flag is cleared once the content body's router returns.
			if (!base.IsBusyRightNavi)
			{
				base.IsBusyRightNavi = true;
				base._uctlSubBody.uctlRightNavi_DispatchEventRouter<RIGHTNAVI_TOP_EVENT_TYPE>(eventType, value);
				base.IsBusyRightNavi = false;
			}
		}
		#endregion 

		#region (ファンクション)本家 DispalyReturnButton
		/// <summary>
		/// 戻るボタンの表示
		/// </summary>
		public override void DispalyReturnButton()
		{
			// This only makes the return button visible; nothing in this class hides it again.
			this._uctlRightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
		}
		#endregion

		#region （ファンクション）本家 リソースの後処理
		/// <summary>
		/// リソースの後処理
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent and is disposed only on an explicit
			// Dispose, when disposing is true, before the base releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion 
	
		#region デザイナで生成されたメソッドのため外部からいじらないこと！（ファンクション）本家 InitializeComponent
		/// <summary>
		/// InitializeComponentDStart
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion		
    }
}
