/*
 * Lays out children's name labels for printing on label sheets chosen from a fixed table of sheet
 * types. For each LABEL_SEAL_CD, the table gives the sheet margins, the cell grid, the cell size
 * and spacing matching the figures in LABEL_SEAL_NAME, and a font size. GetLabelSealTypeList
 * copies the table, and GetLabelSealTypeData picks one entry by code. GetJidoDataBySelected
 * narrows the children to those chosen in the settings, ordered by SYUSSEKI_BANGO.
 * CreateJidoSealData then turns them into one DataTable row per sheet, with a name and class
 * column pair for every cell. Failures are logged through LoggerWrap and rethrown as
 * ApplicationException wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using jalleNo.Common.Logics;

namespace jalleNo.Shien.Logics
{
    /// <summary>
    /// The sheet table is not listed in code order: 10, 11 and 12 come before 1, 2 and 4 to 9, and
    /// GetLabelSealTypeList returns entries in this array order. Each entry's cell count is
    /// CELL_ROWS × CELL_COLS; for example, code 10 gives 2 × 7 = 14, the leading figure of its
    /// name.
    /// </summary>
    public class SienNameSealLogic : BaseLogic, zaltaZo.Shien.Logics.ISienNameSealLogic
    {
        // ページ単位の定義一覧
        private LabelSealTypeData[] labelSealTypeData = 
        {
            // id:10
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 10, LABEL_SEAL_NAME = "14面 四辺余白付 角丸 83mm×32mm",
                     TOP_MARGIN = 24.0f, LEFT_MARGIN = 20.0f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 2, CELL_ROWS = 7, CELL_WIDTH = 83.0f, CELL_HEIGHT = 32.0f, CELL_VERTICAL_MARGIN= 4.0f, CELL_HORIZONTAL_MARGIN = 4.0f, FONT_SIZE = 18.0f},
            // id:11
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 11, LABEL_SEAL_NAME = "18面 四辺余白付 角丸 63.5mm×46.5mm",
                     TOP_MARGIN = 9.0f, LEFT_MARGIN = 7.2f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 3, CELL_ROWS = 6, CELL_WIDTH = 63.5f, CELL_HEIGHT = 46.5f ,CELL_VERTICAL_MARGIN= 0.0f, CELL_HORIZONTAL_MARGIN = 2.55f, FONT_SIZE = 16.0f},
            // id:12
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 12, LABEL_SEAL_NAME = "20面 四辺余白付 角丸 83.8mm×25.4mm ",
                     TOP_MARGIN = 21.5f, LEFT_MARGIN = 19.3f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 2, CELL_ROWS = 10, CELL_WIDTH = 83.8f, CELL_HEIGHT = 25.4f,CELL_VERTICAL_MARGIN= 0.0f, CELL_HORIZONTAL_MARGIN = 3.8f, FONT_SIZE = 16.0f},
            // id:1
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 1, LABEL_SEAL_NAME = "30面 四辺余白付 角丸 53.3mm×25.4mm",
                     TOP_MARGIN = 21.5f, LEFT_MARGIN = 19.0f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 3, CELL_ROWS = 10, CELL_WIDTH = 53.3f, CELL_HEIGHT = 25.4f,CELL_VERTICAL_MARGIN= 0.0f, CELL_HORIZONTAL_MARGIN = 3.8f, FONT_SIZE = 14.0f},
            // id:2
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 2, LABEL_SEAL_NAME = "60面 四辺余白付 角丸 36mm×12mm",
                     TOP_MARGIN = 24.0f, LEFT_MARGIN = 27.0f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 4, CELL_ROWS = 15, CELL_WIDTH = 36.0f, CELL_HEIGHT = 12.0f,CELL_VERTICAL_MARGIN= 4.0f, CELL_HORIZONTAL_MARGIN = 4.0f, FONT_SIZE = 10.5f},
            // id:4
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 4, LABEL_SEAL_NAME = "80面 四辺余白付 角丸 36mm×8mm",
                     TOP_MARGIN = 24.0f, LEFT_MARGIN = 27.0f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 4, CELL_ROWS = 20, CELL_WIDTH = 36.0f, CELL_HEIGHT = 8.0f,CELL_VERTICAL_MARGIN= 4.0f, CELL_HORIZONTAL_MARGIN = 4.0f, FONT_SIZE = 10.5f},
            // id:5
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 5, LABEL_SEAL_NAME = "92面 四辺余白付 角丸 45mm×10mm",
                     TOP_MARGIN = 11.5f, LEFT_MARGIN = 12.0f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 4, CELL_ROWS = 23, CELL_WIDTH = 45.0f, CELL_HEIGHT = 10.0f, CELL_VERTICAL_MARGIN= 2.0f, CELL_HORIZONTAL_MARGIN = 2.0f, FONT_SIZE = 13.5f},
            // id:6
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 6, LABEL_SEAL_NAME = "95面 四辺余白付 角丸 35mm×12mm",
                     TOP_MARGIN = 16.5f, LEFT_MARGIN = 13.5f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 5, CELL_ROWS = 19, CELL_WIDTH = 35.0f, CELL_HEIGHT = 12.0f, CELL_VERTICAL_MARGIN= 2.0f, CELL_HORIZONTAL_MARGIN = 2.0f, FONT_SIZE = 10.5f},
            // id:7
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 7, LABEL_SEAL_NAME = "125面 四辺余白付 角丸 35mm×8mm",
                     TOP_MARGIN = 12.5f, LEFT_MARGIN = 13.5f, 
                     CELL_COLS = 5, CELL_ROWS = 25, CELL_WIDTH = 35.0f, CELL_HEIGHT = 8.0f,CELL_VERTICAL_MARGIN= 3.0f, CELL_HORIZONTAL_MARGIN = 2.0f, FONT_SIZE = 10.5f},
            // id:8
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 8, LABEL_SEAL_NAME = "150面 四辺余白付 角丸 28mm×8mm",
                     TOP_MARGIN = 12.5f, LEFT_MARGIN = 13.5f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 6, CELL_ROWS = 25, CELL_WIDTH = 28.0f, CELL_HEIGHT = 8.0f,CELL_VERTICAL_MARGIN= 3.0f, CELL_HORIZONTAL_MARGIN = 3.0f, FONT_SIZE = 8.5f},
            // id:9
            new LabelSealTypeData()
                { LABEL_SEAL_CD = 9, LABEL_SEAL_NAME = "200面 四辺余白付 角丸 20mm×8mm",
                     TOP_MARGIN = 12.5f, LEFT_MARGIN = 14.5f, CELL_ROUNDING_RADIUS = 20,
                     CELL_COLS = 8, CELL_ROWS = 25, CELL_WIDTH = 20.0f, CELL_HEIGHT = 8.0f,CELL_VERTICAL_MARGIN= 3.0f, CELL_HORIZONTAL_MARGIN = 3.0f, FONT_SIZE = 6.0f},
        };

        /// <summary>
        /// シールラベルの情報の取得
        /// </summary>
        /// <returns></returns>
        public List<LabelSealTypeData> GetLabelSealTypeList()
        {
            // ToList gives a new list on each call, in array order.
            return labelSealTypeData.ToList<LabelSealTypeData>();
        }
        /// <summary>
        /// シールラベルの選択された型情報の取得
        /// </summary>
        /// <returns></returns>
        public LabelSealTypeData GetLabelSealTypeData(int type)
        {
            // ret starts as a new object, but FirstOrDefault below replaces it, so an unknown code
            // returns null. Codes in the table are distinct, so at most one entry can match.
            LabelSealTypeData ret = new LabelSealTypeData();
            List<LabelSealTypeData> chosenLabelSealTypeData = new List<LabelSealTypeData>();

            try
            {
                // 帳票の種類で絞り込みします
                var retLabelTypeData = GetLabelSealTypeList();
                chosenLabelSealTypeData = retLabelTypeData.Where(q => q.LABEL_SEAL_CD == type).ToList<LabelSealTypeData>();

                // ただ1つ獲得します
                ret = chosenLabelSealTypeData.FirstOrDefault();
                
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の項目データ情報の取得処理に失敗しました。", e);
            }

            return ret;
        }

        /// <summary>
        /// 選択児童の取得
        /// </summary>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public List<JidoData> GetJidoDataBySelected(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var retSelected = new List<JidoData>();
            List<LabelSealTypeData> chosenLabelSealTypeData = new List<LabelSealTypeData>();
            try
            {
                // 児童の絞込み（全て）
                var jidoSelList = new List<int>();

                // A non-null JidoCdList is used as it stands, and if it is empty no child is
                // returned. When it is null, only the child with the lowest SYUSSEKI_BANGO is
                // taken. With no children at all the selection list stays empty.
                if (setting.JidoCdList != null)
                {
                    jidoSelList = setting.JidoCdList;
                }
                else
                {
                    var dummyJido = jidoData.OrderBy(o => o.SYUSSEKI_BANGO).FirstOrDefault();
                    if (dummyJido != null) { jidoSelList.Add(dummyJido.JIDO_CD); }
                }

                // The result keeps SYUSSEKI_BANGO order whatever the order of codes in JidoCdList,
                // and codes with no matching child are ignored.
                retSelected = jidoData.Where(q => jidoSelList.Contains(q.JIDO_CD)).OrderBy(o => o.SYUSSEKI_BANGO).ToList<JidoData>();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("選択児童の取得に失敗しました。", e);
            }

            return retSelected;
        }

        /// <summary>
        /// 児童シールデータの作成
        /// </summary>
        /// <returns></returns>
        public DataTable CreateJidoSealData(List<JidoData> jidoData, NameSealSettingValue sealSetting, CurrentSettingValues setting)
        {
            DataTable dt = new DataTable();

            try
            {
                string retData;

                var labelSealType = sealSetting.LABEL_SEAL_TYPE_DATA;

                // _itemAmount is the number of cells on one sheet, and one table row stands for
                // one sheet.
                int _itemAmount = labelSealType.CELL_ROWS * labelSealType.CELL_COLS;

                //テーブルにカラム追加
                int csn = 1;

                // Column suffixes run from 1 to _itemAmount, counting across each cell row before
                // moving down. On a 3 × 10 sheet, suffixes 1 to 3 belong to the first row and 4
                // starts the second.
                for (int r = 0; r < labelSealType.CELL_ROWS; r++)
                {
                    for (int c = 0; c < labelSealType.CELL_COLS; c++)
                    {
                        var cn = csn.ToString();
                        dt.Columns.Add("JIDO_NAME_" + cn, typeof(string));
                        dt.Columns.Add("CLASS_NAME_" + cn, typeof(string));
                        csn += 1;
                    }
                }

                var listJidoName = new List<string>();
                var listClassName = new List<string>();
                // Each child's name is repeated jidoCountPerSeal times. When the setting is 999
                // the repeat count becomes _itemAmount, so with code 1 (3 × 10 = 30 cells) each
                // name fills one whole sheet.
                var jidoCountPerSeal = sealSetting.JIDO_PER_SEAL_COUNT != 999 ? sealSetting.JIDO_PER_SEAL_COUNT : _itemAmount;

                foreach (var lstItem in jidoData.ToList())
                {
                    for (int i = 0; i < jidoCountPerSeal; i++)
                    {
                        // IS_DISP_KANA picks the kana name instead of the plain one. When
                        // IS_SUFFIX is set, TEXT_SUFFIX is appended to whichever name was picked.
                        // Every copy gets the same class name from the settings.
                        retData = (!sealSetting.IS_DISP_KANA) ? lstItem.JIDO_NAME : lstItem.JIDO_NAME_KANA;
                        if (sealSetting.IS_SUFFIX)
                        {
                            retData += sealSetting.TEXT_SUFFIX;                            
                        }

                        listJidoName.Add(retData);
                        listClassName.Add(setting.ClassName);


                    }
                }

                int listCount = listJidoName.Count();
                // The page count is names divided by cells, rounded up, except that zero names
                // still give one page. For example, 2 children × 20 copies = 40 names on a 30-cell
                // sheet gives 40 / 30 = 1, plus 1 = 2 pages. Exactly 60 names gives 2 pages with
                // no extra, and 0 names gives 0 + 1 = 1 empty row.
                int lisPlus = (listCount > 0 && listCount % _itemAmount == 0) ? 0 : 1;
                int pageAmount = listCount / _itemAmount + lisPlus;               


                int idx = 0;
                var cName = "";

                for (int p = 0; p < pageAmount; p++)
                {
                    var r1 = dt.NewRow();
                    for (int c1 = 1; c1 <= _itemAmount; c1++)
                    {
                        cName = c1.ToString();
                        // Once the names run out on the last page, the loop stops and the
                        // remaining cells stay DBNull. In the 40-name example, the second row
                        // fills suffixes 1 to 10 only.
                        if (idx > listCount - 1)
                            break;

                        r1["JIDO_NAME_" + cName] = listJidoName[idx];
                        r1["CLASS_NAME_" + cName] = listClassName[idx];
                        idx += 1;
                    }
                    // A row is added even when it is only partly filled, so the table ends with
                    // pageAmount rows.
                    dt.Rows.Add(r1);                   
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }

            return dt;
        }



    }
}
