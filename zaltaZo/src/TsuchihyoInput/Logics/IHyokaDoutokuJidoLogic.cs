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
    /// 通知表特別の教科外活動等の指導事項入力画面(一覧)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaDoutokuJidoLogic : IHyokaDoutokuItiranLogic
    {
        /// <summary>
        /// Configデータを通知用に取得
        /// </summary>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 自動表示用に受け取ったDataTableにDB取得したデータListの値を格納
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
        /// <summary>
        /// Same contract as the cached-list overload, with the data context as source. isJidoAll is
        /// passed through unchanged in both overloads.
        /// </summary>
        DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
