using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;
using System.Xml.Linq;
using zaltaZo.Data.Models;
using System.Drawing;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合所見要録一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoSyokenYourokuItiranLogic : IHyokaSogoSyokenItiranLogic
    {
        /// <summary>
        /// 項目左部列情報編集
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        /// <param name="customSize"></param>
        /// <param name="fixHeight"></param>
        /// <param name="gakkiCount"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out Size customSize, out int fixHeight, out int gakkiCount);

        /// <summary>
        /// 項目右部列情報編集
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        /// <param name="customSize"></param>
        /// <param name="fixHeight"></param>
        /// <param name="gakkiCount"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, CurrentSettingValues setting, out Size customSize, out int fixHeight, out int gakkiCount);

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
