/*
 * Wraps a business-logic object for the comment-field item list report, made by the shared factory
 * from a BLCLSID, and forwards every call with its arguments unchanged. Item definitions come from
 * GetShokenbunSettingXML and can be adjusted through ToCheckEnableByNaviButton by reference.
 * Per-pupil comment data is read either from class cache data or through a TsuchihyoDataContext.
 * The report builder then takes the pupil list, the comment data and the item definitions together
 * to produce a DataTable.
 */
using System.Data;
using System.Collections.Generic;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 所見欄項目一覧ロジック下位クラスです
    /// </summary>
    public class TuutiShokenbunItiranLogic
    {
        /// <summary>
        /// Set only in the constructor. A null from the factory passes the cast, after which every
        /// method throws NullReferenceException.
        /// </summary>
        private ITuutiShokenbunItiranLogic tuutiShokenbunItiranLogicBl;

        /// <summary>
        /// ロジックIDの指定によって、異なるビジネスロジッククラスをインスタンスに格納
        /// ロジックIDは　zaltaZo.Data.Enums.BLCLSIDを参照
        /// </summary>
        /// <param name="logicId">BL_ID</param>
        public TuutiShokenbunItiranLogic(BLCLSID logicId)
        {
            // If the factory object does not implement ITuutiShokenbunItiranLogic, this cast
            // throws InvalidCastException during construction.
            this.tuutiShokenbunItiranLogicBl = (ITuutiShokenbunItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// XMLから所見欄項目一覧の情報を取得する。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ShokenbunItiranData</returns>
        public List<ShokenbunItiranData> GetShokenbunSettingXML(CurrentSettingValues setting)
        {
            return tuutiShokenbunItiranLogicBl.GetShokenbunSettingXML(setting);
        }

        /// <summary>
        /// 取得された所見欄項目一覧の情報の中から既存の通知表ボタンのディレクトリに存在するフォルダ以外はナビボタンを下記にする
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <param name="shokenSchemeData">XMLから取得された所見欄項目一覧の情報</param>
        public void ToCheckEnableByNaviButton(ref List<ShokenbunItiranData> shokenSchemeData, CurrentSettingValues setting)
        {
            // The list is passed by ref, so the business-logic object may swap in a different list
            // as well as change items in the caller's list.
            tuutiShokenbunItiranLogicBl.ToCheckEnableByNaviButton(ref shokenSchemeData, setting);
        }

        /// <summary>
        /// キャッシュファイルにて存在する所見欄項目をtuutiCacheDataから児童分探し、ファイルエクスポート時に出力した年度によってデータを取得する。
        /// </summary>
        /// <param name="tuutiCacheData">検索対象となる全通知表で使われる共通のキャッシュデータ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ShokenNaiyoDataOfJido</returns>
        public List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TuutiCacheDataOfClass tuutiCacheData, CurrentSettingValues setting)
        {
            // This cache overload is picked by the TuutiCacheDataOfClass argument. The next
            // overload reads through a TsuchihyoDataContext with the same settings argument.
            return tuutiShokenbunItiranLogicBl.GetShokenbunDataOfJido(tuutiCacheData, setting);
        }


        /// <summary>
        /// データベースから所見欄項目を児童分探し、ファイルエクスポート時に出力した年度によってデータを取得する。
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ShokenNaiyoDataOfJido</returns>
        public List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            return tuutiShokenbunItiranLogicBl.GetShokenbunDataOfJido(dc, setting);
        }

        /// <summary>
        /// 所見欄項目一覧の帳票を作成するためにデータテーブルのレイアウトを作成する。
        /// </summary>
        /// <param name="jidoData">児童のデータ</param>
        /// <param name="shokenNaiyoDataOfJido">所見欄データ</param>
        /// <param name="shokenItiranItemData">所見欄項目一覧のデータ（XMLから取得したもの）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>所見欄項目一覧の帳票データテーブル</returns>
        public DataTable CreateReportDataOfShokenbunItiran(List<JidoData> jidoData, List<ShokenNaiyoDataOfJido> shokenNaiyoDataOfJido, List<ShokenbunItiranData> shokenItiranItemData, CurrentSettingValues setting)
        {
            return tuutiShokenbunItiranLogicBl.CreateReportDataOfShokenbunItiran(jidoData, shokenNaiyoDataOfJido, shokenItiranItemData, setting);
        }

        /// <summary>
        /// 所見欄項目の数を調べて返す。
        /// </summary>
        /// <param name="shokenbunSchemeData">所見欄項目一覧の情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>所見欄項目の数</returns>
        public int GetShokenbunItemCount(List<ShokenbunItiranData> shokenbunSchemeData, CurrentSettingValues setting)
        {
            // The count comes from the business-logic object, which also receives the settings; it
            // is not taken from the list's Count here.
            return tuutiShokenbunItiranLogicBl.GetShokenbunItemCount(shokenbunSchemeData, setting);
        }

    }
}
