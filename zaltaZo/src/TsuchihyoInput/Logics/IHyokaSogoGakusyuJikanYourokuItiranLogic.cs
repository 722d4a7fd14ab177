using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using System.Data;
using System.Xml.Linq;
using System.Drawing;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合的な学習時間要録一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoGakusyuJikanYourokuItiranLogic : IHyokaSogoGakusyuJikanItiranLogic
    {
        /// <summary>
        /// 項目左部編集処理(固定部)
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiCount"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out int gakkiCount, out Size customSize);

        /// <summary>
        ///項目右部編集処理(可変部)
        /// </summary>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiData"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out List<GakkiData> gakkiData, out Size headerSize);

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
        /// 総合的な学習時間データテーブルを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
