using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力画面―得点短冊入力ロジックインターフェース
    /// </summary>
    public interface IInputTensuTangenLogic : IBaseLogic, IBLLogic
    {
        #region 得点入力短冊画面のグリッドに渡すデータ

        /// <summary>
        /// 得点入力短冊入力画面のグリッドに渡すヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumn(
            TangenHasKantenData tangenKantenData, List<TANGEN_SYOSETUMON_DAT> syosetumonDataList,
            CurrentSettingValues setting);

        #endregion

        #region 短冊、観点を時間帯分の項目を作成して格納する

        /// <summary>
        /// 得点入力短冊入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点入力短冊入力画面のグリッドに渡すデータ</returns>
        List<TangenHasKantenData> GetTangenHasKantenData(
            List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 選択した短冊の取得処理
        /// </summary>
        TangenHasKantenData GetTangenHasKantenSelect(List<TangenHasKantenData> tangenHasKantenData, string tangenCd);

        #endregion

        #region 得点入力短冊入力画面で表示する得点データをテーブルに表示するデータに格納する項目を作成して格納する

        /// <summary>
        /// 得点入力短冊入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenData">得点入力簡易登録で作成された得点データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenKantenData">短冊情報を時間帯分格納したデータ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点入力短冊入力画面のグリッドに渡すデータ</returns>
        DataTable GetTokutenData(
            List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData,
            List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting);

        /// <summary>
        /// A4横(年間)出力や印刷を押してレポート出力する場合における、
        /// 得点入力表示用のデータテーブルをコピーしたテーブルデータを作成する
        /// </summary>
        DataTable GetTokutenDataTableCopy(
            List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData,
            CurrentSettingValues setting, DataTable dataTableOrg);
        #endregion

        #region 得点の格納処理

        /// <summary>
        /// 短冊入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tokutenData">得点データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetTokutenData(ShukeiDataContext dc, DataTable tokutenData, CurrentSettingValues setting);
        #endregion
    }
}
