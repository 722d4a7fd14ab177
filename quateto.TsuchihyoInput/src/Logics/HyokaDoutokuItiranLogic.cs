/*
 * Forwards grid setup, length validation, data loading, saving and lock checks for the moral
 * education list to one business-layer object, obtained from a factory by logic id. Every public
 * method calls that object. The two column methods also put the returned column settings on an
 * Infragistics grid band and set its default row height from the returned size. The protected
 * field lets HyokaDoutokuJidoLogic and HyokaDoutokuYourokuItiranLogic cast the same instance to
 * their wider interfaces, so state such as the lock flag is shared with them.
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
    public class HyokaDoutokuItiranLogic
    {
        /// <summary>
        /// Assigned only in the constructor. Subclasses cast this exact reference in their own
        /// constructors.
        /// </summary>
        protected IHyokaDoutokuItiranLogic hyokaDoutokuItiranLogicBl;

        public HyokaDoutokuItiranLogic(BLCLSID logicId)
        {
            // A direct cast: an object for this logic id that lacks IHyokaCustomTypeItiranLogic's
            // counterpart here, IHyokaDoutokuItiranLogic, throws InvalidCastException.
            this.hyokaDoutokuItiranLogicBl = (IHyokaDoutokuItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドのスケール
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.hyokaDoutokuItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 画面サイズ変更で使用
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            return this.hyokaDoutokuItiranLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// 道徳一覧の成績文章入力数の上限値をチェックする
        /// </summary>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams)
        {
            // Unlike the custom list, the limits come from the XML parameters alone.
            return this.hyokaDoutokuItiranLogicBl.GetValidateInputLength(xparams);
        }

        /// <summary>
        /// ValidateDataから指定キーの値を取得する。
        /// </summary>
        /// <param name="validateData">規定文字数のリスト</param>
        /// <param name="keyName">検索キーとなるキー名</param>
        /// <returns>検索キーに対応するValidateData、該当しない場合は、nullを返す</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            return this.hyokaDoutokuItiranLogicBl.GetValidateValue(validateData, keyName);
        }

        #region 道徳グリッド

        /// <summary>
        /// 動的に道徳一覧/自動所見データの列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <returns></returns>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            Size rowSize;
            // Column definitions come from the XML; the row size returns through rowSize.
            List<AddGridColumnSetting> columnList = this.hyokaDoutokuItiranLogicBl.AddDataColumnLeft(xelm, out rowSize);
            // The light flag is passed both negated and as is, along with isTotal.
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            // Set after the columns are added; only the height is used.
            band.Override.DefaultRowHeight = rowSize.Height;
        }

        /// <summary>
        /// 動的に道徳一覧/自動所見データの列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <returns></returns>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            Size rowSize;
            // The right-side columns also come from the XML only, with no custom item list.
            List<AddGridColumnSetting> columnList = this.hyokaDoutokuItiranLogicBl.AddDataColumnRight(xelm, out rowSize);
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = rowSize.Height;
        }

        /// <summary>
        /// 道徳データを取得
        /// </summary>
        /// <returns>道徳情報データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<DOUTOKU_DAT> cacheData, CurrentSettingValues setting)
        {
            // Works from DOUTOKU_DAT rows already loaded, such as those from
            // GetCaheDataByClassOfDoutoku. The next overload reads through a data context.
            return this.hyokaDoutokuItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// 道徳データを取得
        /// </summary>
        /// <returns>道徳情報データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            return this.hyokaDoutokuItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// グリッドのデータに埋め込むDataTableを評価区分の種類分作成します
        /// </summary>
        /// <param name="cacheData">道徳情報データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>摘要一覧を埋める前のDataTable</returns>
        public DataTable CreateDoutokuForGridData(
            List<DOUTOKU_DAT> cacheData
            , List<JidoData> jidoData
            , CurrentSettingValues setting)
        {
            // Builds the grid table straight from the DOUTOKU_DAT rows and the pupils, with no
            // separate evaluation list.
            return this.hyokaDoutokuItiranLogicBl.CreateDoutokuForGridData(cacheData, jidoData, setting);
        }

        /// <summary>
        /// グリッドのデータに埋め込むDataTableを作成します
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>連絡事項一覧を埋める前のDataTable</returns>
        public DataTable CreateDoutkuForGridData(
            TsuchihyoDataContext dc
            , List<JidoData> jidoData
            , CurrentSettingValues setting)
        {
            // Calls the business layer's CreateDoutokuForGridData overload that takes a data
            // context.
            return this.hyokaDoutokuItiranLogicBl.CreateDoutokuForGridData(dc, jidoData, setting);
        }

        /// <summary>
        /// 道徳一覧データを登録・更新する
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="doutoku">道徳一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public ResultEnumStatus SetDoutokuData(
            TsuchihyoDataContext dc,
            DataTable doutoku,
            CurrentSettingValues setting)
        {
            // All three derived classes hide this method with new, so the version that runs
            // depends on the reference's declared type.
            return this.hyokaDoutokuItiranLogicBl.SetDoutokuData(dc, doutoku, setting);
        }

        /// <summary>
        /// カスタム摘要一覧のデータを取得する
        /// </summary>
        /// <param name="pageCode">ページコード</param>
        /// <returns>カスタム摘要一覧のデータ</returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return this.hyokaDoutokuItiranLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }

        /// <summary>
        /// 学期単位でデータロック中かを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            return this.hyokaDoutokuItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// データロック中かのフラグセット
        /// </summary>
        /// <param name="flag">フラグ</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Stores the flag on the shared business-layer object.
            this.hyokaDoutokuItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// 道徳一覧のキャッシュデータの取得
        /// </summary>
        /// <returns></returns>
        public List<DOUTOKU_DAT> GetCaheDataByClassOfDoutoku(TsuchihyoDataContext dc, int classCd)
        {
            // Loads rows for one class code, in the form the cached overloads above accept.
            return this.hyokaDoutokuItiranLogicBl.GetCaheDataByClassOfDoutoku(dc, classCd);
        }

        #endregion
    }
}
