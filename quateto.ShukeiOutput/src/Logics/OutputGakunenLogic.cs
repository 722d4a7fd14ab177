/*
 * Forwards grid and score requests for one output view to a business-logic object picked at
 * runtime by a class id. The constructor gets that object from the shared factory, and every later
 * call goes through it. Both column methods ask it for a list of column settings, pass the list to
 * FormCommonLogic to add unbound columns to an Infragistics band, and then set the band's default
 * row height from the object's scale data. The other methods return its results unchanged.
 */
using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using quateto.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Properties;
using zaltaZo.ShukeiOutput.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.ShukeiOutput.Logics
{
    public class OutputGakunenLogic
    {
        private const int GridHeadNarrowHeight = 20;
        private const int GridCellDefHeight = 21;

        /// <summary>
        /// Assigned only in the constructor and never replaced, so the implementation that logicId
        /// selects decides all results of this instance.
        /// </summary>
        private IOutputGakunenLogic outputGakunenLogicBl;
        
        /// <summary>
        /// The explicit cast throws InvalidCastException if the factory returns an object that does
        /// not implement IOutputGakunenLogic.
        /// </summary>
        public OutputGakunenLogic(BLCLSID logicId)
        {
            //ロジックBL生成
            this.outputGakunenLogicBl = (IOutputGakunenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        //スケール設定
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale state is kept in the BL object, not here. The column methods later read
            // DEFAULT_HEIGHT back from it, so the row height they apply follows its state at that
            // moment.
            outputGakunenLogicBl.SetScaleOfGrid(setting);
        }

        // 列追加(先頭部分)
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputGakunenLogicBl.AddDataColumnLeft(setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputGakunenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        // 列追加(先頭部分)
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, DataTable heikinTokuten)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputGakunenLogicBl.AddDataColumnLeftB();

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputGakunenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        //重み付き児童得点データを取得する
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.outputGakunenLogicBl.GetJidoTokutenOfOmomiData(dc, tangenData, jidoData, setting);
        }

        // 観点ごとに配点を持つリストを取得する
        public List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            return this.outputGakunenLogicBl.GetKantenHasTangenEachOfKantenData(tangenData, kantenData, setting);
        }

        //名称の様式切り替えのため、virtualで定義
        public virtual List<JidoData> GetJidoDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // Because this is virtual, a subclass can replace how the list is produced. The base
            // version hands the context and setting straight to the BL object.
            return this.outputGakunenLogicBl.GetJidoDataByGakunen(dc, setting);
        }
    }
}
