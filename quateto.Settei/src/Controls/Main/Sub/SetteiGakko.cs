/*
 * Edits a school's basic settings on one WinForms screen: prefecture and city, school name, a
 * three-term or two-term system with its date ranges, and the number of grading stages.
 * InitializeLoadData fetches the settings DataTable and the stored term system through
 * SetteiGakkoLogic. LoadContentData binds the controls to that table and fills the date editors
 * from the term list. SaveData validates the inputs and writes the school and term data in one
 * transaction, then refreshes the shared cache. If the term system changed, it then reinitializes
 * grade data; if only the grading stage changed, it resets evaluation criteria instead. The fields
 * _dtGakkoSetting, _gakkiList and _orgGakisei carry state from loading to saving.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO.IsolatedStorage;
using System.Transactions;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using quateto.Common;
using quateto.Settei.Logics;
using zaltaZo;
using zaltaZo.Config;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Sub;
namespace quateto.Settei.Controls.Main.Sub {
    /// <summary>
    /// A sub-page with no grid, built in one of two modes. The two-argument constructor builds the
    /// normal settings page; the one-argument constructor builds the setup wizard step, marked by
    /// IsWizardFrom.
    /// </summary>
    public class SetteiGakko : SubNoGridBase {
        #region カスタマイズ用

	/// <summary>
	/// Column names in _dtGakkoSetting that LoadContentData binds controls to. Each must match a
	/// column in the table that GetGakkoSetteingData returns.
	/// </summary>
	private readonly string ___GAKKO_NAME_KEY = "GAKKO_NAME";
        private readonly string ___GAKKISEI_CD_KEY = "GAKKO_GAKKISEI_CD";
        private readonly string ___PREFECTURE_KEY = "PREFECTURE";
        private readonly string ___CITY_KEY = "CITY";
        private readonly string ___HYOTEI_STAGE_CD_KEY = "GAKKO_HYOTEI_STAGE_CD";
        private readonly string ___DOWNLOAD_TYPE_KEY = "DOWNLOAD_TYPE_CD";

	#endregion

        #region プロパティ

	/// <summary>
	/// Right-hand navigation panel. Both constructors need it, because they set its subPageCode.
	/// </summary>
	protected RightNaviSettei _rightNavi;
	/// <summary>
	/// Settings row source, filled by InitializeLoadData and bound two-way to the controls.
	/// SaveData passes it as is to SetGakkoData, so edits reach it only through the bindings.
	/// </summary>
	private DataTable _dtGakkoSetting;
        /// <summary>
        /// Term date entries loaded in LoadContentData. SaveData overwrites their dates from the
        /// editors just before SetGakkiSettingData writes them.
        /// </summary>
        private List<GakkiStartEndData> _gakkiList = new List<GakkiStartEndData>();
        private UltraLabel utlCaption;
	/// <summary>
	/// Term system as stored at load time; -1 means none was reported. It is filled by ref in
	/// InitializeLoadData and compared in SaveData to detect a change of term system. It is updated
	/// after a successful save, so a second save of the same choice does not ask again.
	/// </summary>
	private int _orgGakisei = -1;
	#endregion

	#region イベント

        private SetteiGakkoLogic SetteiGakkoLogic = new SetteiGakkoLogic(BLCLSID.SetteiGakkoLogic);

	#endregion

        #region 初期化

	/// <summary>
	/// Normal-mode constructor. It keeps both navigation panels and routes the UpdateData event to
	/// OnUpdateData, which confirms and saves.
	/// </summary>
	public SetteiGakko(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi) {
            InitializeComponent();
            this.InitializeCustomComponent();

            // Marks this page as using the config cache mode.
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            IsUnderDevelopmentFunc = false;
            this.TitleName = "学校情報の設定";
            _rightNavi.subPageCode = 0;
            UpdateData += OnUpdateData;
	}
        /// <summary>
        /// Wizard-mode constructor. No left navigation is assigned here, so _leftNavi stays unset
        /// and SaveData reaches it only after a null check. The two paths that call
        /// _leftNavi.ResetCacheDataStatu need isInitData or isReset, and SaveData sets those flags
        /// only outside wizard mode.
        /// </summary>
        public SetteiGakko(RightNaviSettei uctlRightNavi)
        {
            InitializeComponent();
            InitializeCustomComponent();
            this.IsWizardFrom = true;
            // Blocks the wizard's next page until a save succeeds; SaveData sets this back to
            // true.
            _quatetoCache.WizardSettingInfo.IsWizardNextPage = false;

            _rightNavi = uctlRightNavi;
            this.TitleName = "学校情報の設定";
            _rightNavi.subPageCode = 0;
            UpdateData += OnUpdateData;
        }

        /// <summary>
        /// このカスタマイズ専用コンポーネントを初期化します。
        /// </summary>
        void InitializeCustomComponent() {
            utlCaption = new UltraLabel();
            utlCaption.Appearance.BackColor = System.Drawing.Color.Transparent;
            utlCaption.Appearance.BorderColor = System.Drawing.Color.Transparent;
            utlCaption.Appearance.ForeColor = System.Drawing.Color.Blue;
            utlCaption.Appearance.TextHAlignAsString = "Left";
            utlCaption.Appearance.TextVAlignAsString = "Middle";
            utlCaption.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            utlCaption.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            utlCaption.Font = new System.Drawing.Font("MS UI Gothic", 9.75F,
                                       System.Drawing.FontStyle.Regular,
                                       System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            utlCaption.Location = new System.Drawing.Point(2, 2);
            utlCaption.Name = "utlCaption";
            utlCaption.AutoSize = true;
            this.pnlSubControl.Height = 21;
            utlCaption.Text = "※「必須」と表示されている項目は入力が必要です。";
            this.pnlSubControl.SuspendLayout();
            this.pnlSubControl.Controls.Add(this.utlCaption);
            this.pnlSubControl.ResumeLayout(false);
        }

	/// <summary>
	/// Shows the sub-control panel, clears title info, reloads current settings and redraws the
	/// title. Any failure is logged and shown to the user rather than passed up.
	/// </summary>
	public override void InitializeControl() {
	    try {
                this.pnlSubControl.Visible = true;
                InterruptMode = false;
		_TitleInfoItems = new Int32[0];

		SetCurrentSettingValues();
		UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
	    } catch (Exception ex) {
		LoggerWrap.Error(ex.Message, ex.StackTrace);
		ShowExceptionMessage(ex);
	    }
	}

	/// <summary>
	/// suspendMode is raised around the base initialization and cleared afterwards, so the panel's
	/// own handlers can tell setup apart from user actions.
	/// </summary>
	public override void InitializeLeftNavi() {
	    if (!IsUnderDevelopmentFunc) {
		_leftNavi.suspendMode = true;
		base.InitializeLeftNavi();
		_leftNavi.suspendMode = false;
	    }
	}
	/// <summary>
	/// Shows the save button, and the exit button only in wizard mode, while the panel is
	/// suspended.
	/// </summary>
	public override void InitializeRightNavi() {
	    if (!IsUnderDevelopmentFunc) {
		_rightNavi.suspendMode = true;
                _rightNavi.InitializeRightNavi();
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;

                if (this.IsWizardFrom)
                {
                    _rightNavi.fncExit.Visibility = System.Windows.Visibility.Visible;

                }
		_rightNavi.suspendMode = false;

	    }

	}
        /// <summary>
        /// Wizard variant. It calls the base left-navigation setup without toggling suspendMode.
        /// </summary>
        public override void InitializeWizLeftNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                base.InitializeLeftNavi();
            }

        }
        /// <summary>
        /// A load failure is only logged as a warning. This method then leaves _dtGakkoSetting
        /// unchanged (null on the first load), and LoadContentData binds to whatever it holds.
        /// </summary>
        protected override void InitializeLoadData() {
            try
            {
                _dtGakkoSetting = SetteiGakkoLogic.GetGakkoSetteingData(ref _orgGakisei);
            
            }
            catch (Exception ex)
            {
		LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

	#endregion

	#region	データ操作
	/// <summary>コンテント初期処理のうち、データロード前に処理すべき内容をロードする</summary>
	protected override void PreLoadData() {
	}

	/// <summary>コンテントの独自コントロールを初期化する</summary>
	protected override void SetupContent() {

	}
        /// <summary>
        /// 表示するデータを作成する
        /// 各子クラスで必要なデータを作成して表示する
        /// </summary>
        protected override Boolean LoadContentData()
        {
            // DataBindings.Add throws if a property already has a binding, so this block can run
            // only once per instance. Each binding takes its column name from the keys above.
            try
            {
                this.utxtGakkoName.DataBindings.Add(new Binding("Text", _dtGakkoSetting, this.___GAKKO_NAME_KEY));
                this.uoptGakkisei.DataBindings.Add(new Binding("Value", _dtGakkoSetting, this.___GAKKISEI_CD_KEY));
                this.uoptHyoteiStage.DataBindings.Add(new Binding("Value", _dtGakkoSetting, this.___HYOTEI_STAGE_CD_KEY));
                this.ultraComboEditorLocation.DataBindings.Add(new Binding("Text", _dtGakkoSetting, this.___PREFECTURE_KEY));
                this.ultraTextEditorLocation.DataBindings.Add(new Binding("Text", _dtGakkoSetting, this.___CITY_KEY));
                  
                //学期情報
                _gakkiList = SetteiGakkoLogic.GetGakkiSettingList(this.GetCacheOfGakkiSettingData, AppConfig.AppSettings.Nendo);
                // Routes each term to an editor pair by name. A code in the GAKKI_1..GAKKI_3 range
                // reads udtGakkiFrom{code} and udtGakkiTo{code} in the three-term group. Any other
                // code reads the same names in the two-term group, whose editors are numbered 4 to
                // 7. A code with no matching control gives a null from Controls[...], and the cast
                // then throws.
                foreach (GakkiStartEndData data in _gakkiList)
                {
                    if (data.GAKKI_CD >= (int)GAKKI_TYPE.GAKKI_1 && data.GAKKI_CD <= (int)GAKKI_TYPE.GAKKI_3)
                    {
                        //３学期制
                         ((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiFrom" + data.GAKKI_CD.ToString()]).Value = data.START_DATE;
                         ((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiTo" + data.GAKKI_CD.ToString()]).Value = data.END_DATE;
                    }
                    else
                    {
                        //2学期制
                        ((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiFrom" + data.GAKKI_CD.ToString()]).Value = data.START_DATE;
                        ((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiTo" + data.GAKKI_CD.ToString()]).Value = data.END_DATE;
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is wrapped and rethrown so the caller sees it, unlike
                // InitializeLoadData, which swallows errors.
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

	/// <summary>
	/// Save entry used by OnUpdateData; passes true for messageDisp.
	/// </summary>
	protected override Boolean SaveData() {
	    return this.SaveData(true);
	}

	/// <summary>
	/// Validates the inputs, then runs up to three separate transactional steps. Only the first
	/// step, which writes the school and term data, decides the return value; later failures are
	/// logged and the method still returns true.
	/// </summary>
	protected override Boolean SaveData(Boolean messageDisp)
    {
        // Becomes true only after both the school data and the term data are written and
        // committed.
        Boolean blnResTmp					= false;

        try {
                // isInitData is set when the term system changes and the user confirms. isReset is
                // set when the grading stage differs from the cached config. Both are set only
                // outside wizard mode.
                Boolean isInitData          = false;
                Boolean isReset             = false;

                if (this._ValidateSaveData())
                {
                    if (!IsWizardFrom)
                    {

                        //学期制変更の場合
                        if (_orgGakisei > -1 && _orgGakisei != Convert.ToInt16(this.uoptGakkisei.Value))
                        {
                            // Declining returns false at once, before any validation message or
                            // database work.
                            if (!ShowAlertYesNoMessage("学期制を変更するとすべてのデータが\n初期化されますがよろしいですか？", false))
                            {
	                            return false;
                            }
                            else
                            {
                                isInitData = true;
                            }
                        }
                        // The change is detected by comparing string forms. A null
                        // uoptHyoteiStage.Value throws here; the outer catch logs it and the
                        // method returns false with no message.
                        if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD.ToString() != this.uoptHyoteiStage.Value.ToString())
                        {
                            isReset = true;
                        }

                    }


                    // Trim makes a name of only spaces count as empty.
                    if (this.utxtGakkoName.Text.Trim().Length <= 0)
                    {
                        ShowNotifyErrorMessage("学校名が入力されておりません");
                        return false;
                    }
                    if (this.uoptGakkisei.Value == null)
                    {
                        ShowNotifyErrorMessage("学期制が選択されておりません");
                        return false;
                    }
                    // All three dates start at 1900-01-01, so the first term's start date need
                    // only be later than that.
                    DateTime from = new DateTime(1900, 1, 1);
                    DateTime to = new DateTime(1900, 1, 1);
                    DateTime buf = new DateTime(1900, 1, 1);
                    //学期
                    if ((int)this.uoptGakkisei.Value == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                    {
                        // Each term must start before it ends and strictly after the previous term
                        // ends. Example: term 1 from 04/06 to 07/20 leaves buf at 07/20; a term 2
                        // starting 09/01 passes, but one starting 07/20 fails with buf >= from.
                        for (int cnt = (Int16)GAKKI_TYPE.GAKKI_1; cnt <= (Int16)GAKKI_TYPE.GAKKI_3; cnt++)
                        {
                            if (cnt >= (Int16)GAKKI_TYPE.GAKKI_1 && cnt <= (Int16)GAKKI_TYPE.GAKKI_3)
                            {
                                //３学期制
                                from = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiFrom" + cnt.ToString()]).Value;
                                to = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiTo" + cnt.ToString()]).Value;
                            }
                            else
                            {
                                //2学期制
                                from = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiFrom" + cnt.ToString()]).Value;
                                to = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiTo" + cnt.ToString()]).Value;
                            }
                            if (from >= to)
                            {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                           }
                           if (buf >= from)
                           {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                           }

                           buf = to;

                        }
                    }
                    else
                    {
                        // Two-term mode checks two chains separately. Editors 4 and 5, labelled 前期
                        // and 後期, must follow each other in order. Editors 6 and 7, labelled 夏休み
                        // and 冬休み, must also follow each other in order.
                        for (int cnt = (Int16)GAKKI_TYPE.GAKKI_4; cnt <= (Int16)GAKKI_TYPE.GAKKI_5; cnt++)
                        {
                            //2学期制
                            from = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiFrom" + cnt.ToString()]).Value;
                            to = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiTo" + cnt.ToString()]).Value;
                            if (from >= to)
                            {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                           }
                           if (buf >= from)
                           {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                           }

                           buf = to;

                        }
                        // Resets the chain so the 6–7 pair is not compared with the end of term 5.
                        buf = new DateTime(1900, 1, 1);
                        for (int cnt = 6; cnt <= 7; cnt++)
                        {
                            // cnt runs from 6 to 7 here, so the branch taken depends on whether
                            // those numbers fall in the GAKKI_1..GAKKI_3 range.
                            if (cnt >= (Int16)GAKKI_TYPE.GAKKI_1 && cnt <= (Int16)GAKKI_TYPE.GAKKI_3)
                            {
                                from = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiFrom" + cnt.ToString()]).Value;
                                to = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiTo" + cnt.ToString()]).Value;
                            }
                            else
                            {
                                //2学期制
                                from = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiFrom" + cnt.ToString()]).Value;
                                to = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiTo" + cnt.ToString()]).Value;
                            }

                            if (from >= to)
                            {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                            }
                            if (buf >= from)
                            {
                                ShowNotifyErrorMessage("学期の設定が間違っています\n再度データを確認してください");
                                return false;
                            }

                            buf = to;
                        }
                    }
                    // 未選択 is the combo's first item and marks no prefecture. The city is rejected
                    // only when it is exactly empty, so a city of only spaces passes.
                    if (this.ultraComboEditorLocation.Text.Equals("未選択") || this.ultraTextEditorLocation.Text.Equals(String.Empty))
                    {
                        ShowNotifyErrorMessage("学校所在地が入力されておりません。");
                        return false;
                    }

                    // データソースを更新します
                    // *******************************
                    try
                    {
                        // The school row and the term dates are written under one scope. If either
                        // Set call returns false, doCommit is never reached and the scope ends
                        // without it.
                        using (System.Transactions.TransactionScope hanamaruDataTransaction = new System.Transactions.TransactionScope())
                        {
                            //school_info
                            _dcOfConfig.Connect(false);
                            
                            //学校情報のセーブ
                            if (SetteiGakkoLogic.SetGakkoData(_dcOfConfig, isInitData, _dtGakkoSetting))
                            {
                                // Every loaded term takes its dates from its editor pair,
                                // including entries for the group that is hidden. So the dates of
                                // the term system not chosen are also written back.
                                foreach (GakkiStartEndData data in _gakkiList)
                                {
                                    if (data.GAKKI_CD >= (int)GAKKI_TYPE.GAKKI_1 && data.GAKKI_CD <= (int)GAKKI_TYPE.GAKKI_3)
                                    {
                                        //３学期制
                                        data.START_DATE = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiFrom" + data.GAKKI_CD.ToString()]).Value;
                                        data.END_DATE = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting3.Controls["udtGakkiTo" + data.GAKKI_CD.ToString()]).Value;
                                    }
                                    else
                                    {
                                        //2学期制
                                        data.START_DATE = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiFrom" + data.GAKKI_CD.ToString()]).Value;
                                        data.END_DATE = (DateTime)((UltraDateTimeEditor)this.ugbGakkiSetting2.Controls["udtGakkiTo" + data.GAKKI_CD.ToString()]).Value;
                                    }
                                }
                                //学期の設定のセーブ
                                if (SetteiGakkoLogic.SetGakkiSettingData(_dcOfConfig, _gakkiList))
                                {
                                    // Hook called after both writes succeed and before the commit;
                                    // it is empty in this class.
                                    this.PreSave();

                                    if (this.IsWizardFrom)
                                    {
                                        // Wizard mode passes the chosen term system on to the
                                        // wizard and allows its next page.
                                        _quatetoCache.WizardSettingInfo.GakkiseiCd = Convert.ToInt16(this.uoptGakkisei.Value);
                                        _quatetoCache.WizardSettingInfo.IsWizardNextPage = true;

                                    }

                                    // Updated before commit. If doCommit then throws, this new
                                    // value stays in place although blnResTmp is still false.
                                    _orgGakisei = Convert.ToInt16(this.uoptGakkisei.Value);

                                    this.doCommit(hanamaruDataTransaction);

                                    blnResTmp = true;
                                    _quatetoCache.IsValidate = true;                        
                                }


                            }
                        }

                        // The cache is refreshed inside the try, before the finally block
                        // disconnects, so the reads still have an open _dcOfConfig connection.
                        if (blnResTmp)
                        {
                            _quatetoCache.AppConfigInfo.SetDataSource(SetteiGakkoLogic.GetCaheDataOfConfigInfo(_dcOfConfig));
                            _quatetoCache.AppRecodeData.GakkiSettingData = SetteiGakkoLogic.GetCaheDataOfGakkiSetting(_dcOfConfig);

                            //学期の初期化をした場合にはテスト日程初期化
                            if (isInitData)
                            {
                                // The test schedule cache is reloaded only after a term system
                                // change, when SetGakkoData received isInitData as true.
                                _quatetoCache.AppRecodeData.TestSettingData = SetteiGakkoLogic.GetCaheDataOfTestSetting(_dcOfConfig);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        ShowExceptionMessage(ex);
     
                    }
                    finally
                    {
                        _dcOfConfig.DisConnect();
                    }

                    //// 成績入力のデータ初期化
                    if(blnResTmp)
                    {
                        // Runs only after a successful save with a confirmed change of term
                        // system.
                        if (isInitData)
                        {
                            try
                            {
                                // The outer Required scope covers _dcOfShukei. The inner
                                // RequiresNew scope opens an independent transaction for
                                // _dcOfTsuchi. The inner one is committed first and the outer one
                                // second, so a failure between the two calls can leave _dcOfTsuchi
                                // committed alone.
                                using (TransactionScope scShukei = new TransactionScope(TransactionScopeOption.Required))
                                {
                                    _dcOfShukei.Connect(false);
                                    using (TransactionScope scSettei = new TransactionScope(TransactionScopeOption.RequiresNew))
                                    {
                                        _dcOfTsuchi.Connect(false);
                                        //成績データの初期化
                                        if (SetteiGakkoLogic.SetInitlDataOfAll(_dcOfShukei, _dcOfTsuchi))
                                        {
                                            doCommit(scSettei, false);
                                            doCommit(scShukei, false);

                                            //一通りキャッシュをリセットする
                                            _leftNavi.ResetCacheDataStatu();

                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // A failure here is only logged. The method still returns true,
                                // because the school data was already committed.
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
     
                            }
                            finally
                            {
                                _dcOfShukei.DisConnect();
                                _dcOfTsuchi.DisConnect();
                            }
                        }
                    }

                    //所見マスターのリセット
                    if (blnResTmp && !isInitData)
                    {
                        if (isReset)
                        {
                                try
                                {
                                    // A separate transaction on _dcOfTsuchi alone; failures are
                                    // only logged. The left-navigation caches are cleared only
                                    // when SetResetHyoteikijyun succeeds.
                                    using (TransactionScope scSettei = new TransactionScope(TransactionScopeOption.Required))
                                    {
                                        _dcOfTsuchi.Connect(false);
                                        if (SetteiGakkoLogic.SetResetHyoteikijyun(_dcOfTsuchi))
                                        {
                                            doCommit(scSettei, false);
                                            //一通りキャッシュをリセットする
                                            _leftNavi.ResetCacheDataStatu();
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);

                                }
                                finally
                                {
                                    _dcOfTsuchi.DisConnect();
                                }
                            
                        }

                    }


                    // In wizard mode _leftNavi is unset, so the restart is skipped.
                    if (_leftNavi != null)
                        _leftNavi.LeftNaviStart();

                }


	    }
        catch (System.Exception ex) {
            LoggerWrap.Warning(ex.Message, ex.StackTrace);
	    }

	    // Returns whatever blnResTmp held when control got here, including after an exception the
	    // outer catch swallowed.
	    return blnResTmp;
	}
        /// <summary>
        /// Empty step between the term write and the commit in SaveData.
        /// </summary>
        public void PreSave()
        {
        }
        /// <summary>
        /// Always true, so the gate in SaveData always passes and the checks inside it do the real
        /// validation.
        /// </summary>
        private Boolean _ValidateSaveData()
        {
            return true;
        }
        private Boolean _CheckSelectItemValue() {
            return true;
        }
	#endregion

	#region イベント

        /// <summary>
        /// Shows the date group that fits the chosen term system and marks the page as edited. The
        /// (int) cast throws if Value is null or not a boxed int.
        /// </summary>
        void uoptGakkisei_ValueChanged(object sender, EventArgs e)
        {
            //学期コードを求める
            if ((int)this.uoptGakkisei.Value == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
            {
                ugbGakkiSetting3.Visible = true;
                ugbGakkiSetting2.Visible = false;
            }
            else
            {
                ugbGakkiSetting3.Visible = false;
                ugbGakkiSetting2.Visible = true;

            }

            IsEdit = true;

        }
        protected override void OnResize(Object sender, EventArgs e) {
	    // Resize時の処理
	}

	/// <summary>
	/// Asks the user first; declining skips the save entirely.
	/// </summary>
	private void OnUpdateData(Object sender, EventArgs e) {
	    if (ShowYesNoMessage("表示されている学校設定を登録しますか？"))
	    SaveData();
	}

	/// <summary>
	/// Casts e to NaviEventArgs, which throws if another event args type is passed, then refreshes
	/// the title and current settings.
	/// </summary>
	protected void OnLeftNaviChanged(Object sender, EventArgs e) {
	    if (IsUnderDevelopmentFunc) {
		return;
	    }

	    SubBase.NaviEventArgs arg = (SubBase.NaviEventArgs)e;
	    UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
	    SetCurrentSettingValues();
	}

	protected void OnRightNaviChanged(Object sender, EventArgs e) {
	    if (IsUnderDevelopmentFunc) {
		return;
	    }
	}
	#endregion

	#region .NET Generated


        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose() and not from a
            // finalizer, then lets the base class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance uoptHyoteiStage_appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem49 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem50 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem51 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem52 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem53 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem54 = new Infragistics.Win.ValueListItem();
            this.upnlBodyMain = new Infragistics.Win.Misc.UltraPanel();
            this.ugbHyoteiSetting = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.uoptHyoteiStage = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ugbGakkiSetting2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblHint3_2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.udtGakkiTo7 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom7 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.udtGakkiTo6 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiTo5 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiTo4 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom6 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom5 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom4 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ugbGakkiSetting3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblHint3_3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.udtGakkiTo3 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiTo2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiTo1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom3 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.udtGakkiFrom1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblReq2 = new Infragistics.Win.Misc.UltraLabel();
            this.uoptGakkisei = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblReq1 = new Infragistics.Win.Misc.UltraLabel();
            this.utxtGakkoName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ulblGakkoName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabelLocation2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditorLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabelLocation1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraComboEditorLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.upnlBodyMain.ClientArea.SuspendLayout();
            this.upnlBodyMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbHyoteiSetting)).BeginInit();
            this.ugbHyoteiSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptHyoteiStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakkiSetting2)).BeginInit();
            this.ugbGakkiSetting2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakkiSetting3)).BeginInit();
            this.ugbGakkiSetting3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptGakkisei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtGakkoName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorLocation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.upnlBodyMain);
            this.pnlSubBody.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlSubBody.Size = new System.Drawing.Size(712, 564);
            // 
            // pnlSubHeader
            // 
            // 
            // TitleHeaderの位置調整
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // upnlBodyMain
            // 
            // 
            // upnlBodyMain.ClientArea
            // 
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbHyoteiSetting);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbGakkiSetting2);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbGakkiSetting3);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox4);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox1);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox2);
            this.upnlBodyMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upnlBodyMain.Location = new System.Drawing.Point(2, 2);
            this.upnlBodyMain.Name = "upnlBodyMain";
            this.upnlBodyMain.Size = new System.Drawing.Size(708, 560);
            this.upnlBodyMain.TabIndex = 0;
            // 
            // ugbHyoteiSetting
            // 
            this.ugbHyoteiSetting.Controls.Add(this.ultraLabel11);
            this.ugbHyoteiSetting.Controls.Add(this.uoptHyoteiStage);
            this.ugbHyoteiSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbHyoteiSetting.Location = new System.Drawing.Point(0, 551);
            this.ugbHyoteiSetting.Name = "ugbHyoteiSetting";
            this.ugbHyoteiSetting.Size = new System.Drawing.Size(708, 54);
            this.ugbHyoteiSetting.TabIndex = 81;
            this.ugbHyoteiSetting.Text = "⑤評定段階の選択（要録は必ず3段階になります。）";
            // 
            // ultraLabel11
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Black;
            appearance5.ForeColor = System.Drawing.Color.Red;
            appearance5.TextHAlignAsString = "Left";
            appearance5.TextVAlignAsString = "Middle";
            this.ultraLabel11.Appearance = appearance5;
            this.ultraLabel11.AutoSize = true;
            this.ultraLabel11.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel11.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel11.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ultraLabel11.Location = new System.Drawing.Point(12, 24);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(45, 15);
            this.ultraLabel11.TabIndex = 78;
            this.ultraLabel11.Text = "【必須】";
            // 
            // uoptHyoteiStage
            // 
            this.uoptHyoteiStage.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            uoptHyoteiStage_appearance.FontData.SizeInPoints = 14F;
            this.uoptHyoteiStage.ItemAppearance = uoptHyoteiStage_appearance;
            valueListItem1.DataValue = 3;
            valueListItem1.DisplayText = "３段階";
            valueListItem2.DataValue = 4;
            valueListItem2.DisplayText = "４段階";
            valueListItem3.DataValue = 5;
            valueListItem3.DisplayText = "５段階";
            this.uoptHyoteiStage.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.uoptHyoteiStage.ItemSpacingHorizontal = 10;
            this.uoptHyoteiStage.ItemSpacingVertical = 5;
            this.uoptHyoteiStage.Location = new System.Drawing.Point(60, 18);
            this.uoptHyoteiStage.Name = "uoptHyoteiStage";
            this.uoptHyoteiStage.Size = new System.Drawing.Size(460, 30);
            this.uoptHyoteiStage.TabIndex = 0;
            this.uoptHyoteiStage.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ugbGakkiSetting2
            // 
            this.ugbGakkiSetting2.Controls.Add(this.ulblHint3_2);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel15);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiTo7);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiFrom7);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel16);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel8);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel9);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel10);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiTo6);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiTo5);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiTo4);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiFrom6);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiFrom5);
            this.ugbGakkiSetting2.Controls.Add(this.udtGakkiFrom4);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel12);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel13);
            this.ugbGakkiSetting2.Controls.Add(this.ultraLabel14);
            this.ugbGakkiSetting2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbGakkiSetting2.Location = new System.Drawing.Point(0, 360);
            this.ugbGakkiSetting2.Name = "ugbGakkiSetting2";
            this.ugbGakkiSetting2.Size = new System.Drawing.Size(708, 191);
            this.ugbGakkiSetting2.TabIndex = 80;
            this.ugbGakkiSetting2.Text = "④学期の設定";
            // 
            // ulblHint3_2
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BorderColor = System.Drawing.Color.Black;
            appearance16.TextHAlignAsString = "Left";
            appearance16.TextVAlignAsString = "Middle";
            this.ulblHint3_2.Appearance = appearance16;
            this.ulblHint3_2.AutoSize = true;
            this.ulblHint3_2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_2.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ulblHint3_2.Location = new System.Drawing.Point(12, 20);
            this.ulblHint3_2.Name = "ulblHint3_2";
            this.ulblHint3_2.Size = new System.Drawing.Size(349, 14);
            this.ulblHint3_2.TabIndex = 79;
            this.ulblHint3_2.Text = "▼学期の期間について分からない場合にはこの設定を飛ばしてください。";
            // 
            // ultraLabel15
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.BorderColor = System.Drawing.Color.Black;
            appearance12.TextHAlignAsString = "Center";
            appearance12.TextVAlignAsString = "Middle";
            this.ultraLabel15.Appearance = appearance12;
            this.ultraLabel15.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel15.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel15.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel15.Location = new System.Drawing.Point(326, 143);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel15.TabIndex = 78;
            this.ultraLabel15.Text = "～";
            // 
            // udtGakkiTo7
            // 
            this.udtGakkiTo7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo7.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo7.Location = new System.Drawing.Point(364, 148);
            this.udtGakkiTo7.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo7.Name = "udtGakkiTo7";
            this.udtGakkiTo7.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo7.TabIndex = 77;
            // 
            // udtGakkiFrom7
            // 
            this.udtGakkiFrom7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom7.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom7.Location = new System.Drawing.Point(164, 147);
            this.udtGakkiFrom7.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom7.Name = "udtGakkiFrom7";
            this.udtGakkiFrom7.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom7.TabIndex = 76;
            // 
            // ultraLabel16
            // 
            appearance2.BackColor = System.Drawing.Color.LightCyan;
            appearance2.BorderColor = System.Drawing.Color.Black;
            appearance2.TextHAlignAsString = "Right";
            appearance2.TextVAlignAsString = "Middle";
            this.ultraLabel16.Appearance = appearance2;
            this.ultraLabel16.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel16.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel16.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel16.Location = new System.Drawing.Point(60, 146);
            this.ultraLabel16.Name = "ultraLabel16";
            this.ultraLabel16.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel16.TabIndex = 75;
            this.ultraLabel16.Text = "冬休み";
            // 
            // ultraLabel8
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BorderColor = System.Drawing.Color.Black;
            appearance31.TextHAlignAsString = "Center";
            appearance31.TextVAlignAsString = "Middle";
            this.ultraLabel8.Appearance = appearance31;
            this.ultraLabel8.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel8.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel8.Location = new System.Drawing.Point(326, 108);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel8.TabIndex = 74;
            this.ultraLabel8.Text = "～";
            // 
            // ultraLabel9
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.Black;
            appearance19.TextHAlignAsString = "Center";
            appearance19.TextVAlignAsString = "Middle";
            this.ultraLabel9.Appearance = appearance19;
            this.ultraLabel9.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel9.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel9.Location = new System.Drawing.Point(326, 76);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel9.TabIndex = 73;
            this.ultraLabel9.Text = "～";
            // 
            // ultraLabel10
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BorderColor = System.Drawing.Color.Black;
            appearance20.TextHAlignAsString = "Center";
            appearance20.TextVAlignAsString = "Middle";
            this.ultraLabel10.Appearance = appearance20;
            this.ultraLabel10.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel10.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel10.Location = new System.Drawing.Point(326, 41);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel10.TabIndex = 72;
            this.ultraLabel10.Text = "～";
            // 
            // udtGakkiTo6
            // 
            this.udtGakkiTo6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo6.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo6.Location = new System.Drawing.Point(364, 113);
            this.udtGakkiTo6.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo6.Name = "udtGakkiTo6";
            this.udtGakkiTo6.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo6.TabIndex = 71;
            // 
            // udtGakkiTo5
            // 
            this.udtGakkiTo5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo5.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo5.Location = new System.Drawing.Point(364, 78);
            this.udtGakkiTo5.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo5.Name = "udtGakkiTo5";
            this.udtGakkiTo5.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo5.TabIndex = 70;
            // 
            // udtGakkiTo4
            // 
            this.udtGakkiTo4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo4.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo4.Location = new System.Drawing.Point(364, 43);
            this.udtGakkiTo4.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo4.Name = "udtGakkiTo4";
            this.udtGakkiTo4.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo4.TabIndex = 69;
            // 
            // udtGakkiFrom6
            // 
            this.udtGakkiFrom6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom6.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom6.Location = new System.Drawing.Point(164, 112);
            this.udtGakkiFrom6.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom6.Name = "udtGakkiFrom6";
            this.udtGakkiFrom6.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom6.TabIndex = 68;
            // 
            // udtGakkiFrom5
            // 
            this.udtGakkiFrom5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom5.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom5.Location = new System.Drawing.Point(164, 77);
            this.udtGakkiFrom5.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom5.Name = "udtGakkiFrom5";
            this.udtGakkiFrom5.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom5.TabIndex = 67;
            // 
            // udtGakkiFrom4
            // 
            this.udtGakkiFrom4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom4.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom4.Location = new System.Drawing.Point(164, 42);
            this.udtGakkiFrom4.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom4.Name = "udtGakkiFrom4";
            this.udtGakkiFrom4.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom4.TabIndex = 66;
            // 
            // ultraLabel12
            // 
            appearance13.BackColor = System.Drawing.Color.LightCyan;
            appearance13.BorderColor = System.Drawing.Color.Black;
            appearance13.TextHAlignAsString = "Right";
            appearance13.TextVAlignAsString = "Middle";
            this.ultraLabel12.Appearance = appearance13;
            this.ultraLabel12.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel12.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel12.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel12.Location = new System.Drawing.Point(60, 111);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel12.TabIndex = 64;
            this.ultraLabel12.Text = "夏休み";
            // 
            // ultraLabel13
            // 
            appearance14.BackColor = System.Drawing.Color.LightCyan;
            appearance14.BorderColor = System.Drawing.Color.Black;
            appearance14.TextHAlignAsString = "Right";
            appearance14.TextVAlignAsString = "Middle";
            this.ultraLabel13.Appearance = appearance14;
            this.ultraLabel13.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel13.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel13.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel13.Location = new System.Drawing.Point(60, 76);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel13.TabIndex = 63;
            this.ultraLabel13.Text = "後期";
            // 
            // ultraLabel14
            // 
            appearance15.BackColor = System.Drawing.Color.LightCyan;
            appearance15.BorderColor = System.Drawing.Color.Black;
            appearance15.TextHAlignAsString = "Right";
            appearance15.TextVAlignAsString = "Middle";
            this.ultraLabel14.Appearance = appearance15;
            this.ultraLabel14.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel14.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel14.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel14.Location = new System.Drawing.Point(60, 41);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel14.TabIndex = 62;
            this.ultraLabel14.Text = "前期";
            // 
            // ugbGakkiSetting3
            // 
            this.ugbGakkiSetting3.Controls.Add(this.ulblHint3_3);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel4);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel7);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel6);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel5);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiTo3);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiTo2);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiTo1);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiFrom3);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiFrom2);
            this.ugbGakkiSetting3.Controls.Add(this.udtGakkiFrom1);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel3);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel2);
            this.ugbGakkiSetting3.Controls.Add(this.ultraLabel1);
            this.ugbGakkiSetting3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbGakkiSetting3.Location = new System.Drawing.Point(0, 185);
            this.ugbGakkiSetting3.Name = "ugbGakkiSetting3";
            this.ugbGakkiSetting3.Size = new System.Drawing.Size(708, 175);
            this.ugbGakkiSetting3.TabIndex = 79;
            this.ugbGakkiSetting3.Text = "④学期の設定";
            // 
            // ulblHint3_3
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.BorderColor = System.Drawing.Color.Black;
            appearance32.TextHAlignAsString = "Left";
            appearance32.TextVAlignAsString = "Middle";
            this.ulblHint3_3.Appearance = appearance32;
            this.ulblHint3_3.AutoSize = true;
            this.ulblHint3_3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_3.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ulblHint3_3.Location = new System.Drawing.Point(12, 20);
            this.ulblHint3_3.Name = "ulblHint3_3";
            this.ulblHint3_3.Size = new System.Drawing.Size(349, 14);
            this.ulblHint3_3.TabIndex = 75;
            this.ulblHint3_3.Text = "▼学期の期間について分からない場合にはこの設定を飛ばしてください。";
            // 
            // ultraLabel4
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.BorderColor = System.Drawing.Color.Black;
            appearance33.TextHAlignAsString = "Center";
            appearance33.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance33;
            this.ultraLabel4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel4.Location = new System.Drawing.Point(12, 144);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(494, 29);
            this.ultraLabel4.TabIndex = 65;
            this.ultraLabel4.Text = "夏休み・冬休み・春休みの期間を除いて設定してください。";
            // 
            // ultraLabel7
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BorderColor = System.Drawing.Color.Black;
            appearance34.TextHAlignAsString = "Center";
            appearance34.TextVAlignAsString = "Middle";
            this.ultraLabel7.Appearance = appearance34;
            this.ultraLabel7.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel7.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel7.Location = new System.Drawing.Point(326, 109);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel7.TabIndex = 74;
            this.ultraLabel7.Text = "～";
            // 
            // ultraLabel6
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            appearance35.BorderColor = System.Drawing.Color.Black;
            appearance35.TextHAlignAsString = "Center";
            appearance35.TextVAlignAsString = "Middle";
            this.ultraLabel6.Appearance = appearance35;
            this.ultraLabel6.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel6.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel6.Location = new System.Drawing.Point(326, 77);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel6.TabIndex = 73;
            this.ultraLabel6.Text = "～";
            // 
            // ultraLabel5
            // 
            appearance36.BackColor = System.Drawing.Color.Transparent;
            appearance36.BorderColor = System.Drawing.Color.Black;
            appearance36.TextHAlignAsString = "Center";
            appearance36.TextVAlignAsString = "Middle";
            this.ultraLabel5.Appearance = appearance36;
            this.ultraLabel5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel5.Location = new System.Drawing.Point(326, 42);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(32, 29);
            this.ultraLabel5.TabIndex = 72;
            this.ultraLabel5.Text = "～";
            // 
            // udtGakkiTo3
            // 
            this.udtGakkiTo3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo3.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo3.Location = new System.Drawing.Point(364, 114);
            this.udtGakkiTo3.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo3.Name = "udtGakkiTo3";
            this.udtGakkiTo3.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo3.TabIndex = 71;
            // 
            // udtGakkiTo2
            // 
            this.udtGakkiTo2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo2.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo2.Location = new System.Drawing.Point(364, 79);
            this.udtGakkiTo2.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo2.Name = "udtGakkiTo2";
            this.udtGakkiTo2.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo2.TabIndex = 70;
            // 
            // udtGakkiTo1
            // 
            this.udtGakkiTo1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiTo1.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiTo1.Location = new System.Drawing.Point(364, 44);
            this.udtGakkiTo1.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiTo1.Name = "udtGakkiTo1";
            this.udtGakkiTo1.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiTo1.TabIndex = 69;
            // 
            // udtGakkiFrom3
            // 
            this.udtGakkiFrom3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom3.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom3.Location = new System.Drawing.Point(164, 113);
            this.udtGakkiFrom3.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom3.Name = "udtGakkiFrom3";
            this.udtGakkiFrom3.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom3.TabIndex = 68;
            // 
            // udtGakkiFrom2
            // 
            this.udtGakkiFrom2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom2.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom2.Location = new System.Drawing.Point(164, 78);
            this.udtGakkiFrom2.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom2.Name = "udtGakkiFrom2";
            this.udtGakkiFrom2.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom2.TabIndex = 67;
            // 
            // udtGakkiFrom1
            // 
            this.udtGakkiFrom1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.udtGakkiFrom1.FormatProvider = new System.Globalization.CultureInfo("ja-JP");
            this.udtGakkiFrom1.Location = new System.Drawing.Point(164, 43);
            this.udtGakkiFrom1.MaskInput = "{LOC}yyyy/mm/dd";
            this.udtGakkiFrom1.Name = "udtGakkiFrom1";
            this.udtGakkiFrom1.Size = new System.Drawing.Size(156, 25);
            this.udtGakkiFrom1.TabIndex = 66;
            // 
            // ultraLabel3
            // 
            appearance30.BackColor = System.Drawing.Color.LightCyan;
            appearance30.BorderColor = System.Drawing.Color.Black;
            appearance30.TextHAlignAsString = "Right";
            appearance30.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance30;
            this.ultraLabel3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel3.Location = new System.Drawing.Point(60, 112);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel3.TabIndex = 64;
            this.ultraLabel3.Text = "３学期";
            // 
            // ultraLabel2
            // 
            appearance17.BackColor = System.Drawing.Color.LightCyan;
            appearance17.BorderColor = System.Drawing.Color.Black;
            appearance17.TextHAlignAsString = "Right";
            appearance17.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance17;
            this.ultraLabel2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel2.Location = new System.Drawing.Point(60, 77);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel2.TabIndex = 63;
            this.ultraLabel2.Text = "２学期";
            // 
            // ultraLabel1
            // 
            appearance18.BackColor = System.Drawing.Color.LightCyan;
            appearance18.BorderColor = System.Drawing.Color.Black;
            appearance18.TextHAlignAsString = "Right";
            appearance18.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance18;
            this.ultraLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabel1.Location = new System.Drawing.Point(60, 42);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(83, 29);
            this.ultraLabel1.TabIndex = 62;
            this.ultraLabel1.Text = "１学期";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.ulblReq2);
            this.ultraGroupBox4.Controls.Add(this.uoptGakkisei);
            this.ultraGroupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox4.Location = new System.Drawing.Point(0, 131);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(708, 54);
            this.ultraGroupBox4.TabIndex = 78;
            this.ultraGroupBox4.Text = "③学期制の選択";
            // 
            // ulblReq2
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.BorderColor = System.Drawing.Color.Black;
            appearance38.ForeColor = System.Drawing.Color.Red;
            appearance38.TextHAlignAsString = "Left";
            appearance38.TextVAlignAsString = "Middle";
            this.ulblReq2.Appearance = appearance38;
            this.ulblReq2.AutoSize = true;
            this.ulblReq2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ulblReq2.Location = new System.Drawing.Point(12, 24);
            this.ulblReq2.Name = "ulblReq2";
            this.ulblReq2.Size = new System.Drawing.Size(45, 15);
            this.ulblReq2.TabIndex = 78;
            this.ulblReq2.Text = "【必須】";
            // 
            // uoptGakkisei
            // 
            this.uoptGakkisei.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance39.FontData.SizeInPoints = 14F;
            this.uoptGakkisei.ItemAppearance = appearance39;
            valueListItem4.DataValue = 3;
            valueListItem4.DisplayText = "３学期制";
            valueListItem5.DataValue = 2;
            valueListItem5.DisplayText = "２学期制";
            this.uoptGakkisei.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
            this.uoptGakkisei.ItemSpacingHorizontal = 10;
            this.uoptGakkisei.ItemSpacingVertical = 5;
            this.uoptGakkisei.Location = new System.Drawing.Point(60, 18);
            this.uoptGakkisei.Name = "uoptGakkisei";
            this.uoptGakkisei.Size = new System.Drawing.Size(210, 30);
            this.uoptGakkisei.TabIndex = 0;
            this.uoptGakkisei.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uoptGakkisei.ValueChanged += new System.EventHandler(this.uoptGakkisei_ValueChanged);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ulblReq1);
            this.ultraGroupBox1.Controls.Add(this.utxtGakkoName);
            this.ultraGroupBox1.Controls.Add(this.ulblGakkoName);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 77);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(708, 54);
            this.ultraGroupBox1.TabIndex = 77;
            this.ultraGroupBox1.Text = "②学校名の入力";
            // 
            // ulblReq1
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            appearance40.BorderColor = System.Drawing.Color.Black;
            appearance40.ForeColor = System.Drawing.Color.Red;
            appearance40.TextHAlignAsString = "Left";
            appearance40.TextVAlignAsString = "Middle";
            this.ulblReq1.Appearance = appearance40;
            this.ulblReq1.AutoSize = true;
            this.ulblReq1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ulblReq1.Location = new System.Drawing.Point(12, 23);
            this.ulblReq1.Name = "ulblReq1";
            this.ulblReq1.Size = new System.Drawing.Size(45, 15);
            this.ulblReq1.TabIndex = 77;
            this.ulblReq1.Text = "【必須】";
            // 
            // utxtGakkoName
            // 
            this.utxtGakkoName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.utxtGakkoName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtGakkoName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtGakkoName.Location = new System.Drawing.Point(228, 18);
            this.utxtGakkoName.MaxLength = 20;
            this.utxtGakkoName.Name = "utxtGakkoName";
            this.utxtGakkoName.Size = new System.Drawing.Size(292, 28);
            this.utxtGakkoName.TabIndex = 62;
            // 
            // ulblGakkoName
            // 
            appearance37.BackColor = System.Drawing.Color.LightCyan;
            appearance37.BorderColor = System.Drawing.Color.Black;
            appearance37.TextHAlignAsString = "Right";
            appearance37.TextVAlignAsString = "Middle";
            this.ulblGakkoName.Appearance = appearance37;
            this.ulblGakkoName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblGakkoName.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ulblGakkoName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblGakkoName.Location = new System.Drawing.Point(60, 18);
            this.ulblGakkoName.Name = "ulblGakkoName";
            this.ulblGakkoName.Size = new System.Drawing.Size(162, 28);
            this.ulblGakkoName.TabIndex = 61;
            this.ulblGakkoName.Text = "小学校の名称";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ultraComboEditorLocation);
            this.ultraGroupBox2.Controls.Add(this.ultraLabelLocation2);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel17);
            this.ultraGroupBox2.Controls.Add(this.ultraTextEditorLocation);
            this.ultraGroupBox2.Controls.Add(this.ultraLabelLocation1);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(708, 77);
            this.ultraGroupBox2.TabIndex = 76;
            this.ultraGroupBox2.Text = "①学校所在地の入力";
            // 
            // ultraLabelLocation2
            // 
            appearance41.BackColor = System.Drawing.Color.LightCyan;
            appearance41.BorderColor = System.Drawing.Color.Black;
            appearance41.TextHAlignAsString = "Right";
            appearance41.TextVAlignAsString = "Middle";
            this.ultraLabelLocation2.Appearance = appearance41;
            this.ultraLabelLocation2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabelLocation2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabelLocation2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabelLocation2.Location = new System.Drawing.Point(281, 27);
            this.ultraLabelLocation2.Name = "ultraLabelLocation2";
            this.ultraLabelLocation2.Size = new System.Drawing.Size(97, 28);
            this.ultraLabelLocation2.TabIndex = 78;
            this.ultraLabelLocation2.Text = "市区町村";
            // 
            // ultraLabel17
            // 
            appearance42.BackColor = System.Drawing.Color.Transparent;
            appearance42.BorderColor = System.Drawing.Color.Black;
            appearance42.ForeColor = System.Drawing.Color.Red;
            appearance42.TextHAlignAsString = "Left";
            appearance42.TextVAlignAsString = "Middle";
            this.ultraLabel17.Appearance = appearance42;
            this.ultraLabel17.AutoSize = true;
            this.ultraLabel17.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel17.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel17.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ultraLabel17.Location = new System.Drawing.Point(12, 32);
            this.ultraLabel17.Name = "ultraLabel17";
            this.ultraLabel17.Size = new System.Drawing.Size(45, 15);
            this.ultraLabel17.TabIndex = 77;
            this.ultraLabel17.Text = "【必須】";
            // 
            // ultraTextEditorLocation
            // 
            this.ultraTextEditorLocation.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraTextEditorLocation.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.ultraTextEditorLocation.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraTextEditorLocation.Location = new System.Drawing.Point(393, 27);
            this.ultraTextEditorLocation.MaxLength = 20;
            this.ultraTextEditorLocation.Name = "ultraTextEditorLocation";
            this.ultraTextEditorLocation.Size = new System.Drawing.Size(292, 28);
            this.ultraTextEditorLocation.TabIndex = 62;
            // 
            // ultraLabelLocation1
            // 
            appearance43.BackColor = System.Drawing.Color.LightCyan;
            appearance43.BorderColor = System.Drawing.Color.Black;
            appearance43.TextHAlignAsString = "Right";
            appearance43.TextVAlignAsString = "Middle";
            this.ultraLabelLocation1.Appearance = appearance43;
            this.ultraLabelLocation1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabelLocation1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabelLocation1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabelLocation1.Location = new System.Drawing.Point(60, 27);
            this.ultraLabelLocation1.Name = "ultraLabelLocation1";
            this.ultraLabelLocation1.Size = new System.Drawing.Size(97, 28);
            this.ultraLabelLocation1.TabIndex = 61;
            this.ultraLabelLocation1.Text = "都道府県";
            // 
            // ultraComboEditorLocation
            // 
            this.ultraComboEditorLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ultraComboEditorLocation.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            valueListItem6.DataValue = "未選択";
            valueListItem7.DataValue = "北海道";
            valueListItem8.DataValue = "青森県";
            valueListItem9.DataValue = "岩手県";
            valueListItem10.DataValue = "宮城県";
            valueListItem11.DataValue = "秋田県";
            valueListItem12.DataValue = "山形県";
            valueListItem13.DataValue = "福島県";
            valueListItem14.DataValue = "茨城県";
            valueListItem15.DataValue = "栃木県";
            valueListItem16.DataValue = "群馬県";
            valueListItem17.DataValue = "埼玉県";
            valueListItem18.DataValue = "千葉県";
            valueListItem19.DataValue = "東京都";
            valueListItem20.DataValue = "神奈川県";
            valueListItem21.DataValue = "新潟県";
            valueListItem22.DataValue = "富山県";
            valueListItem23.DataValue = "石川県";
            valueListItem24.DataValue = "福井県";
            valueListItem25.DataValue = "山梨県";
            valueListItem26.DataValue = "長野県";
            valueListItem27.DataValue = "岐阜県";
            valueListItem28.DataValue = "静岡県";
            valueListItem29.DataValue = "愛知県";
            valueListItem30.DataValue = "三重県";
            valueListItem31.DataValue = "滋賀県";
            valueListItem32.DataValue = "京都府";
            valueListItem33.DataValue = "大阪府";
            valueListItem34.DataValue = "兵庫県";
            valueListItem35.DataValue = "奈良県";
            valueListItem36.DataValue = "和歌山県";
            valueListItem37.DataValue = "鳥取県";
            valueListItem38.DataValue = "島根県";
            valueListItem39.DataValue = "岡山県";
            valueListItem40.DataValue = "広島県";
            valueListItem41.DataValue = "山口県";
            valueListItem42.DataValue = "徳島県";
            valueListItem43.DataValue = "香川県";
            valueListItem44.DataValue = "愛媛県";
            valueListItem45.DataValue = "高知県";
            valueListItem46.DataValue = "福岡県";
            valueListItem47.DataValue = "佐賀県";
            valueListItem48.DataValue = "長崎県";
            valueListItem49.DataValue = "熊本県";
            valueListItem50.DataValue = "大分県";
            valueListItem51.DataValue = "宮崎県";
            valueListItem52.DataValue = "鹿児島県";
            valueListItem53.DataValue = "沖縄県";
            valueListItem54.DataValue = "海外";
            this.ultraComboEditorLocation.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20,
            valueListItem21,
            valueListItem22,
            valueListItem23,
            valueListItem24,
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28,
            valueListItem29,
            valueListItem30,
            valueListItem31,
            valueListItem32,
            valueListItem33,
            valueListItem34,
            valueListItem35,
            valueListItem36,
            valueListItem37,
            valueListItem38,
            valueListItem39,
            valueListItem40,
            valueListItem41,
            valueListItem42,
            valueListItem43,
            valueListItem44,
            valueListItem45,
            valueListItem46,
            valueListItem47,
            valueListItem48,
            valueListItem49,
            valueListItem50,
            valueListItem51,
            valueListItem52,
            valueListItem53,
            valueListItem54});
            this.ultraComboEditorLocation.Location = new System.Drawing.Point(164, 27);
            this.ultraComboEditorLocation.Name = "ultraComboEditorLocation";
            this.ultraComboEditorLocation.Size = new System.Drawing.Size(107, 18);
            this.ultraComboEditorLocation.TabIndex = 79;
            // 
            // SetteiGakko
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SetteiGakko";
            this.Size = new System.Drawing.Size(712, 624);
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.upnlBodyMain.ClientArea.ResumeLayout(false);
            this.upnlBodyMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbHyoteiSetting)).EndInit();
            this.ugbHyoteiSetting.ResumeLayout(false);
            this.ugbHyoteiSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptHyoteiStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakkiSetting2)).EndInit();
            this.ugbGakkiSetting2.ResumeLayout(false);
            this.ugbGakkiSetting2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakkiSetting3)).EndInit();
            this.ugbGakkiSetting3.ResumeLayout(false);
            this.ugbGakkiSetting3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiTo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtGakkiFrom1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptGakkisei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtGakkoName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorLocation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
	#endregion

        private Infragistics.Win.Misc.UltraPanel upnlBodyMain;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel17;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorLocation;
        private Infragistics.Win.Misc.UltraLabel ultraLabelLocation1;
        private Infragistics.Win.Misc.UltraGroupBox ugbHyoteiSetting;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        /// <summary>
        /// Items hold 3, 4 and 5. SaveData compares its string form with the cached
        /// HYOTEI_STAGE_CD.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uoptHyoteiStage;
        /// <summary>
        /// Holds the two-term editors numbered 4 to 7. Their names are built as strings in
        /// LoadContentData and SaveData, so renaming a control breaks those lookups.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ugbGakkiSetting2;
        private Infragistics.Win.Misc.UltraLabel ulblHint3_2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo7;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo6;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo5;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo4;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom6;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom5;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        /// <summary>
        /// Holds the three-term editors numbered 1 to 3, found by name string in the same way as
        /// the two-term group.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ugbGakkiSetting3;
        private Infragistics.Win.Misc.UltraLabel ulblHint3_3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiTo1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udtGakkiFrom1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.Misc.UltraLabel ulblReq2;
        /// <summary>
        /// Items hold 3 and 2. Its ValueChanged handler switches which date group is visible.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uoptGakkisei;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel ulblReq1;
        /// <summary>
        /// Limited to 20 characters, and bound to the school name column.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtGakkoName;
        private Infragistics.Win.Misc.UltraLabel ulblGakkoName;
        private Infragistics.Win.Misc.UltraLabel ultraLabelLocation2;
        /// <summary>
        /// Drop-down-only list whose first item, 未選択, SaveData treats as no prefecture chosen.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditorLocation;
    }
}
