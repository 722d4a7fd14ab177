using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using System;
using System.Collections.Generic;

namespace zaltaZo.Bunseki.Logics
{
    /// <summary>
    /// 陥りやすいミス分析出力インターフェイス
    /// </summary>
    public interface IBunsekiSindanOutputLogic : IBaseLogic
    {
        /// <summary>
        /// 陥りやすいミス分析_児童別の得点取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(List<TangenData> tangenData, List<JidoData> jidoData, List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface);
        /// <summary>
        /// 陥りやすいミス分析-単元試験の単元
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(List<TangenData> tangenData, List<JidoData> jidoData, List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface, Boolean isGrid);
        /// <summary>
        /// 陥りやすいミス分析-順弁学習単元の単元
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartinterface"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(List<TangenData> tangenData, List<JidoData> jidoData, List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface, Boolean isGrid);
        /// <summary>
        /// 教科ごとの表示データを取得
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<KyokaData> GetKyokaDataBySelect(List<KyokaData> kyokaData, CurrentSettingValues setting);


        /// <summary>
        /// 陥りやすいミス分析-順弁学習単元・児童別取得の単元
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartinterface"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(List<TangenData> tangenData, List<JidoData> jidoData, List<KyokaData> kyokaData, 
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface);
    }
}
