/*
 * Forwards learning-status grid and report work to a business-logic object created by the shared
 * factory from a logic id. The column-layout methods take column settings from that object and add
 * them to an UltraGridBand as unbound columns through FormCommonLogic.AddUnboundGridColumn. They
 * then set the band's default row height. The data and report methods pass their inputs through
 * unchanged and return the DataTable or totals list that the object produces. That object is the
 * only state, held from construction on, so every call depends on the constructor having
 * succeeded.
 */
using System.Collections.Generic;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using quateto.Common.Misc;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>通知表　児童ごとの観点単位学習状況ロジッククラス</summary>
    public class TuutiGakusyuJyokyoGridLogic
    {
        /// <summary>
        /// Applied by both column-adding methods after their columns are added, so a band gets this
        /// height whichever side is built and in whichever order.
        /// </summary>
        private const int GridCellDefHeight = 21; // デフォルトのセルの高さ

        /// <summary>
        /// Set once in the constructor and never replaced; every public method delegates to it.
        /// </summary>
        private ITuutiGakusyuJyokyoGridLogic tuutiGakusyuJyokyoGridLogicBl;

        public TuutiGakusyuJyokyoGridLogic(BLCLSID logicId)
        {
            // A direct cast: a logic id whose object lacks ITuutiGakusyuJyokyoGridLogic fails here
            // with InvalidCastException, not on first use.
            this.tuutiGakusyuJyokyoGridLogicBl =
                (ITuutiGakusyuJyokyoGridLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #region 画面表示

        /// <summary>
        /// Adds the columns placed left of the viewpoint columns. The settings call takes no input,
        /// so these columns do not depend on the children or the current settings.
        /// </summary>
        public void AddDataColumnLeftOfKanten(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            List<AddGridColumnSetting> addGridColumnSettings = this.tuutiGakusyuJyokyoGridLogicBl.AddDataColumnLeftOfKanten();

            // The fourth argument is always the negation of light, so callers drive both flags
            // through one value.
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSettings, band, rightAdjust, light == false,
                                                 isTotal, light);

            // デフォルトのセル高さの設定
            band.Override.DefaultRowHeight = GridCellDefHeight;
        }

        /// <summary>
        /// Follows the same sequence as the left side, but the column list is built from the
        /// children and the current settings, so it changes with them.
        /// </summary>
        public void AddDataColumnRightOfKanten(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light,
                                               List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<AddGridColumnSetting> addGridColumnSettings = this.tuutiGakusyuJyokyoGridLogicBl.AddDataColumnRightOfKanten(jidoData, setting);

            // The row height is set again here, so calling either method alone still leaves the
            // band at the default height.
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSettings, band, rightAdjust, light == false,
                                                 isTotal, light);

            // デフォルトのセル高さの設定
            band.Override.DefaultRowHeight = GridCellDefHeight;
        }

        /// <summary>
        /// Builds the grid's row data. All eight inputs go to the business-logic object in the same
        /// order, and the returned DataTable is passed back untouched.
        /// </summary>
        public DataTable GetItemsOfGakusyuJyokyoData(List<KyokaHasKantenData> kyokaHasKantenData,
                                                     List<UserCustomKomokuData> kodoTypeData,
                                                     List<SyukketuKomokuDataList> syukketuKomokuData,
                                                     List<JidoData> jidoData,
                                                     List<JidoTokutenData> jidoHyokaHanteiData,
                                                     List<JidoSidoTuutiData> jidoKodoData,
                                                     List<JidoSidoTuutiData> jidoSyukketuData,
                                                     CurrentSettingValues setting)
        {
            return this.tuutiGakusyuJyokyoGridLogicBl.GetItemsOfGakusyuJyokyoData(kyokaHasKantenData, kodoTypeData, syukketuKomokuData,
                                                                    jidoData, jidoHyokaHanteiData, jidoKodoData, jidoSyukketuData,
                                                                    setting);
        }

        #endregion

        #region 帳票表示

        /// <summary>
        ///     通知表(児童ごと学習状況)レポートデータ作成処理
        /// </summary>
        /// <param name="kyokaHasKantenData">       Information describing the kyoka has kanten. </param>
        /// <param name="kodoTypeData">             Type of the kodo. </param>
        /// <param name="syukketuKomokuData">       Information describing the syukketu komoku. </param>
        /// <param name="jidoData">                 Information describing the jido. </param>
        /// <param name="jidoHyokaHanteiData">      Information describing the jido hyoka handei. </param>
        /// <param name="jidoKodoData">             Information describing the jido kodo. </param>
        /// <param name="jidoSyukketuData">         Information describing the jido syukketu. </param>
        /// <param name="setting">                  The setting. </param>
        /// <returns>   児童ごと学習状況のレポートデータ。 </returns>
        public DataTable CreateGakusyuJyokyoReportDataOfJido(List<KyokaHasKantenData> kyokaHasKantenData,
                                                             List<UserCustomKomokuData> kodoTypeData,
                                                             List<SyukketuKomokuDataList> syukketuKomokuData,
                                                             List<JidoData> jidoData,
                                                             List<JidoTokutenData> jidoHyokaHanteiData,
                                                             List<JidoSidoTuutiData> jidoKodoData,
                                                             List<JidoSidoTuutiData> jidoSyukketuData,
                                                             CurrentSettingValues setting)
        {
            // Per-child report variant. It takes exactly the same inputs as
            // CreateGakusyuJyokyoReportData below, so the two differ only in which business-logic
            // method builds the table.
            return tuutiGakusyuJyokyoGridLogicBl.CreateGakusyuJyokyoReportDataOfJido(kyokaHasKantenData, kodoTypeData, syukketuKomokuData,
                                                                       jidoData, jidoHyokaHanteiData, jidoKodoData, jidoSyukketuData,
                                                                       setting);
        }

        /// <summary>
        ///     通知表(学習状況)レポートデータ作成処理
        /// </summary>
        /// <param name="kyokaHasKantenData">観点教科データ</param>
        /// <param name="kodoTypeData">行動タイプデータ</param>
        /// <param name="syukketuKomokuData">出欠項目データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoHyokaHanteiData">評価判定データ</param>
        /// <param name="jidoKodoData">行動記録データ</param>
        /// <param name="jidoSyukketuData">出欠記録データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>学習状況のレポートデータ</returns>
        public DataTable CreateGakusyuJyokyoReportData(List<KyokaHasKantenData> kyokaHasKantenData,
                                                       List<UserCustomKomokuData> kodoTypeData,
                                                       List<SyukketuKomokuDataList> syukketuKomokuData,
                                                       List<JidoData> jidoData,
                                                       List<JidoTokutenData> jidoHyokaHanteiData,
                                                       List<JidoSidoTuutiData> jidoKodoData,
                                                       List<JidoSidoTuutiData> jidoSyukketuData,
                                                       CurrentSettingValues setting)
        {
            // Whole-report variant, with the same argument order as the per-child one above.
            return this.tuutiGakusyuJyokyoGridLogicBl.CreateGakusyuJyokyoReportData(kyokaHasKantenData, kodoTypeData, syukketuKomokuData,
                                                                      jidoData, jidoHyokaHanteiData, jidoKodoData, jidoSyukketuData,
                                                                      setting);
        }

        /// <summary>
        /// 出欠項目ごと・観点ごとの合計表示用データを作成して返す。
        /// </summary>
        /// <param name="gaksyuData">   学習状況グリッドに表示しているデータ. </param>
        /// <returns>   出欠項目ごと・観点ごとの合計データ. </returns>
        public List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuData)
        {
            // Each int array in the list holds totals computed by the business-logic object from
            // the DataTable currently shown in the grid. The layout of each array is defined
            // there, not here.
            return this.tuutiGakusyuJyokyoGridLogicBl.GetTotalCountEachOfKanten(gaksyuData);
        }

        #endregion
    }
}
