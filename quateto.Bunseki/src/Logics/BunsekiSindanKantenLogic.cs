/*
 * Forwards kanten diagnosis work from WinForms controls to a BL object that the constructor gets
 * from BLLogicLoader's factory for a given BLCLSID. The types let calls chain: GetTotatudoOfClass
 * and GetJidoTotatudoData turn TOKUTEN_DAT rows into JidoTokutenData lists, the two diagnosis
 * methods turn those into BunsekiSindanKantenGridData, and the Set methods write that through a
 * ShukeiDataContext. The Init and Set methods come in pairs, one plain and one EachOfKyoka, each
 * reaching its own BL method. One ChartImageLogic is shared by both diagnosis methods, which
 * attach the given chart control to it before forwarding.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using Infragistics.Win;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Bunseki.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Bunseki.Logics
{
    public class BunsekiSindanKantenLogic
    {
        /// <summary>
        /// Assigned only in the constructor, so every forwarding call here reaches the same BL
        /// instance.
        /// </summary>
        IBunsekiSindanKantenLogic bunsekiSindanKantenLogicBl;
        /// <summary>
        /// Reused across calls; GetSindanKantenDataByJido and GetSindanKantenData each replace its
        /// Chart, so it holds the control from the latest of those calls.
        /// </summary>
        ChartImageLogic chartImageLogic = new ChartImageLogic();

        public BunsekiSindanKantenLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the object built for logicId does
            // not implement IBunsekiSindanKantenLogic; a null result shows up only later, as a
            // NullReferenceException on the first forwarded call.
            bunsekiSindanKantenLogicBl = (IBunsekiSindanKantenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // AddDataColumnLeft reads its row height back from this same BL object through
            // GetGridScaleData, so the scale set here feeds that height.
            bunsekiSindanKantenLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 左側の固定列のデータを作成し、グリッドに追加する
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="setting"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            var column = bunsekiSindanKantenLogicBl.AddDataColumnLeft(setting);
            // Passes !light and light together, so one of those two flags is true and the other
            // false.
            FormCommonLogic.AddUnboundGridColumn(column, band, rightAdjust, !light, isTotal, light);
            // Rows are ten times the scaled default height; for example, a DEFAULT_HEIGHT of 20
            // gives rows 200 tall, so any change to the scale is multiplied tenfold here.
            band.Override.DefaultRowHeight = bunsekiSindanKantenLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 10;
            // Adds a fixed gap of 10 after each row, independent of the grid scale.
            band.Override.RowSpacingAfter = 10;
        }

        /// <summary>
        /// 観点ごとの特点を時限ごとに集計する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetTotatudoOfClass(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Forwards to the like-named BL method; compare GetJidoTotatudoData below, which takes
            // the same inputs but reaches a differently named BL method.
            return bunsekiSindanKantenLogicBl.GetTotatudoOfClass(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 単元のデータを指定された教科情報で絞り込む
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KyokaData> GetKyokaDataByType(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // Shares its summary with GetKyokaDataBySelect but calls the BL's ByType filter, while
            // that method calls BySelect; the two reach separate BL methods.
            return bunsekiSindanKantenLogicBl.GetKyokaDataByType(kyokaData, setting);
        }

        /// <summary>
        /// 単元のデータを指定された教科情報で絞り込む
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KyokaData> GetKyokaDataBySelect(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // Calls the BL's BySelect filter, not the ByType one used by GetKyokaDataByType.
            return bunsekiSindanKantenLogicBl.GetKyokaDataBySelect(kyokaData, setting);
        }

        /// <summary>
        /// 指定された時限の診断文を作成する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="classTotatudoData"></param>
        /// <param name="jidoData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <returns></returns>
        public List<BunsekiSindanKantenGridData> GetSindanKantenDataByJido(
            ShukeiDataContext dc,
            List<KyokaData> kyokaData,
            List<KantenData> kantenData,
            List<JidoTokutenData> jidoTokutenData,
            List<JidoTokutenData> classTotatudoData,
            List<JidoData> jidoData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting,
            C1.Win.C1Chart.C1Chart chartCtl) {

            // Has to come before the BL call, which receives chartImageLogic rather than the chart
            // control itself.
            chartImageLogic.Chart = chartCtl;

            // 観点ごとの特点と時限ごとの特点（クラス集計結果）から、観点ごとの診断文を作成
            return bunsekiSindanKantenLogicBl.GetSindanKantenDataByJido(dc, kyokaData, kantenData, jidoTokutenData, classTotatudoData, jidoData, hyokaKijyunData, setting, chartImageLogic);
        }

        /// <summary>
        /// 観点ごとの特点を集計して全時限の診断文を作成する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="classTotatudoData"></param>
        /// <param name="jidoData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid"></param>
        /// <returns></returns>
        public List<BunsekiSindanKantenGridData> GetSindanKantenData(
            ShukeiDataContext dc,
            List<KyokaData> kyokaData,
            List<KantenData> kantenData,
            List<JidoTokutenData> jidoTokutenData,
            List<JidoTokutenData> classTotatudoData,
            List<JidoData> jidoData,
            List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, 
            C1.Win.C1Chart.C1Chart chartCtl,
            bool isGrid
            ) {
            // Same chart hand-off as GetSindanKantenDataByJido; isGrid is passed through to the BL
            // unchanged.
            chartImageLogic.Chart = chartCtl;

            // 観点ごとの特点と時限ごとの特点（観点での集計結果）から、観点ごとの診断文を作成
            return bunsekiSindanKantenLogicBl.GetSindanKantenData(dc, kyokaData, kantenData, jidoTokutenData, classTotatudoData, jidoData, hyokaKijyunData, setting, chartImageLogic, isGrid);
        }

        /// <summary>
        /// 観点の診断文データをDBに保存する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="gridData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetKantenSindanbunData(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // 第1・2・3部構成選択時
            return bunsekiSindanKantenLogicBl.SetKantenSindanbunData(dc, gridData, kantenData, setting);

        }

        /// <summary>
        /// 観点の診断文データをDBに保存する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="gridData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetKantenSindanbunDataEachOfKyoka(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting) {

            // 教科ごとに分けて出力選択時
            return bunsekiSindanKantenLogicBl.SetKantenSindanbunDataEachOfKyoka(dc, gridData, kantenData, setting);

        }

        /// <summary>
        /// 分析診断（観点）出力テーブルのデータを初期化する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool InitKantenShindanbunData(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // 第1・2・3部構成選択時
            return bunsekiSindanKantenLogicBl.InitKantenShindanbunData(dc, setting);
        }

        /// <summary>
        /// 分析診断（観点）出力テーブルのデータを初期化する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool InitKantenShindanbunDataEachOfKyoka(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // 教科ごとに分けて出力選択時
            return bunsekiSindanKantenLogicBl.InitKantenShindanbunDataEachOfKyoka(dc, setting);
        }

        /// <summary>
        /// 全時限の総得点と数と割合を計算する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTotatudoData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Reaches GetJidoTotatudoDataAllKyoka, so this wrapper's name differs from the BL
            // method it calls.
            return bunsekiSindanKantenLogicBl.GetJidoTotatudoDataAllKyoka(tokutenData, tangenData, jidoData, setting);
        }
    }
}
