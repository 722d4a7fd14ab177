using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力画面―マルバツ児童入力ロジックインターフェース
    /// </summary>
    public interface IInputMarubatuJidoLogic : IBaseLogic, IBLLogic
    {
        #region マルバツ入力画面のグリッドとExcelに渡すデータ

        /// <summary>
        /// 得点入力マルバツ入力画面のグリッドに渡す左部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenData);

        /// <summary>
        /// 得点入力マルバツ入力画面のグリッドに渡す右部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnRight();

        /// <summary>
        /// 指定の条件で得点マルバツ入力で表示するキャッシュ情報を取得する
        /// </summary>
        /// <param name="tokutenData">キャッシュ情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>指定の条件で取得した得点マルバツ入力情報</returns>
        List<JidoTokutenData> GetJidoTokutenData(
            List<TOKUTEN_SYOSETUMON_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 指定の条件で得点マルバツ入力で表示する情報を取得する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>指定の条件で取得した得点マルバツ入力情報</returns>
        List<JidoTokutenData> GetJidoTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// マルバツ入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenData">マルバツ得点入力で表示するデータ</param>
        /// <param name="tangenSetumonData">短冊問題データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <returns>マルバツ入力画面のグリッドに渡すデータ</returns>
        DataTable CreateJidoGokeiForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData);

        /// <summary>
        /// マルバツ入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenData">マルバツ得点入力で表示するデータ</param>
        /// <param name="tangenSetumonData">短冊問題データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>マルバツ入力画面のグリッドに渡すデータ</returns>
        List<InputMarubatuGridData> CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenData, 
            List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData, CurrentSettingValues setting);

        #endregion

        #region 得点の格納処理

        /// <summary>
        /// マルバツ入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">得点データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetTokutenData(
            ShukeiDataContext dc, List<JidoData> jidoData, List<InputMarubatuGridData> jidoTokutenData, CurrentSettingValues setting);

        /// <summary>
        /// マルバツ入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="tangenSetumonData">短冊問題データ</param>
        /// <param name="tangenOneData">短冊情報</param>
        /// <param name="setting">設定値</param>
        /// <returns></returns>
        bool SetTokutenSyomonToTensuData(
            ShukeiDataContext dc, List<KantenData> kantenData,
            List<JidoData> jidoData, 
            List<JidoTokutenData> jidoTokutenData, 
            List<TangenSetumonData> tangenSetumonData,
            TangenData tangenOneData,
            CurrentSettingValues setting);
        #endregion

        /// <summary>
        /// 得点データがあるかどうかを判別する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">児童一覧</param>
        /// <param name="setting">設定情報</param>
        /// <returns>ある場合はtrue、それ以外の場合はfalse</returns>
        bool IsExistTensuTokutenData(
            ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// マルバツ/パーセンテージに設定されている値を取得する
        /// </summary>
        int? GetValueOfIndex(string value, int haiten);
    }
}
