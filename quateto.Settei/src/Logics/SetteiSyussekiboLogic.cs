/*
 * Wraps the attendance-book business logic object that the BL factory creates from a BLCLSID in
 * the constructor. Most methods pass their arguments straight to that object and return its result
 * unchanged. The four column-adding methods also place the column definitions it returns on an
 * Infragistics grid band as unbound columns, then set the band's default row height from the
 * object's grid scale data. Attendance data moves between display DataTables, print-row lists and
 * data-context reads and writes, and most conversions are handed the month and an input-sign
 * dictionary along with the data.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Transactions;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;

using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
//使用しているbl
using zaltaZo.Settei.Logics;
using static zaltaZo.Data.Constants.Constants;
using System.Xml.Linq;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 出席簿入出力設定ロジッククラス
    /// </summary>
    public class SetteiSyussekiboLogic
    {
        /// <summary>
        /// 出席簿入出力設定Blロジッククラス
        /// </summary>
        protected ISetteiSyussekiboLogic setteiSyussekiboLogicBl;

        /// <summary>
        /// 出席簿入出力設定Blロジッククラス
        /// </summary>
        public SetteiSyussekiboLogic(BLCLSID logicId)
        {
            // Every method below goes through this one Bl object. The cast throws
            // InvalidCastException if the object the factory builds for logicId does not implement
            // ISetteiSyussekiboLogic.
            setteiSyussekiboLogicBl = (ISetteiSyussekiboLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドのスケール対応設定
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // This only forwards the setting, since this wrapper keeps no scale state of its own.
            // The row heights set by the column methods are read back from the Bl object's scale
            // data.
            setteiSyussekiboLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 出欠Ａ用の左側のデータ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <returns></returns>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // The Bl object decides which columns exist, and this method only places them on the
            // band. Left A is the one variant that takes no month.
            var resultList = setteiSyussekiboLogicBl.AddDataColumnLeft();

            // The fourth argument is always the opposite of light. A light call passes false there
            // and true last, and a normal call passes the reverse.
            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            //デフォルトの高さ
            band.Override.DefaultRowHeight = setteiSyussekiboLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 出欠Ｂ用の左データ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="currentMonth"></param>
        /// <returns></returns>
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, int currentMonth)
        {
            // The left B definitions are requested for currentMonth, so pass the month that the
            // band is meant to show.
            var resultList = setteiSyussekiboLogicBl.AddDataColumnLeftB(currentMonth);

            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            // Row height is set after the columns are added, from the Bl object's scale data
            // rather than a fixed number, in the same way as the other column methods here.
            band.Override.DefaultRowHeight = setteiSyussekiboLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 出欠Ａ用の右データ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="currentMonth"></param>
        /// <returns></returns>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, int currentMonth)
        {
            // This follows the same pattern as the left A method, except that the month is handed
            // to the Bl object when the right A columns are built.
            var resultList = setteiSyussekiboLogicBl.AddDataColumnRight(currentMonth);

            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            band.Override.DefaultRowHeight = setteiSyussekiboLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 出欠Ｂ用の右データ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="currentMonth"></param>
        /// <param name="printData"></param>
        /// <returns></returns>
        public void AddDataColumnRightB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, int currentMonth, List<SyussekiboPrintData> printData)
        {
            // This is the only column variant that hands the print rows to the Bl object as well
            // as the month.
            var resultList = setteiSyussekiboLogicBl.AddDataColumnRightB(currentMonth, printData);

            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            band.Override.DefaultRowHeight = setteiSyussekiboLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 初期表示の取得
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // Returns the Bl object's default settings without change.
            return setteiSyussekiboLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// Grid内のコンボボックスを設定する
        /// </summary>
        /// <param name="ugd"></param>
        public void SetValueLists(UltraGrid ugd)
        {
        }

        /// <summary>
        /// 印刷用データの作成
        /// </summary>
        /// <returns>shusekiData</returns>
        public List<SyussekiboPrintData> CreateSyussekiDataGridForPrint(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Converts the grid's DataTable into print rows, passing the month and input-sign
            // dictionary along. UpdataDataTableOfDay calls this same Bl method.
            return setteiSyussekiboLogicBl.CreateSyussekiDataGridForPrint(shusekiData, currentMonth, inputSignTable);
        }
        /// <summary>
        /// 初期表示用の出欠データの作成
        /// </summary>
        /// <returns>shusekiData</returns>
        public List<DataTable> GetSyussekiboDataTable(List<JidoData> jidoData, 
                                                                       List<ShusekiboData> shusekibo,
                                                                       List<MonthlyShusekiData> monthlyShusekibo, 
                                                                       int currentMonth, 
                                                                       Dictionary<int, string> inputSignTable)
        {
            // Builds the first-display tables from the jidoData, shusekibo and monthlyShusekibo
            // lists in one Bl call, and returns them as a list of DataTables.
            return setteiSyussekiboLogicBl.GetSyussekiboDataTable(jidoData, shusekibo, monthlyShusekibo, currentMonth, inputSignTable);
        }

        /// <summary>
        /// 仮テーブルの作成
        /// </summary>
        /// <param name="currentMonth"></param>
        /// <returns></returns>
        public DataTable CreatTempDataBase(int currentMonth)
        {
            // Only the month is supplied, so the shape of the temporary table comes from the Bl
            // object for that month.
            return setteiSyussekiboLogicBl.CreatTempDataBase(currentMonth);
        }

        /// <summary>
        /// 出欠情報
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCode"></param>
        /// <returns></returns>
        public List<JIDO_SHUSEKI_DAT> GetCaheDataOfShusekibo(ShukeiDataContext dc, int classCode)
        {
            // The wrapper's name differs from the Bl method it calls
            // (GetCaheDataByClassOfShusekibo). Search for that name when tracing this read.
            return setteiSyussekiboLogicBl.GetCaheDataByClassOfShusekibo(dc, classCode);
        }

        /// <summary>
        /// 月別出欠情報
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCode"></param>
        /// <returns></returns>
        public List<MONTHLY_JIDO_SHUSEKI_DAT> GetCaheDataOfMonthlyShusekibo(ShukeiDataContext dc, int classCode)
        {
            // This forwards to GetCaheDataByClassOfMonthlyJidoShusekibo, which is again a
            // different name from this wrapper's.
            return setteiSyussekiboLogicBl.GetCaheDataByClassOfMonthlyJidoShusekibo(dc, classCode);
        }

        /// <summary>
        /// 出欠データを更新する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="shusekiData"></param>
        /// <param name="setting"></param>
        /// <param name="currentMonth"></param>
        /// <param name="inputSignTable"></param>
        /// <returns></returns>
        public bool SetSyussekiboData(ShukeiDataContext dc, 
                                                      DataTable shusekiData, 
                                                      CurrentSettingValues setting, 
                                                      int currentMonth, 
                                                      Dictionary<int, string> inputSignTable)
        {
            // The Bl object's bool result is returned as it is. This method adds no transaction or
            // error handling of its own, so callers must check that value.
            return setteiSyussekiboLogicBl.SetSyussekiboData(dc, shusekiData, setting, currentMonth, inputSignTable);
        }

        /// <summary>
        /// 月別出欠データを取得し、Grid表示用に加工し直す
        /// </summary>
        /// <param name="monthlyShusekiData"></param>
        /// <returns></returns>
        public List<MonthlyShusekiData> UpdataDataTable(DataTable shusekiData, DataTable monthlyShusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Although it takes two tables, it returns a list of monthly rows that the Bl object
            // builds from both.
            return setteiSyussekiboLogicBl.UpdataDataTable(shusekiData, monthlyShusekiData, currentMonth, inputSignTable);
        }

        /// <summary>
        /// Grid表示用に加工し直す
        /// </summary>
        /// <param name="shusekiData"></param>
        /// <returns></returns>
        public DataTable UpdataDictionary(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable, Dictionary<int, string> oldSignTable)
        {
            // Both sign dictionaries have the same type. Swapping inputSignTable and oldSignTable
            // still compiles but hands the Bl object the wrong pair.
            return setteiSyussekiboLogicBl.UpdataDictionary(shusekiData, currentMonth, inputSignTable, oldSignTable);
        }

        /// <summary>
        /// Grid表示用に加工し直す
        /// </summary>
        /// <param name="shusekiDataOfDay"></param>
        /// <returns></returns>
        public List<SyussekiboPrintData> UpdataDataTableOfDay(DataTable shusekiDataOfDay, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Calls the same Bl method as CreateSyussekiDataGridForPrint, so for equal arguments
            // the two wrappers behave the same. Only the name and the table the caller passes
            // differ.
            return setteiSyussekiboLogicBl.CreateSyussekiDataGridForPrint(shusekiDataOfDay, currentMonth, inputSignTable);
        }

        /// <summary>
        /// XMLファイルを読み込み、入力符号の辞書を取得する
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public Dictionary<int, string> GetInputSignTableData(string xmlFilePath, bool isNumber)
        {
            // Both the path and isNumber are passed straight through. This wrapper does not open
            // the file itself.
            return setteiSyussekiboLogicBl.GetInputSignTableData(xmlFilePath, isNumber);
        }

        /// <summary>
        /// レポートの設定ファイル（カスタム用）を取得
        /// </summary>
        /// <param name="pageCode"></param>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Returns the Bl object's XElement for pageCode and setting without change.
            return setteiSyussekiboLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }
    }
}
