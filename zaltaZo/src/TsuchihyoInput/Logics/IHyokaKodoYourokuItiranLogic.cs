using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using System.Data;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価行動要録BL のインターフェースです。
    /// </summary>
    public interface IHyokaKodoYourokuItiranLogic : IHyokaKodoItiranLogic
    {
        /// <summary>
        /// 項目左部列情報編集
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiCount"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumn(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out int gakkiCount);

        /// <summary>
        /// 項目右部列情報編集
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out List<GakkiData> gakkiData);

        /// <summary>
        /// Excel出力項目右部列情報編集
        /// </summary>
        /// <param name="kodoTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnExcel(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out List<GakkiData> gakkiData);

        /// <summary>
        /// 各学期のデータを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 児童データの取得
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員を出力する場合</param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員を出力する場合</param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
