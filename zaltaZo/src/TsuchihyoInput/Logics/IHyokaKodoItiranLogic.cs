using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価行動一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaKodoItiranLogic : IBaseLogic
    {
        /// <summary>
        /// 項目左部列情報編集１
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumn(List<UserCustomKomokuData> kodoTypeData);
 
        /// <summary>
        /// 項目左部列情報編集２
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeftB(List<UserCustomKomokuData> kodoTypeData);

        /// <summary>
        /// 項目右部列情報編集
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="isIchiran">true: 一覧の場合</param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> kodoTypeData, bool isIchiran = false);

        /// <summary>
        /// 項目右部列情報編集（編集値の保持もあり）
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="kodoDataTable"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRightB(List<UserCustomKomokuData> kodoTypeData, DataTable kodoDataTable);

        /// <summary>
        /// Excel出力項目右部列情報編集
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnExcel(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// カテゴリごとのカテゴリ合計を取得
        /// </summary>
        /// <param name="kodoData"></param>
        /// <returns></returns>
        List<int[]> GetTotalCountEachOfKanten(DataTable kodoData);

        /// <summary>
        /// 評価行動データテーブルを再構築
        /// </summary>
        /// <param name="kodoDataTable"></param>
        /// <param name="kodoTypeData"></param>
        /// <returns></returns>
        DataTable UpdataDataTableOfJido(DataTable kodoDataTable, List<UserCustomKomokuData> kodoTypeData);

        /// <summary>
        /// 行動の評価の自動表示値を評価行動データへ設定
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoHyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaData, CurrentSettingValues setting);
    }
}
