using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の評価所見のLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiSyosetumonLogic : IBLLogic, IBaseLogic
    {
        /// <summary>
        /// グリットに表示する列を追加
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 収集テーブルのカラムを作成する
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnRight();

        /// <summary>
        /// テーブルに表示した教科からデータを検索する
        /// </summary>
        /// <param name="tangenData">教科、学期に紐づいた単元</param>
        /// <param name="setting">選択している教科名</param>
        /// <remarks>作成：2010/05/26</remarks>
        TangenData GetTangenOneData(List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 複数の観点に紐づいた所見児童を抽出する
        /// </summary>
        /// <param name="dataCache">単元設問データ</param>
        /// <param name="kantenData">観点データ（教科に紐づいた観点データ）</param>
        /// <param name="setting">選択している教科名</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<TangenSetumonData> GetSetumonDataByTangen(List<TangenSetumonData> dataCache, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 複数の観点に紐づいた所見児童をDBから抽出ける
        /// </summary>
        /// <param name="dc">収集データベースデータコンテキスト</param>
        /// <param name="kantenData">観点データ（教科に紐づいた観点データ）</param>
        /// <param name="setting">選択している教科名</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<TangenSetumonData> GetSetumonDataByTangen(zaltaZo.Data.Models.ShukeiDataContext dc, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 単元に対応する観点のデータを取得
        /// </summary>
        /// <param name="tangenOneData">現在の単元データを持ったEntity</param>
        /// <param name="kantenData">現在の教科に対応する観点データを持ったEntity</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<KantenData> GetKnatenDataByTestTangen(TangenData tangenOneData, List<KantenData> kantenData,
            CurrentSettingValues setting);

        /// <summary>
        /// 単元配点データ取得
        /// </summary>
        /// <param name="tangenSetumonData">単元登録した観点ごとの所見キー取得</param>
        /// <param name="kantenData">収集画面で使用していた設定(単元に対応するデータ)</param>
        /// <param name="tangenOneData">TANGEN_MSTテーブルのデータ</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<SetteiSyosetumonLeftGridData> GetKantenHaitenData(List<TangenSetumonData> tangenSetumonData,
            List<KantenData> kantenData,
            TangenData tangenOneData, CurrentSettingValues setting);

        /// <summary>
        /// 合計データを作りする
        /// </summary>
        /// <param name="tangenSetumonGridData">観点を１つにまとめられたデータ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="tangenOneData">TANGEN_MSTデータ</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<SetteiSyosetumonLeftGridData> CreateHaitenSumForGridData(List<SetteiSyosetumonGridData> tangenSetumonGridData, List<KantenData> kantenData,
            TangenData tangenOneData, CurrentSettingValues setting);

        /// <summary>
        /// 設定画面の観点ごとのデータを作成
        /// （表示しているグリット）　
        /// </summary>
        /// <param name="tangenSetumonData">観点所見テーブルTANGEN_SETUMONのデータ</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<SetteiSyosetumonGridData> CreateSyosetumonForGridData(List<TangenSetumonData> tangenSetumonData, CurrentSettingValues setting);
        
        /// <summary>
        /// 設定画面の複数の観点設定した所見データを特記事項に保存
        /// </summary>
        /// <param name="dc">収集データベースデータコンテキスト</param>
        /// <param name="syomonGridData">グリッドのデータ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetSyosetumonData(zaltaZo.Data.Models.ShukeiDataContext dc, List<SetteiSyosetumonGridData> syomonGridData, CurrentSettingValues setting);
    }
}
