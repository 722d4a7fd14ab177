/*
 * Forwards requests for diagnosis-output data to a BL object that the constructor gets from
 * BLLogicLoader's factory for a given BLCLSID. Four data methods form two pairs, test and Jyunyo,
 * each with a ByJido form and a form that adds an isGrid flag, and each reaches the like-named BL
 * method. Before forwarding, each of the four attaches the caller's chart control to one shared
 * ChartImageLogic and passes that object instead of the control. There is no grid-scale or column
 * setup here, unlike the other wrappers.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Bunseki.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.Bunseki.Logics
{
    public class BunsekiSindanOutputLogic
    {

        /// <summary>
        /// Assigned only in the constructor, so every call here reaches the same BL instance.
        /// </summary>
        IBunsekiSindanOutputLogic bunsekiSindanOutputLogicBl;
        /// <summary>
        /// Shared by the four data methods; each overwrites its Chart, so it holds the control from
        /// the most recent call.
        /// </summary>
        ChartImageLogic chartImageLogic = new ChartImageLogic();

        public BunsekiSindanOutputLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the object built for logicId does
            // not implement IBunsekiSindanOutputLogic.
            bunsekiSindanOutputLogicBl = (IBunsekiSindanOutputLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 診断文出力テーブルから、教科ごとに分析-診断（単元）の表ごとに出力を選択したときのデータを取得する
        /// 時限ごと
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, 
            C1.Win.C1Chart.C1Chart chartCtl) {

            // Has to precede the BL call, which receives chartImageLogic rather than the control.
            chartImageLogic.Chart = chartCtl;

            return bunsekiSindanOutputLogicBl.GetTokutenEachOfTestTangenDataByJido(tangenData, jidoData, kyokaData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic);
        }

        /// <summary>
        /// 診断文出力テーブルから、教科ごとに分析-診断（単元）の表ごとに出力を選択したときのデータを取得する
        /// 時限ごとに集計しない
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl,
            bool isGrid
            ) {

            // Same chart hand-off as the ByJido form.
            chartImageLogic.Chart = chartCtl;

            // isGrid is forwarded unchanged; the BL method decides what it affects.
            return bunsekiSindanOutputLogicBl.GetTokutenEachOfTestTangenData(tangenData, jidoData, kyokaData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic, isGrid);
        }

        /// <summary>
        /// 診断文出力テーブルから、教科ごとに順序尺度を用いて分析-診断（単元）の表ごとに出力を選択したときのデータを取得する
        /// 時限ごと
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl
            ) {

            // Same chart hand-off; this pair reaches the Jyunyo BL methods rather than the test
            // ones.
            chartImageLogic.Chart = chartCtl;

            return bunsekiSindanOutputLogicBl.GetTokutenEachOfJyunyoTangenDataByJido(tangenData, jidoData, kyokaData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic);
        }

        /// <summary>
        /// 診断文出力テーブルから、教科ごとに、順序尺度を用いて分析-診断（単元）の表ごとに出力を選択したときのデータを取得する
        /// 時限ごとに集計しない
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl,
            bool isGrid
            ) {

            chartImageLogic.Chart = chartCtl;

            // isGrid is forwarded unchanged, as in GetTokutenEachOfTestTangenData.
            return bunsekiSindanOutputLogicBl.GetTokutenEachOfJyunyoTangenData(tangenData, jidoData, kyokaData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic, isGrid);
        }

        /// <summary>
        /// 指定された教科情報を表示データから探す
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KyokaData> GetKyokaDataBySelect(List<KyokaData> kyokaData, CurrentSettingValues setting) {
            // The only method here that does not touch chartImageLogic.
            return bunsekiSindanOutputLogicBl.GetKyokaDataBySelect(kyokaData, setting);
        }
    }
}
