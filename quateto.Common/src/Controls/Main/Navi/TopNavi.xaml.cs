/*
 * Builds a two-level navigation bar: a fixed list of main menus and a list of sub-menus, each
 * sub-menu tied to a main-menu code and to a pair of control names (a base container and its
 * content). Choosing a main menu first asks subscribers to validate through OnValidateUpdate, then
 * refills the sub-menu with that group's entries and selects the first one. Choosing a sub-menu
 * validates again, resolves the control names (most codes take a bookmarked page name instead) and
 * raises OnChangeShowControl. When the shared cache reports that validation failed, the handlers
 * leave the selected index alone and only move the template radio check back to the item whose
 * index is stored in the list box's Tag. A busy flag blocks re-entry while that revert runs, and
 * an on-load flag keeps the sub-menu handler detached during construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using zaltaZo;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Extensions;
using quateto.Common.Misc;


namespace quateto.Common.Controls.Main.Navi {
  using System.Data;

  /// <summary>
  /// 静的UIを持つトップナビです（MainWindow配下）
  /// </summary>
  public partial class TopNavi : UserControl {
    public event ButtonClickEventHander OnLogoutButtonClick;     // ログアウトボタンクリックイベント
    public event TransmitCommonEventHander OnValidateUpdate;     // バリデートアップデートイベント
    /// <summary>
    /// Raised with the chosen sub-menu code and a two-element array: the base control name first,
    /// then the main control name or a bookmarked page name.
    /// </summary>
    public event ChangeShowControlEventHander OnChangeShowControl;

    /// <summary>共有情報</summary>
    protected AppCache _hanamaruCache = AppCache.GetInstance();

	/// <summary>ブックマーク名を適用しない画面コード</summary>
	private int[] escapePage = new int[] {
							305// 小問反応表
								};

	/// <summary>バリデート中かどうか画す</summary>
	private bool _isValidateBusy = false;
	/// <summary>メインメニュー読込み</summary>
	private List<MainMenu> _mainMenuList;
	/// <summary>サブメニュー読込み</summary>
	private List<SubMenu> _subMenuList;
	/// <summary>選択中のサブメニュー</summary>
	private int _selSubMenu = 0;

	/// <summary>
	/// While true, InitSubMenu leaves the sub-menu SelectionChanged handler detached; the
	/// constructor keeps it true for the whole load.
	/// </summary>
	private bool _isOnSubmenuLoad = false;

	#region コンストラクタ

	/// <summary>
	/// トップナビコントロールを初期化
	/// </summary>
	public TopNavi() {
	  InitializeComponent();
	  // The flag is set before loading, so if InitSubMenu runs from the initial main-menu
	  // selection it leaves the sub-menu handler off and selecting the first item shows no screen.
	  _isOnSubmenuLoad = true;
	  InitializeCustomComponent();
	  InitializeLoadData();
	  // Cleared after loading, which overrides the true set at the end of InitializeLoadData, so
	  // later InitSubMenu calls reattach the sub-menu handler.
	  _isOnSubmenuLoad = false;
	}

	#endregion

	#region メソッド

	/// <summary>
	/// カスタムコンポーネント初期化
	/// </summary>
	private void InitializeCustomComponent() {
    }

    /// <summary>
    /// マスタ読込み
    /// </summary>
    private void InitializeLoadData() {

      // Main menus are added in display order, not code order: code 8 sits at index 4, ahead of
      // codes 5 to 7, so list index and code differ and the lookups below go through MAIN_MENU_CD.
      _mainMenuList = new List<MainMenu>();
	  _mainMenuList.Add(new MainMenu(1, "TOP", "#FFEC76BB", false));
	  _mainMenuList.Add(new MainMenu(2, "得点入力", "#FF0000FF", false));
	  _mainMenuList.Add(new MainMenu(3, "得点集計", "#FF0000FF", false));
	  _mainMenuList.Add(new MainMenu(4, "成績分析", "#FF0000FF", false));
	  _mainMenuList.Add(new MainMenu(8, "集計設定", "#FF0000FF", false));
	  _mainMenuList.Add(new MainMenu(5, "      入力" + Environment.NewLine + "通知表/要録", "#FF006400", false));
	  _mainMenuList.Add(new MainMenu(6, "      出力" + Environment.NewLine + "通知表/要録", "#FF006400", false));
	  _mainMenuList.Add(new MainMenu(7, "シール・賞状", "#FF4B0082", false));
	  // Only this entry passes true for IsImageVisible.
	  _mainMenuList.Add(new MainMenu(10, "     個別\r\n  プリント", "#FFFF4500", true));		

	  // Sub-menu codes are the main code times 100 plus a position (301 belongs to main 3, 1001 to
	  // main 10); each group is added in ascending code order, so list positions match the OrderBy
	  // that InitSubMenu shows.
	  _subMenuList = new List<SubMenu>();
	  #region TOP
	  _subMenuList.Add(new SubMenu(101, 1, "ホーム", "MainRightNaviHomeBase", "TopHome"));
	  #endregion
	  #region 得点入力
	  _subMenuList.Add(new SubMenu(201, 2, "点数入力", "MainRightNaviInputBase", "InputTensuItiran"));
	  _subMenuList.Add(new SubMenu(202, 2, "○×入力", "MainRightNaviInputBase", "InputMarubatuJido"));
	  _subMenuList.Add(new SubMenu(203, 2, "主体的態度入力", "MainRightNaviInputBase", "InputKanitai"));
	  #endregion
	  #region 得点集計
	  _subMenuList.Add(new SubMenu(301, 3, "観点別集計表", "MainRightNaviOutputBase", "OutputKanten"));
	  _subMenuList.Add(new SubMenu(302, 3, "単元別集計表", "MainRightNaviOutputBase", "OutputTangen"));
	  _subMenuList.Add(new SubMenu(303, 3, "成績一覧表", "MainRightNaviOutputBase", "OutputSeisekiItiran"));
	  _subMenuList.Add(new SubMenu(305, 3, "  小問反応表"+ Environment.NewLine + "（Ｓ－Ｐ表）", "MainRightNaviOutputBase", "OutputHanno"));
	  _subMenuList.Add(new SubMenu(308, 3, "学年別集計表", "MainRightNaviOutputBase", "OutputGakunen"));
	  #endregion
	  #region 成績分析
	  _subMenuList.Add(new SubMenu(401, 4, "面談用診断シート", "MainRightNaviBunsekiBase", "BunsekiSindanSogo"));
	  _subMenuList.Add(new SubMenu(402, 4, "面談用診断出力", "MainRightNaviBunsekiBase", "BunsekiSindanOutput"));
	  _subMenuList.Add(new SubMenu(403, 4, "態度と成績"+Environment.NewLine+"相関グラフ", "MainRightNaviBunsekiBase", "BunsekiAttitudeAndResult"));
	  #endregion
	  #region 入力
	  _subMenuList.Add(new SubMenu(502, 5, "学習の記録", "MainRightNaviHyokaBase", "HyokaGakusyuItiran"));
	  _subMenuList.Add(new SubMenu(503, 5, "道徳", "MainRightNaviHyokaBase", "HyokaDoutokuItiran"));
	  _subMenuList.Add(new SubMenu(504, 5, "外国語活動の記録", "MainRightNaviHyokaBase", "HyokaGaikokugoKatudoItiran"));
	  _subMenuList.Add(new SubMenu(505, 5, "総合的な学習" + Environment.NewLine + "の時間の記録", "MainRightNaviHyokaBase", "HyokaSogoGakusyuJikanItiran"));
	  _subMenuList.Add(new SubMenu(506, 5, "特別活動の記録", "MainRightNaviHyokaBase", "HyokaTokubetuKatudoItiran"));
	  _subMenuList.Add(new SubMenu(507, 5, "行動の記録", "MainRightNaviHyokaBase", "HyokaKodoItiran"));
	  _subMenuList.Add(new SubMenu(508, 5, "総合所見", "MainRightNaviHyokaBase", "HyokaSogoSyokenItiran"));
	  _subMenuList.Add(new SubMenu(509, 5, "出欠の記録", "MainRightNaviHyokaBase", "HyokaSyukketuTukiItiran"));
	  _subMenuList.Add(new SubMenu(510, 5, "その他の項目", "MainRightNaviHyokaBase", "HyokaCustomTypeItiran"));
	  #endregion
	  #region 出力
	  _subMenuList.Add(new SubMenu(602, 6, "通知表", "MainRightNaviReportBase", "TuutiOutput"));
	  _subMenuList.Add(new SubMenu(603, 6, "指導要録資料", "MainRightNaviReportBase", "TuutiSido"));
	  _subMenuList.Add(new SubMenu(604, 6, "補助簿", "MainRightNaviReportBase", "TuutiHojyobo"));
	  _subMenuList.Add(new SubMenu(605, 6, "学習状況一覧", "MainRightNaviReportBase", "TuutiGakusyuJyokyoItiran"));
	  _subMenuList.Add(new SubMenu(606, 6, "所見文一覧", "MainRightNaviReportBase", "TuutiShokenbunItiran"));
      _subMenuList.Add(new SubMenu(610, 6, "通知表修正", "MainRightNaviReportBase", "TuutiEditDesign"));
	  #endregion
	  #region シール・賞状作成
	  _subMenuList.Add(new SubMenu(701, 7, "名前シール", "MainRightNaviSienBase", "SienNameSeal"));
	  _subMenuList.Add(new SubMenu(702, 7, "賞状作成", "MainRightNaviSienBase", "SienSyoujou"));
	  #endregion
	  #region 集計設定
	  _subMenuList.Add(new SubMenu(805, 8, "テストの設定", "MainRightNaviSetteiBase", "SetteiTest"));
	  _subMenuList.Add(new SubMenu(806, 8, "評価基準の設定", "MainRightNaviSetteiBase", "SetteiHyokakijyun"));
	  _subMenuList.Add(new SubMenu(807, 8, "重みの設定", "MainRightNaviSetteiBase", "SetteiOmomi"));
	  _subMenuList.Add(new SubMenu(810, 8, "小問の設定", "MainRightNaviSetteiBase", "SetteiSyosetumon"));
	  #endregion
	  #region ユーザー管理
	  // No main-menu entry carries code 9, so ChangeMainMenuAndSubMenu finds no main index for
	  // these entries and leaves the selection unchanged; all three point to the same controls as
	  // 101.
	  _subMenuList.Add(new SubMenu(901, 9, "ユーザ管理", "MainRightNaviHomeBase", "TopHome"));
	  _subMenuList.Add(new SubMenu(902, 9, "通知表作成", "MainRightNaviHomeBase", "TopHome"));
	  _subMenuList.Add(new SubMenu(903, 9, "学校集計", "MainRightNaviHomeBase", "TopHome"));
	  #endregion
	  #region 個別プリント
	  _subMenuList.Add(new SubMenu(1001, 10, "個別プリント", "MainRightNaviSienBase", "SienKobetsuPrint"));
	  _subMenuList.Add(new SubMenu(1002, 10, "個別ブック", "MainRightNaviSienBase", "SienBookPrint"));
	  #endregion

	  // Removing before adding keeps exactly one subscription, because removing an unattached
	  // handler does nothing and a new delegate to the same method compares equal on removal.
	  lbSubMenu.SelectionChanged -= new SelectionChangedEventHandler(lbSubMenu_SelectionChanged);

      lbMainMenu.ItemsSource = _mainMenuList;

	  lbSubMenu.SelectionChanged += new SelectionChangedEventHandler(lbSubMenu_SelectionChanged);

	  // Selects the first main menu (TOP) while the constructor's on-load flag is still true.
	  lbMainMenu.SelectedIndex = 0;

	  _isOnSubmenuLoad = true;
	}

	/// <summary>
	/// 教師名を設定
	/// </summary>
	/// <param name="teacherName"></param>
	public void SetTeacherName(string teacherName) {
	  // The name is cut with LeftB(24) before the suffix is appended, so the suffix is never
	  // truncated.
	  teacherName = teacherName.LeftB(24);
	  lblSenseiName.Text = teacherName + " 先生";
	}

	/// <summary>
	/// TOPナビ設定
	/// </summary>
	/// <param name="subMenu"></param>
	public void ChangeMainMenuAndSubMenu(string subMenu) {

	  // The lookup is by content control name and the first match wins, so "TopHome", shared by
	  // 101 and 901 to 903, always resolves to 101.
	  SubMenu subMenuQuery = _subMenuList.FirstOrDefault(q => q.MAIN_CTRL == subMenu);
	  if (subMenuQuery != null) {
		int rowIndex = -1;
		int rowIndex2 = -1;
		for (int i = 0; i < _mainMenuList.Count; i++) {
		  if (_mainMenuList[i].MAIN_MENU_CD == subMenuQuery.MAIN_MENU_CD) {
			rowIndex = i;
			break;
		  }
		}
		// Positions are counted in list order, which matches the list box because groups were
		// added in ascending order. For "OutputHanno" the code is 305 in main 3: main 3 is at
		// index 2, and 305 is fourth in 301, 302, 303, 305, 308, so the indexes become 2 and 3.
		List<SubMenu> datas = _subMenuList.Where(q => q.MAIN_MENU_CD == subMenuQuery.MAIN_MENU_CD).ToList();
		for (int j = 0; j < datas.Count; j++) {
		  if (datas[j].SUB_MENU_CD == subMenuQuery.SUB_MENU_CD) {
			rowIndex2 = j;
		  }
		}
		if (rowIndex > -1 && rowIndex2 > -1) {
		  // The main index is set first and the sub index last, so the sub index is not
		  // overwritten when a main-menu change refills the sub-menu and selects its first item.
		  lbMainMenu.SelectedIndex = rowIndex;
		  lbSubMenu.SelectedIndex = rowIndex2;
		}
	  }
	}

	/// <summary>
	/// メインメニューコードを指定
	/// </summary>
	/// <param name="cd"></param>
	public void SelectMainMenu(int cd) {
	  // The previous index is kept because setting SelectedIndex to its current value raises no
	  // SelectionChanged; that case is handled by calling the handlers directly.
	  int selIndex = lbMainMenu.SelectedIndex;
	  MainMenu mainMenuQuery = _mainMenuList.FirstOrDefault(q => q.MAIN_MENU_CD == cd);
	  if (mainMenuQuery != null) {
		int rowIndex = _mainMenuList.IndexOf(mainMenuQuery);
		lbMainMenu.SelectedIndex = rowIndex;
		if (selIndex == rowIndex) {
		  SubMenu subMenuQuery = _subMenuList.FirstOrDefault(q => q.MAIN_MENU_CD == cd);
		  if (subMenuQuery != null) {
			lbSubMenu.SelectedIndex = _subMenuList.IndexOf(subMenuQuery);
		  }
		  // Neither handler reads its args, so null is passed; running them validates again,
		  // refills the sub-menu and raises the screen change even though the selection did not
		  // move.
		  this.MainMenu_SelectionChanged(this, null);
		  this.lbSubMenu_SelectionChanged(this, null);
		}
	  }
	  // Focus returns to the main list whether or not cd matched.
	  lbMainMenu.Focus();
	}

	/// <summary>
	/// サブメニューをデータで表示
	/// </summary>
	/// <param name="ds"></param>
	/// <param name="sel"></param>
	private void InitSubMenu(List<SubMenu> ds, int sel) {

	  LoggerWrap.Analyze(PerformanceEnum.Move, "InitSubMenu_S");

	  // Detached while ItemsSource is replaced, so selection changes caused by swapping the items
	  // do not switch screens.
	  lbSubMenu.SelectionChanged -= new SelectionChangedEventHandler(lbSubMenu_SelectionChanged);

	  // Admins see every entry of the group, while others get the same query without code 609.
	  // Both are ordered by SUB_MENU_CD; for example, sel 3 gives 301, 302, 303, 305, 308.
	  if (_hanamaruCache.LoginInfo.IS_ADMIN) {
		/* 管理者権限の場合 */
		lbSubMenu.ItemsSource = _subMenuList.Where(q => q.MAIN_MENU_CD == sel).OrderBy(o => o.SUB_MENU_CD);
	  }
	  else {
		/* 一般権限 */
		lbSubMenu.ItemsSource = _subMenuList.Where(q => q.MAIN_MENU_CD == sel && q.SUB_MENU_CD != 609).OrderBy(o => o.SUB_MENU_CD);
	  }

	  #region 二重読込み対応

	  // 初期時以外は固有のものを実行する。
	  if (!_isOnSubmenuLoad) {
		// Reattached only outside construction. During loading the handler stays off, so the index
		// 0 selection below raises no screen change.
		lbSubMenu.SelectionChanged += new SelectionChangedEventHandler(lbSubMenu_SelectionChanged);
	  }

	  LoggerWrap.Analyze(PerformanceEnum.Move, "InitSubMenu(1)");

	  // Selecting the first item of the new group; with the handler attached, this shows that
	  // group's first screen.
	  lbSubMenu.SelectedIndex = 0;

	  LoggerWrap.Analyze(PerformanceEnum.Move, "InitSubMenu(2)");

	  #endregion

	  LoggerWrap.Analyze(PerformanceEnum.Move, "InitSubMenu_E");
	}

	/// <summary>
	/// コントロール名リストを取得
	/// </summary>
	/// <param name="ds"></param>
	/// <param name="code">サブメニューコード</param>
	private String[] _getControlName(List<SubMenu> ds, int code) {
	  // Both names start empty, so an unmatched code yields two empty strings; if several entries
	  // matched, the last one's names would be kept.
	  string mainCtrl = string.Empty;
      string baseCtrl = string.Empty;
      var query = ds.Where(x => x.SUB_MENU_CD == code);
      foreach (var q in query) {
        baseCtrl = q.BASE_CTRL.ToString();
		mainCtrl = q.MAIN_CTRL.ToString();
	  }
	  // Index 0 holds the base control name and index 1 the main control name. For code 302 the
	  // result is MainRightNaviOutputBase and OutputTangen; lbSubMenu_SelectionChanged may
	  // overwrite index 1.
	  string [] value = new string[2];
	  value[0] = baseCtrl;
	  value[1] = mainCtrl;
	  return value;
	}

	#endregion

	#region lbMainMenu_SelectionChanged（メインメニュー切替）

	/// <summary>
	/// メインメニュー切替
	/// </summary>
	private void MainMenu_SelectionChanged(object sender, SelectionChangedEventArgs args) {

	  LoggerWrap.Analyze(PerformanceEnum.Move, "MainMenu_SelectionChanged_S");

	  // Returns while a radio revert in either handler is in progress.
	  if (this._isValidateBusy) {
		return;
	  }
	  // Subscribers validate the current screen first, and the result is then read from the
	  // cache's IsValidate, so this call must come before that check.
	  if (this.OnValidateUpdate != null) {
		this.OnValidateUpdate();
	  }
	  if (_hanamaruCache.IsValidate) {
        LoggerWrap.Analyze(PerformanceEnum.Move, "MainMenu_SelectionChanged(1)");

        // The cast requires SelectedValue to be an int main-menu code.
        this.InitSubMenu(_subMenuList, (int)lbMainMenu.SelectedValue);

        LoggerWrap.Analyze(PerformanceEnum.Move, "MainMenu_SelectionChanged(2)");

        // Appending "01" to the main code gives a default sub code: 3 becomes 301 and 10 becomes
        // 1001.
        _selSubMenu = int.Parse((lbMainMenu.SelectedValue.ToString()) + "01");
		// Tag keeps the last accepted index; the revert branch and lbSubMenu_SelectionChanged read
		// it back.
		lbMainMenu.Tag = lbMainMenu.SelectedIndex;
	  } else {
		// On failed validation the selected index is left as it is; only the radio buttons inside
		// the item templates are switched, so the previously accepted item shows as checked again.
		this._isValidateBusy = true;
		ListBoxItem item = lbMainMenu.ItemContainerGenerator.ContainerFromIndex(lbMainMenu.SelectedIndex) as ListBoxItem;
		if (item != null) {
		  RadioButton radio = item.Template.FindName("radio", item) as RadioButton;
		  if (radio != null) {
			radio.IsChecked = false;
		  }
		}

		item = null;
		// Tag must already hold an int here; lbSubMenu_SelectionChanged seeds it with 0 when it is
		// null.
		if ((int)lbMainMenu.Tag > -1) {
		  int oldIndex = (int)lbMainMenu.Tag;
		  item = lbMainMenu.ItemContainerGenerator.ContainerFromIndex(oldIndex) as ListBoxItem;
		  if (item != null) {
			RadioButton radio = item.Template.FindName("radio", item) as RadioButton;
			if (radio != null) {
			  radio.IsChecked = true;
			}
		  }
		}
		this._isValidateBusy = false;
	  }

	  LoggerWrap.Analyze(PerformanceEnum.Move, "MainMenu_SelectionChanged_E");
	}
	#endregion

	#region lbSubMenu_SelectionChanged（サブメニュー切替）

	/// <summary>
	/// サブメニュー切替
	/// </summary>
	private void lbSubMenu_SelectionChanged(object sender, SelectionChangedEventArgs args) {

	  LoggerWrap.Analyze(PerformanceEnum.Move, "lbSubMenu_SelectionChanged_S");

	  if (this._isValidateBusy) {
		return;
	  }
	  // While the cache reports busy, the previous sub index from Tag is restored and nothing else
	  // runs. The nested event this raises takes the same branch, sets an unchanged index and ends
	  // there.
	  if (_hanamaruCache.IsBusy) {
		lbSubMenu.SelectedIndex = (int)lbSubMenu.Tag;
		return;
	  }
	  // Defaults the main Tag to 0 ahead of the int casts that follow.
	  if (lbMainMenu.Tag == null) {
		lbMainMenu.Tag = 0;
	  }
	  // Validation runs only when the main index equals the last accepted one. During a main-menu
	  // change, InitSubMenu selects the first sub item before MainMenu_SelectionChanged updates
	  // Tag, so the indexes differ and the validation already done there is not repeated.
	  if (this.OnValidateUpdate != null && lbMainMenu.SelectedIndex == (int)lbMainMenu.Tag) {
		this.OnValidateUpdate();
	  }
	  if (_hanamaruCache.IsValidate) {
		// With no sub item selected, nothing is shown and Tag keeps its old value.
		if (lbSubMenu.SelectedValue != null) {
		  _selSubMenu = int.Parse(lbSubMenu.SelectedValue.ToString());
		  if (this.OnChangeShowControl != null) {
			String[] navigController;
			// Codes above 0 take their names from the sub-menu table; 0 or less falls back to the
			// TOP home controls.
			if (_selSubMenu > 0) {
			  // 動的UI取得
			  navigController = _getControlName(_subMenuList, _selSubMenu);
			} else {
			  // TOP
			  navigController = new String[] { "MainRightNaviHomeBase", "TopHome" };
			}

            // Codes in escapePage (305) keep their own control name. For other codes, a bookmark
            // whose PageCode matches replaces index 1 with its PageName.
            if(!escapePage.Contains(_selSubMenu))
            {
				var bookmarkPageList = _hanamaruCache.AppRecodeData.MyBookmarkPage;
				var bookmarkPage = bookmarkPageList.Where(q => q.PageCode == _selSubMenu)
					.FirstOrDefault();

				if (bookmarkPage != null) {
					// 帳票名
					navigController[1] = bookmarkPage.PageName;
				}
	        }

			LoggerWrap.Analyze(PerformanceEnum.Move, "lbSubMenu_SelectionChanged(1)");
			// 画面切り替えのイベントを呼び出し.
			this.OnChangeShowControl(_selSubMenu, navigController);

			LoggerWrap.Analyze(PerformanceEnum.Move, "lbSubMenu_SelectionChanged(2)");
		  }
		  // Recorded only after a successful switch, so the busy path and failed validation
		  // restore this index.
		  lbSubMenu.Tag = lbSubMenu.SelectedIndex;

		  LoggerWrap.Analyze(PerformanceEnum.Move, "lbSubMenu_SelectionChanged(3)");
		}
	  } else {
		// The same radio revert as in MainMenu_SelectionChanged, applied to the sub-menu items.
		this._isValidateBusy = true;
		ListBoxItem item = lbSubMenu.ItemContainerGenerator.ContainerFromIndex(lbSubMenu.SelectedIndex) as ListBoxItem;
		if (item != null) {
		  RadioButton radio = item.Template.FindName("radio", item) as RadioButton;
		  if (radio != null) {
			radio.IsChecked = false;
		  }
		}

		item = null;
		if ((int)lbSubMenu.Tag > -1) {
		  int oldindex = (int)lbSubMenu.Tag;
		  item = lbSubMenu.ItemContainerGenerator.ContainerFromIndex(oldindex) as ListBoxItem;
		  if (item != null) {
			RadioButton radio = item.Template.FindName("radio", item) as RadioButton;
			if (radio != null) {
			  radio.IsChecked = true;
			}
		  }
		}
		this._isValidateBusy = false;
	  }

	  LoggerWrap.Analyze(PerformanceEnum.Move, "lbSubMenu_SelectionChanged_E");

	  LoggerWrap.Performance(PerformanceEnum.Move, "画面遷移終了");
	}

	#endregion

	#region LogoutButton_Click（ログアウト押下）

	/// <summary>
	/// ログアウト押下
	/// </summary>
	private void LogoutButton_Click(object sender, RoutedEventArgs e) {
	  // Logout is ignored while a radio revert runs.
	  if (_isValidateBusy) {
		return;
	  }
	  // Subscribers validate before logout, but IsValidate is not checked here, so logout proceeds
	  // either way.
	  if (OnValidateUpdate != null) {
		OnValidateUpdate();
	  }
	  var eCancel = new CancelEventArgs();
	  this.OnLogoutButtonClick(sender, eCancel);
	  // The menu returns to its first entry after the logout subscribers have run.
	  lbMainMenu.SelectedIndex = 0;
	  lbMainMenu.SelectedItem = 0;

	  // 入力モード設定を解除
	  AppCache.GetInstance().AppConfigInfo.SoftKeybordInputMode = SOFTKEYBORD_INPUT_MODE.NONE;
	}

	#endregion
  }

  /// <summary>
  /// メインメニュー
  /// </summary>
  public class MainMenu {
	/// <summary>
	/// メインメニューコード
	/// </summary>
	public int MAIN_MENU_CD { get; set; }
	/// <summary>
	/// メニュー名
	/// </summary>
	public string LABEL_NAME { get; set; }
	/// <summary>
	/// 色
	/// </summary>
	public string COLOR { get; set; }
	/// <summary>
	/// 画像を表示しているかどうか
	/// </summary>
	public bool IsImageVisible { get; set; }

	/// <summary>
	/// isImageVisible defaults to false; only the individual print entry passes true.
	/// </summary>
	public MainMenu(int cd, string name, string color, bool isImageVisible = false) {
	  this.MAIN_MENU_CD = cd;
	  this.LABEL_NAME = name;
	  this.COLOR = color;
	  this.IsImageVisible = isImageVisible;
	}
  }

  /// <summary>
  /// サブメニュー
  /// </summary>
  public class SubMenu {
	/// <summary>
	/// サブメニューコード
	/// </summary>
	public int SUB_MENU_CD { get; set; }
	/// <summary>
	/// メインメニューコード
	/// </summary>
	public int MAIN_MENU_CD { get; set; }
	/// <summary>
	/// サブメニュー名
	/// </summary>
	public string LABEL_NAME { get; set; }
	/// <summary>
	/// 入れ物
	/// </summary>
	public string BASE_CTRL { get; set; }
	/// <summary>
	/// 中身
	/// </summary>
	public string MAIN_CTRL { get; set; }

	/// <summary>
	/// cd is the sub-menu code and mcd the main-menu code it is grouped under; the two control
	/// names become the pair that _getControlName returns.
	/// </summary>
	public SubMenu(int cd, int mcd, string name, string baseCtrl, string mainCtrl) {
	  this.SUB_MENU_CD = cd;
	  this.MAIN_MENU_CD = mcd;
	  this.LABEL_NAME = name;
	  this.BASE_CTRL = baseCtrl;
	  this.MAIN_CTRL = mainCtrl;
	}
  }
}
