/*
 * Gives the 得点一覧 screen a grid-facing layer over a business-logic object that the BL factory
 * builds from a BLCLSID in the constructor. The two column methods take column settings from that
 * object, build unbound columns on the band through FormCommonLogic.AddUnboundGridColumn, and set
 * the default row height from the object's grid scale data. Neither method merges cells. All other
 * methods pass their arguments to the object and return its result unchanged. They cover building
 * the 得点 and 得点化 DataTable and a copy of it, checking for existing records, and saving 得点 and
 * 単元集計範囲 data. Values sent through SetScaleOfGrid and SetBoolIsDataLock reach the same object that
 * later calls use.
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
    /// 得点一覧　共通処理
    /// </summary>
    public class InputTensuItiranLogic
    {
        /// <summary>
        /// Business-logic object behind every method. It is assigned once in the constructor, so
        /// all calls on this instance share it.
        /// </summary>
        private IInputTensuItiranLogic inputTensuItiranLogicBl;

        public InputTensuItiranLogic(BLCLSID logicId)
        {
            // The factory creates the object for logicId, and the cast narrows it to
            // IInputTensuItiranLogic. An object that does not implement that interface makes the
            // cast throw InvalidCastException during construction.
            inputTensuItiranLogicBl = (IInputTensuItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 画面の表示倍率設定されたデータをフィールドへ
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            inputTensuItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 得点得点化データ列を取得　左データ
        /// </summary>
        /// <param name="band"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // Left-side settings come from the object with no input data, so this side's layout
            // does not depend on the class being shown.
            List<AddGridColumnSetting> dicColsData = inputTensuItiranLogicBl.AddDataColumnLeft();

            // Negated light is passed fourth and light itself is passed last, so one flag sets two
            // opposite options. Unlike the 素点 screens, no column is merged afterwards.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            // The row height is read from the scale data held by the same object that
            // SetScaleOfGrid feeds.
            band.Override.DefaultRowHeight = inputTensuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 得点得点化データ列を取得　右データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="tangenKantenData"></param>
        /// <param name="rightAdjust">右枠微調整　共通ロジックで指定するためInitializeLayoutの引数は用いない　常に強限定良描画</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<TangenHasKantenData> tangenKantenData, List<TANGEN_SYOSETUMON_DAT> syosetumonData, CurrentSettingValues setting)
        {
            // 得点化の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputTensuItiranLogicBl.AddDataColumnRight(tangenKantenData, syosetumonData, setting);

            // The right-side columns depend on the 単元 and 観点 list, the 小設問 rows and the user's
            // settings, so they can change with the class shown.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            // Same height source as the left side, so both bands share one default row height.
            band.Override.DefaultRowHeight = inputTensuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 得点と得点化データを作る
        /// </summary>
        /// <param name="jidoTokutenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="tangenKantenData"></param>
        /// <returns></returns>
        public DataTable GetTokutenData(List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting)
        {
            // Builds the DataTable of 得点 and 得点化 values from the per-student data, the student
            // list and the 単元 and 観点 list.
            return inputTensuItiranLogicBl.GetTokutenData(jidoTokutenData, jidoData, tangenKantenData, setting);
        }

        /// <summary>
        /// 分割前情報作成
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="tangenKantenData"></param>
        /// <param name="setting"></param>
        /// <param name="dataTableOrg"></param>
        /// <returns></returns>
        public DataTable GetTokutenDataTableCopy(List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting, DataTable dataTableOrg)
        {
            // Takes an existing DataTable in dataTableOrg together with the student and 単元 data,
            // and returns the DataTable that the business-logic object builds from them.
            return inputTensuItiranLogicBl.GetTokutenDataTableCopy(jidoData, tangenKantenData, setting, dataTableOrg);
        }

        /// <summary>
        /// 得点得点化データの教科情報確認
        /// レコードが存在すれば True
        /// 存在しなければ False
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsExistTokutenDataByKyoka(List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // True when the given 得点 rows hold a record for these students and the 教科 in setting.
            // The check runs on a list already loaded, not through a data context.
            return inputTensuItiranLogicBl.IsExistTokutenDataByKyoka(tokutenData, jidoData, setting);
        }

        /// <summary>
        /// 単元集計対象範囲データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="syukeiHaniData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTangenSyukeiHaniData(ShukeiDataContext dc, List<TangenData> syukeiHaniData, CurrentSettingValues setting)
        {
            // Saves the 単元 records passed in as the 集計範囲 and returns the object's bool.
            return inputTensuItiranLogicBl.SetTangenSyukeiHaniData(dc, syukeiHaniData, setting);
        }

        /// <summary>
        /// 得点データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokuten"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenData(ShukeiDataContext dc, DataTable tokuten, CurrentSettingValues setting, bool isSkillBunkatu, bool isThinkBunkatu)
        {
            // Saves the 得点 table. The two flags tell the object whether the skill and think parts
            // are split.
            return inputTensuItiranLogicBl.SetTokutenData(dc, tokuten, setting, isSkillBunkatu, isThinkBunkatu);
        }

        /// <summary>
        /// Uses a ConfigDataContext rather than a ShukeiDataContext, so this save goes to the
        /// configuration store, not the 集計 data.
        /// </summary>
        public bool SetGengoBunkatu(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // Returns the object's bool unchanged.
            return inputTensuItiranLogicBl.SetGengoBunkatu(dc, setting);
        }

        /// <summary>
        /// 得点得点素点データを自動嚇詰め得点素点データに換算
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="tokutenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoRawTokutenData(List<TangenData> tangenData, List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This overload converts 得点 rows already in memory, for example the list from
            // GetCaheDataByClassOfTokuten, into per-student data.
            return inputTensuItiranLogicBl.GetJidoRawTokutenData(tangenData, tokutenData, jidoData, setting);
        }

        /// <summary>
        /// 得点データから得点素点データを自動判定にて換算し表示用のデータに集計する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoRawTokutenData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This overload reads through the data context instead of taking preloaded 得点 rows.
            return inputTensuItiranLogicBl.GetJidoRawTokutenData(dc, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 学校情報ファイルの学校データロックフラグを確認
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Lock state for the term described by setting.
            return inputTensuItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 学校情報ファイルデータロック フラグをセットする
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Sets the lock flag on the shared business-logic object.
            inputTensuItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// 設定情報データ（CONFIG_INFO_DAT）を取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            // Reads the CONFIG_INFO_DAT rows through the configuration context.
            return inputTensuItiranLogicBl.GetCaheDataOfConfigInfo(dc);
        }

        /// <summary>
        /// クラスのデータ
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            // Returns the 単元 rows for one class code.
            return inputTensuItiranLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
        }

        /// <summary>
        /// クラスのデータ（得点）
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            // Returns the 得点 rows for one class code. They match the input type of the first
            // GetJidoRawTokutenData overload and of IsExistTokutenDataByKyoka.
            return inputTensuItiranLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }

    }
}
