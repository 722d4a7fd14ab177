using System.Collections.Generic;
using System.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;


namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// TuutiHojoboLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiHojoboLogic : ITuutiSidoLogic
    {
        #region メソッド
        /// <summary>
        /// pdf保存至時の補助簿のデータ取得
        /// </summary>
        DataTable GetHojyoboData(TuutiCacheDataOfClass tuutiCahceData, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting);

        /// <summary>
        /// スクリーンのSidoYourokuDataを作る
        /// </summary>
        void SetSidoYourokuData(ref DataTable sidoData, TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// スクリーンのTuutiDataを作る
        /// </summary>
        void SetTuutiData(ref DataTable tuutiData, TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting);

        #endregion
    }
}
