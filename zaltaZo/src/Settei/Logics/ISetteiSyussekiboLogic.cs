using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Xml.XPath;
using System.Data.SqlServerCe;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の出席簿のLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiSyussekiboLogic : IBaseLogic, IBLLogic
    {

        /// <summary>
        /// グリッドに列を追加する
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// グリッドに列を追加する
        /// （グリッドよりtreevewにして）
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeftB(int currentMonth);

        /// <summary>
        /// グリッドに列を追加する
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRight(int currentMonth);

        /// <summary>
        /// グリッドに列を追加する
        /// （グリッドよりtreevewにして）
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRightB(int currentMonth, List<SyussekiboPrintData> printData);

        /// <summary>
        /// 最初の出欠簿のデータ取得
        /// </summary>
        DefaultCustomSettingData GetDefaultSettingData();

        /// <summary>
        /// 出席簿のシステムデータから、印刷用・設定用のデータを作成する
        /// </summary>
        /// <param name="jidoData">特記事項のデータ</param>
        /// <param name="shusekibo">収集テーブルのテーブルデータ</param>
        /// <param name="monthlyShusekibo">タブ状態管理データ</param>
        /// <param name="currentMonth">現在のタブ</param>
        /// <param name="inputSignTable">出欠時数欄(入力記号)</param>
        List<DataTable> GetSyussekiboDataTable(List<JidoData>jidoData , List<ShusekiboData> shusekibo, List<MonthlyShusekiData> monthlyShusekibo, int currentMonth, Dictionary<int, string> inputSignTable);

        /// <summary>
        /// TempDataBaseの作成
        /// </summary>
        /// <param name="currentMonth">取得月の指示</param>
        DataTable CreatTempDataBase(int currentMonth);

        /// <summary>
        /// 印刷データテーブルの作成
        /// </summary>
        /// <param name="shusekiData">出席簿の表示データ</param>
        /// <param name="currentMonth">現在表示している月</param>
        /// <param name="inputSignTable">出欠時数欄(入力記号)</param>
        List<SyussekiboPrintData> CreateSyussekiDataGridForPrint(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable);

        /// <summary>
        /// 変更したデータテーブルからシステム表示画面データを作成する
        /// </summary>
        /// <param name="shusekiData">出席簿の表示データ</param>
        /// <param name="monthlyShusekiData">扱うべき月ごとのデータ</param>
        /// <param name="currentMonth">現在選択しているタブ</param>
        /// <param name="inputSignTable">出欠時数欄(入力記号)</param>
        List<MonthlyShusekiData> UpdataDataTable(DataTable shusekiData, DataTable monthlyShusekiData, int currentMonth, Dictionary<int, string> inputSignTable);

        /// <summary>
        /// 変更したデータテーブルからシステム表示画面データを作成する
        /// </summary>
        /// <param name="shusekiData">出席簿の表示データ</param>
        /// <param name="currentMonth">現在のタブ</param>
        /// <param name="inputSignTable">新のキーデータ</param>
        /// <param name="oldSignTable">オールドのキーデータ</param>
        DataTable UpdataDictionary(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable, Dictionary<int, string> oldSignTable);

        /// <summary>
        /// 出欠時数欄(入力記号)データテーブル取得処理
        /// </summary>
        /// <param name="xmlFilePath">XMLファイルパス</param>
        /// <param name="isNumber">出欠時数欄か(True:通常有効区分 False:数量集計有効区分)</param>
        /// <remarks>作成：2012/11/16</remarks>
        Dictionary<int, string> GetInputSignTableData(string xmlFilePath, bool isNumber);

        /// <summary>
        /// 出席簿データを保存する
        /// </summary>
        /// <param name="dc">集計データのデータコンテキスト</param>
        /// <param name="shusekiData">出席簿の表示データ</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="currentMonth">現在選択しているタブ</param>
        /// <param name="inputSignTable">出欠時数欄(入力記号)</param>
        bool SetSyussekiboData(zaltaZo.Data.Models.ShukeiDataContext dc, DataTable shusekiData, CurrentSettingValues setting, int currentMonth, Dictionary<int, string> inputSignTable);

    }
}
