using System.Collections.Generic;
using System.Xml.Linq;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary> 
    /// 通知表教科自動用のビジネスロジックを提供するIF
    /// </summary> 
    /// <remarks>2017/03/15 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaGakusyuJidoLogic : IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// config値を教科単位でリストにして返す
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting);
        
        /// <summary>
        /// Configデータを通知用に取得
        /// </summary>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 評価データ（表示用）を作成。
        /// </summary>
        /// <param name="kyokaHasKantenData">表示用の観点リスト</param>
        /// <param name="jidoTotatudoData">自動評価データ(特徴)</param>
        /// <param name="jidoKanitaiData">自動評価データ(観点)</param>
        /// <param name="jidoHyokaHanteiData">自動評価データ(評価判定)</param>
        /// <returns>評価データ（表示用）</returns>
        DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData
                                                            , List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData
                                                            , List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
