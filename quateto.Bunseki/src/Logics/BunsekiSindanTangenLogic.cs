/*
 * Forwards tangen diagnosis work from WinForms controls to a BL object that the constructor gets
 * from BLLogicLoader's factory for a given BLCLSID. SetScaleOfGrid and AddDataColumnLeft go
 * together: the band's row height comes from the same BL object's grid scale. Four
 * sentence-building methods, in test and Jyunyo pairs with ByJido and isGrid forms, attach the
 * caller's chart control to one shared ChartImageLogic and pass that object to the BL.
 * GetTangenJyunkyoData, GetHyokakijyunValue and _GetJidoTokutenOfOmomi forward their inputs
 * directly and return the BL's result.
 */
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using zaltaZo.Bunseki.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Bunseki.Logics
{
    public class BunsekiSindanTangenLogic
    {
        /// <summary>
        /// Assigned only in the constructor, so every forwarding call here reaches the same BL
        /// instance.
        /// </summary>
        IBunsekiSindanTangenLogic bunsekiSindanTangenLogicBl;
        /// <summary>
        /// Shared by the four sentence-building methods; each replaces its Chart, so it holds the
        /// control from the latest call.
        /// </summary>
        ChartImageLogic chartImageLogic = new ChartImageLogic();

        public BunsekiSindanTangenLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the object built for logicId does
            // not implement IBunsekiSindanTangenLogic.
            bunsekiSindanTangenLogicBl = (IBunsekiSindanTangenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // AddDataColumnLeft reads its row height back from this same BL object through
            // GetGridScaleData, so the scale set here feeds that height.
            bunsekiSindanTangenLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 左側の固定列のデータを追加する
        /// </summary>
        /// <param name="tangenHasKantenData"></param>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        public void AddDataColumnLeft(List<TangenHasKantenData> tangenHasKantenData, UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            var column = bunsekiSindanTangenLogicBl.AddDataColumnLeft();
            // Passes !light and light together, so one of those two flags is true and the other
            // false.
            FormCommonLogic.AddUnboundGridColumn(column, band, rightAdjust, !light, isTotal, light);
            // Rows are twice the scaled default height; for example, a DEFAULT_HEIGHT of 20 gives
            // rows 40 tall.
            band.Override.DefaultRowHeight = bunsekiSindanTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 2;
        }

        /// <summary>
        /// 各単元の1文を作成する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl)
        {
            // Has to precede the BL call, which receives chartImageLogic rather than the chart
            // control.
            chartImageLogic.Chart = chartCtl;

            // 各単元の特点と時限ごとの特点から、各単元の1文を作成する
            return bunsekiSindanTangenLogicBl.GetTokutenEachOfTestTangenDataByJido(tangenData, jidoData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic);
        }

        /// <summary>
        /// 各単元の1文を作成する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl,
            bool isGrid
            ) {
            // Same chart hand-off as the ByJido form; isGrid is passed to the BL unchanged.
            chartImageLogic.Chart = chartCtl;

            // 各単元の特点から、各単元の1文を作成する
            return bunsekiSindanTangenLogicBl.GetTokutenEachOfTestTangenData(tangenData, jidoData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic, isGrid);
        }

        /// <summary>
        /// 指定された教科情報を単元データから探す
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Takes no chart control and leaves chartImageLogic untouched.
            return bunsekiSindanTangenLogicBl.GetTangenJyunkyoData(tangenData, setting);
        }

        /// <summary>
        /// 各単元の1文を作成する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl) {
            // Same chart hand-off; this pair reaches the Jyunyo BL methods instead of the test
            // ones.
            chartImageLogic.Chart = chartCtl;

            // 各単元の特点と時限ごとの特点から、各単元の1文を作成する
            return bunsekiSindanTangenLogicBl.GetTokutenEachOfJyunyoTangenDataByJido(tangenData, jidoData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic);
        }

        /// <summary>
        /// 各単元の1文を作成する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl,
            bool isGrid
            ) {

            // isGrid is forwarded unchanged, as in GetTokutenEachOfTestTangenData.
            chartImageLogic.Chart = chartCtl;

            // 各単元の特点から、各単元の1文を作成する
            return bunsekiSindanTangenLogicBl.GetTokutenEachOfJyunyoTangenData(tangenData, jidoData, jidoTokutenData, hyokaKijyunData, setting, chartImageLogic, isGrid);
        }

        /// <summary>
        /// 学校、学年、クラスで指定された評価基準値を返す
        /// </summary>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public Hyokakijyun GetHyokakijyunValue(List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // Returns a single Hyokakijyun built by the BL from the list and setting; this wrapper
            // adds no lookup of its own.
            return bunsekiSindanTangenLogicBl.GetHyokakijyunValue(hyokaKijyunData, setting);
        }

        /// <summary>
        /// 概要単元に該当する特点を探す
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> _GetJidoTokutenOfOmomi(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // _GetJidoTokutenOfOmomi is declared on IBaseLogic, which IBunsekiSindanTangenLogic extends.
            return bunsekiSindanTangenLogicBl._GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);
        }
    }
}
