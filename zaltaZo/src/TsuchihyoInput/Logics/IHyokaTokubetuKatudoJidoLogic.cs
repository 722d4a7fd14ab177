using System.Collections.Generic;
using System.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// IHyokaTokubetuKatudoJidoLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface IHyokaTokubetuKatudoJidoLogic : IHyokaTokubetuKatudoItiranLogic
    {
        #region メソッド

        /// <summary>
        /// 学期データ取得
        /// </summary>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// テーブル作成
        /// </summary>
        DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
        #endregion

    }
}
