/*
 * Gives the 自動判定 input screen a grid-facing layer over a business-logic object that the BL factory
 * builds from a BLCLSID in the constructor. The two column methods take column settings from that
 * object, build unbound columns on the band through FormCommonLogic.AddUnboundGridColumn, and set
 * the default row height from the object's grid scale data. The left side also merges equal text
 * in the third column. All other methods hand their arguments to the object unchanged and return
 * its result. These cover loading 得点 and 得点素点 rows per class, turning them into per-student data,
 * totalling them for the grid, checking for existing records, and saving. Values sent through
 * SetScaleOfGrid and SetBoolIsDataLock reach the same object that later calls use.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiInput.Logics;

namespace quateto.ShukeiInput.Logics
{
    /// <summary>
    /// 素点一覧及び自動判定入力画面　共通処理
    /// </summary>
    public class InputMarubatuJidoLogic
    {
        /// <summary>
        /// Business-logic object behind every method. It is set once in the constructor, so all
        /// calls on this instance share it.
        /// </summary>
        private IInputMarubatuJidoLogic inputMarubatuJidoLogicBl;

        public InputMarubatuJidoLogic(BLCLSID logicId)
        {
            // The factory creates the object for logicId, and the cast narrows it to
            // IInputMarubatuJidoLogic. An object that does not implement that interface makes the
            // cast throw InvalidCastException, so the constructor fails.
            inputMarubatuJidoLogicBl = (IInputMarubatuJidoLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 画面の表示倍率設定されたデータをフィールドへ
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            inputMarubatuJidoLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 満点データ列を取得　左データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="kantenData"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenData> kantenData)
        {
            // 満点欄の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputMarubatuJidoLogicBl.AddDataColumnLeft(kantenData);

            // Negated light goes in as the fourth argument, and light itself goes in last. The
            // lines below index band.Columns[2], so the settings must yield at least three
            // columns. MergeSameText then joins adjacent rows whose third-column text matches into
            // one cell.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            //マージセルスタイルを指定する
            band.Columns[2].MergedCellStyle = MergedCellStyle.Always;

            //マージセルの判定をするタイプを指定する
            band.Columns[2].MergedCellEvaluationType = MergedCellEvaluationType.MergeSameText;

            // The height comes from the scale data held by the same object that SetScaleOfGrid
            // feeds. It is applied after the columns exist.
            band.Override.DefaultRowHeight = inputMarubatuJidoLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// Builds the right-hand 得点 columns. The business-logic object decides them with no input
        /// data, so their layout does not depend on the class or its 設問. No cells are merged on
        /// this side.
        /// </summary>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // 得点値の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputMarubatuJidoLogicBl.AddDataColumnRight();

            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            // Same row-height source as the left side, so both bands get the same default height.
            band.Override.DefaultRowHeight = inputMarubatuJidoLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 自動嚇詰め得点データ取得
        /// </summary>
        /// <param name="tokutenData">データベースから取得した得点素点データ</param>
        /// <param name="jidoData">自動換算するデータ</param>
        /// <param name="setting">集計画面から取得された設定値</param>
        /// <returns>自動嚇詰め得点素点データ一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenData(List<TOKUTEN_SYOSETUMON_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This overload works from 得点素点 rows already in memory, for example the list returned
            // by GetCaheDataByClassOfTokutenSyosetumon, instead of querying the data context.
            return inputMarubatuJidoLogicBl.GetJidoTokutenData(tokutenData, jidoData, setting);
        }

        /// <summary>
        /// 自動嚇詰め得点データ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData">自動換算するデータ</param>
        /// <param name="setting">集計画面から取得された設定値</param>
        /// <returns>自動嚇詰め得点素点データ一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This overload takes a data context in place of preloaded rows. The business-logic
            // object reads the data through it.
            return inputMarubatuJidoLogicBl.GetJidoTokutenData(dc, jidoData, setting);
        }

        /// <summary>
        /// 自動嚇詰め得点データの列数毎得点 作成
        /// </summary>
        /// <param name="jidoTokutenData"></param>
        /// <param name="tangenSetumonData"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public DataTable CreateJidoGokeiForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData)
        {
            // Returns a DataTable of per-column totals built from the per-student data, the 単元設問
            // list and the student list.
            return inputMarubatuJidoLogicBl.CreateJidoGokeiForGridData(jidoTokutenData, tangenSetumonData, jidoData);
        }

        /// <summary>
        /// 得点素点を得点列へ集計する
        /// </summary>
        /// <param name="jidoTokutenData"></param>
        /// <param name="tangenSetumonData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<InputMarubatuGridData> CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Returns typed grid rows, not a DataTable. That list is the type SetTokutenData takes
            // as its jidoTokutenData argument.
            return inputMarubatuJidoLogicBl.CreateTokutenForGridData(jidoTokutenData, tangenSetumonData, jidoData, setting);
        }

        /// <summary>
        /// 得点素点データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, List<InputMarubatuGridData> jidoTokutenData, CurrentSettingValues setting)
        {
            // Saves the typed grid rows and returns the object's bool unchanged. Nothing here
            // catches exceptions.
            return inputMarubatuJidoLogicBl.SetTokutenData(dc, jidoData, jidoTokutenData, setting);
        }

        /// <summary>
        /// 得点素点データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kantenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="tangenSetumonData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenSyomonToTensuData(ShukeiDataContext dc, List<KantenData> kantenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, TangenData tangenOneData, CurrentSettingValues setting)
        {
            // A second save path. Besides the per-student data it takes the 観点 list, the 単元設問 list
            // and one 単元 record, and it returns the object's bool.
            return inputMarubatuJidoLogicBl.SetTokutenSyomonToTensuData(dc, kantenData, jidoData, jidoTokutenData, tangenSetumonData, tangenOneData, setting);
        }

        /// <summary>
        /// 得点、得点素点データ存在確認
        /// レコードが存在すれば True
        /// 存在しなければ False
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsExistTensuTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // True when 得点 or 得点素点 records already exist for these students and settings.
            return inputMarubatuJidoLogicBl.IsExistTensuTokutenData(dc, jidoData, setting);
        }

        /// <summary>
        /// Index値を取得
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="haiten">配点</param>
        /// <returns>Index</returns>
        public int? GetValueOfIndex(string value, int haiten)
        {
            // Unlike the 検討体 variant, this one also receives 配点, so the same value string can give
            // a different index for a different 配点.
            return inputMarubatuJidoLogicBl.GetValueOfIndex(value, haiten);
        }

        /// <summary>
        /// クラスのデータ（得点）
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            // Returns the 得点 rows for one class code.
            return inputMarubatuJidoLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }

        /// <summary>
        /// クラスのデータ（得点素点）
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            // Returns the 得点素点 rows for one class code. They are the input type of the first
            // GetJidoTokutenData overload.
            return inputMarubatuJidoLogicBl.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
        }

        /// <summary>
        /// 学校情報ファイルの学校データロックフラグを確認
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Lock state for the term described by setting.
            return inputMarubatuJidoLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 学校情報ファイルデータロック フラグをセットする
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Sets the lock flag on the shared business-logic object.
            inputMarubatuJidoLogicBl.SetBoolIsDataLock(flag);
        }

    }
}
