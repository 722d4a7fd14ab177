using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の観点ごとのLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiOmomiLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// グリットに表示する列を追加
        /// </summary>
        /// <param name="jyunkyoName">順序パターンの受け取り</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(string jyunkyoName);

        /// <summary>
        /// 単元新規登録
        /// </summary>
        /// <param name="tangenData">今は期末のTangenMstDataを挿入して処理</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<TangenData> GetTangenInitOmomiData(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 順序で変えたルートのTangenMstDataに対して
        /// 設定画面表示用のデータを作成する
        /// </summary>
        /// <param name="tangenData">TangenMstData配列データ</param>
        /// <param name="tangenJyunkyoMaster">tangen_jyunkyo_mstテーブルなmst</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<SetteiOmomiGridData> GetTangenDataForGrid(List<TangenData> tangenData,
            List<TANGEN_JYUNKYO_MST> tangenJyunkyoMaster, CurrentSettingValues setting);

        /// <summary>
        /// 体験DBに差し込むデータを作成する
        /// </summary>
        /// <param name="omomiData"></param>
        /// <param name="tangenCd">検索する単元のコード</param>
        /// <remarks>作成：2010/05/26</remarks>
        int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd);

        /// <summary>
        /// 順序情報を取得する
        /// </summary>
        /// <param name="testSetteiData">保存されているテスト設定</param>
        /// <param name="jyunkyoMaster">順序マスタへのキャッシュ</param>
        /// <param name="setting">順序コードを見る</param>
        /// <remarks>作成：2010/05/26</remarks>
        string GetJyunkyoName(List<TestSettingData> testSetteiData, List<JYUNKYO_MST> jyunkyoMaster,
            CurrentSettingValues setting);

        /// <summary>
        /// 単元保存処理
        /// </summary>
        /// <param name="dc">処理テーブルデータベースデータコンテキスト</param>
        /// <param name="setteiOmomiData">観点一覧データ</param>
        /// <param name="setting">教科</param>
        /// <remarks>作成日 2010/04/30</remarks>
        bool SetTangenOmomiData(zaltaZo.Data.Models.ShukeiDataContext dc, List<SetteiOmomiGridData> setteiOmomiData, CurrentSettingValues setting);
    }
}
