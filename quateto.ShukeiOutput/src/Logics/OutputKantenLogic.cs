/*
 * Forwards score aggregation and grid building for one output view to a business-logic object
 * created from a class id. Several data methods come in pairs. One overload takes TOKUTEN_DAT or
 * TOKUTEN_KANITAI_DAT rows the caller already holds, and the other takes a ShukeiDataContext. Each
 * pair calls the BL overload with the matching shape. The column methods get a column-setting list
 * from the BL object, add it to an Infragistics band through FormCommonLogic and set the default
 * row height from the object's scale data. Lists returned by the data methods, such as the one
 * from GetKantenHasTangenEachOfKantenData, become inputs to the column and DataTable methods.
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
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;

namespace quateto.ShukeiOutput.Logics
{
    public class OutputKantenLogic
    {
        /// <summary>
        /// Assigned only in the constructor. Every method in the class delegates to it, so the
        /// implementation chosen by logicId decides all layouts and figures.
        /// </summary>
        private IOutputKantenLogic outputKantenLogicBl;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the factory returns an object that does
        /// not implement IOutputKantenLogic.
        /// </summary>
        public OutputKantenLogic(BLCLSID logicId)
        {
            //ロジックBL生成
            this.outputKantenLogicBl = (IOutputKantenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        //スケール設定
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale state lives in the BL object. All four column methods read DEFAULT_HEIGHT back
            // from it, so their row height follows whatever scale it holds when they run.
            outputKantenLogicBl.SetScaleOfGrid(setting);
        }

        // 列追加(先頭部分)
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputKantenLogicBl.AddDataColumnLeft(setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight =this.outputKantenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        // 列追加(先頭部分)
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, DataTable heikinTokuten)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputKantenLogicBl.AddDataColumnLeftB();

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputKantenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }


        // 列追加(後方部分)スプラッド
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, List<TangenData> haitenGokeiData, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputKantenLogicBl.AddDataColumnRight(kantenHasTangenEachOfKantenData, haitenGokeiData, setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputKantenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        // 列追加(後方部分)
        public void AddDataColumnRightB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, DataTable heikinTokuten, CurrentSettingValues setting)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputKantenLogicBl.AddDataColumnRightB(kantenHasTangenEachOfKantenData, heikinTokuten, setting);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputKantenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        //出力に使う学期リストを学年で取得する
        public List<GakkiData> GetGakkiDataWithNenkan(CurrentSettingValues setting)
        {
            // Only the setting is passed, so the BL object alone decides which GakkiData entries
            // come back.
            return outputKantenLogicBl.GetGakkiDataWithNenkan(setting);
        }

        //総合・動的特徴用
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Works from TOKUTEN_DAT rows already in memory. The overload below returns the same
            // list type, so later steps do not change whichever one the caller uses.
            return this.outputKantenLogicBl.GetJidoTokutenOfOmomiData(tokutenData, tangenData, jidoData, setting);
        }
        //総合・動的特徴用
        //過去記録繰り返し使いを防ぐため、ShokeiDataContextを利用する。
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Same result type as the list-based overload. Nothing here chooses between them; the
            // caller does.
            return this.outputKantenLogicBl.GetJidoTokutenOfOmomiData(dc, tangenData, jidoData, setting);
        }

        // 学期ごとに、評価対象の単元データを取得する
        public List<TangenData> GetHaitenGokeiEachOfGakki(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Its result has the same type that AddDataColumnRight takes as haitenGokeiData, so it
            // can be passed straight there.
            return this.outputKantenLogicBl.GetHaitenGokeiEachOfGakki(tangenData, setting);
        }

        // 観点ごとに配点を持つリストを取得する
        public List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Combines tangenData and kantenData under the current setting. The result is the list
            // type accepted by both left and right column methods and by
            // CreateTokutenForGridDataWithNenkan.
            return this.outputKantenLogicBl.GetKantenHasTangenEachOfKantenData(tangenData, kantenData, setting);
        }

        //観点得点率アウトプットデータを作成
        public DataTable CreateTokutenForGridDataWithNenkan
                (List<KantenHasTangenEachOfKantenData> data,
                 List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> jidoTotatudoData,
                 List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // The three JidoTokutenData lists are passed in a fixed order: jidoKanitaiData,
            // jidoTokutenData, then jidoTotatudoData. Because they share one type, swapping two of
            // them still compiles but feeds the wrong scores into the table.
            return this.outputKantenLogicBl.CreateTokutenForGridDataWithNenkan(data, jidoKanitaiData, jidoTokutenData, jidoTotatudoData, jidoData, hyokaKijyunData, setting);
        }

        //生徒データのみを抜き出す
        //可視設定などない場合
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokuten)
        {
            // This overload passes no setting to the BL object. The overload below also hands over
            // the setting.
            return this.outputKantenLogicBl.GetJidoDataLeftGrid(jidoTokuten);
        }

        //生徒データのみを抜き出す
        //可視設定がある場合
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokuten, CurrentSettingValues setting)
        {
            return this.outputKantenLogicBl.GetJidoDataLeftGrid(jidoTokuten, setting);
        }

        // 平均得点算出のデータを作成
        public DataTable CreateHeikinForGridData(DataTable jidoTokuten, CurrentSettingValues setting)
        {
            // Takes a DataTable of the same kind GetJidoDataLeftGrid reads, plus the setting, and
            // returns the table the BL object builds from them.
            return this.outputKantenLogicBl.CreateHeikinForGridData(jidoTokuten, setting);
        }

        public List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // Reads through the given ShukeiDataContext and returns a TangenData list, the type
            // the score and column methods in this class take as tangenData.
            return this.outputKantenLogicBl.GetTangenDataByClass(dc, setting);
        }

        //総合・動的特徴用
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Counterpart of the context-based overload below. Both return JidoTokutenData lists,
            // which match the jidoTotatudoData argument of CreateTokutenForGridDataWithNenkan.
            return this.outputKantenLogicBl.GetJidoTotatudoDataWithNenkan(tokutenData, tangenData, jidoData, setting);
        }
        //総合・動的特徴用
        //過去記録繰り返し使いを防ぐため、ShokeiDataContextを利用する。
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Passes the context instead of preloaded rows. The other arguments are forwarded
            // unchanged.
            return this.outputKantenLogicBl.GetJidoTotatudoDataWithNenkan(dc, tangenData, jidoData, setting);
        }

        //動的特徴用
        public List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Takes TOKUTEN_KANITAI_DAT rows rather than TOKUTEN_DAT, and its result matches the
            // jidoKanitaiData argument of CreateTokutenForGridDataWithNenkan.
            return this.outputKantenLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

        //動的特徴用
        //過去記録繰り返し使いを防ぐため、ShokeiDataContextを利用する。
        public List<JidoTokutenData> GetJidoKanitaiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Context-based counterpart of the overload above, forwarded with the same tangenData,
            // jidoData and setting.
            return this.outputKantenLogicBl.GetJidoKanitaiData(dc, tangenData, jidoData, setting);
        }

        //動的特徴用
        public DataTable GetCountBySogoHantei(DataTable jidoTokuten, List<HyokakijyunData> kijyunData, CurrentSettingValues setting)
        {
            // Takes a grid DataTable together with HyokakijyunData and returns a new DataTable
            // produced by the BL object under the current setting.
            return this.outputKantenLogicBl.GetCountBySogoHantei(jidoTokuten, kijyunData, setting);
        }

    }
}
