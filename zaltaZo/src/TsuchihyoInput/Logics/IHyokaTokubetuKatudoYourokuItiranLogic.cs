using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using System.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// IHyokaTokubetuKatudoYourokuItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface IHyokaTokubetuKatudoYourokuItiranLogic : IHyokaTokubetuKatudoItiranLogic
    {
        #region メソッド
        /// <summary>
        /// 左側のデータ列追加
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out Size customSize, out int gakkiCount);

        /// <summary>
        /// 右側のデータ列追加
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out Size customSize, out List<GakkiData> gakkiData);

        /// <summary>
        /// エクセルクリップボードの列作成
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnExcel(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out Size customSize);

        /// <summary>
        /// 学期データ取得
        /// </summary>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 児童データ取得
        /// </summary>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// テーブル作成
        /// </summary>
        DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
        #endregion

    }
}
