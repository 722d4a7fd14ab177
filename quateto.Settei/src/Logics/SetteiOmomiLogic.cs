/*
 * Delegates weighting-by-unit work to a business-logic object built by a factory from a logic id.
 * The only local work is building the grid: the business logic returns column settings for a given
 * name, and these are added to the band. The third column is then set to merge matching cells, and
 * the row height comes from the business logic's grid scale data. The other methods fetch master
 * data and cached rows, build grid rows from unit data, and save weights back through the data
 * context.
 */
using System.Collections.Generic;

using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    public class SetteiOmomiLogic
    {
        private ISetteiOmomiLogic setteiOmomiLogicBl = null;

        public SetteiOmomiLogic(BLCLSID logicId)
        {
            // The factory result is cast directly, so a logic id whose object does not implement
            // ISetteiOmomiLogic throws InvalidCastException here.
            setteiOmomiLogicBl = (ISetteiOmomiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }
        /// <summary>
        /// グリッドグリッド初期化
        /// </summary>
        /// <param name="setting"></param>

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Sets the grid scale inside the business logic. The row height read in
            // AddDataColumnLeft comes from that object's scale data.
            setteiOmomiLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// グリッド列情報セッティング
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        public void AddDataColumnLeft(string jyunkyoName, UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // The column list depends on jyunkyoName, which can come from GetJyunkyoName.
            List<AddGridColumnSetting> addGridColumns = setteiOmomiLogicBl.AddDataColumnLeft(jyunkyoName);
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            // The column is taken by index, so the business logic must return at least three
            // columns with the merge target third. If it returns fewer, this indexer throws.
            band.Columns[2].MergedCellStyle = MergedCellStyle.Always;
            // Cells next to each other in that column that hold the same text are drawn as one
            // merged cell. For example, three consecutive rows showing the same text show it once
            // across all three.
            band.Columns[2].MergedCellEvaluationType = MergedCellEvaluationType.MergeSameText;
            // Unlike the fixed heights used in the other grids, this height comes from the
            // business logic's scale data.
            band.Override.DefaultRowHeight = setteiOmomiLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }
        /// <summary>
        /// 単元を基に重みの初期データを取得する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public List<TangenData> GetTangenInitOmomiData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Returns the unit list with initial weights that the business logic derives from the
            // settings.
            return setteiOmomiLogicBl.GetTangenInitOmomiData(tangenData, setting);
        }
        /// <summary>
        /// グリッドを現示のデータを作成する
        /// </summary>
        /// <returns></returns>
        public List<SetteiOmomiGridData> GetTangenDataForGrid(List<TangenData> tangenData, List<TANGEN_JYUNKYO_MST> tangenJyunkyoMaster, CurrentSettingValues setting)
        {
            // Pairs the unit data with the unit master rows to produce one grid row type for
            // display.
            return setteiOmomiLogicBl.GetTangenDataForGrid(tangenData, tangenJyunkyoMaster, setting);
        }
        /// <summary>
        /// 対象の単元の重みを取得する
        /// </summary>
        /// <param name="omomiData"></param>
        /// <param name="tangenCd"></param>
        /// <returns></returns>
        public int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd)
        {
            // The weight for a single unit code is looked up by the business logic in the given
            // list.
            return setteiOmomiLogicBl.GetInitOmomiValue(omomiData, tangenCd);
        }
        /// <summary>
        /// 順今の教科の名前を取得する
        /// </summary>
        /// <param name="testSetteiData"></param>
        /// <param name="jyunkyoMaster"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public string GetJyunkyoName(List<TestSettingData> testSetteiData, List<JYUNKYO_MST> jyunkyoMaster, CurrentSettingValues setting)
        {
            // The name comes from the test settings and the master list. It is the value to pass
            // as jyunkyoName to AddDataColumnLeft.
            return setteiOmomiLogicBl.GetJyunkyoName(testSetteiData, jyunkyoMaster, setting);
        }
        /// <summary>
        /// 重み付け(単元)DBへ設定
        /// </summary>
        /// <param name="setteiOmomiData"></param>
        /// <returns></returns>

        public bool SetTangenOmomiData(ShukeiDataContext dc, List<SetteiOmomiGridData> setteiOmomiData, CurrentSettingValues setting)
        {
            // The success flag from the business logic is passed back without being checked.
            return setteiOmomiLogicBl.SetTangenOmomiData(dc, setteiOmomiData, setting);
        }
        /// <summary>
        /// 順今のマスタデータを取得する
        /// </summary>
        /// <returns></returns>
        public List<JYUNKYO_MST> GetJyunkyoMaster()
        {
            // Master lists come straight from the business logic with no arguments, so any caching
            // happens there.
            return setteiOmomiLogicBl.GetJyunkyoMaster();
        }
        /// <summary>
        /// 単元のマスタデータを取得する
        /// </summary>
        /// <returns></returns>
        public List<TANGEN_JYUNKYO_MST> GetTangenJyunkyoMaster()
        {
            return setteiOmomiLogicBl.GetTangenJyunkyoMaster();
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            // Both cache methods are filtered by class code, and the data context is passed
            // through unchanged.
            return this.setteiOmomiLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd)
        {
            return this.setteiOmomiLogicBl.GetCaheDataByClassOfHyokakijyun(dc, classCd);
        }
    }
}
