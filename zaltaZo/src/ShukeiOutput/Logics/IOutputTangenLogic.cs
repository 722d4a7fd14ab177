using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiOutput.Logics
{
    /// <summary>
    /// Contract for the per-unit summary output. Methods ending in B work from a DataTable of
    /// averages rather than raw score lists. The TangenHasKantenData list drives both the heading
    /// methods and CreateTokutenForGridData, so the same list should be passed to each.
    /// </summary>
    public interface IOutputTangenLogic : IBaseLogic
    {
         /// <summary>
         /// 見出し(左グリッド）を取得する。
         /// </summary>
         /// <param name="tangenHasKantenData">単元観点エンティティリスト</param>
         /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(List<TangenHasKantenData> tangenHasKantenData);

        /// <summary>
        /// 見出し(左グリッド）を取得する。
        /// </summary>
        /// <param name="heikinTokutenDataTable">平均の値が入ったデータテーブル</param>
        /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnLeftB(DataTable heikinTokutenDataTable);

         /// <summary>
         /// 見出し（右グリッド）を取得する。
         /// </summary>
         /// <param name="tangenHasKantenData">単元観点エンティティリスト</param>
         /// <param name="setting">現在画面の設定</param>
         /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<TangenHasKantenData> tangenHasKantenData, CurrentSettingValues setting);

        /// <summary>
        /// 見出し（右グリッド）を取得する。
        /// </summary>
        /// <param name="tangenHasKantenData">単元観点エンティティリスト</param>
        /// <param name="heikinTokutenDataTable">平均の値が入ったデータテーブル</param>
        /// <param name="setting">現在画面の設定</param>
        /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnRightB(List<TangenHasKantenData> tangenHasKantenData, DataTable heikinTokutenDataTable, CurrentSettingValues setting);

        /// <summary>
        /// 単元単元順序データの値を順番に格納
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="setting"></param>
        /// <remarks>2017/10/31 mod 単元順序データ Moveメソッドで消さないように対応</remarks>
        List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
         /// 自動計画データの特徴データリストを取得【おもみ付きの表用】
         /// </summary>
         /// <param name="tokutenData"></param>
         /// <param name="tangenData"></param>
         /// <param name="jidoData"></param>
         /// <returns></returns>
         List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);
         /// <summary>
         /// 自動計画データの特徴データリストを取得【おもみ付きの表用】
         /// </summary>
         /// <param name="dc"></param>
         /// <param name="tangenData"></param>
         /// <param name="jidoData"></param>
         /// <returns></returns>
        List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
         /// 自動計画データの特徴データリストを順序に従った順序で取得【おもみ付きの表用】
         /// </summary>
         /// <param name="tangenData"></param>
         /// <param name="jidoData"></param>
         /// <param name="jidoTokutenData"></param>
         /// <returns></returns>
        List<JidoTokutenData> _GetJidoTokutenByJyunkyoOfOmomi(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, CurrentSettingValues setting);
         /// <summary>
         /// 単元毎の観点エンティティのリストを作成
         /// </summary>
         /// <param name="tangenData"></param>
         /// <param name="kantenData"></param>
         /// <param name="setting"></param>
         /// <returns></returns>
         List<TangenHasKantenData> GetTangenHasKantenEachOfTangenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting);

         /// <summary>
         /// データテーブルから取得した値を表示用データテーブルに登録する。
         /// </summary>
        DataTable CreateTokutenForGridData(List<TangenHasKantenData> tangenHasKantenData, List<JidoTokutenData> jidoKanitaiData
                                                            , List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting);
        /// <summary>
        /// 左グリッド用に表示用のデータテーブルに値登録
        /// </summary>
        /// <param name="jidoTokuten"></param>
        /// <returns></returns>
        /// <remarks>2017/10/031 mod 改修依頼(クラス名空白でないと出力されない 左グリッド表示名の取得方法変更対応</remarks>
        DataTable GetJidoDataLeftGrid(DataTable jidoTokuten);

        /// <summary>
        /// 平均の列を作成して値を表示用のデータテーブルに格納
        /// </summary>
        /// <param name="jidoTokuten"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateHeikinForGridData(DataTable jidoTokuten, CurrentSettingValues setting);
    }
}
