/*
 * Forwards grid and score work for one output view to a business-logic object created from a class
 * id. Both column methods get a column-setting list from it and add the columns to an Infragistics
 * band through FormCommonLogic. They then set a default row height that is a multiple of the
 * object's DEFAULT_HEIGHT, so each grid row spans several base heights. GetKantenEachOfKyoka
 * supplies the grouped list that AddDataColumnRight and CreateTokutenForGridData take. The
 * remaining methods return the BL results unchanged.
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
    public class OutputSeisekiItiranLogic
    {
        /// <summary>
        /// Set only in the constructor, and every method calls into it.
        /// </summary>
        private IOutputSeisekiItiranLogic outputSeisekiItiranLogicBl;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the factory returns an object that does
        /// not implement IOutputSeisekiItiranLogic.
        /// </summary>
        public OutputSeisekiItiranLogic(BLCLSID logicId)
        {
            //ロジックBL生成
            this.outputSeisekiItiranLogicBl = (IOutputSeisekiItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        //スケール設定
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale state stays in the BL object. Both column methods multiply the DEFAULT_HEIGHT
            // they read from it afterwards.
            outputSeisekiItiranLogicBl.SetScaleOfGrid(setting);
        }

        // 列追加(先頭部分)
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputSeisekiItiranLogicBl.AddDataColumnLeft(setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            int gridRowCount = setting.GakkiseiCd == 3 ? 4 : 3;
            // The multiplier is 4 when GakkiseiCd is 3 and 3 for any other value. With a
            // DEFAULT_HEIGHT of 20, the row height becomes 80 or 60.
            band.Override.DefaultRowHeight = this.outputSeisekiItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * gridRowCount;
        }

        // 列追加(後方部分)
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<TangenOrKantenEachOfOther> kantenEachOfKyoka, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputSeisekiItiranLogicBl.AddDataColumnRight(kantenEachOfKyoka, setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            int gridRowCount = setting.GakkiseiCd == 3 ? 4 : 3;
            // Repeats the multiplier rule of AddDataColumnLeft. The two sides of the grid get
            // matching row heights only while both copies of the rule stay identical.
            band.Override.DefaultRowHeight = this.outputSeisekiItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * gridRowCount;
        }

        //教科ごとに観点リストを取得する
        public List<TangenOrKantenEachOfOther> GetKantenEachOfKyoka(List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Groups kantenData under kyokaData according to the setting. The result is the
            // kantenEachOfKyoka list that AddDataColumnRight and CreateTokutenForGridData take.
            return this.outputSeisekiItiranLogicBl.GetKantenEachOfKyoka(kyokaData, kantenData, setting);
        }

        // 観点得点率アウトプットデータを作成
        public DataTable CreateTokutenForGridData(List<TangenOrKantenEachOfOther> kantenEachOfKyoka,List<GakkiData> gakkiData,
                                                   List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> jidoKanitaiData,
                                                  List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // jidoTokutenData and jidoKanitaiData share one type and are passed in that order.
            // Swapping them still compiles but puts the wrong scores into the table.
            return this.outputSeisekiItiranLogicBl.CreateTokutenForGridData(kantenEachOfKyoka, gakkiData, jidoTokutenData, jidoKanitaiData, jidoData, hyokaKijyunData, setting);
        }

        // 児童一覧アウトプットデータを作成
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Builds its DataTable from the JidoData list and setting alone, without any score
            // data.
            return this.outputSeisekiItiranLogicBl.GetJidoData(jidoData, setting);
        }

        //総合・動的特徴用
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The wrapper's name differs from the BL call: it forwards to
            // GetJidoTotatudoDataAllKyoka, with the arguments in the same order.
            return this.outputSeisekiItiranLogicBl.GetJidoTotatudoDataAllKyoka(tokutenData, tangenData, jidoData, setting);
        }

        //動的特徴用
        public List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Forwards TOKUTEN_KANITAI_DAT rows unchanged. The returned list matches the
            // jidoKanitaiData argument of CreateTokutenForGridData.
            return this.outputSeisekiItiranLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

    }
}
