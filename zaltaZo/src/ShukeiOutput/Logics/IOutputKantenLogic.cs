using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiOutput.Logics
{
    /// <summary>
    /// 集計入力集計結果出力の抽出条件設定（観点）画面ロジックインターフェース
    /// </summary>
    public interface IOutputKantenLogic : IBaseLogic, IBLLogic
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
        /// 集計入力集計結果出力の抽出条件設定（観点）画面左側の観点の観点順のグリッドヘッダー項目
        /// </summary>
        /// <param name="kantenHasTangenEachOfKantenData">観点情報(観点の下に短冊を格納した情報)</param>
        /// <param name="haitenGokeiData">短冊情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>ヘッダー情報</returns>
        List<AddGridColumnSetting> AddDataColumnRight(
            List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, List<TangenData> haitenGokeiData,
            CurrentSettingValues setting
            );

        /// <summary>
        /// 集計入力短冊入力画面のグリッドに渡す右部分のヘッダーデータ
        /// </summary>
        /// <param name="kantenHasTangenEachOfKantenData">観点情報(観点の下に短冊を格納した情報)</param>
        /// <param name="heikinTokutenDataTable">平均得点テーブル</param>
        /// <param name="setting">設定情報</param>
        /// <returns>ヘッダー情報</returns>
        List<AddGridColumnSetting> AddDataColumnRightB(
            List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, DataTable heikinTokutenDataTable,
            CurrentSettingValues setting
            );

        /// <summary>
        /// 出力対象に登録してある科目の学期情報を年間も含めて取得する
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <returns>学期情報</returns>
        List<GakkiData> GetGakkiDataWithNenkan(CurrentSettingValues setting);

        /// <summary>
        /// 現在行っている科目、学期で得点データを取得する
        /// </summary>
        /// <param name="tokutenData">キャッシュ情報</param>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>得点データ</returns>
        List<JidoTokutenData> GetJidoTokutenOfOmomiData(
            List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData,
            List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 現在行っている科目、学期で得点データを取得する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>得点データ</returns>
        List<JidoTokutenData> GetJidoTokutenOfOmomiData(
            ShukeiDataContext dc, List<TangenData> tangenData,
            List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 短冊情報(現在行っている科目、学期)付近の総得点を表示するよう並び変える
        /// </summary>
        /// <param name="tangenData">短冊</param>
        /// <param name="setting">現在の設定状態</param>
        /// <returns>短冊情報(現在行っている科目、学期のみ)</returns>
        List<TangenData> GetHaitenGokeiEachOfGakki(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 各観点における、短冊for短冊の得点の観点順の丸文字等を作成する
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>各観点の短冊(観点の丸文字)</returns>
        List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(
            List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting
            );

        /// <summary>
        /// グリッドに表示するデータを作成する
        /// </summary>
        /// <param name="data">観点に紐づく短冊情報</param>
        /// <param name="jidoKanitaiData">児童ごとの簡易入力データ</param>
        /// <param name="jidoTokutenData">児童ごとの得点データ</param>
        /// <param name="jidoTotatudoData">児童ごと達成度データ</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="hyokaKijyunData">評価基準情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>グリッドに表示するデータ</returns>
        DataTable CreateTokutenForGridDataWithNenkan(
            List<KantenHasTangenEachOfKantenData> data, List<JidoTokutenData> jidoKanitaiData, 
            List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> jidoTotatudoData, List<JidoData> jidoData,
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting
            );

        /// <summary>
        /// A4横(年間)出力やレポートの印刷を押してレポート出力する場合における、
        /// 児童一覧表示用のデータテーブルを作成する(学年別データ作成に使用される)
        /// </summary>
        DataTable GetJidoDataLeftGrid(DataTable jidoTokuten);

        /// <summary>
        /// 観点出力の集計結果画面の左下の児童一覧表示用のデータテーブルを作成する
        /// </summary>
        DataTable GetJidoDataLeftGrid(DataTable jidoTokuten, CurrentSettingValues setting);

        /// <summary>
        /// A4横(年間)出力や印刷を押してレポート出力する場合における、
        /// 右上の平均表示用のデータテーブルを作成する(観点別データ作成に使用される)
        /// </summary>
        DataTable CreateHeikinForGridData(DataTable jidoTokuten, CurrentSettingValues setting);
        #endregion
    }
}
