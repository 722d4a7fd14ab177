/*
 * Serves the home top page: it puts today's date on the blackboard, restores the font-size choice,
 * sets the title, and narrows the left and right navigation. On login it also imports score
 * workbooks in three steps that share one list of SaitenFileNameData. SelectReadFiles builds the
 * list, ReadTokutenFiles opens each workbook with NPOI, fits its rows and columns to the cached
 * jido and question data and saves it, and ShowImportMessage lists the entries marked IsRead.
 * Import starts from InitializeLeftNavi, behind a progress form, or from the VisibleChanged
 * handler the first time the page shows while IsLogin is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Logics;
using quateto.Home.Controls.Main.Navi;
using quateto.Home.Controls.Main.Sub.Elements;
using quateto.Home.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using NPOI.SS.UserModel;
using System.IO;
using System.Windows;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Home.Forms;
using quateto.ShukeiInput.Logics;

namespace quateto.Home.Controls.Main.Sub
{
    /// <summary>
    /// HOMEのTOP画面です。
    /// </summary>
    public class TopHome : SubNoGridBase
    {
        // 教材ナビへ飛ぶURL
        private const string KyozaiNaviURL = @"http://www.publisher.example/r/product_s/knavi.html";

        // 採点ファイルのシートNo
        private const int SaitenSheetNum = 0;

        // 読み込み範囲の先頭行と最終行
        private const string FirstContent = "1";
        private const string LastContentRow = "平均";

        // インポートファイル名と件数
        private const int MaxNumOfViewFile = 25;

        //Mutable Field
        private BaseLogic baseLogic = new BaseLogic(BLCLSID.BaseLogic);
        /// <summary>
        /// Builds the candidate file list, reads each sheet's range and saves the scores; the
        /// import methods below reuse this one instance for every file.
        /// </summary>
        private TopHomeLogic topHomeLogic = new TopHomeLogic(BLCLSID.TopHomeLogic);
        /// <summary>
        /// Only used to ask whether score data already exists for a unit before its file is offered
        /// for import.
        /// </summary>
        private InputMarubatuJidoLogic inputMarubatuJidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);

        //Fields
        protected RightNaviHome _rightNavi;

        /// <summary>
        /// The designer-created controls below are set up in InitializeComponent; both ElementHost
        /// controls host WPF elements inside this WinForms page.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private quateto.Home.Controls.Main.Sub.Elements.TopHomeNavi topHomeNavi1;
        private System.Windows.Forms.Panel pnlBackboard;
        private System.Windows.Forms.Integration.ElementHost elhBlackborad;
        private quateto.Home.Controls.Main.Sub.Elements.TopHomeBlackbord topHomeBlackbord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TopHome(LeftNavi uctlLeftNavi, RightNaviHome uctlRightNavi)
        {
            // Must run first, because the event subscriptions below need topHomeNavi1 to exist.
            this.InitializeComponent();
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            //スーパークラスにタイトルを渡す。
            this.TitleName = @"ホーム";

            // The page has no sub-control strip (its height is set to 0 in InitializeComponent),
            // so only the header panel is shown.
            pnlSubControl.Visible = false;
            pnlSubHeader.Visible = true;

            // With this false, InitializeLeftNavi and InitializeRightNavi do not return early and
            // apply their settings.
            this.IsUnderDevelopmentFunc = false;

            this._leftNavi = uctlLeftNavi;

            this._rightNavi = uctlRightNavi;
            // The right navigation is reset to sub page 0 whenever this page is created.
            _rightNavi.subPageCode = 0;

            // Settings buttons on the hosted navigation are routed to the right navigation through
            // uctlTopHome_SetteiPageButtonClick.
            this.topHomeNavi1.SetteiPageButtonClick
                += new NaviCommonEventHander<SETTEI_PAGE_CD>(uctlTopHome_SetteiPageButtonClick);

            // The font-size radio choice is stored in the cache and passed on to the left
            // navigation.
            this.topHomeNavi1.FontSizeNormalOrLargeRadioClick
                += new IsFontSizeLargeEventHandler(UctlTopHome_IsFontSizeNormalOrLargeRadioClick);

            // 画面が表示されるタイミングで採点ファイルを読み込む
            this.VisibleChanged += VisibleChangedEvent;
            // The attached handler has an empty body, so right-navigation changes cause no work on
            // this page.
            this.RightNaviChanged += OnRightNaviChanged;

        }

        /// <summary>
        /// 画面の初期化処理<br></br>
        /// 親画面を初期化した後、自分独自の初期化を実施する実装<br></br>
        /// 操作独自の初期化処理を実装したい場合、イベントの登録等はこちらの処理に
        /// </summary>
        public override void InitializeControl()
        {
            // Any failure in the date, font or title setup is logged and shown to the user, not
            // rethrown, so the page still opens.
            try
            {
                //日付
                this.SeDtDateToBlakBord();

                //画面サイズ切替
                this.topHomeNavi1.SetFontSizeNormalOrLargeOnInit(_quatetoCache.AppRecodeData.IsLargeFontMode);

                //タイトルパーツの表示
                _TitleInfoItems = new int[] { };
                // An empty item array gives a title made only of TitleName with no extra info
                // parts.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

                // Forces a repaint so the new date and title show at once.
                this.Refresh();
            }
            catch (Exception e)
            {
                // Both the message and the stack trace are logged before the user sees the
                // exception dialog.
                LoggerWrap.Error(e.Message, e.StackTrace);
                ShowExceptionMessage(e);
            }
        }

        #region 左右ナビの初期化関係

        /// <summary>
        /// 左側ナビの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //左ナビの表示モードをセットする
            if (IsUnderDevelopmentFunc) return;

            // Base setup runs first; the visibility changes below then override its grid settings
            // for this page.
            base.InitializeLeftNavi();

            // Only the class selector stays visible on the home page; grade, subject, term, unit
            // and jido selectors are collapsed.
            this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
            this._leftNavi.grdClass.Visibility = Visibility.Visible;
            this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
            this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
            this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
            this._leftNavi.grdJido.Visibility = Visibility.Collapsed;

            // 画面消費用データ読み込み処理（初回ログインのみ処理して、ログアウトを実行した場合は、次回ログイン時に、再度処理をする必要あり）
            if (_quatetoCache.IsLogin && !_quatetoCache.IsDoLogout)
            {
                // The import runs only while logged in and not after a logout. SelectReadFiles may
                // already ask the user questions and delete files before the progress form
                // appears.
                var saitenFileList = this.SelectReadFiles();
                // When SelectReadFiles returns nothing, neither the progress form nor the result
                // message is shown.
                if (saitenFileList.Count() > 0)                            //処理可能なファイルがあれば
                {
                    // The progress form is shown non-modally, so the Yes/No and matching dialogs
                    // raised by ReadTokutenFiles open while it is still on screen.
                    Form frm = new FrmProgress();         // 待機画面生成
                    frm.Show();                         // 表示
                    frm.TopMost = false;                // 手前表示させない

                    // Must run before ShowImportMessage, because that method lists only entries
                    // that this call marked IsRead.
                    this.ReadTokutenFiles(saitenFileList);   //ファイルの取込

                    this.ShowImportMessage(saitenFileList);  //メッセージの表示

                    // Closed only after the summary message has been dismissed.
                    frm.Close();                        // 待機画面終了
                }
            }
        }

        /// <summary>
        /// 右ナビの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            //右ナビの表示モードをセットする
            if (IsUnderDevelopmentFunc) return;

            // suspendMode is set true before the visibility changes and false after them, so all
            // four changes are applied as one group.
            _rightNavi.suspendMode = true;

            // Save, print, timetable and data-lock functions are hidden, because the home page has
            // nothing to save or print.
            _rightNavi.fncSave.Visibility = Visibility.Collapsed;
            _rightNavi.fncPrint.Visibility = Visibility.Collapsed;
            _rightNavi.fncTopJikanwari.Visibility = Visibility.Collapsed;
            _rightNavi.fncSetteiDataLock.Visibility = Visibility.Collapsed;

            _rightNavi.suspendMode = false;
        }

        #endregion

        #region コンテンツ情報関係

        /// <summary>
        /// コンテンツデータに該当するDBデータを読み込み、メンバ―変数に格納する。
        /// </summary>
        /// <returns>判定結果</returns>
        protected override bool LoadContentData()
        {
            // The home page keeps no database content of its own, so it reports success without
            // loading anything.
            return true;
        }

        #endregion

        #region 各イベント関係

        /// <summary>
        /// 現在日付のデータをセット
        /// </summary>
        private void SeDtDateToBlakBord()
        {
            // Uses the local date without time, so the blackboard shows the calendar day when the
            // page was initialized and does not update later.
            DateTime date = DateTime.Today; //今日の日付を取得

            // Month and day are plain integers without padding; for example, 5 March gives "3" and
            // "5".
            string strMonth, strDay, strWeek;
            strMonth = date.Month.ToString();
            strDay = date.Day.ToString("D");
            // DayOfWeek counts from Sunday as 0, so its value indexes this seven-character string
            // directly; for example, Wednesday is 3 and picks the fourth character.
            strWeek = "日月火水木金土".Substring((int)date.DayOfWeek, 1);

            this.topHomeBlackbord.SetTextDateOfTody(strMonth, strDay, strWeek);
        }

        /// <summary>
        /// 設定画面へ遷移する
        /// </summary>
        /// <param name="eventType">設定画面の種別</param>
        /// <param name="value">設定画面へ渡す値</param>
        private void uctlTopHome_SetteiPageButtonClick(SETTEI_PAGE_CD eventType, int value)
        {
            // The navigation stays disabled while ShowSettiPage runs, so it cannot start a second
            // page change during the current one.
            this.topHomeNavi1.IsEnabled = false;

            this._rightNavi.ShowSettiPage(eventType, value);

            this.topHomeNavi1.IsEnabled = true;
        }

        /// <summary>
        /// フォントサイズを切り替える
        /// </summary>
        /// <param name="isLarge">フォント切り替え判定</param>
        void UctlTopHome_IsFontSizeNormalOrLargeRadioClick(bool isLarge)
        {
            // Storing the flag in the cache lets InitializeControl restore the same radio state
            // the next time this page is initialized.
            _quatetoCache.AppRecodeData.IsLargeFontMode = isLarge;
            _leftNavi.SwitchNormaOrLargeFontSize(isLarge);
        }

        #endregion

        /// <summary>
        /// 右ナビが変更された時のイベント
        /// </summary>
        /// <param name="sender">コントロールイベント発生コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 採点ファイルをセットする
        /// </summary>
        private List<SaitenFileNameData> SelectReadFiles()
        {
            //i-netの採点ファイルフォルダ（取り込み元）の探索
            var fixedSaitenFolderPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
                , Constants.FixedSaitenFolderPath);

            // A teacher folder setting equal to the empty string falls back to the fixed folder
            // under local application data; any other value is used as given.
            var saitenFolderPath = _quatetoCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH.Equals(string.Empty)
                ? fixedSaitenFolderPath //空欄または設定がない場合は初期値
                : _quatetoCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH; //教師データから取得

            // A missing folder is created so later path lookups have a location. If creation fails
            // it is only logged, and the method still goes on to build the file list.
            if (!Directory.Exists(saitenFolderPath))
            {
                try
                {
                    Directory.CreateDirectory(saitenFolderPath);
                }
                catch (Exception e)
                {
                    LoggerWrap.Error(e.Message, e.StackTrace);
                }
            }

            // The candidate files come from topHomeLogic; every entry below is either dropped,
            // offered for overwrite, or returned for import.
            var saitenList = this.topHomeLogic.CreateSaitenFileName();

            // Files whose unit has no score data go straight into changeList. Files whose unit
            // already has data wait in jidoDataList until the user answers.
            List<SaitenFileNameData> changeList = new List<SaitenFileNameData>();  //取り込み対象のリスト
            List<SaitenFileNameData> jidoDataList = new List<SaitenFileNameData>(); //児童データが登録されているリスト
            // One database connection is opened for the whole loop and closed after it.
            ShukeiDataContext dataContext = new ShukeiDataContext();
            dataContext.Connect(false);

            foreach( var saitenFile in saitenList  )
            {
                // The file's grade, class, term, subject and unit codes form the setting used for
                // the existing-data check.
                var setting = new CurrentSettingValues();
                setting.GakunenCd = saitenFile.GakunenCd;                  //学年コード
                setting.ClassCd = saitenFile.ClassCd;                      //クラスコード
                setting.ClassId = saitenFile.ClassId;                      //クラスID
                setting.GakkiCd = saitenFile.GakkiCd;                      //学期コード
                setting.KyokaCd = saitenFile.KyokaCd;                      //教科コード
                setting.TangenCd = saitenFile.TangenCd;                    //単元コード
                setting.TangenName = saitenFile.TangenName;
                
                // 処理中のデータが担当するデータベースに登録されていないのであれば、スキップする
                var existsJido = _quatetoCache.AppRecodeData.InChargeJidoData.Where(dat => dat.CLASS_CD == saitenFile.ClassCd).Count() > 0;
                var existsTangen = _quatetoCache.AppRecodeData.InChargeTangenData.Where(dat => dat.CLASS_CD == saitenFile.ClassCd).Count() > 0;
                var existsSyosetsumon = _quatetoCache.AppRecodeData.InChargeSyosetumonData.Where(dat => dat.CLASS_CD == saitenFile.ClassCd).Count() > 0;
                if (!existsJido || !existsTangen || !existsSyosetsumon)
                {
                    LoggerWrap.Warning(string.Format("対象ファイルを読み込むためのデータが不足しています{0}", saitenFile.GetFileName()));
                    continue;
                }

                // 各キャッシュデータ取得
                var jidoList = _quatetoCache.AppRecodeData.InChargeJidoData
                                .Where(dat => (dat.CLASS_CD == setting.ClassCd))
                                .ToList();
                // The existing-data check needs the cached jido records for every jido in the
                // file's class.
                var jidoDataOfCache = this.baseLogic.GetJidoDataOfCache(jidoList);

                // 得点入力データがあるか確認
                var existsTokutenData = this.inputMarubatuJidoLogic.IsExistTensuTokutenData(dataContext, jidoDataOfCache, setting);
                // ExistsData is set here, and ReadTokutenFiles later uses it to decide whether to
                // offer absent-jido handling.
                if (existsTokutenData)
                {
                    saitenFile.ExistsData = true;
                    jidoDataList.Add(saitenFile);
                }
                else
                    changeList.Add(saitenFile);
            }

            dataContext.DisConnect();

            // The user is asked only once, listing every unit that already has scores.
            if (jidoDataList.Count() > 0)
            {
                List<string> fileNameList = new List<string>();

                foreach (SaitenFileNameData file in jidoDataList)
                {
                    fileNameList.Add(string.Format("{0}年{1}組 {2} {3}\n"
                        , file.GakunenCd
                        , file.ClassId
                        , _quatetoCache.AppRecodeData.GetKyokaName(file.KyokaCd)
                        , file.TangenName));

                    // The check comes after each add, so the list stops at 26 names plus "...";
                    // for example, 30 files show the first 26 followed by "...".
                    if (fileNameList.Count() > MaxNumOfViewFile)
                    {
                        fileNameList.Add("...");
                        break;
                    }
                }

                var result = this.ShowYesNoMessage(string.Format("既に得点が入力されている単元を読み込もうとしています。\n"
                                                               + "【対象データ】の単元に読込を行ってもよろしいですか？\n"
                                                               + "※「いいえ」を選択すると、読み込みをキャンセルし、【対象\nデータ】を削除します。\n\n"
                                                               + "【対象データ】\n{0}"
                                                               , string.Join(string.Empty, fileNameList.ToArray())));
                // Yes: the files with existing data are added after the files without it, so they
                // are imported last.
                if (result)
                {
                    changeList.AddRange(jidoDataList);
                }
                else
                {
                    // No: each such file is deleted from the folder and is not returned, so it
                    // will not be offered again.
                    foreach (SaitenFileNameData saitenFile in jidoDataList)
                    {
                        string path = Path.Combine(saitenFolderPath, saitenFile.GetFileName());

                        // ファイル削除
                        try
                        {
                            // The first delete failure stops the loop, so later files stay on disk
                            // without being imported.
                            File.Delete(path);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            // An access failure is only logged, while other I/O failures also show
                            // an error message; both stop the loop.
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            break;
                        }
                        catch (IOException ex)
                        {
                            this.ShowErrorMessage(ErrorMessageConst.ErrorReadTokutenFile);
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            break;
                        }
                    }
                }
            }

            // Returns the files to import, in the order they were added to changeList.
            return changeList;

        }

        /// <summary>
        /// 得点をインポートする
        /// </summary>
        /// <param name="saitenFileList">到達度テストデータ</param>
        private void ReadTokutenFiles(List<SaitenFileNameData> saitenFileList)
        {
            //i-netの採点ファイルフォルダ（取り込み元）の探索
            var fixedSaitenFolderPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
                , Constants.FixedSaitenFolderPath);

            // Resolves the folder by the same rule as SelectReadFiles, so file paths match the
            // ones checked there.
            var saitenFolderPath = _quatetoCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH.Equals(string.Empty)
                ? fixedSaitenFolderPath //空欄または設定がない場合は初期値
                : _quatetoCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH; //教師データから取得

            //取込
            foreach (SaitenFileNameData saitenFile in saitenFileList)
            {
                var setting = new CurrentSettingValues();
                setting.GakunenCd = saitenFile.GakunenCd;                  //学年コード
                setting.ClassCd = saitenFile.ClassCd;                      //クラスコード
                setting.ClassId = saitenFile.ClassId;                      //クラスID
                setting.GakkiCd = saitenFile.GakkiCd;                      //学期コード
                setting.KyokaCd = saitenFile.KyokaCd;                      //教科コード
                setting.TangenCd = saitenFile.TangenCd;                    //単元コード
                setting.TangenName = saitenFile.TangenName;
                // IsRead is reset on every pass and set true only after a successful save, so
                // ShowImportMessage lists only files that were really imported.
                saitenFile.IsRead = false;
                
                // The unit is looked up by TANGEN_CD alone. The first match supplies
                // TEST_OTHER_CD, and a file with no match is skipped with a warning.
                var tmpTangenDat = _quatetoCache.AppRecodeData.InChargeTangenData
                                .FirstOrDefault(dat => dat.TANGEN_CD == setting.TangenCd);
                if (tmpTangenDat == null)
                {
                    LoggerWrap.Warning(string.Format("対象ファイルを読み込むためのデータが不足しています{0}", saitenFile.GetFileName()));
                    continue;
                }
                setting.TestOtherCd = tmpTangenDat.TEST_OTHER_CD;                //テストその他コード

                var readFilePath = Path.Combine(saitenFolderPath, saitenFile.GetFileName());

                // Declared outside the try so the finally block can close the workbook on every
                // path, including continue and return.
                IWorkbook wb = null;
                try
                {
                    wb = WorkbookFactory.Create(readFilePath);

                    // Only the sheet at SaitenSheetNum (index 0) is read.
                    var sheet = wb.GetSheetAt(SaitenSheetNum);

                    // The jido to match are those of the file's class whose TENSYUTU is 0; their
                    // count is compared with the sheet's row count below.
                    var jidoList = _quatetoCache.AppRecodeData.InChargeJidoData
                                    .Where(dat => (dat.CLASS_CD == setting.ClassCd) && (dat.TENSYUTU == 0))
                                    .ToList();
                    List<KantenData> kantenDataList = _quatetoCache.AppRecodeData.KantenData;
                    var syosetsumonData = _quatetoCache.AppRecodeData.InChargeSyosetumonData
                                            .Where(dat => (dat.CLASS_CD == setting.ClassCd))
                                            .ToList();
                    // The unit's question list, built with the viewpoint data, sets the column
                    // count that the sheet should have.
                    var tangenSetumonData = this.baseLogic
                                                .GetTangenSyosetumonDataOfCache(syosetsumonData, setting.TangenCd, kantenDataList);

                    // 読み込みを行う範囲の取得
                    var readRangeInfo = topHomeLogic.GetReadRange(sheet);
                    // Counts are inclusive; for example, FirstRow 3 and LastRow 12 give 12 - (3 -
                    // 1) = 10 rows. A LastRow of 0 or less means no rows.
                    var importRowNum = readRangeInfo.LastRow > 0 ? readRangeInfo.LastRow - (readRangeInfo.FirstRow - 1) : 0;
                    var importColumnNum = readRangeInfo.LastColumn > 0 ? readRangeInfo.LastColumn - (readRangeInfo.FirstColumn - 1) : 0;

                    //欠席児童データの読込
                    if (importRowNum > 0
                        && importRowNum < jidoList.Count
                        && saitenFile.ExistsData)
                    {
                        // The answer is stored on the entry, so the row-count prompt below is
                        // skipped for absence imports.
                        saitenFile.IsAbsenceProc = this.ShowYesNoMessage(string.Format("本ソフトに登録されている児童数よりも少ない人数の採点ファ\n"
                                                                                     + "イルです。欠席児童データとして取り込みを行いますか？\n\n"
                                                                                     + "「はい」…欠席児童データとして取り込み\n"
                                                                                     + "「いいえ」…通常の採点ファイルとして取り込み\n\n"
                                                                                     + "【対象データ】\n"
                                                                                     + "{0}年{1}組 {2} {3}"
                                                                                     , setting.GakunenCd
                                                                                     , setting.ClassId
                                                                                     , _quatetoCache.AppRecodeData.GetKyokaName(setting.KyokaCd)
                                                                                     , setting.TangenName));

                        if (saitenFile.IsAbsenceProc)
                        {
                            var absentJidoForm = new FrmMatchingAbsentJido();
                            absentJidoForm.FileSetting = setting;
                            absentJidoForm.AppJidoList = new List<JIDO_DAT>(jidoList);
                            absentJidoForm.InputJidoNum = importRowNum;
                            // Cancel skips this file. The user's answer to the delete question is
                            // stored in IsDelete and used by the delete loop at the end.
                            if (absentJidoForm.ShowDialog() == DialogResult.Cancel)
                            {
                                saitenFile.IsDelete = this.ShowYesNoMessage(string.Format("欠席データのエクセルファイルを削除しますか？\n\n"
                                                                                       + "【対象データ】\n"
                                                                                       + "{0}年{1}組 {2} {3}"
                                                                                       , setting.GakunenCd
                                                                                       , setting.ClassId
                                                                                       , _quatetoCache.AppRecodeData.GetKyokaName(setting.KyokaCd)
                                                                                       , setting.TangenName));
                                continue;
                            }
                            else if (absentJidoForm.ImportTargetJidoList.Where(dat => dat.JIDO_CD != 0).Count() > 0)
                            {
                                //取込は児童単位で行う。
                                saitenFile.ImportTargetOfAbsence = new List<JIDO_DAT>(absentJidoForm.ImportTargetJidoList);
                            }
                            else
                            {
                                // No jido with a non-zero JIDO_CD was chosen, so nothing is
                                // imported for this file.
                                continue;
                            }
                        }
                    }
                    // For a normal import, any difference between sheet rows and registered jido
                    // asks the user. Declining skips the file.
                    if (importRowNum != jidoList.Count() && !saitenFile.IsAbsenceProc)
                    {
                        var answer = this.ShowYesNoMessage(string.Format("はなまるAIのエクセルデータと本ソフトに登録されている児童数に\n"
                                                                       + "違いがあります。\n\n"
                                                                       + "読み込むデータを自動で調整してもよろしいでしょうか？\n"
                                                                       + "・不足データは、空欄で補完します\n"
                                                                       + "・過剰データは、データを切捨てます\n\n"
                                                                       + "【対象データ】\n"
                                                                       + "{0}年{1}組 {2} {3}"
                                                                       , setting.GakunenCd
                                                                       , setting.ClassId
                                                                       , _quatetoCache.AppRecodeData.GetKyokaName(setting.KyokaCd)
                                                                       , setting.TangenName));

                        if (answer)
                        {
                            //過剰分を切り捨てる
                            if (jidoList.Count() < importRowNum)
                            {
                                // Only excess rows are trimmed; for example, 10 rows against 8
                                // jido moves LastRow from 12 to 10. Missing rows need no range
                                // change.
                                readRangeInfo.LastRow += jidoList.Count() - importRowNum;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // Column check with the same pattern: the sheet's columns are compared with
                    // the unit's question count.
                    if (importColumnNum != tangenSetumonData.Count())
                    {
                        var answer = this.ShowYesNoMessage(string.Format("読み込んだエクセルの〇×データが不正です。\n\n"
                                                              + "読み込むデータを自動で調整してもよろしいでしょうか？\n"
                                                              + "・不足データは、空欄で補完します\n"
                                                              + "・過剰データは、データを切捨てます\n\n"
                                                              + "【対象データ】\n"
                                                              + "{0}年{1}組 {2} {3}"
                                                              , setting.GakunenCd
                                                              , setting.ClassId
                                                              , _quatetoCache.AppRecodeData.GetKyokaName(setting.KyokaCd)
                                                              , setting.TangenName));

                        if (answer)
                        {
                            //過剰分を切り捨てる
                            if (tangenSetumonData.Count() < importColumnNum)
                            {
                                // For example, 12 columns against 10 questions lowers LastColumn
                                // by 2; fewer columns leave the range unchanged.
                                readRangeInfo.LastColumn += tangenSetumonData.Count() - importColumnNum;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    //データ登録
                    this.topHomeLogic.SaveReadTokutenDataFromFile(sheet, setting, readRangeInfo, saitenFile);

                    //ここにたどり着いた時点で読み込み成功とする
                    saitenFile.IsRead = true;
                }
                catch (IOException e)
                {
                    // A read failure shows an error and ends the whole import. Later files stay
                    // unread with IsRead false, and the delete loop below does not run.
                    this.ShowErrorMessage(ErrorMessageConst.ErrorReadTokutenFile);
                    LoggerWrap.Warning(e.Message, e.StackTrace);
                    return;
                }
                catch (ApplicationException e)
                {
                    // A failed save stops the import in the same way, so its file is not deleted.
                    this.ShowErrorMessage(e.Message);
                    // The exception text itself is shown to the user, then logged.
                    LoggerWrap.Warning(e.Message, e.StackTrace);
                    return;
                }
                finally
                {
                    // The finally block closes the workbook even on continue or return, so the
                    // file is released before the next iteration or the method exits.
                    if (wb != null)
                    {
                        wb.Close();
                    }
                }
            }

            //取込完了したファイルの削除
            foreach (SaitenFileNameData saitenFile in saitenFileList)
            {
                // Deletes only entries flagged IsDelete; in this class that flag is set only when
                // the user cancelled the absence dialog and agreed to delete.
                if (saitenFile.IsDelete)
                {
                    string path = Path.Combine(saitenFolderPath, saitenFile.GetFileName());

                    // ファイル削除
                    try
                    {
                        // The first failure ends the method, so later flagged files are not
                        // deleted.
                        File.Delete(path);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        return;
                    }
                    catch (IOException ex)
                    {
                        this.ShowErrorMessage(ErrorMessageConst.ErrorReadTokutenFile);
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// インポートしたファイル名を表示するメッセージ
        /// </summary>
        private void ShowImportMessage(List<SaitenFileNameData> saitenFileList)
        {
            //取り込んだファイル名
            List<string> fileNameList = new List<string>();

            // Entries that were skipped or failed keep IsRead false and are left out of the
            // message.
            foreach (SaitenFileNameData file in saitenFileList)
            {
                if (file.IsRead)
                {
                    fileNameList.Add(string.Format("{0}年{1}組 {2} {3}\n"
                        , file.GakunenCd
                        , file.ClassId
                        , _quatetoCache.AppRecodeData.GetKyokaName(file.KyokaCd)
                        , file.TangenName));

                    // Same limit as the overwrite prompt: at most 26 names, then "...".
                    if (fileNameList.Count() > MaxNumOfViewFile)
                    {
                        fileNameList.Add("...");
                        break;
                    }
                }
            }

            // If no file was imported, no message is shown at all.
            if (fileNameList.Count() > 0)
            {
                this.ShowInformationMessage(string.Format("以下のテストデータをインポートしました。\n\n{0}", string.Join(string.Empty, fileNameList.ToArray())));
            }
        }

        /// <summary>
        /// 画面が表示されるタイミングで採点ファイルを読み込んでいるかを確認する
        /// </summary>
        private void VisibleChangedEvent(object sender, EventArgs e)
        {
            // Setting IsLogin to true before importing means later visibility changes do not run
            // the import again. This route shows no progress form.
            if (_quatetoCache.IsLogin == false)  //認証されていなければ
            {
                if (Visible)                      //画面が表示されていれば
                {
                    _quatetoCache.IsLogin = true;

                    var saitenFileList = this.SelectReadFiles();
                    if (saitenFileList.Count() > 0)   //読み込むファイルがあれば
                    {
                        // Same order as in InitializeLeftNavi: ShowImportMessage depends on the
                        // IsRead flags set here.
                        this.ReadTokutenFiles(saitenFileList);           //ファイルの取込

                        this.ShowImportMessage(saitenFileList);          //メッセージの表示
                    }
                }
            }
        }


        // ■IDisposable インターフェース実装

        /// <summary>
        /// 使用中リソースの開放処理です。
        /// </summary>
        /// <param name="disposing">マネージ ファイナライズを実施するか否か</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class then
            // releases the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // ■コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.topHomeNavi1 = new quateto.Home.Controls.Main.Sub.Elements.TopHomeNavi();
            this.pnlBackboard = new System.Windows.Forms.Panel();
            this.elhBlackborad = new System.Windows.Forms.Integration.ElementHost();
            this.topHomeBlackbord = new quateto.Home.Controls.Main.Sub.Elements.TopHomeBlackbord();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.pnlBackboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.elementHost1);
            this.pnlSubBody.Controls.Add(this.pnlBackboard);
            this.pnlSubBody.Location = new System.Drawing.Point(0, 30);
            this.pnlSubBody.Size = new System.Drawing.Size(712, 590);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // pnlSubControl
            // 
            this.pnlSubControl.Size = new System.Drawing.Size(712, 0);
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.elementHost1.Location = new System.Drawing.Point(0, 380);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(712, 206);
            this.elementHost1.TabIndex = 1;
            this.elementHost1.Text = "ctrlHost";
            this.elementHost1.Child = this.topHomeNavi1;
            // 
            // pnlBackboard
            // 
            this.pnlBackboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBackboard.Controls.Add(this.elhBlackborad);
            this.pnlBackboard.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBackboard.Location = new System.Drawing.Point(0, 0);
            this.pnlBackboard.Name = "pnlBackboard";
            this.pnlBackboard.Size = new System.Drawing.Size(712, 380);
            this.pnlBackboard.TabIndex = 0;
            // 
            // elhBlackborad
            // 
            this.elhBlackborad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elhBlackborad.Location = new System.Drawing.Point(0, 0);
            this.elhBlackborad.Name = "elhBlackborad";
            this.elhBlackborad.Size = new System.Drawing.Size(712, 380);
            this.elhBlackborad.TabIndex = 0;
            this.elhBlackborad.Text = "elementHost2";
            this.elhBlackborad.Child = this.topHomeBlackbord;
            // 
            // TopHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "TopHome";
            this.Size = new System.Drawing.Size(712, 620);
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlBackboard.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
