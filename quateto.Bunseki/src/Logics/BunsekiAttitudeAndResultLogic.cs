/*
 * Connects WinForms grid and chart controls to a business-logic object that the constructor gets
 * from BLLogicLoader's factory for a given BLCLSID, and forwards most work to it. The types let
 * results chain: CreateOutput or CreateNenkanOutput yields lists of output rows keyed by int,
 * CreateDataTable turns such a list into grid data, and ConvertGraphData then CreateGraphImage
 * turn it into a chart image. The grid methods add the BL object's column definitions to an
 * Infragistics band as unbound columns, then set the band's row height. CreateTotalTangen is the
 * only member that builds data locally.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using C1.Win.C1Chart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Bunseki.Logics;
using zaltaZo.Data.Constants;


namespace quateto.Bunseki.Logics
{
    public class BunsekiAttitudeAndResultLogic
    {
        /// <summary>
        /// Assigned only in the constructor, so every forwarding call in this class reaches the
        /// same BL instance.
        /// </summary>
        IBunsekiAttitudeAndResultLogic bunsekiAttitudeAndResultLogicBL;
        /// <summary>
        /// Created once per wrapper and reused, so each graph call overwrites its Chart and it
        /// holds whichever control was passed most recently.
        /// </summary>
        ChartImageLogic chartImageLogic = new ChartImageLogic();

        public BunsekiAttitudeAndResultLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the object created for logicId does
            // not implement IBunsekiAttitudeAndResultLogic; if the factory returns null, the
            // failure appears later as a NullReferenceException on the first forwarded call.
            bunsekiAttitudeAndResultLogicBL = (IBunsekiAttitudeAndResultLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // The row height that AddDataColumnBottom applies is read back from this same BL
            // object through GetGridScaleData, so the scale set here is the one that height
            // reflects.
            bunsekiAttitudeAndResultLogicBL.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 下段のグリッドの左側に表示されるヘッダの部分のデータとスタイルを作成
        /// 下段のグリッドの上段のヘッダの部分のデータとスタイルを作成
        /// </summary>
        /// <param name="tangenList"></param>
        /// <param name="kantenList"></param>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="setting"></param>
        public void AddDataColumnBottom(List<TangenData> tangenList, List<KantenData> kantenList, UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // 下段のグリッドの左側に表示されるヘッダの部分のデータとスタイルを作成
            var column = bunsekiAttitudeAndResultLogicBL.AddDataColumnBottom(tangenList, kantenList, setting);
            // Passes !light and light together, so one of those two flags is true and the other
            // false.
            FormCommonLogic.AddUnboundGridColumn(column, band, rightAdjust, !light, isTotal, light);
            // Set after the columns are added and taken from the BL object's scale data, unlike
            // AddDataColumnTop, which uses a constant chosen by isLarge.
            band.Override.DefaultRowHeight = bunsekiAttitudeAndResultLogicBL.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 下段のグリッドの上段のヘッダの部分のデータとスタイルを作成
        /// </summary>
        /// <param name="band"></param>
        /// <param name="isLarge"></param>
        public void AddDataColumnTop(UltraGridBand band, bool isLarge)
        {
            var column = bunsekiAttitudeAndResultLogicBL.AddDataColumnTop(isLarge);
            FormCommonLogic.AddUnboundGridColumn(column, band, null, true, false, false);
            // For example, isLarge true gives Constants.AttitudeLargeGraphSizeY and false gives
            // Constants.AttitudeGraphSizeY; the grid scale setting plays no part in this height.
            band.Override.DefaultRowHeight = (isLarge ? Constants.AttitudeLargeGraphSizeY : Constants.AttitudeGraphSizeY);
        }

        /// <summary>
        /// 観点ごとのcountを表示するためのデータを作成
        /// </summary>
        /// <param name="outputDataList"></param>
        /// <returns></returns>
        public DataTable CreateDataTable(List<BunsekiAttitudeAndResultOutputData> outputDataList)
        {
            return bunsekiAttitudeAndResultLogicBL.CreateDataTable(outputDataList);
        }

        public Image CreateGraphImage(List<BarAndLineImageData> graphData, List<KantenData> kantenList, C1Chart chartCtl, CurrentSettingValues setting)
        {
            // Has to come before the BL call, which receives chartImageLogic rather than the
            // control itself.
            chartImageLogic.Chart = chartCtl;

            return bunsekiAttitudeAndResultLogicBL.CreateGraphImage(graphData, kantenList, chartImageLogic, setting);
        }

        /// <summary>
        /// 出力用データを作成する
        /// </summary>
        /// <param name="tangenList"></param>
        /// <param name="tokutenDB"></param>
        /// <param name="attitudeTokutenDB"></param>
        /// <param name="jidoList"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> CreateOutput(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB, 
                List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB,List<JidoData> jidoList, CurrentSettingValues setting)
        {
            return bunsekiAttitudeAndResultLogicBL.CreateOutput(tangenList, tokutenDB, attitudeTokutenDB, jidoList, setting);
        }

        /// <summary>
        /// 年間用の出力用データを作成する
        /// </summary>
        /// <param name="tangenList"></param>
        /// <param name="tokutenDB"></param>
        /// <param name="attitudeTokutenDB"></param>
        /// <param name="jidoList"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> CreateNenkanOutput(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB,
                List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, List<JidoData> jidoList, CurrentSettingValues setting)
        {
            return bunsekiAttitudeAndResultLogicBL.CreateNenkanOutput(tangenList, tokutenDB, attitudeTokutenDB, jidoList, setting);
        }

        /// <summary>
        /// グラフ出力用データを作成する
        /// </summary>
        /// <param name="outputDataList"></param>
        /// <returns></returns>
        public List<BarAndLineImageData> ConvertGraphData(List<BunsekiAttitudeAndResultOutputData> outputDataList)
        {
            return bunsekiAttitudeAndResultLogicBL.ConvertGraphData(outputDataList);
        }

        /// <summary>
        /// 総合用単元データを作成する
        /// </summary>
        /// <returns></returns>
        public TangenData CreateTotalTangen()
        {
            // Returns a new object on each call with only the code and display name set and other
            // properties at their defaults, so a caller can change it without affecting later
            // calls.
            return new TangenData() { TANGEN_CD = Constants.TangenCdOfTotal, TANGEN_NAME = "≪全体≫" };
        }
    }
}
