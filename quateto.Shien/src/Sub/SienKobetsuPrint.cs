/*
 * Defines the individual-print screen, a grid screen built on SienPrintBase. It lists units with
 * their status, lets the user build a print for the selected unit and either send it or copy it as
 * encrypted text. Loading adjusts the subject code in the shared _CurrentSettingValues, and the
 * print and copy handlers later reuse it. Row activation records whether the active row holds a
 * real unit, and the print, copy and check paths all read that flag. Each send path asks whether
 * student names should be shown before it builds its data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using quateto.Shien.Logics;
using System.Windows.Forms;
using quateto.Common.Controls.Main.Navi;
using quateto.Shien.Controls.Main.Navi;
using quateto.Shien.Forms;
using zaltaZo.Data.Enums;
using quateto.Shien.Properties;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using SienPrintLogicBase = jalleNo.Shien.Logics.SienPrintLogicBase;

namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// 個別プリント
    /// </summary>
    public class SienKobetsuPrint : SienPrintBase
    {
        #region Member

        /// <summary>
        /// 単元セル番号
        /// </summary>
        private const int TANGEN_CELL_NUM = 4;

        /// <summary>
        /// 単元未選択を表す値
        /// </summary>
        private const int TANGEN_NOT_SELECTED = 99;

        /// <summary>
        /// アクティブセル選択中
        /// </summary>
        private bool isActiveCellSelected;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SienKobetsuPrint()
            :base(new SienKobetsuPrintLogic(BLCLSID.SienKobetsuPrintLogic), TANGEN_CELL_NUM)
        {
            // Both constructors give the base class a new SienKobetsuPrintLogic and
            // TANGEN_CELL_NUM, so every instance reads the same grid column.
            InitializeComponent();
        }

        /// <summary>
        /// パラメータコンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public SienKobetsuPrint(LeftNavi uctlLeftNavi, RightNaviSien uctlRightNavi)
            :base(new SienKobetsuPrintLogic(BLCLSID.SienKobetsuPrintLogic), TANGEN_CELL_NUM)
        {
            InitializeComponent();

            // Only this constructor sets the title text and attaches the navigation panels, so the
            // parameterless one leaves them unset.
            this.InitializeProperties("個別プリント", uctlLeftNavi, uctlRightNavi);
        }

        #endregion

        #region Event

        /// <summary>
        /// コントロールの初期処理
        /// </summary>
        public override void InitializeControl()
        {
            // Errors here are logged and shown to the user rather than rethrown, so a failure
            // leaves the screen open with a partial setup.
            try
            {
                //サブ操作を非表示にする
                this.pnlSubControl.Visible = false;

                //帳票報プレビューが終了した時にボタンを戻す
                this.InterruptMode = false;

                //CSV取込みや用紙生成に渡す諸情報をフォームで持っておく
                this.SetCurrentSettingValues();
                // The class name must be copied after SetCurrentSettingValues, which fills
                // _CurrentSettingValues first.
                this._CurrentSettingValues.ClassName = this.GetClassName;

                // The title info item list depends on whether the assigned class teaches a target
                // subject: {1} when it does not, {1, 11} when it does.
                if (!hasNeedKyoka)
                {
                    _TitleInfoItems = new int[] { 1 };
                }
                else
                {
                    _TitleInfoItems = new int[] { 1, 11 };
                }

                //タイトルを更新する
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 画面にデータを表示する
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            // Unlike InitializeControl, this method logs, wraps and rethrows failures, so the
            // caller decides how to report them.
            try
            {
                //説明文の取得
                ugdLeft.DataSource = new BindingSource(sienPrintLogic.GetExplanatoryText(Resources.SamplePrint), null);
                
                // A selected subject that is not a target subject is replaced by code 1 before the
                // unit table is built.
                if (!selectedNeedKyoka)
                {
                    _CurrentSettingValues.KyokaCd = 1;
                }

                // This check runs second and overrides the one above. If the class has no target
                // subject, the code becomes 0 whatever was selected; for example, a KyokaCd of 5
                // with hasNeedKyoka false ends as 0.
                if (!hasNeedKyoka)
                {
                    _CurrentSettingValues.KyokaCd = 0;
                }

                //データテーブルを取り出して、グリッドをバインディングする
                DataTable dt = new DataTable();
                // The unit table is built from the cached unit, student, score and sub-question
                // data, filtered by the adjusted settings.
                dt = sienPrintLogic.GetTangenDataTable(GetCacheOfTangenData, _CurrentSettingValues, GetCacheOfJidoData, GetCacheOfTokutenData, GetCacheOfTokutenSyosetumonData, GetCacheOfTangenSyosetumonDataOfRaw);

                //グリッドにバインド
                ugdLeftB.DataSource = new BindingSource(dt, null);


                //最初の行を選択状態にする
                this.ActivateRow(ugdLeftB.GetRow(ChildRow.First));

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                throw new ApplicationException("単元データの初期化に失敗しました。", ex);
            }

            // The method returns true only when binding succeeds. Every failure leaves through the
            // exception above.
            return true;
        }

        /// <summary>
        /// 用紙生成
        /// </summary>
        protected override void ClickCreatePrint()
        {
            // 送信データ作成
            var row = (ugdLeftB.ActiveRow.ListObject as DataRowView).Row;

            if (row != null)
            {
                SendHeaderData hd = new SendHeaderData();
                SendJidoData jd = null;

                // A row whose unit cell is empty or holds the not-selected marker cannot be
                // printed, and falls to the message in the else branch.
                if (this.isActiveCellSelected)
                {
                    // 児童名を表示するかを確認する
                    bool isShowUserName = false;
                    
                    // Yes shows student names, No sends without them, and Cancel stops before any
                    // data is built or sent.
                    var result = AskShowJidoNameMsgBox();

                    if (result == DialogResult.Yes)
                    {
                        isShowUserName = true;
                    }
                    else if(result == DialogResult.Cancel)
                    {
                        return;
                    }
                        
                    //送信本体データ、送信児童データを生成する
                    hd = sienPrintLogic.CreateSendData(row, this.GetNendo(), 1);
                    // The student data is built for a single-row list holding only the active row,
                    // using the same caches and settings as the grid load.
                    jd = sienPrintLogic.CreateSendingJidoData(
                                                              isShowUserName,
                                                              GetCacheOfTangenData,
                                                              GetCacheOfTokutenData,
                                                              GetCacheOfJidoData,
                                                              GetCacheOfTokutenSyosetumonData,
                                                              GetCacheOfTangenSyosetumonDataOfRaw,
                                                              new List<DataRow>()
                                                              {
                                                                  row
                                                              },
                                                              _CurrentSettingValues);

                    // Only a failed send is reported. A successful send shows nothing here.
                    if (sienPrintLogic.PostPrintData(BLCLSID.SienKobetsuPrintLogic, hd, jd) == false)
                    {
                        this.ShowInformationMessage("プリントデータ送信に失敗しました");
                        return;
                    }
                }
                else
                {
                    this.ShowInformationMessage("自作単元ではプリントを作成できません");
                }
            }
        }

        /// <summary>
        /// データコピーの処理
        /// </summary>
        protected override void ClickCopyData()
        {
            // Copying follows the same steps as printing, except that the data is turned into text
            // for the user instead of being sent.
            var row = (ugdLeftB.ActiveRow.ListObject as DataRowView).Row;

            if (row != null)
            {
                SendHeaderData hd = new SendHeaderData();
                SendJidoData jd = null;

                // When the active row holds no real unit, this method returns without any message,
                // unlike ClickCreatePrint.
                if (this.isActiveCellSelected)
                {
                    // 児童名を表示するかを確認する
                    bool isShowUserName = false;
                    
                    // Cancel ends the copy here, before the JSON is built or encrypted.
                    var result = AskShowJidoNameMsgBox();
                    
                    if (result == DialogResult.Yes)
                    {
                        isShowUserName = true;
                    }
                    else if(result == DialogResult.Cancel)
                    {
                        return;
                    }

                    //送信本体データ、送信児童データを生成する
                    hd = sienPrintLogic.CreateSendData(row, this.GetNendo(), 1);
                    jd = sienPrintLogic.CreateSendingJidoData(
                                                              isShowUserName,
                                                              GetCacheOfTangenData,
                                                              GetCacheOfTokutenData,
                                                              GetCacheOfJidoData,
                                                              GetCacheOfTokutenSyosetumonData,
                                                              GetCacheOfTangenSyosetumonDataOfRaw, 
                                                              new List<DataRow>()
                                                              {
                                                                  row
                                                              },
                                                              _CurrentSettingValues);

                    //JSONデータの文字列を暗号化する
                    string jsonData = sienPrintLogic.GetJsonData(hd, jd);
                    string cryptData = sienPrintLogic.CreateCryptData(jsonData);

                    //設定コード
                    string arrangeCode = row[1].ToString();

                    //設定名
                    string arrangeName = row[2].ToString();

                    //データコピー用ダイアログを表示する
                    DataCopyDialog dlgDataCopy = new DataCopyDialog(cryptData, arrangeCode, arrangeName);
                    // The dialog shows the encrypted text with the row's columns 1 and 2 as its
                    // code and name, and it is modal, so the screen waits until it closes.
                    dlgDataCopy.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 担当クラス情報から教科を割り出して、教科フラグを設定する
        /// </summary>
        private void SetKyokaFlag()
        {
            // The assignment is looked up by the current class code. Its subject flags then drive
            // both the title items and the KyokaCd override in LoadGridData.
            var classAssignData = GetCacheOfClassAssignData.Find(x => x.CLASS_CD == this._CurrentSettingValues.ClassCd);

            // 担当クラスの情報から教科フラグを設定
            hasNeedKyoka = classAssignData.IS_KYOKA_1.HasValue || classAssignData.IS_KYOKA_3.HasValue ||
                       classAssignData.IS_KYOKA_4.HasValue || classAssignData.IS_KYOKA_2.HasValue ||
                       classAssignData.IS_KYOKA_10.HasValue || (classAssignData.CLASS_TYPE_CD == 1) ? true : false;

            // 選択中の教科コードが対象教科かどうかを設定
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
        /// <returns>int</returns>
        private int GetNendo()
        {
            int nendo = 0;
            // TryParse sets nendo to 0 on failure, so a non-numeric CURRENT_NENDO yields year 0
            // rather than an exception.
            int.TryParse(Constants.CURRENT_NENDO, out nendo);
            return nendo;
        }

        /// <summary>
        /// アクティブ行が有効時通過する
        /// </summary>
        /// <returns></returns>
        protected override bool isPassOtherCellSelectTerms()
        {
            // The base class uses this to let other cell-dependent actions pass only when the
            // active row holds a real unit.
            return this.isActiveCellSelected;
        }

        /// <summary>
        /// アクティブ行になった時の処理
        /// </summary>
        /// <param name="row"></param>
        protected override void onActivateRow(UltraGridRow row)
        {
            if (row != null)
            {
                // The unit cell sits at the column index held by tangenCellNum. Its value is
                // unboxed to int, so that column must hold int values.
                UltraGridCell cTxt = row.Cells[tangenCellNum];
                // A cell value of 3 sets the flag to true. A value of 99, null or DBNull leaves
                // the flag false.
                if (cTxt.Value != null && cTxt.Value != DBNull.Value && (int)cTxt.Value != TANGEN_NOT_SELECTED)
                {
                    isActiveCellSelected = true;
                    return;
                }
            }
            // A null row also reaches here, so deactivating or clearing the grid resets the flag.
            isActiveCellSelected = false;
        }

        /// <summary>
        /// エラーメッセージ表示と処理の呼び出としてのメソッド
        /// </summary>
        /// <param name="action">呼び出し処理を引数に</param>
        private void ShowErrorMsgFromActiveRow(Action action)
        {
            // Both a target subject and a real unit are required. Otherwise the combined
            // invalid-operation message below is shown.
            if (hasNeedKyoka && isActiveCellSelected)
            {
                var row = (ugdLeftB.ActiveRow.ListObject as DataRowView).Row;
                // Column 3 holds the row's status text, compared against the unscored-status
                // constant from SienPrintLogicBase.
                var value = row[3].ToString();
                if (value.Equals(SienPrintLogicBase.GRID_STATUS_UNSCORED))
                {
                    this.ShowNotifyErrorMessage("未採点です。");
                }
                else
                {
                    // The action runs only for a scored unit, and each path ends at the following
                    // return.
                    action.Invoke();
                }
                return;
            }
            this.ShowNotifyErrorMessage("この操作は無効です。\n単元が選択されていないか、\n生成可能な教科を担当していません。");
        }

        #endregion

        #region Disposeメソッド

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true。それ以外の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. Everything else is left to the base
            // Dispose call that follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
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
