using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System;
using System.Collections.Generic;

namespace zaltaZo.Bunseki.Logics
{
    /// <summary>
    /// 分析診断タブ_観点別インターフェイス
    /// </summary>
    public interface IBunsekiSindanKantenLogic : IBaseLogic
    {

        /// <summary>
        /// 分析診断タブ、観点別リスト、ヘッダー設定設定し、リストに返す
        /// </summary>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// 総得点リストの取得
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoTokutenData> GetTotatudoOfClass(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 教科ごとの表示データを取得
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<KyokaData> GetKyokaDataByType(List<KyokaData> kyokaData, CurrentSettingValues setting);


        /// <summary>
        /// 教科ごとの表示データを取得
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<KyokaData> GetKyokaDataBySelect(List<KyokaData> kyokaData, CurrentSettingValues setting);


        /// <summary>
        /// 児童診断分解の取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanKantenGridData> GetSindanKantenDataByJido(ShukeiDataContext dc, List<KyokaData> kyokaData, List<KantenData> kantenData, List<JidoTokutenData> jidoTokutenData,
            List<JidoTokutenData> classTotatudoData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface);

        /// <summary>
        /// 児童診断分解の取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanKantenGridData> GetSindanKantenData(ShukeiDataContext dc, List<KyokaData> kyokaData, List<KantenData> kantenData, 
            List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> classTotatudoData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, 
            CurrentSettingValues setting, IChartImageLogic chartinterface, Boolean isGrid);

        /// <summary>
        /// 結果データ(観点別)の更新を行う
        /// </summary>
        /// <returns></returns>
        bool SetKantenSindanbunData(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting);


        /// <summary>
        /// 結果データ(観点別)の更新を行う、全ての教科は"国語、算数、理科、社会"の場合、
        /// </summary>
        /// <returns></returns>
        bool SetKantenSindanbunDataEachOfKyoka(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 結果データ(観点別)の初期を行う
        /// </summary>
        /// <returns></returns>
        bool InitKantenShindanbunData(ShukeiDataContext dc, CurrentSettingValues setting);



        /// <summary>
        /// 結果データ(観点別)の初期を行う、全ての教科は"国語、算数、理科、社会"の場合、
        /// </summary>
        /// <returns></returns>
        bool InitKantenShindanbunDataEachOfKyoka(ShukeiDataContext dc, CurrentSettingValues setting);
    }
}
