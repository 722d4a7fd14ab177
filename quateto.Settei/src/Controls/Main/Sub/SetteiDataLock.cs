/*
 * A settings sub-screen for the input-data lock: it hosts a WPF element inside a WinForms panel
 * and fills it with a lock list read from the cached config info. The list is laid out by the
 * current GakkiseiCd. Saving copies the element's lock status into the current setting values and
 * writes it inside a transaction scope. On success it reloads the config cache and rebuilds the
 * list. Validate asks the user about unsaved edits before a left-navigation change reloads the
 * content.
 */
namespace quateto.Settei.Controls.Main.Sub
{
    using quateto.Common.Controls.Main;
    using quateto.Common.Controls.Main.Navi;
    using quateto.Settei.Controls.Main.Navi;
    using quateto.Settei.Logics;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Transactions;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    public class SetteiDataLock : SubNoGridBase
    {
        protected RightNaviSettei _rightNavi;

        /// <summary>
        /// Starts empty. PreLoadData refills it, and so does each successful save.
        /// </summary>
        private List<DataLockData> _dataLockData = new List<DataLockData>();

        private ElementHost _elhContl;
        private SetteiDataLockElem _elmDataLock;

        private IContainer components;
        /// <summary>
        /// One logic instance serves both loading the list and writing the lock data.
        /// </summary>
        private SetteiDataLockLogic SetteiDataLockLogic = new SetteiDataLockLogic(BLCLSID.SetteiDataLockLogic);

        public SetteiDataLock(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // Must run before InitializeCustomComponent, which adds the element host to
            // pnlSubBody.
            InitializeComponent();

            InitializeCustomComponent();

            _useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.CONFIG;

            TitleName = "入力データの保護";
            pnlSubControl.Visible = false;
            pnlSubHeader.Visible = true;

            this.IsUnderDevelopmentFunc = false;

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            _rightNavi.subPageCode = 0;

            // Save requests and left-navigation changes are routed to the handlers in the Event
            // Method region.
            this.UpdateData += OnUpdateData;
            LeftNaviChanged += OnLeftNaviChanged;
        }

        public override void InitializeControl()
        {
            try
            {
                // The title item list is empty while SetCurrentSettingValues runs. It is set to {
                // 1 } only afterwards, when the title is built.
                _TitleInfoItems = new int[] { };
                SetCurrentSettingValues();
                _TitleInfoItems = new int[] { 1 };
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
                Refresh();
            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown, so initialization failures leave
                // the screen open.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
                return;
            }
        }

        private void InitializeCustomComponent()
        {
            _elmDataLock = new SetteiDataLockElem();
            _elhContl = new ElementHost();
            _elhContl.Font = new System.Drawing.Font("MS Pゴシック", 8.0F,
                System.Drawing.FontStyle.Bold);
            _elhContl.Dock = DockStyle.Fill;
            _elhContl.Child = _elmDataLock;
            pnlSubBody.Controls.Add(_elhContl);
        }

        public override void InitializeLeftNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode stays true while the base navigation is set up and the class grid is
                // shown, and is cleared afterwards.
                _leftNavi.suspendMode = true;
                base.InitializeLeftNavi();

                _leftNavi.grdClass.Visibility = Visibility.Visible;

                _leftNavi.suspendMode = false;
            }
        }

        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // The right navigation is reinitialized first, then only the save button is made
                // visible.
                _rightNavi.InitializeRightNavi();

                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        protected override void InitializeLoadData()
        {
        }

        protected override void PreLoadData()
        {
            try
            {
                //キャッシュ情報の設定
                _dataLockData = SetteiDataLockLogic.GetDataLockList(GetCacheOfConfigInfoDataBySettingDataLock);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // Rethrown as an ApplicationException with the original as inner exception.
                // OnLeftNaviChanged does not catch it.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        protected override void SetupContent()
        {
            // The grid layout is chosen by GakkiseiCd before the list is assigned.
            _elmDataLock.SetDisplyGrid(_CurrentSettingValues.GakkiseiCd);
            _elmDataLock.SetData(_dataLockData);
        }

        protected override bool LoadContentData()
        {
            // Loads nothing: the content comes from PreLoadData and SetupContent.
            return true;
        }

        protected override bool SaveData()
        {
            return SaveData(true);
        }

        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless SetDataLockData returns true inside the scope.
            bool svOK = false;

            try
            {
                try
                {
                    PreSaveData();

                    PreSave();

                    // The element's status for the current GakkiseiCd is copied into the setting
                    // values before the transaction opens.
                    _CurrentSettingValues.DataLock =
                        _elmDataLock.GetStatusDataLock(_CurrentSettingValues.GakkiseiCd);

                    using (TransactionScope scope = new TransactionScope())
                    {
                        _dcOfConfig.Connect();

                        if (SetteiDataLockLogic.SetDataLockData(_dcOfConfig, _CurrentSettingValues))
                        {
                            // Commit, the cache flag and the edit-mode reset happen only when the
                            // write reports success. Otherwise no commit is made and false is
                            // returned.
                            doCommit(scope);

                            svOK = true;
                            _quatetoCache.IsValidate = true;
                            _elmDataLock.ResetEditMode();
                        }
                    }
                    // The cache reload and list rebuild run after the scope is disposed, and only
                    // after a successful save.
                    if (svOK)
                    {
                        _quatetoCache.AppConfigInfo.SetDataSource(SetteiDataLockLogic.GetCaheDataOfConfigInfo(_dcOfConfig));

                        _dataLockData = SetteiDataLockLogic.GetDataLockList(GetCacheOfConfigInfoDataBySettingDataLock);
                    }
                }
                catch (Exception ex)
                {
                    // Save errors are shown to the user and give a false result. The finally block
                    // still disconnects.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    ShowExceptionMessage(ex);
                }
                finally
                {
                    _dcOfConfig.DisConnect();
                }
            }
            catch (Exception ex)
            {
                // Catches what escapes the inner block, such as a failing DisConnect. It is only
                // logged.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return svOK;
        }

        public void PreSave()
        {
        }

        public override bool Validate()
        {
            try
            {
                // With no edits, Validate returns true at once and navigation proceeds.
                IsEdit = _elmDataLock.IsEdit();
                if (IsEdit)
                {
                    if (ShowYesNoMessage(@"データが変更されております。登録しますか？"))
                    {
                        // Validate returns false and marks the cache invalid when the save fails,
                        // so navigation does not go on and the unsaved edits stay.
                        if (!SaveData(false))
                        {
                            // The cache is marked invalid and false is returned, so the caller
                            // stops and the edits remain in the element.
                            _quatetoCache.IsValidate = false;
                            return false;
                        }
                    }
                    else
                    {
                        //キャッシュ情報更新を抑制しているので
                        //検証メソッド実行フラグをリフレッシュする 
                        _quatetoCache.IsValidate = true;

                        // Declining clears the edit state, but the element still shows the
                        // discarded values until content is reloaded.
                        IsEdit = false;
                        _elmDataLock.ResetEditMode();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Logged and rethrown to the caller.
                throw;
            }
        }

        #region Event Method

        private void OnUpdateData(object sender, EventArgs e)
        {
            // A save is offered only when the element reports edits. Unchanged data just shows a
            // notice.
            IsEdit = _elmDataLock.IsEdit();
            if (IsEdit)
            {
                if (ShowYesNoMessage(@"表示されている入力データ保護設定を登録しますか？"))
                {
                    SaveData();
                }
            }
            else
            {
                ShowNotifyInformationMessage("既に設定済みです");
            }
        }
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // Assumes the event args are NaviEventArgs. Any other type throws on the cast.
                var naviEventArgs = (NaviEventArgs)e;
                // Returning here also skips the title update at the end.
                if (!Validate())
                {
                    return;
                }

                // Refreshed before reloading, so SetupContent lays out the grid for the newly
                // selected GakkiseiCd.
                SetCurrentSettingValues();

                switch (naviEventArgs.eventCommand)
                {
                    // Only a class change reloads the list and redraws the element. Other commands
                    // just update the title.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE://一覧表示
                        InitializeLoadData();
                        PreLoadData();
                        SetupContent();
                        break;
                    default:
                        break;
                }
            }

            // Runs even when IsUnderDevelopmentFunc is true.
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
        }

        protected void OnRightNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
            }
        }

        #endregion Event Method

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
