/*
 * Extends IHyokaDoutokuItiranLogic with GetGakkiListData and with CreateDoutokuForGridData
 * overloads that add an isJidoAll flag to the base signatures.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表特別の教科外活動等の指導事項入力画面(養護型)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaDoutokuYourokuLogic : IHyokaDoutokuItiranLogic
    {
        /// <summary>
        /// Configデータを通知用に取得
        /// </summary>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// The two overloads differ only in data source, a cached DOUTOKU_DAT list or a
        /// TsuchihyoDataContext. Both return a DataTable for the grid.
        /// </summary>
        DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
        DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
