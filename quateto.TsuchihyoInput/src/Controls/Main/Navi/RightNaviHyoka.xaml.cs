/*
 * Builds the right-hand navigation panel for the evaluation screen on top of RightNaviBase:
 * construction hides every shared function and evaluation button, and the handlers turn
 * radio-button and button clicks into RightNaviPrivateButtonClick notifications. Each notification
 * carries an event type and an integer value. The radio handlers do nothing while suspendMode is
 * true, and they check for a subscriber before reading the radio state. The protected overrides
 * hand the current radio state back to the base class through ref parameters.
 */
using System.Windows;
using System.Windows.Controls;
using quateto.Common.Misc;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoInput.Controls.Main.Navi
{
	/// <summary>
	/// 評価画面右ナビクラス。
	/// </summary>
	public partial class RightNaviHyoka : quateto.Common.Controls.Main.Navi.RightNaviBase
	{
		#region イベント
		/// <summary>
		/// 右ナビボタン押下通知イベントです。
		/// </summary>
		/// <remarks>
		/// このイベントは、右ナビでの各ボタンのクリック時に呼び出されます。
		/// </remarks>
		public event NaviCommonEventHander<RIGHTNAVI_HYOKA_EVENT_TYPE> RightNaviPrivateButtonClick;
		#endregion

		#region メンバ変数
		/// <summary>
		/// OnSetteiKomokuByChecked returns this value whatever the radios show, so the settings
		/// page the owner assigns here is the one the base class receives; it defaults to
		/// HYOKA_TANGEN.
		/// </summary>
		public SETTEI_PAGE_CD SetSetteiPage = SETTEI_PAGE_CD.HYOKA_TANGEN;
		#endregion

		#region コンストラクタ
		public RightNaviHyoka()
		{
			// InitializeComponent must run first so the named XAML elements exist;
			// InitializeRightNavi reads them and would hit null elements if called earlier.
			InitializeComponent();
			InitializeRightNavi();
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 呼び出し元から表示コントロールなどを管理する。
		/// </summary>
		public override void InitializeRightNavi()
		{
			// 基本機能ボタン
			this.fncSave.Visibility = Visibility.Collapsed;
			this.fncPrint.Visibility = Visibility.Collapsed;
			this.fncReturn.Visibility = Visibility.Collapsed;

			this.fncSoftKeybord.Visibility = Visibility.Collapsed;
			this.fncSettei.Visibility = Visibility.Collapsed;

			this.fncInputType.Visibility = Visibility.Collapsed;

			// テンキー領域制御
			this.fncGridControl.Visibility = Visibility.Collapsed;
			this.fncMiniKeybord.Visibility = Visibility.Collapsed;

			// 文例表示制御
			this.fncReadBunrei.Visibility = Visibility.Collapsed;
			this.fncReadCustomBunrei.Visibility = Visibility.Collapsed;
			this.fncAddBunreiAll.Visibility = Visibility.Collapsed;
			this.fncAddBunreiSelect.Visibility = Visibility.Collapsed;

			// 外部出力（連係出力）制御
			this.fncOutputKoumuRenkei.Visibility = Visibility.Collapsed;
			this.fncOutputExcel.Visibility = Visibility.Collapsed;

			this.fncOutputC4th.Visibility = Visibility.Collapsed;

			// 設定制御
			this.fncSettei.Visibility = Visibility.Collapsed;
			this.fncSetteiKomoku.Visibility = Visibility.Collapsed;
			this.fncSetteiHyotei.Visibility = Visibility.Collapsed;
			this.fncSetteiYourokuHyoka.Visibility = Visibility.Collapsed;
			
			// 評価ボタン類
			this.btnCopyData.Visibility = Visibility.Collapsed;
			this.btnSmallCopyData.Visibility = Visibility.Collapsed;
			this.btnClearData.Visibility = Visibility.Collapsed;
			this.btnSmallPastData.Visibility = Visibility.Collapsed;
			this.btnFromEmpty.Visibility = Visibility.Collapsed;
			this.btnToEmpty.Visibility = Visibility.Collapsed;
			this.fncAutoCalc.Visibility = Visibility.Collapsed;
			this.dispIsAutoCalc.Visibility = Visibility.Collapsed;
			this.fncMergeKibiki.Visibility = Visibility.Collapsed;
			this.fncMergeKesseki.Visibility = Visibility.Collapsed;
			this.fncDispGakkiAll.Visibility = Visibility.Collapsed;
			this.fncCopyGakkiAllToYouroku.Visibility = Visibility.Collapsed;
			this.btnToClipboard.Visibility = Visibility.Collapsed;
			this.btnSetteiTangenHyoka.Visibility = Visibility.Collapsed;
			this.btnToEmptySmallVersion.Visibility = Visibility.Collapsed;
			this.btnFromEmptySmallVersion.Visibility = Visibility.Collapsed;
			this.btnReplaceText.Visibility = Visibility.Collapsed;
			this.fncSyussekiboDataInput.Visibility = Visibility.Collapsed;

			this.fncPrint.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// 入力形式ラジオボタンのON/OFFを判定する。
		/// </summary>
		/// <param name="value">判定結果を返します。</param>
		protected override void OnInputTypeChecked(ref int value)
		{
			// The checks run from 1 to 4, so a later checked button overrides an earlier one; if
			// none is checked, value keeps whatever the caller passed in.
			if (this.rbtnInputType_1.IsChecked == true) value = 1;
			if (this.rbtnInputType_2.IsChecked == true) value = 2;
			if (this.rbtnInputType_3.IsChecked == true) value = 3;
			if (this.rbtnInputType_4.IsChecked == true) value = 4;
		}

		/// <summary>
		/// カーソル移動ラジオボタンのON/OFFを判定する。
		/// </summary>
		/// <param name="value">判定結果を返します。</param>
		protected override void OnMoveCursorChecked(ref CURSOR_MOVE value)
		{
			// Only the first button gives RIGHT; the second button or no selection at all gives
			// DOWN.
			if (this.rbtnMoveCursor_1.IsChecked == true) value = CURSOR_MOVE.RIGHT;
			else value = CURSOR_MOVE.DOWN;
		}

		/// <summary>
		/// 自動計算ラジオボタンのON/OFFを判定する。
		/// </summary>
		/// <param name="value">判定結果を返します。</param>
		protected override void OnAutoCalcChecked(ref BOOL_YES_NO value)
		{
			// As with the cursor radios, only the first button means YES; anything else, including
			// no selection, gives NO.
			if (this.rbtnAutoCalc_1.IsChecked == true) value = BOOL_YES_NO.YES;
			else value = BOOL_YES_NO.NO;
		}

		/// <summary>
		/// 期別評価を結合する。
		/// </summary>
		protected void rbtnMergeKibiki_Checked(object sender, RoutedEventArgs e)
		{
			// When suspendMode is true or nobody has subscribed, the change is ignored and no
			// state is read.
			if (this.suspendMode == false && this.RightNaviPrivateButtonClick != null)
			{
				// This NO is only a starting value, since OnMergeKibikiChecked assigns value on
				// every path.
				BOOL_YES_NO blnTemp = BOOL_YES_NO.NO;
				this.OnMergeKibikiChecked(ref blnTemp);
				// The BOOL_YES_NO result is sent as its int value, so the subscriber gets the
				// enum's number rather than the enum.
				this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KIBIKI, (int)blnTemp);
			}
		}
		protected void OnMergeKibikiChecked(ref BOOL_YES_NO value)
		{

			// The mapping is inverted: the first button checked means NO, and any other state,
			// including nothing checked, means YES.
			if (this.rbtnMergeKibiki_1.IsChecked == true) value = BOOL_YES_NO.NO;
			else value = BOOL_YES_NO.YES;

		}

		/// <summary>
		/// 欠席を結合する。
		/// </summary>
		protected void rbtnMergeKesseki_Checked(object sender, RoutedEventArgs e)
		{
			// Same guard as the period merge handler: nothing is raised while suspendMode is true
			// or without a subscriber.
			if (this.suspendMode == false && this.RightNaviPrivateButtonClick != null)
			{
				BOOL_YES_NO blnTemp = BOOL_YES_NO.NO;
				this.OnMergeKessekiChecked(ref blnTemp);
				this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KESSEKI, (int)blnTemp);
			}
		}
		protected void OnMergeKessekiChecked(ref BOOL_YES_NO value)
		{

			// Inverted like the period merge: the first button checked gives NO, otherwise YES.
			if (this.rbtnMergeKesseki_1.IsChecked == true) value = BOOL_YES_NO.NO;
			else value = BOOL_YES_NO.YES;

		}

		/// <summary>
		/// 学期全て表示を判定する。
		/// </summary>
		protected void rbtnDispGakkiAll_Checked(object sender, RoutedEventArgs e)
		{
			if (this.suspendMode == false && this.RightNaviPrivateButtonClick != null)
			{
				// GAKKI_ALL is only a starting value, because OnDispGakkiAllChecked overwrites it
				// on every path.
				DISP_GAKKI_ALL iblnTemp = DISP_GAKKI_ALL.GAKKI_ALL;
				this.OnDispGakkiAllChecked(ref iblnTemp);
				this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.DISP_GAKKI_ALL, (int)iblnTemp);
			}
		}
		protected void OnDispGakkiAllChecked(ref DISP_GAKKI_ALL value)
		{

			// The first button is "all", so GAKKI_ALL; anything else, including nothing checked, gives
			// YOUROKU_ONLY.
			if (this.rbtnDispGakkiAll_1.IsChecked == true) value = DISP_GAKKI_ALL.GAKKI_ALL;
			else value = DISP_GAKKI_ALL.YOUROKU_ONLY;

		}

		/// <summary>
		/// 全学期の評価を要録へコピーします
		/// </summary>
		protected void btnCopyGakkiAllToYouroku_Click(object sender, RoutedEventArgs e)
		{
			// This handler does not check suspendMode, and it sends 0 because the button carries
			// no state.
			if (this.RightNaviPrivateButtonClick != null)
			{
				this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU, 0);
			}
		}

		/// <summary>
		/// 設定 項目単位
		/// </summary>
		/// <param name="value"></param>
		protected override void OnSetteiKomokuByChecked(ref SETTEI_PAGE_CD value)
		{
			// The ref value from the caller is discarded and replaced by the field.
			value = SetSetteiPage;
		}
		/// <summary>
		/// マルミニキーボード　マルボタンを押したときの処理
		/// </summary>
		private void btnMaru_Click(object sender, RoutedEventArgs e)
		{
			// The mark mini keyboard sends every press as MARUBATU_INPUT and tells them apart by
			// value only: maru 1, batu 2, sankaku 3, all maru 4, all batu 5, all sankaku 8. A
			// receiver must match these exact numbers.
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 1);
		}
		/// <summary>
		/// マルミニキーボード　サンカクボタンを押したときの処理
		/// </summary>
		private void btnSankaku_Click(object sender, RoutedEventArgs e)
		{
			// Sankaku sends 3, one above batu's 2, although its button comes between maru and
			// batu.
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 3);
		}
		/// <summary>
		/// マルミニキーボード　バツボタンを押したときの処理
		/// </summary>
		private void btnBatu_Click(object sender, RoutedEventArgs e)
		{
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 2);
		}
		/// <summary>
		/// マルミニキーボード　全マルボタンを押したときの処理
		/// </summary>
		private void btnMaruAll_Click(object sender, RoutedEventArgs e)
		{
			// All-maru sends 4, the next code after the single-mark values 1 to 3.
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 4);
		}
		/// <summary>
		/// マルミニキーボード　全サンカクボタンを押したときの処理
		/// </summary>
		private void btnSankakuAll_Click(object sender, RoutedEventArgs e)
		{
			// All-sankaku sends 8, not 6, so the all-mark codes 4, 5 and 8 are not in button
			// order.
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 8);
		}
		/// <summary>
		/// マルミニキーボード　全バツボタンを押したときの処理
		/// </summary>
		private void btnBatuAll_Click(object sender, RoutedEventArgs e)
		{
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT, 5);
		}
		/// <summary>
		/// 自動計算を実行するボタンを押したときに呼ばれる
		/// </summary>
		private void btnDoAutoCalc_Click(object sender, RoutedEventArgs e)
		{
			// DO_RECALC carries 0 as its value, and unlike the radio handlers this one does not
			// check suspendMode.
			this.RightNaviPrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC, 0);
		}
		#endregion
	}
}
