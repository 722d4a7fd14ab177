using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力画面―マルバツ一覧入力ロジックインターフェース
    /// </summary>
    public interface IInputMarubatuItiranLogic : IBaseLogic, IBLLogic
    {
        #region 得点マルバツ入力入力画面のグリッドとExcelに渡すデータ

        /// <summary>
        /// 得点入力マルバツ一覧入力画面のグリッドに渡す左部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenData);

        /// <summary>
        /// 得点入力マルバツ入力画面のグリッドに渡す右部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<TangenSetumonData> tangenSetumonData);

        /// <summary>
        /// 問題・観点情報を取得する
        /// </summary>
        /// <param name="tangenSetumonData">短冊問題情報</param>
        /// <returns>観点情報</returns>
        List<KantenData> GetSetumonKantenData(List<TangenSetumonData> tangenSetumonData);

        /// <summary>
        /// 得点入力マルバツ一覧入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenData">得点データ</param>
        /// <param name="tangenSetumonData">短冊問題データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点入力マルバツ一覧入力画面のグリッドに渡すデータ</returns>
        DataTable CreateTokutenForGridData(
            List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, 
            List<JidoData> jidoData, CurrentSettingValues setting);

        #endregion

        #region 得点の格納処理

        /// <summary>
        /// マルバツ一覧入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tokuten">得点データ</param>
        /// <param name="setting">設定情報</param>
        /// <param name="jidoData">児童データ</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetTokutenData(
            ShukeiDataContext dc, List<JidoData> jidoData, DataTable tokuten,  CurrentSettingValues setting);
        #endregion
    }
}
