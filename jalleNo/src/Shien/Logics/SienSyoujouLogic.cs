/*
 * Builds the data for a certificate print layout. A fixed table of cell-grid layouts can be read
 * whole or looked up by code. One method narrows the child records to the selected ones, sorted by
 * SYUSSEKI_BANGO. CreateSyoujouData takes the chosen layout's cell count and makes a DataTable
 * with one column group per cell. It formats each child's name for vertical or horizontal text,
 * then puts consecutive children into the cells of each row. Every failure is logged and rethrown
 * as an ApplicationException with the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;

using jalleNo.Common.Logics;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Shien.Logics;


namespace jalleNo.Shien.Logics
{
    public class SienSyoujouLogic : BaseLogic , ISienSyoujouLogic
    {
        /// <summary>
        /// 賞状コントロールデータ
        /// </summary>
        private SyoujouTypeData[] syoujouTypeData = new SyoujouTypeData[]
        {
            new SyoujouTypeData
            {
                // CELL_COLS times CELL_ROWS gives the cell count. Codes 1, 2, 4, 8 and 16 equal
                // their cell count. Codes 3, 6, 12, 24 and 48 are three times a partner's count,
                // with cols/rows and width/height swapped: code 2 is 2x1 cells of 144x202, and
                // code 6 is 1x2 cells of 202x144. Entries that omit the CELL_*_MARGIN settings
                // keep the property's default.
                TOP_MARGIN = 4.5f,
                LEFT_MARGIN = 4f,
                CELL_COLS = 1,
                CELL_ROWS = 1,
                CELL_WIDTH = 202,
                CELL_HEIGHT = 288,
                DIVISION_CODE = 1
            },
            new SyoujouTypeData
            {
                TOP_MARGIN  = 4.5f,
                LEFT_MARGIN = 4f,
                CELL_COLS = 2,
                CELL_ROWS = 1,
                CELL_WIDTH = 144,
                CELL_HEIGHT = 202,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0,
                DIVISION_CODE = 2
                
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4.5f,
                LEFT_MARGIN = 4f,
                CELL_COLS = 2,
                CELL_ROWS = 2,
                CELL_WIDTH = 101,
                CELL_HEIGHT = 144,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0,
                DIVISION_CODE = 4
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4f,
                LEFT_MARGIN = 4.5f,
                CELL_COLS = 4,
                CELL_ROWS = 2,
                CELL_WIDTH = 72,
                CELL_HEIGHT = 101,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0,
                DIVISION_CODE = 8
            },
            new SyoujouTypeData
            {
                DIVISION_CODE = 16,
                TOP_MARGIN = 4.7f,
                LEFT_MARGIN = 5f,
                CELL_COLS = 4,
                CELL_ROWS = 4,
                CELL_WIDTH = 49,
                CELL_HEIGHT = 71,
                CELL_VERTICAL_MARGIN = 1,
                CELL_HORIZONTAL_MARGIN = 1
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4f,
                LEFT_MARGIN = 4.5f,
                DIVISION_CODE = 3,
                CELL_COLS = 1,
                CELL_ROWS = 1,
                CELL_WIDTH = 288,
                CELL_HEIGHT = 202
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4.5f,
                LEFT_MARGIN = 4f,
                DIVISION_CODE = 6,
                CELL_COLS = 1,
                CELL_ROWS = 2,
                CELL_WIDTH = 202,
                CELL_HEIGHT = 144,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4f,
                LEFT_MARGIN = 4.5f,
                DIVISION_CODE = 12,
                CELL_COLS = 2,
                CELL_ROWS = 2,
                CELL_WIDTH = 144,
                CELL_HEIGHT = 101,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4.5f,
                LEFT_MARGIN = 4f,
                DIVISION_CODE = 24,
                CELL_COLS = 2,
                CELL_ROWS = 4,
                CELL_WIDTH = 101,
                CELL_HEIGHT = 72,
                CELL_VERTICAL_MARGIN = 0,
                CELL_HORIZONTAL_MARGIN = 0
            },
            new SyoujouTypeData
            {
                TOP_MARGIN = 4f,
                LEFT_MARGIN = 4.7f,
                DIVISION_CODE = 48,
                CELL_COLS = 4,
                CELL_ROWS = 4,
                CELL_WIDTH = 71,
                CELL_HEIGHT = 49,
                CELL_VERTICAL_MARGIN = 1,
                CELL_HORIZONTAL_MARGIN = 1
            }
        };


        #region ISienSyoujouLogic メンバ

        /// <summary>
        /// ToList returns a new List built from the array, so adding or removing items in the
        /// result leaves the layout table unchanged.
        /// </summary>
        public List<SyoujouTypeData> GetSyoujouTypeList()
        {
            return syoujouTypeData.ToList<SyoujouTypeData>();
        }
        /// <summary>
        /// Returns the same layout table as GetSyoujouTypeList; GetSyoujouDivisionTypeData searches
        /// this list.
        /// </summary>
        public List<SyoujouTypeData> GetSyoujouDivisionTypeList()
        {
            return syoujouTypeData.ToList<SyoujouTypeData>();
        }


        public SyoujouTypeData GetSyoujouTypeData(int type)
        {
            SyoujouTypeData data = new SyoujouTypeData();
            List<SyoujouTypeData> dataList = new List<SyoujouTypeData>();
            try
            {
                var list = GetSyoujouTypeList();
                // Takes the first entry whose SYOUJOU_CD equals type. When none matches,
                // FirstOrDefault yields the type's default value, which replaces the instance
                // created above.
                data = list.Where(q => q.SYOUJOU_CD == type).FirstOrDefault();

            }
            catch (Exception ex)
            {
                // Logs first, then wraps, so callers get an ApplicationException whose
                // InnerException is the original error.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("賞状のコントロール配置データの取得処理に失敗しました。", ex);
            }
            return data;
        }

        public SyoujouTypeData GetSyoujouDivisionTypeData(int divisiontype)
        {
            SyoujouTypeData data = new SyoujouTypeData();
            List<SyoujouTypeData> dataList = new List<SyoujouTypeData>();
            try
            {
                var list = GetSyoujouDivisionTypeList();
                // For example, divisiontype 12 finds the entry with 2 columns by 2 rows of 144x101
                // cells. A code with no entry, such as 5, returns FirstOrDefault's default.
                data = list.Where(q => q.DIVISION_CODE == divisiontype).FirstOrDefault();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("賞状のコントロール設定用データ情報の取得処理に失敗しました。", ex);
            }
            return data;
        }


        public List<JidoData> GetJidoDataBySelected(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoData> result = new List<JidoData>();
            List<SyoujouTypeData> dataList = new List<SyoujouTypeData>();
            try
            {
                var jidoSelList = new List<int>();

                // A non-null list is used as it is, even when empty. In that case the result is
                // empty and no default child is chosen.
                if (setting.JidoCdList != null)
                {
                    jidoSelList = setting.JidoCdList;
                }
                else
                {
                    // 出席番号が同じはないので、所属ごとにグループ化はしない
                    var defaultJido = jidoData.OrderBy(o => o.SYUSSEKI_BANGO).FirstOrDefault();
                    // The fallback selects only the child with the lowest SYUSSEKI_BANGO. When
                    // jidoData is empty, nothing is added and the result is empty.
                    if (defaultJido != null)
                    {
                        jidoSelList.Add(defaultJido.JIDO_CD);
                    }
                }
                // Keeps every record whose JIDO_CD is selected, in SYUSSEKI_BANGO order rather
                // than selection order. Selected codes that are absent from jidoData add nothing.
                var syoujouJidoData =
                    from q in jidoData
                    where jidoSelList.Contains(q.JIDO_CD)
                    orderby q.SYUSSEKI_BANGO
                    select q;

                result = syoujouJidoData.ToList<JidoData>();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("選択児童の取得に失敗しました。", ex);
            }
            return result;
        }

        public DataTable CreateSyoujouData(List<JidoData> jidoData, SyoujouSettingValue syoujousetting, CurrentSettingValues setting)
        {
            DataTable dt = new DataTable();
            try
            {

                SyoujouTypeData labelData = syoujousetting.LABEL_SYOUJOU_DATA;
                // roopcount is the number of children placed in one table row, e.g. 2 rows x 2
                // cols gives 4.
                int roopcount = labelData.CELL_ROWS * labelData.CELL_COLS;
                int colcnt = 1;
                #region カラム
                // Cells are numbered from 1, running across the columns within each row. Each cell
                // gets 5 named columns plus 7 SPLIT_TEXT columns, so a 4-cell layout has 48
                // columns, ending in _1 through _4.
                for (int i = 0; i < labelData.CELL_ROWS; i++)
                {
                    for (int j = 0; j < labelData.CELL_COLS; j++)
                    {
                        string num = colcnt.ToString();
                        //児童名
                        dt.Columns.Add("JIDO_NAME_" + num, typeof(string));
                        //クラス名
                        dt.Columns.Add("CLASS_NAME_" + num, typeof(string));
                        //担任名
                        dt.Columns.Add("TANNIN_NAME_" + num, typeof(string));
                        //賞状本文
                        dt.Columns.Add("SYOUJOU_HONBUN_" + num, typeof(string));
                        //賞状タイトル
                        dt.Columns.Add("SYOUJOU_TITLE_" + num, typeof(string));

                        //任意文字列
                        for (int k = 1; k <= 7; k++)
                        {
                            string text = k.ToString();
                            // Column names put the cell number first and the text position second,
                            // e.g. SPLIT_TEXT_3_7.
                            dt.Columns.Add("SPLIT_TEXT_" + num + "_" + text, typeof(string));
                        }

                        colcnt++;
                    }

                }
                #endregion

                #region データ行作成

                List<string> jidoList = new List<string>();
                List<string> classList = new List<string>();
                List<string> tanninList = new List<string>();
                List<string> honbunList = new List<string>();
                List<string> titleList = new List<string>();
                List<string> splitText = new List<string>();
                // The class name is empty unless IS_CLASS_NAME is set, and it is cut to its first
                // 5 characters.
                string className = syoujousetting.IS_CLASS_NAME ? setting.ClassName : string.Empty;
                if (className.Length > 5)
                {
                    className = className.Substring(0, 5);
                }
                string suffix = syoujousetting.IS_SUFFIX ? syoujousetting.TEXT_SUFFIX : string.Empty;

                #region 賞状作成用データ情報獲得
                    // Each child adds one entry to every parallel list at the same index. DateNo
                    // later reads all the lists by that index.
                    foreach (var j in jidoData.ToList())
                    {
                        string zyudoName = string.Empty;
                        string bname = string.Empty;
                        string space = null;

                        if (syoujousetting.IS_JIDO_NAME)
                        {
                            // If IS_JIDO_NAME is false, bname stays empty but is still padded
                            // below. Otherwise the kana or regular name is cut to 9 characters.
                            bname = syoujousetting.IS_DISP_KANA ? j.JIDO_NAME_KANA : j.JIDO_NAME;
                            if (bname.Length > 9)
                            {
                                bname = bname.Substring(0, 9);
                            }
                        }

                        if (setting.Tategaki_Syoujou)
                        {
                            //児童名+接尾語をまとめて表示
                            try
                            {
                                // LCID 1041 is Japanese, so VbStrConv.Wide turns narrow
                                // characters, such as half-width kana, into full-width ones.
                                bname = Strings.StrConv(bname, VbStrConv.Wide, 1041); //全角カナに変換

                                // Line breaks are removed only to measure the suffix; the suffix
                                // is appended unchanged.
                                string notSpaceSuffix = suffix.Replace("\r", "").Replace("\n", "");

                                // Pads with one line break for each missing position up to 12.
                                // Example: a 4-character name and a 2-character suffix total 6, so
                                // 6 "\r\n" come first.
                                if (bname.Length + notSpaceSuffix.Length < 12)
                                {
                                    var loopQty = 12 - (bname.Length + notSpaceSuffix.Length);
                                    for (int i = 0; i < loopQty; i++)
                                    {
                                        space += "\r\n";
                                    }

                                    zyudoName = space + InsertNewLineCode(bname);
                                }
                                // When the total is 12 or more, space stays null, and C#
                                // concatenation treats null as empty, so no leading breaks are
                                // added.
                                zyudoName = space + InsertNewLineCode(bname) + suffix;

                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Error(ex.Message, ex.StackTrace);
                                throw new ApplicationException("文字列の変換に失敗しました。", ex);
                            }

                        }
                        else
                        {
                            // The horizontal layout counts the suffix as is, including any line
                            // breaks. It pads on the left with full-width spaces up to 12: a
                            // 5-character name plus a 2-character suffix gets 5 spaces.
                            bname = bname + suffix;
                            if (bname.Length < 12)
                            {
                                var loopQty = 12 - bname.Length;
                                for (int i = 0; i < loopQty; i++)
                                {
                                    space += "　";
                                }
                            }
                            zyudoName = space + bname;
                        }

                        jidoList.Add(zyudoName);
                        // Class, teacher, body and title are the same for every child. They are
                        // repeated so each cell index has its own value.
                        classList.Add(className);
                        tanninList.Add(syoujousetting.TANNIN_NAME);
                        honbunList.Add(syoujousetting.SYOUJOU_TEXT);
                        titleList.Add(syoujousetting.SYOUJOU_TITLE);

                    }
                
                    // The split texts are collected once and written into every filled cell.
                    if (syoujousetting.SPLIT_TEXT != null && syoujousetting.SPLIT_TEXT.Count() != 0)
                    {
                        for (int i = 0; i < syoujousetting.SPLIT_TEXT.Count(); i++)
                        {
                            splitText.Add(syoujousetting.SPLIT_TEXT[i]);
                        }
                    }
                #endregion

                        int DateNo = 0;
                        int dataCount = jidoList.Count;
                        // Ceiling division: 10 children with 4 cells per row give 3 rows.
                        int rowsCount = dataCount % roopcount == 0 ? dataCount / roopcount : dataCount / roopcount + 1;
                        for (int i = 0; i < rowsCount; i++)
                        {

                            DataRow workRow = dt.NewRow();

                            // DateNo carries over from row to row. Once the children run out, the
                            // loop breaks and the remaining cells stay DBNull; for 10 children in
                            // 4 cells, cells 3 and 4 of the last row stay empty.
                            for (int j = 1; j <= roopcount; j++)
                            {

                                string text = j.ToString();
                                if (DateNo > dataCount - 1)
                                {
                                    break;
                                }

                                workRow["JIDO_NAME_" + text] = jidoList[DateNo];
                                workRow["CLASS_NAME_" + text] = classList[DateNo];
                                workRow["TANNIN_NAME_" + text] = tanninList[DateNo];
                                workRow["SYOUJOU_HONBUN_" + text] = honbunList[DateNo];
                                workRow["SYOUJOU_TITLE_" + text] = titleList[DateNo];

                                if (splitText.Count != 0)
                                {
                                    // Split-text entry k goes to SPLIT_TEXT_<cell>_<k>. Columns
                                    // exist only for k from 1 to 7.
                                    for (int k = 1; k <= splitText.Count; k++)
                                    {
                                        string addNum = k.ToString();
                                        workRow["SPLIT_TEXT_" + text + "_" + addNum] = splitText[k - 1];
                                     }
                                }



                                DateNo++;
                                
                            }

                            // A partly filled row is still added. With no children, rowsCount is 0
                            // and the table has columns but no rows.
                            dt.Rows.Add(workRow);

                        }
                #endregion
            }
            catch (Exception ex)
            {
                // This also catches a layout with zero cells, where the row count divides by zero,
                // and a missing LABEL_SYOUJOU_DATA.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("賞状作成用データ情報の獲得処理に失敗しました。", ex);
            }
            return dt;
        }
        #region 改行挿入処理
        /// <summary>
        /// Puts a line break after every character so vertical text stacks one character per line,
        /// including a break after the last character.
        /// </summary>
        private string InsertNewLineCode(string text)
        {
            string result = null;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
            for (int i = 0; i < text.Length; i++)
            {
                // Each earlier insert added two characters, so original character i now sits at 3i
                // and the break goes right after it. "ABC" becomes "A\r\nBC", then "A\r\nB\r\nC",
                // then "A\r\nB\r\nC\r\n".
                result = sb.Insert((3 * i + 1), "\r\n").ToString();
            }
            // With empty input the loop never runs and result would still be null, so an empty
            // string is returned instead.
            if (text == string.Empty)
            {
                result = string.Empty;
            }
            return result;
        }
        #endregion

        #endregion
    }
}
