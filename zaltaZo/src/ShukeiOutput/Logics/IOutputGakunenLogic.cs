using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiOutput.Logics
{
    /// <summary>
    /// 集計入力集計結果出力の抽出条件設定（学年）画面ロジックインターフェース
    /// </summary>
    public interface IOutputGakunenLogic : IBaseLogic, IBLLogic
    {
        #region 入力データの座席番号順にした得点をグリッドに格納する項目を作成し、格納する

        /// <summary>
        /// 得点入力短冊入力画面のグリッドに渡す左部分のヘッダーデータ
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// 得点入力短冊入力画面のグリッドに渡す左部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeftB();

        /// <summary>
        /// 現在行っている科目、学期で得点データを取得する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点データ</returns>
        List<JidoTokutenData> GetJidoTokutenOfOmomiData(
            ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData,
            CurrentSettingValues setting);

        /// <summary>
        /// 各観点における、短冊for短冊の得点の観点順の丸文字等を作成する
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>各観点の短冊(観点の丸文字)</returns>
        List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(
            List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting);

        #endregion
    }
}
