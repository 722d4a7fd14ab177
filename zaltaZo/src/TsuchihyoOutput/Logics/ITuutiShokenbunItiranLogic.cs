using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;


namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// ITuutiShokenbunItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiShokenbunItiranLogic : IBLLogic
    {
        /// <summary>
        /// 所見欄入力一覧の設定をXMLから取得
        /// </summary>
        List<ShokenbunItiranData> GetShokenbunSettingXML(CurrentSettingValues setting);

        /// <summary>
        /// ナビボタンによる項目の有効状態をチェックする
        /// </summary>
        void ToCheckEnableByNaviButton(ref List<ShokenbunItiranData> shokenSchemeData, CurrentSettingValues setting);

        /// <summary>
        /// 児童票のキャッシュデータから所見欄データ取得
        /// </summary>
        List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TuutiCacheDataOfClass tuutiCacheData, CurrentSettingValues setting);

        /// <summary>
        /// 児童票から所見欄データ取得
        /// </summary>
        List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 所見実装一覧表作成
        /// </summary>
        DataTable CreateReportDataOfShokenbunItiran(List<JidoData> jidoData, List<ShokenNaiyoDataOfJido> shokenNaiyoDataOfJido, List<ShokenbunItiranData> shokenItiranItemData, CurrentSettingValues setting);

        /// <summary>
        /// 規定で使われた列数を算出する
        /// </summary>
        int GetShokenbunItemCount(List<ShokenbunItiranData> shokenbunSchemeData, CurrentSettingValues setting);
    }
}
