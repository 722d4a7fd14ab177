using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using System.Data;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価学習要録BL のインターフェースです。
    /// </summary>
    public interface IHyokaGakusyuYourokuLogic : IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// 学期ごとのデータ取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 評価の設定
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="jidoTotatudoData"></param>
        /// <param name="jidoKanitaiData"></param>
        /// <param name="jidoHyokaHanteiData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"> true:全ての児童の場合  false:一人の児童の場合</param>
        /// <returns></returns>
        DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
