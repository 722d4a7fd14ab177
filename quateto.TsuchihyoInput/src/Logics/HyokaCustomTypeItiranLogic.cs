/*
 * Forwards grid setup, length validation, data loading, saving and lock checks for the custom
 * evaluation list to one business-layer object, which the constructor gets from a factory by logic
 * id. Every public method calls that object. The two column methods also put the returned column
 * settings on an Infragistics grid band and set the band's default row height. The object sits in
 * a protected field so a derived class can cast the same instance to a wider interface. Any state
 * the business layer keeps, such as the flag set through SetBoolIsDataLock, lives on that shared
 * instance.
 */
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaCustomTypeItiranLogic
    {
        /// <summary>
        /// Assigned only in the constructor. HyokaCustomTypeJidoLogic casts this same reference, so
        /// replacing it later would leave that class's typed reference on the old object.
        /// </summary>
        protected IHyokaCustomTypeItiranLogic hyokaCustomTypeItiranLogicBl;

        public HyokaCustomTypeItiranLogic(BLCLSID logicId)
        {
            // The factory result is cast directly. If the object for this logic id does not
            // implement IHyokaCustomTypeItiranLogic, this throws InvalidCastException and no
            // instance is built.
            this.hyokaCustomTypeItiranLogicBl = (IHyokaCustomTypeItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }


        /// <summary>
        /// グリッドのスケール
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Grid scale is decided from the login settings inside the business layer; nothing
            // comes back here.
            this.hyokaCustomTypeItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 画面サイズ変更で使用
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            return this.hyokaCustomTypeItiranLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// カスタム観点項目の成績文章入力数の上限値をチェックする
        /// </summary>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            // customType is passed with the XML parameters, so the limits can depend on the user's
            // custom items. GetValidateValue searches the returned list by key.
            return this.hyokaCustomTypeItiranLogicBl.GetValidateInputLength(xparams, customType);
        }

        /// <summary>
        /// ValidateDataから指定キーの値を取得する。
        /// </summary>
        /// <param name="validateData">規定文字数のリスト</param>
        /// <param name="keyName">検索キーとなるキー名</param>
        /// <returns>検索キーに対応するValidateData、該当しない場合は、nullを返す</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            return this.hyokaCustomTypeItiranLogicBl.GetValidateValue(validateData, keyName);
        }

        #region カスタム評価グリッド

        /// <summary>
        /// 動的にカスタム評価一覧/自動所見の列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <returns></returns>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            Size rowSize;
            // The business layer builds the column definitions from the XML and reports the row
            // size through rowSize.
            List<AddGridColumnSetting> columnList = this.hyokaCustomTypeItiranLogicBl.AddDataColumnLeft(xelm, out rowSize);
            // The light flag goes to the shared helper twice, once negated and once as is, along
            // with isTotal.
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            // Set only after the columns are added, and only the height of rowSize is used.
            band.Override.DefaultRowHeight = rowSize.Height;
        }

        /// <summary>
        /// 動的にカスタム評価一覧/自動所見の列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <param name="customType">カスタム評価一覧/自動所見データ</param>
        /// <returns></returns>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm)
        {
            Size rowSize;
            // Unlike the left side, these columns also depend on customType, so the same XML can
            // give different columns for different custom item lists.
            List<AddGridColumnSetting> columnList = this.hyokaCustomTypeItiranLogicBl.AddDataColumnRight(customType, xelm, out rowSize);
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = rowSize.Height;
        }

        /// <summary>
        /// カスタム評価データを取得
        /// </summary>
        /// <returns>カスタム評価情報データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<CUSTOM_TUUTI_KOMOKU_DAT> cacheData, CurrentSettingValues setting)
        {
            // Works from CUSTOM_TUUTI_KOMOKU_DAT rows already loaded, such as those from
            // GetCaheDataByClassOfCustomTuutiKomoku. The next overload reads through a data
            // context instead.
            return this.hyokaCustomTypeItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// カスタム評価データを取得
        /// </summary>
        /// <returns>カスタム評価情報データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            return this.hyokaCustomTypeItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }


        /// <summary>
        /// グリッドのデータに埋め込むDataTableを評価区分の種類分作成します
        /// </summary>
        /// <param name="jidoSidoTuutiData">カスタム評価情報データ</param>
        /// <param name="customTypeData">カスタム評価一覧データ</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>摘要一覧を埋める前のDataTable</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(
            List<JidoSidoTuutiData> jidoSidoTuutiData
            , List<UserCustomKomokuData> customTypeData
            , List<JidoData> jidoData
            , CurrentSettingValues setting)
        {
            // Joins evaluation data, custom items and pupils into one grid table.
            // SetCustomKomokuData takes a DataTable of the grid back for saving.
            return this.hyokaCustomTypeItiranLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting);
        }

        /// <summary>
        /// カスタム評価一覧データを登録・更新する
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="customGridData">カスタム評価一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public ResultEnumStatus SetCustomKomokuData(
            TsuchihyoDataContext dc,
            DataTable customGridData,
            CurrentSettingValues setting)
        {
            // HyokaCustomTypeJidoLogic hides this method with its own version, which calls the
            // same object through the wider interface.
            return this.hyokaCustomTypeItiranLogicBl.SetCustomKomokuData(dc, customGridData, setting);
        }

        /// <summary>
        /// カスタム摘要一覧のデータを取得する
        /// </summary>
        /// <param name="pageCode">ページコード</param>
        /// <returns>カスタム摘要一覧のデータ</returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {   
            return this.hyokaCustomTypeItiranLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }


        /// <summary>
        /// パス指定したXML設定ファイルを読み込んでXElement型で返します
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>読み込んだXML設定ファイル</returns>
        public XElement GetSettingXML(string path)
        {
            return this.hyokaCustomTypeItiranLogicBl.GetSettingXML(path);
        }

        /// <summary>
        /// 学期単位でデータロック中かを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            return this.hyokaCustomTypeItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// データロック中かのフラグセット
        /// </summary>
        /// <param name="flag">フラグ</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // The flag is stored on the shared business-layer object, not in this class.
            this.hyokaCustomTypeItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// カスタム評価一覧のキャッシュデータの取得
        /// </summary>
        /// <returns></returns>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> GetCaheDataByClassOfCustomTuutiKomoku(TsuchihyoDataContext dc, int classCd)
        {
            // Loads rows for one class code. The result can be passed to the first
            // GetJidoSidoTuutiData overload.
            return this.hyokaCustomTypeItiranLogicBl.GetCaheDataByClassOfCustomTuutiKomoku(dc, classCd);
        }

        #endregion
    }
}
