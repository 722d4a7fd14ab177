using System.Collections.Generic;
using zaltaZo.Data.Entities;
using System.Data;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価行動（児童UI）BL のインターフェースです。
    /// </summary>
    public interface IHyokaKodoJidoLogic : IHyokaKodoItiranLogic
    {
        /// <summary>
        /// 各学期のデータを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);

        /// <summary>
        /// 評価行動データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
