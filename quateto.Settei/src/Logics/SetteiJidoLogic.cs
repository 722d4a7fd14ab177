using System;

using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Misc;

using Infragistics.Win;
using GrapeCity.ActiveReports;
using zaltaZo.Common.Utils;

using NPOI.SS.UserModel;
namespace quateto.Settei.Logics
{
    /// <summary>
    /// 設定・児童タブのロジック
    /// </summary>
    /// <remarks></remarks>
    public class SetteiJidoLogic
    {
        /// <summary>
        /// Only the first row is read as the header, so labels placed lower in the sheet are not
        /// recognised.
        /// </summary>
        private const int HeaderRowIndex = 0;
        private const string StudentCodeHeader1 = "児童管理コード";
        private const string StudentCodeHeader2 = "ID";
        private const string StudentCodeHeader3 = "生徒管理コード";
        private const string StudentNameHeader1 = "児童名";
        private const string StudentNameHeader2 = "名前";
        private const string StudentNameHeader3 = "氏名";
        /// <summary>
        /// Both half-width and full-width spaces are removed from header labels before matching, so
        /// a label typed with spacing inside still matches one of the constants.
        /// </summary>
        private const string HalfSpace = " ";
        private const string EmSpace = "　";

        /// <summary>
        /// Apart from the spreadsheet import, every operation is forwarded to this plug-in object.
        /// </summary>
        private ISetteiJidoLogic setteiJidoLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public SetteiJidoLogic(BLCLSID logicId)
        {
            // プラグインロードクラスでロジックを取得させる
            this.setteiJidoLogicBl = (ISetteiJidoLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #region [スケール情報を設定する]

        /// <summary>
        /// グリッドのスケール情報を設定する
        /// </summary>
        /// <param name="setting">使用する値クラス</param>
        /// <remarks></remarks>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.setteiJidoLogicBl.SetScaleOfGrid(setting);
        }

        #endregion
        #region[左側のデータ列の追加]
        /// <summary>
        /// グリッドの左側にデータ列を追加する
        /// </summary>
        /// <param name="band">設定</param>
        /// <remarks></remarks>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            var dataList = this.setteiJidoLogicBl.AddDataColumnLeft();
            // The light flag is passed once as is and once inverted, so its two arguments always
            // hold opposite values.
            FormCommonLogic.AddUnboundGridColumn(dataList, band, rightAdjust, !light, isTotal, light);

            // The row height comes from the plug-in's scale data, so the scale should be set
            // before columns are added or the old height stays in use.
            band.Override.DefaultRowHeight = this.setteiJidoLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }
        #endregion

        #region [児童マスタのデータを取得する]

        /// <summary>
        /// 児童マスタのデータを取得する
        /// </summary>
        /// <param name="cacheData">児童マスタキャッシュ</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>児童マスタ</returns>
        /// <remarks></remarks>
        public List<JidoData> GetJidoData(List<JIDO_DAT> cacheData, CurrentSettingValues setting)
        {
            return this.setteiJidoLogicBl.GetJidoData(cacheData, setting);
        }

        #endregion
        #region [児童マスタのデータを取得する]

        /// <summary>
        /// 児童マスタのデータを取得する
        /// </summary>
        /// <param name="dc">設定DBのデータコンテキスト</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>生徒一覧のリスト</returns>
        /// <remarks></remarks>
        public List<JidoData> GetJidoData(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return this.setteiJidoLogicBl.GetJidoData(dc, setting);
        }

        #endregion

        #region [入力された児童番号より児童生徒マスタのデータを作成する]

        /// <summary>
        /// 入力された児童番号より児童生徒マスタのデータを作成する
        /// </summary>
        /// <param name="jidoData">児童マスタのList</param>
        /// <param name="jidoNew">児童マスタ</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>0:通常の児童の場合, 1:特別支援級の児童の場合, 2:2校体制の場合</returns>
        /// <remarks></remarks>
        public int CreateJidoCode(List<JIDO_DAT> jidoData, List<JidoData> jidoNew, CurrentSettingValues setting)
        {
            // The return value is a mode code, 0, 1 or 2, as listed in the summary, and not a
            // pupil code.
            return this.setteiJidoLogicBl.CreateJidoCode(jidoData, jidoNew, setting);
        }

