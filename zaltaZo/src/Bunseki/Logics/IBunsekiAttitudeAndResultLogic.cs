/*
 * Declares logic that turns TangenData, TOKUTEN_DAT, TOKUTEN_KANITAI_DAT and JidoData lists into
 * BunsekiAttitudeAndResultOutputData rows grouped under int keys. The signatures chain together.
 * One list from a CreateOutput or CreateNenkanOutput dictionary fits both CreateDataTable and
 * ConvertGraphData. ConvertGraphData returns the graph data that CreateGraphImage turns into an
 * Image, using an IChartImageLogic the caller passes in.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Drawing;

namespace zaltaZo.Bunseki.Logics
{
    /// <summary>
    /// Implementers must satisfy both IBaseLogic and IBLLogic as well.
    /// </summary>
    public interface IBunsekiAttitudeAndResultLogic : IBaseLogic, IBLLogic
    {
        System.Collections.Generic.List<AddGridColumnSetting> AddDataColumnBottom(System.Collections.Generic.List<TangenData> tangenList, System.Collections.Generic.List<KantenData> kantenList, CurrentSettingValues setting);
        System.Collections.Generic.List<AddGridColumnSetting> AddDataColumnTop(bool isLarge);
        System.Data.DataTable CreateDataTable(System.Collections.Generic.List<BunsekiAttitudeAndResultOutputData> outputDataList);
        System.Drawing.Image CreateGraphImage(System.Collections.Generic.List<BarAndLineImageData> graphData, System.Collections.Generic.List<KantenData> kantenList, IChartImageLogic chartImageLogic, CurrentSettingValues setting);
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<BunsekiAttitudeAndResultOutputData>> CreateOutput(System.Collections.Generic.List<TangenData> tangenList, System.Collections.Generic.List<TOKUTEN_DAT> tokutenDB, System.Collections.Generic.List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, System.Collections.Generic.List<JidoData> jidoList, CurrentSettingValues setting);
        /// <summary>
        /// CreateNenkanOutput takes exactly the same arguments as CreateOutput and returns the same
        /// shape, so callers can switch between the two without changing inputs.
        /// </summary>
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<BunsekiAttitudeAndResultOutputData>> CreateNenkanOutput(System.Collections.Generic.List<TangenData> tangenList, System.Collections.Generic.List<TOKUTEN_DAT> tokutenDB, System.Collections.Generic.List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, System.Collections.Generic.List<JidoData> jidoList, CurrentSettingValues setting);
        System.Collections.Generic.List<BarAndLineImageData> ConvertGraphData(System.Collections.Generic.List<BunsekiAttitudeAndResultOutputData> outputDataList);
	}
}
