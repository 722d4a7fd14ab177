using System.Collections.Generic;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Data;


namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合所見児童BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoSyokenJidoLogic : IHyokaSogoSyokenItiranLogic
    {
        /// <summary>
        /// 各学期のデータを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