        #endregion
        #region[性別にリストを追加させる機能]
        /// <summary>
        /// 性別にリストを追加させる機能
        /// </summary>
        /// <param name="ugd">グリッド</param>
        /// <remarks></remarks>
        public void SetValueLists(UltraGrid ugd)
        {
            try
            {
                // The lists are cleared first so that calling this again does not fail on a
                // duplicate "SEIBETU" key.
                ugd.DisplayLayout.ValueLists.Clear();
                ugd.DisplayLayout.ValueLists.Add("SEIBETU");
                // Grid cells store 1 or 2, and this list turns those values into the displayed
                // text.
                ugd.DisplayLayout.ValueLists["SEIBETU"].ValueListItems.Add(1, "男性");
                ugd.DisplayLayout.ValueLists["SEIBETU"].ValueListItems.Add(2, "女性");
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the grid stays usable and simply shows the raw
                // numeric values.
                zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region [児童マスタキャッシュを取得する]

        /// <summary>
        /// 児童マスタキャッシュを取得する
        /// </summary>
        /// <param name="dc">データベースのデータコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>児童マスタキャッシュ</returns>
        /// <remarks></remarks>
        public List<JIDO_DAT> GetCaheDataByClassOfJido(ConfigDataContext dc, int classCd)
        {
            return this.setteiJidoLogicBl.GetCaheDataByClassOfJido(dc, classCd);
        }

        #endregion

        #region [Config_Informationキャッシュを取得する]

        /// <summary>
        /// Config_Informationキャッシュを取得する
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <returns>[List(Of Config_Info_Dat)]Config_Info_Dat</returns>
        /// <remarks></remarks>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            return this.setteiJidoLogicBl.GetCaheDataOfConfigInfo(dc);
        }

        #endregion

        #region [児童情報を設定する]

        /// <summary>
        /// 児童情報を設定する
        /// </summary>
        /// <param name="dc">データベースのデータコンテキスト</param>
        /// <param name="jidoData">児童マスタのList</param>
        /// <param name="isWizardFrom">ウィザードからの呼び出しかを設定する</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>[Boolean]True:正常, False:異常</returns>
        /// <remarks></remarks>
        public bool SetJidoData(ConfigDataContext dc, List<JidoData> jidoData, bool isWizardFrom, CurrentSettingValues setting)
        {
            // The flag tells the plug-in whether the call comes from the wizard, and any
            // difference in behaviour is up to the plug-in.
            return this.setteiJidoLogicBl.SetJidoData(dc, jidoData, isWizardFrom, setting);
        }

        #endregion
        #region [児童データを全削除する]

        /// <summary>
        /// 児童データを全削除する
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="dcT">TsuchihyoDataContext</param>
        /// <param name="jidoData">児童マスタ</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>[Boolean]True:正常, False:異常</returns>
        /// <remarks></remarks>
        public bool RemoveAllDataOfJido(ShukeiDataContext dc, TsuchihyoDataContext dcT, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The deletion spans two data contexts, and whether it runs as one transaction is left
            // to the plug-in.
            return this.setteiJidoLogicBl.RemoveAllDataOfJido(dc, dcT, jidoData, setting);
        }

        #endregion
        #region [文字列からint?へ変換]

        /// <summary>
        /// 文字列からint?へ変換
        /// </summary>
        /// <param name="value">対象データ</param>
        /// <returns>変換されたint?データ</returns>
        /// <remarks></remarks>
        private int? GetValueOfIndex(string value)
        {
            return this.setteiJidoLogicBl.GetValueOfIndex(value);
        }
        #endregion


        //This is to get the cell, creating the row and cell when they are missing
        public ICell getCell(ISheet sheet, int rowIndex, int cellIndex)
        {
            IRow row = null;
            ICell cell = null;

            // The row is created when missing, so the sheet is changed in memory, but it is never
            // written back to the file.
            row = sheet.GetRow(rowIndex);
            if (row == null)
            {
                row = sheet.CreateRow(rowIndex);
            }

            cell = row.GetCell(cellIndex);
            if (cell == null)
            {
                cell = row.CreateCell(cellIndex);
            }

            return cell;
        }

        //read the imported flies and store the data into the corresponding variables.
        public void readFile(string filePath, List<object> codeList, List<object> nameList)
        {
            ICell nameCell = null;
            int indexOfStudentCodeHeader = -1;
            int indexOfStudentNameHeader = -1;
            //Open the file from the path and intialize a workbook object for it.
            //WorkbookFactory is responsible for creating XSSFWorkbook and HSSFWorkbook based upon the file.
            IWorkbook workbook = WorkbookFactory.Create(filePath);
            // Only the first sheet is read, and any other sheets are ignored.
            ISheet sheet = workbook.GetSheetAt(0);
            // The workbook is closed before the sheet is read, so the rest of this method depends
            // on the sheet data already being held in memory.
            workbook.Close();
            IRow headBar = sheet.GetRow(HeaderRowIndex);

            // When the header row is missing, the lists stay empty and nothing is reported to the
            // caller.
            if (headBar == null)
            {
                return;
            }

            foreach (ICell headCell in headBar)
            {
                // StringCellValue is read on every header cell except numeric ones, so a header
                // cell holding a number simply fails to match.
                string headCellValue = headCell.CellType == CellType.Numeric ? string.Empty : headCell.StringCellValue.Replace(HalfSpace, string.Empty).Replace(EmSpace, string.Empty);

                switch (headCellValue)
                {
                    case StudentCodeHeader1:
                    case StudentCodeHeader2:
                    case StudentCodeHeader3:
                        // When the same label appears more than once, the rightmost matching
                        // column is the one used.
                        indexOfStudentCodeHeader = headCell.ColumnIndex;
                        continue;
                    case StudentNameHeader1:
                    case StudentNameHeader2:
                    case StudentNameHeader3:
                        nameCell = headCell;
                        indexOfStudentNameHeader = headCell.ColumnIndex;
                        continue;
                    default:
                        continue;
                }
            }

            // Without a name column the import stops, while a missing code column only leaves the
            // code list empty.
            if (nameCell == null)
            {
                return;
            }
            //Values of the id and name of each student will be stored into the corresponding variables 
            //by calling the ClassifyCellType method.
            ICell idCell = null;
            ICell name = null;
            //Here we start reading the cell of each row where the value of a student is stored
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                // When there is no code column, the code list stays empty, so callers cannot rely
                // on both lists having the same length.
                if (indexOfStudentCodeHeader != -1)
                {
                    idCell = getCell(sheet, i, indexOfStudentCodeHeader);
                    ClassifyCellType(idCell, codeList);
                }

                name = getCell(sheet, i, indexOfStudentNameHeader);
                ClassifyCellType(name, nameList);
            }
        }

        //check the type of the cell where the value of a student is stored.
        public void ClassifyCellType(ICell cell, List<object> list)
        {
            //Based on the cell type, the switch statement will execute the related codes in the related statement.
            switch (cell.CellType)
            {
                case CellType.Numeric:
                    // Numeric cells are added as double, so a code such as 12 comes back as 12.0
                    // and not as a string.
                    list.Add(cell.NumericCellValue);
                    break;
                case CellType.String:
                    list.Add(cell.StringCellValue);
                    break;
                case CellType.Formula:
                case CellType.Boolean:
                    // Formula cells give an empty entry and are not evaluated, so a computed code
                    // or name is lost.
                    list.Add(string.Empty);
                    break;
                // A cell type not listed here adds nothing, which would put the lists out of step
                // with the rows.
                case CellType.Blank:
                case CellType.Error:
                    list.Add(string.Empty);
                    break;
            }
        }
    }
}
