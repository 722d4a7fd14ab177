using System;
using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Bunseki.Logics
{
    /// <summary>
    /// 分析診断タブ単元
    /// </summary>
    public interface IBunsekiSindanTangenLogic : IBaseLogic
    {
        /// <summary>
        /// データヘッダー設定
        /// </summary>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft();


        /// <summary>
        /// 陥りやすいミス分析-単元試験の単元
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface);


        /// <summary>
        /// 陥りやすいミス分析-単元試験の単元
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface, Boolean isGrid);



        /// <summary>
        /// 陥りやすいミス分析-順弁学習単元のデータ取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 陥りやすいミス分析-順弁学習単元・児童別取得の単元
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, 
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface);


        /// <summary>
        /// 陥りやすいミス分析-順弁学習単元の単元
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface, Boolean isGrid);

        /// <summary>
        /// 表価基準の取得
        /// </summary>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        Hyokakijyun GetHyokakijyunValue(List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting);
    }
}
