/*
 * Wraps a business-logic object for the learning-status list report and passes each call straight
 * to it. The constructor asks the shared factory from BLLogicLoader for the object matching a
 * BLCLSID and keeps that one instance for all later calls. Every method forwards its arguments
 * unchanged and returns the object's result. Behavior and attendance data can each be read either
 * from cached rows or from a TsuchihyoDataContext, and the two report builders take those lists
 * together with the pupil, item and grading lists.
 */
using System.Collections.Generic;
using System.Data;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 学習状況一覧ロジック下位クラスです
    /// </summary>
    public class TuutiGakusyuJyokyoItiranLogic
    {
        /// <summary>
        /// Set only in the constructor. If the factory returns null, the cast still succeeds with
        /// null, and every later call then throws NullReferenceException.
        /// </summary>
        private ITuutiGakusyuJyokyoItiranLogic tuutiGakusyuJyokyoItiranLogicBl;

        /// <summary>
        /// ロジックIDの指定によって、異なるビジネスロジッククラスをインスタンスに格納
        /// ロジックIDは　zaltaZo.Data.Enums.BLCLSIDを参照
        /// </summary>
        /// <param name="logicId">BL_ID</param>
        public TuutiGakusyuJyokyoItiranLogic(BLCLSID logicId)
        {
            // The cast throws InvalidCastException during construction when the object made for
            // logicId does not implement ITuutiGakusyuJyokyoItiranLogic, so a wrong ID fails here
            // rather than on first use.
            this.tuutiGakusyuJyokyoItiranLogicBl = (ITuutiGakusyuJyokyoItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 児童一覧に配列要素数、総数、総数クラス、総数男、総数女を追加する
        /// </summary>
        /// <param name="jidoData">児童一覧</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>総合計・男女の合計が追加された児童一覧</returns>
        public List<JidoData> GetJidoDataWithSumCount(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The list and settings go through as they are. Whether the result is the same list
            // with totals added or a new list is decided by the business-logic object.
            return tuutiGakusyuJyokyoItiranLogicBl.GetJidoDataWithSumCount(jidoData, setting);
        }

        /// <summary>
        /// キャッシュデータをもとに行動データのリストを取得する
        /// </summary>
        /// <param name="cacheData">キャッシュデータ（KODODAT）</param>
        /// <param name="kodoTypeData">行動欄項目データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>行動の児童、児童別、キャッシュデータ</returns>
        public List<JidoSidoTuutiData> GetJidoKodoData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This is the cache overload, picked when the first argument is a List<KODO_DAT>. The
            // database overload below takes the same three remaining arguments.
            return tuutiGakusyuJyokyoItiranLogicBl.GetJidoKodoData(cacheData, kodoTypeData, jidoData, setting);
        }

        /// <summary>
        /// データベースより行動データのリストを取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="kodoTypeData">行動欄項目データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>行動の児童、児童別、DB</returns>
        public List<JidoSidoTuutiData> GetJidoKodoData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Both first-parameter types are unrelated reference types, so a bare null first
            // argument matches neither overload uniquely and needs a cast to choose one.
            return tuutiGakusyuJyokyoItiranLogicBl.GetJidoKodoData(dc, kodoTypeData, jidoData, setting);
        }

        /// <summary>
        /// キャッシュデータをもとに出欠データのリストを取得する
        /// </summary>
        /// <param name="cacehData">キャッシュデータ（SYUKKETUDAT）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>出欠の児童、児童別、キャッシュデータ</returns>
        public List<JidoSidoTuutiData> GetJidoSyukketuData(List<SYUKKETU_DAT> cacehData, CurrentSettingValues setting)
        {
            // Unlike the behavior reads, this attendance read needs no item or pupil lists, only
            // the SYUKKETU_DAT rows and the settings.
            return tuutiGakusyuJyokyoItiranLogicBl.GetJidoSyukketuData(cacehData, setting);
        }

        /// <summary>
        /// データベースより出欠データのリストを取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>出欠の児童、児童別、DB</returns>
        public List<JidoSidoTuutiData> GetJidoSyukketuData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // This is the database counterpart of the attendance read. Its result fits the
            // jidoSyukketuData parameter of both report builders.
            return tuutiGakusyuJyokyoItiranLogicBl.GetJidoSyukketuData(dc, setting);
        }

        /// <summary>
        /// 学習状況一覧のデータテーブルを作成する
        /// </summary>
        /// <param name="kyokaHasKantenData">学習状況印刷文作成できるデータのみのListデータ</param>
        /// <param name="kodoTypeData">行動欄項目データのリスト</param>
        /// <param name="syukketuKomokuData">欠席欄</param>
        /// <param name="jidoData">DBの児童データのリスト</param>
        /// <param name="jidoHyokaHanteiData">児童評価判定リスト</param>
        /// <param name="jidoKodoData">行動の児童、児童別リスト</param>
        /// <param name="jidoSyukketuData">出欠の児童、児童別リスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>読み込み後の表帳票印刷用DataTable</returns>
        public DataTable CreateGakusyuJyokyoReportData(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting)
        {
            // Takes the same eight arguments in the same order as the per-pupil variant below; the
            // two differ only in which business-logic method builds the table.
            return tuutiGakusyuJyokyoItiranLogicBl.CreateGakusyuJyokyoReportData(kyokaHasKantenData, kodoTypeData, syukketuKomokuData, jidoData, jidoHyokaHanteiData, jidoKodoData, jidoSyukketuData, setting);
        }

        /// <summary>
        /// 学習状況一覧のデータテーブルを作成する
        /// </summary>
        /// <param name="kyokaHasKantenData">学習状況印刷文作成できるデータのみのListデータ</param>
        /// <param name="kodoTypeData">行動欄項目データのリスト</param>
        /// <param name="syukketuKomokuData">欠席欄</param>
        /// <param name="jidoData">DBの児童データのリスト</param>
        /// <param name="jidoHyokaHanteiData">児童評価判定リスト</param>
        /// <param name="jidoKodoData">行動の児童、児童別リスト</param>
        /// <param name="jidoSyukketuData">出欠の児童、児童別リスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>読み込み後の表帳票印刷用DataTable</returns>
        public DataTable CreateGakusyuJyokyoReportDataByJido(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting)
        {
            return tuutiGakusyuJyokyoItiranLogicBl.CreateGakusyuJyokyoReportDataByJido(kyokaHasKantenData, kodoTypeData, syukketuKomokuData, jidoData, jidoHyokaHanteiData, jidoKodoData, jidoSyukketuData, setting);
        }
    } 
}
