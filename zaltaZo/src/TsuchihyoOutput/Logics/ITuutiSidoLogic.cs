/*
 * Interface extending IBLLogic, and extended by ITuutiHojoboLogic, for turning Tuuti and Sido data
 * into DataTables. GetSidoYourokuData and GetTuutiData each have two overloads with the same other
 * arguments: one reads through a TsuchihyoDataContext, and the other reads from an already loaded
 * TuutiCacheDataOfClass. GetYourokuOfClassThisYear turns a Tuuti Sido DataTable into a list of
 * YourokuItiranDataOfJido. The remaining members resolve rpx paths and map syussekiNo values to
 * list indexes or page ranges, and the range comes back through ref startPg and endPg.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// TuutiSidoLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiSidoLogic : IBLLogic
    {


        #region メソッド

        /// <summary>
        /// Returns KODO_TYPE_MST items chosen by the settings alone, while the other logics here
        /// take kodo types as UserCustomKomokuData lists.
        /// </summary>
        List<KODO_TYPE_MST> GetKodoTypeData(CurrentSettingValues setting);

        /// <summary>
        /// 名簿データ一覧を取得
        /// </summary>
        List<MeiboData> GetMeiboDataThisYear(CurrentSettingValues setting);

        /// <summary>
        /// 通知票キャッシュから編集用の原本データを作る
        /// </summary>
        List<YourokuItiranDataOfJido> GetYourokuOfClassThisYear(CurrentSettingValues setting, DataTable dtTuutiSidoData);

        /// <summary>
        /// pdf保存至時の他指導要録転記のデータ取得
        /// </summary>
        DataTable GetSidoYourokuData(TsuchihyoDataContext dc
                                    , string[] fileNames
                                    , List<JidoData> jidoData
                                    , CurrentSettingValues setting);

        /// <summary>
        /// スクリーンのSidoYourokuDataを作る
        /// </summary>
        DataTable GetSidoYourokuData(TuutiCacheDataOfClass tuutiCacheData
                                    , string[] fileNames
                                    , List<JidoData> jidoData
                                    , CurrentSettingValues setting);

        /// <summary>
        /// pdf保存時の通知票データ取得
        /// </summary>
        DataTable GetTuutiData(TsuchihyoDataContext dc
                              , string[] fileNames
                              , List<JidoData> jidoData
                              , TuutiSetteiData tuutiSetteiData
                              , CurrentSettingValues setting);


        /// <summary>
        /// スクリーンのTuutiDataを作る
        /// </summary>
        DataTable GetTuutiData(TuutiCacheDataOfClass tuutiCacheData
                              , string[] fileNames
                              , List<JidoData> jidoData
                              , TuutiSetteiData tuutiSetteiData
                              , CurrentSettingValues setting);

        /// <summary>
        /// Needs a fileName as well as the settings, and returns UserCustomKomokuData, the type
        /// that the Hyoka and gakusyu jyokyo logics here take for custom komoku lists.
        /// </summary>
        List<UserCustomKomokuData> GetGakusyuKantenTextDataByGakunen(string fileName, CurrentSettingValues setting);

        /// <summary>
        /// 通知票のファイルパスを取得する
        /// </summary>
        string[] GetTuutiRpxPath(bool isDir, int level, string path, CurrentSettingValues setting);

        /// <summary>
        /// 児童データから指定番号の児童を取得し、その配列番号を返す
        /// </summary>
        int GetJidoIndex(List<JidoData> jidoData, int syussekiNo);

		/// <summary>
		/// 児童番号から余白印刷対象配列番号を取得する
		/// </summary>
		bool IsGetRangeJidoSyussekiToPage(List<JidoData> jidoData, int from, int to, ref int startPg, ref int endPg);

        #endregion


    }
}
