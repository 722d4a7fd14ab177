using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiOutput.Logics
{
    /// <summary>
    /// 集計出力画面ー反応分析ロジックインターフェース
    /// </summary>
    public interface IOutputHannoSPLogic : IBaseLogic, IBLLogic
    {
        #region 反応分析結果にグリッドデータを格納する

        /// <summary>
        /// 反応分析画面に渡す、グリッドの左下部分のヘッダー項目
        /// </summary>
        /// <param name="isSP">SPかどうか(SPの場合は、児童表示が行中に表示されるため、その分のヘッダー項目を追加する)</param>
        /// <returns>ヘッダー項目</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(bool isSP);

        /// <summary>
        /// 反応分析画面に渡す、グリッドの左上部分のヘッダー項目
        /// </summary>
        /// <param name="heikinData">平均のデータ</param>
        /// <param name="isSP">SPかどうか(SPの場合は、児童表示が行中に表示されるため、その分のヘッダー項目を追加する)</param>
        /// <returns>ヘッダー項目</returns>
        List<AddGridColumnSetting> AddDataColumnLeftB(OutputHannoSPData heikinData, bool isSP);

        /// <summary>
        /// 反応分析画面に渡す、グリッドの問題配点部分のヘッダー項目
        /// </summary>
        /// <param name="problemScoreData">問題配点情報</param>
        /// <returns>ヘッダー項目</returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<OutputHannoSPData> problemScoreData);

        /// <summary>
        /// 反応分析画面に渡す、グリッドの問題配点部分のヘッダー項目
        /// </summary>
        /// <param name="problemScoreData">問題配点情報</param>
        /// <returns>ヘッダー項目</returns>
        List<AddGridColumnSetting> AddDataColumnRightB(List<OutputHannoSPData> problemScoreData);

        /// <summary>
        /// 短冊得点情報から、問題配点情報を取得する
        /// </summary>
        /// <param name="tangenSetumonData">短冊得点情報</param>
        /// <param name="jidoTokutenData">得点情報</param>
        /// <param name="setting">設定情報</param>
        /// <param name="isSP">SPかどうか</param>
        /// <returns>問題配点情報</returns>
        List<OutputHannoSPData> GetProblemScoreData(
            List<TangenSetumonData> tangenSetumonData, List<JidoTokutenData> jidoTokutenData,
            CurrentSettingValues setting, bool isSP
            );

        /// <summary>
        /// 児童情報を画面上に表示する分だけを取得した後、得点データとの紐づけを行い、
        /// 得点取得数と得点取得率を取得する
        /// </summary>
        /// <param name="jidoData">児童情報</param>
        /// <param name="jidoTokutenData">得点情報</param>
        /// <param name="problemScoreData">問題配点情報</param>
        /// <param name="setting">設定情報</param>
        /// <param name="isSP">SPかどうか</param>
        /// <returns>得点取得数と得点取得率を取得した児童情報</returns>
        List<OutputHannoSPData> GetStudentScoreData(
            List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> problemScoreData,
            CurrentSettingValues setting, bool isSP
            );

        /// <summary>
        /// 注意係数情報を取得する
        /// </summary>
        /// <param name="jidoData">児童情報</param>
        /// <param name="jidoTokutenData">得点情報</param>
        /// <param name="studentScoreData">児童情報(得点取得数と得点取得率情報を取得した児童情報)</param>
        /// <param name="problemScoreData">問題配点情報</param>
        /// <param name="setting">設定情報</param>
        /// <param name="isSP">SPかどうか</param>
        /// <returns>注意係数情報(出力後、グリッドと紐づけて情報を表示する)</returns>
        List<OutputHannoSPData> GetTyuuiKeisuData(
            List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> studentScoreData,
            List<OutputHannoSPData> problemScoreData, CurrentSettingValues setting, bool isSP
            );

        /// <summary>
        /// グリッドの左上部分に設定する、平均得点取得数を取得する
        /// </summary>
        /// <param name="studentScoreData">児童情報</param>
        /// <param name="tyuuiKeisuData">注意係数情報</param>
        /// <returns>平均得点取得数を取得した平均の配点情報</returns>
        OutputHannoSPData GetHeikinStudentScoreData(
            List<OutputHannoSPData> studentScoreData ,List<OutputHannoSPData> tyuuiKeisuData);

        /// <summary>
        /// グリッドの左側部分(児童情報)テーブルデータを作成する
        /// </summary>
        /// <param name="studentScoreData">児童情報</param>
        /// <param name="tyuuiKeisuData">注意係数情報</param>
        /// <returns>左側部分(児童情報)テーブルデータ</returns>
        DataTable CreateJidoForGridData(
            List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> tyuuiKeisuData);

        /// <summary>
        /// 反応分析画面に渡す、グリッドのデータテーブルを作成する
        /// </summary>
        /// <param name="studentScoreData">児童情報</param>
        /// <param name="problemScoreData">問題配点情報</param>
        /// <param name="jidoTokutenData">得点情報</param>
        /// <returns>反応分析画面に渡す、グリッドのデータテーブル</returns>
        DataTable CreateTokutenForGridData(
            List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> problemScoreData,
            List<JidoTokutenData> jidoTokutenData);
        
        #endregion
    }
}
