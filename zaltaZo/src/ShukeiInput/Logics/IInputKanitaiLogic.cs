using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力画面―簡易入力ロジックインターフェース
    /// </summary>
    public interface IInputKanitaiLogic : IBaseLogic, IBLLogic
    {
        #region 得点入力画面のグリッドとExcelに渡すデータ

        /// <summary>
        /// 得点入力簡易入力画面のグリッドに渡す左部分のデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 得点入力簡易入力画面のグリッドに渡す右部分のヘッダーデータ
        /// </summary>
        /// <param name="hyokaData">評価データ</param>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<KanitaiHyokaData> hyokaData, List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 指定の条件で得点簡易入力で表示するキャッシュ情報を取得する
        /// </summary>
        /// <param name="cacheData">キャッシュ情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>指定の条件で取得した得点簡易入力情報</returns>
        List<JidoTokutenData> GetJidoTokutenKanitaiData(
            List<TOKUTEN_KANITAI_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 指定の条件で得点簡易入力で表示する情報を取得する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>指定の条件で取得した得点簡易入力情報</returns>
        List<JidoTokutenData> GetJidoTokutenKanitaiData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 入力前のチェック処理(共通短冊、観点順を総ページ分並び変える)を行った後、
        /// 全てOKだった場合、その観点順番で入力できるので、観点順番を取得する
        /// </summary>
        /// <param name="tangenData">短冊情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>処理の結果、取得できるようになる観点順コード</returns>
        string GetTangenJyunkyoCode(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 得点入力簡易入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenKanitaiData">得点簡易入力で表示するデータ</param>
        /// <param name="hyokaData">評価データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点入力簡易入力画面のグリッドに渡すデータ</returns>
        DataTable CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenKanitaiData, List<KanitaiHyokaData> hyokaData, 
            List<JidoData> jidoData, List<TangenData> tangenData, CurrentSettingValues setting);

        #endregion

        #region 得点の格納処理

        /// <summary>
        /// 簡易入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tokuten">得点データ</param>
        /// <param name="setting">設定情報</param>
        /// <param name="tangenList">短冊データ</param>
        /// <param name="hyokaList">評価データ</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetTokutenData(
            ShukeiDataContext dc, DataTable tokuten, CurrentSettingValues setting,
            List<TangenData> tangenList,
            List<KanitaiHyokaData> hyokaList
            );

        #endregion
    }
}
