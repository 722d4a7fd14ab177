/*
 * Declares the Youroku list-screen logic for guidance items outside subjects, built on
 * IHyokaDoutokuItiranLogic. It adds overloads that take the current settings, and it can build
 * grid data from either a cached DOUTOKU_DAT list or a TsuchihyoDataContext.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表特別の教科外活動等の指導事項入力画面(一覧)（養護型）のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaDoutokuYourokuItiranLogic : IHyokaDoutokuItiranLogic
    {
        /// <summary>
        /// This sits beside the base AddDataColumnLeft(XElement, out Size) overload. Because
        /// fixHeight and gakkiCount are out parameters, every normal return must also set them.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out Size customSize, out int fixHeight, out int gakkiCount);
        List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, CurrentSettingValues setting, out Size customSize, out int fixHeight, out int gakkiCount);
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 養護型の左端固定列取得を行う。
        /// </summary>
        /// <returns></returns>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// The bool isJidoAll parameter is what separates these from the base
        /// CreateDoutokuForGridData overloads.
        /// </summary>
        DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
        DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
