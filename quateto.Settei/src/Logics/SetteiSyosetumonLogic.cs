/*
 * Delegates subquestion setup for a test unit to a business-logic object built by a factory from a
 * logic id. Its two grid methods take column settings for the left and right bands from that
 * object, and both use its default row height. SetValueLists fills the grid's dropdown value
 * lists: viewpoints for the selected unit, and a fixed two-value list for front and back. The
 * remaining methods pass unit, question, score and cache data through, and get and set a data-lock
 * flag held by the business logic.
 */
using System.Collections.Generic;
using System.Linq;

using quateto.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    public class SetteiSyosetumonLogic
    {
        private ISetteiSyosetumonLogic setteiSyosetumonLogicBl = null;
        public SetteiSyosetumonLogic(BLCLSID logicId)
        {
            // The factory result is cast directly, so a logic id whose object does not implement
            // ISetteiSyosetumonLogic throws InvalidCastException when the wrapper is created.
            setteiSyosetumonLogicBl = (ISetteiSyosetumonLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Sets the scale that AddDataColumnLeft and AddDataColumnRight later read back through
            // GetGridScaleData for the row height.
            setteiSyosetumonLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// グリッド左側表示
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            List<AddGridColumnSetting> addGridColumns = setteiSyosetumonLogicBl.AddDataColumnLeft();
            // The fourth argument is the inverse of light, so light grids turn that option off.
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            // Both bands read the same DEFAULT_HEIGHT, so the left and right grids get the same
            // row height from one scale setting.
            band.Override.DefaultRowHeight = setteiSyosetumonLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// グリッド右側表示
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        public void AddDataColumnRight(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // The right band's column set comes from a separate business-logic call, so the two
            // bands can have different columns.
            List<AddGridColumnSetting> addGridColumns = setteiSyosetumonLogicBl.AddDataColumnRight();
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = setteiSyosetumonLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }
        /// <summary>
        /// 選択する単元の情報を取得する
        /// </summary>
        /// <returns></returns>
        public TangenData GetTangenOneData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Picks the one unit selected by the current settings out of the list. The result can
            // be passed to SetValueLists, GetKnatenDataByTestTangen and the score methods below.
            return setteiSyosetumonLogicBl.GetTangenOneData(tangenData, setting);
        }
        /// <summary>
        /// 単元にある設問情報を取得
        /// </summary>
        /// <param name="dataCache"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenSetumonData> GetSetumonDataByTangen(List<TangenSetumonData> dataCache, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // This overload filters questions from a cached list.
            return setteiSyosetumonLogicBl.GetSetumonDataByTangen(dataCache, kantenData, setting);
        }

        /// <summary>
        /// 単元にある設問情報を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenSetumonData> GetSetumonDataByTangen(ShukeiDataContext dc, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // This overload gives the business logic the data context, so it reads the questions
            // itself.
            return setteiSyosetumonLogicBl.GetSetumonDataByTangen(dc, kantenData, setting);
        }

        /// <summary>
        /// 対象の単元により、現認の観点情報を取得する
        /// </summary>
        /// <param name="tangenOneData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KantenData> GetKnatenDataByTestTangen(TangenData tangenOneData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Returns the viewpoints that apply to one unit. SetValueLists makes the same
            // business-logic call to fill its dropdown.
            return setteiSyosetumonLogicBl.GetKnatenDataByTestTangen(tangenOneData, kantenData, setting);
        }

        /// <summary>
        /// 単元いろいろ情報を基に、配点もドイツのリストを作成する。
        /// </summary>
        /// <param name="tangenSetumonData"></param>
        /// <param name="kantenData"></param>
        /// <param name="tangenOneData"></param>
        /// <returns></returns>
        public List<SetteiSyosetumonLeftGridData> GetKantenHaitenData(List<TangenSetumonData> tangenSetumonData,
            List<KantenData> kantenData, TangenData tangenOneData, CurrentSettingValues setting)
        {
            // Builds the left-grid score rows from the unit's questions, its viewpoints and the
            // unit itself.
            return setteiSyosetumonLogicBl.GetKantenHaitenData(tangenSetumonData, kantenData, tangenOneData, setting);
        }
        /// <summary>
        /// グリッドに現示データを作成
        /// </summary>
        /// <param name="tangenSetumonGridData"></param>
        /// <returns></returns>
        public List<SetteiSyosetumonLeftGridData> CreateHaitenSumForGridData(List<SetteiSyosetumonGridData> tangenSetumonGridData, List<KantenData> kantenData, 
            TangenData tangenOneData, CurrentSettingValues setting)
        {
            // Builds left-grid rows from the subquestion grid rows, so the left grid can be
            // refreshed from edited right-grid data.
            return setteiSyosetumonLogicBl.CreateHaitenSumForGridData(tangenSetumonGridData, kantenData, tangenOneData, setting);
        }
        /// <summary>
        /// 単元にある初期データを作る
        /// </summary>
        /// <param name="tangenSetumonData"></param>
        /// <returns></returns>
        public List<SetteiSyosetumonGridData> CreateSyosetumonForGridData(List<TangenSetumonData> tangenSetumonData, CurrentSettingValues setting)
        {
            // Turns the unit's question data into the initial subquestion grid rows.
            return setteiSyosetumonLogicBl.CreateSyosetumonForGridData(tangenSetumonData, setting);
        }

        public bool SetSyosetumonData(ShukeiDataContext dc, List<SetteiSyosetumonGridData> syomonGridData, CurrentSettingValues setting)
        {
            // The success flag from the business logic is passed back without being checked.
            return setteiSyosetumonLogicBl.SetSyosetumonData(dc, syomonGridData, setting);
        }
        /// <summary>
        /// グリッド表示のデータを作成する。
        /// </summary>
        public void SetValueLists(List<KantenData> kantenData, TangenData tangenOneData, UltraGrid ugd, CurrentSettingValues setting)
        {
            // Existing lists are removed first so that a repeated call, for example after another
            // unit is selected, rebuilds both lists instead of adding them a second time.
            ugd.DisplayLayout.ValueLists.Clear();
            // 観点名ドロップダウンリストへ
            ugd.DisplayLayout.ValueLists.Add("KANTEN");
            // With no unit selected, the KANTEN list is still added but stays empty.
            if (tangenOneData != null) 
            {
                List<KantenData> kantens = setteiSyosetumonLogicBl.GetKnatenDataByTestTangen(tangenOneData, kantenData, setting);
                // ToList iterates over a copy of the returned list.
                foreach (KantenData kd in kantens.ToList())
                {
                    // Each item stores the viewpoint code as its data value and shows the
                    // viewpoint name, so the grid cell holds the code.
                    ugd.DisplayLayout.ValueLists["KANTEN"].ValueListItems.Add(kd.KANTEN_CD, kd.KANTEN_NAME);
                }
            }
            // 裏表名ドロップダウンリストへ
            ugd.DisplayLayout.ValueLists.Add("URA_OMOTE");
            // This list is added on every call, whether or not a unit is selected, with 0 for
            // front and 1 for back.
            ugd.DisplayLayout.ValueLists["URA_OMOTE"].ValueListItems.Add(0, "表");
            ugd.DisplayLayout.ValueLists["URA_OMOTE"].ValueListItems.Add(1, "うら");
        }
        /// <summary>
        /// 今の時期から交換はロックするかとのフラグ情報を取得する。
        /// </summary>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // The lock state is worked out by the business logic from the settings.
            return setteiSyosetumonLogicBl.IsDataLockOfGakki(setting);
        }
        /// <summary>
        /// 交換はロックするかとのフラグ情報を設定する
        /// </summary>
        public void SetBoolIsDataLock(bool flag)
        {
            // Stores the flag inside the business logic. This wrapper keeps no copy of it.
            setteiSyosetumonLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            // Each cache method filters its table by class code and passes the data context
            // through unchanged.
            return this.setteiSyosetumonLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return this.setteiSyosetumonLogicBl.GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            return this.setteiSyosetumonLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            return this.setteiSyosetumonLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return this.setteiSyosetumonLogicBl.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
        }
    }
}
