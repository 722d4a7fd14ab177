/*
 * Builds a three-column grid layout for editing input signs and moves those signs between an XML
 * file and the screen. CreateInputSignForGridData reads the root/data elements into a DataTable
 * whose column names match the layout from AddDataColumnLeft. WriteInputSignForGridData writes
 * edited signs back onto the matching elements. GetInputSignTableData turns the same file into a
 * lookup keyed by code plus one. The three XML methods load the file on every call and share no
 * state, and each logs an exception and returns what it has instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 個人成績入力設定画面ロジッククラス実装
    /// </summary>
    /// <remarks>
    /// 個人成績入力の設定情報を画面表示する処理を実装する<br />
    /// </remarks>
    class FrmSetteiInputSignLogic :
        jalleNo.Common.Logics.BaseLogic, IFrmSetteiInputSignLogic
    {
        /// <summary>
        /// グリッドのデフォルト幅
        /// </summary>
        private const int DEFAULT_WIDTH = 150; 

        /// <summary>
        /// グリッドのデフォルトの高さ
        /// </summary>
        private const int DEFAULT_HEIGHT = 30; 

        /// <summary>
        /// フォントサイズ(見出し)
        /// </summary>
        private const float FONT_SIZE_CAPTION = 9f; 

        /// <summary>
        /// フォントサイズ(得点)
        /// </summary>
        private const float FONT_SIZE_SCORE = 12f;
        /// <summary>
        /// 左側のグリッドのデータを生成する
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            var listSettings = new List<AddGridColumnSetting>();
            // x is the grid column index, so the pre-increments below place the three columns at
            // 0, 1 and 2 in row 0.
            int x = 0;

            // The code column is read-only and flagged InnerFlg, and its name matches the
            // TARGET_CODE column of the table built below, so the table's rows bind to it.
            listSettings.Add(new AddGridColumnSetting(){ 
                ColumnName = "TARGET_CODE", HeaderCaption = "No",
                OriginXY = new int[] { x, 0 }, SpanXY = new int[] { 1, 1 },
                IsReadOnly= true, InnerFlg = true});

            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "ITEM_NAME", HeaderCaption = "項目名",
                OriginXY = new int[] { ++x, 0 }, SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(DEFAULT_WIDTH, DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = System.Drawing.Color.LightYellow,
                HeaderFontSize = FONT_SIZE_CAPTION,
            });

            // This is the one column here not marked read-only: MaxLength is 2, the IME starts in
            // Hiragana, and cells use the score font size of 12 against 9 for headers.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "INPUT_SIGN", HeaderCaption = "入力符号",
                OriginXY = new int[] { ++x, 0 }, SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new System.Drawing.Size(DEFAULT_WIDTH, DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new System.Drawing.Size(DEFAULT_WIDTH, DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                HeaderFontSize = FONT_SIZE_CAPTION,
                CellFontSize = FONT_SIZE_SCORE,
                CellFontName = "ＭＳ ゴシック",
                CellTrimText = InfragisticsTextTrimming.Word,
                MaxLength = 2,
                ImeMode = System.Windows.Forms.ImeMode.Hiragana
            });          
            return listSettings;
        }
        /// <summary>
        /// 入力符号設定情報をREADする
        /// </summary>
        /// <param name="xmlFilePath">入力符号設定情報(XML)のパス</param>
        /// <returns>入力符号設定情報データテーブル</returns>
        public DataTable CreateInputSignForGridData(string xmlFilePath)
        {
            DataTable dtSetting = new DataTable();
            try
            {
                // Column order matters because the loop below fills rows by index 0, 1 and 2 from
                // hugoucd, name and inputsign.
                dtSetting.Columns.Add("TARGET_CODE", typeof(string));   //対象コード  
                dtSetting.Columns.Add("ITEM_NAME", typeof(string));   //項目名  
                dtSetting.Columns.Add("INPUT_SIGN", typeof(string));   //入力符号  
                IEnumerable<XElement> nodes = null;
                var xmlDoc = new XDocument();

                xmlDoc = XDocument.Load(xmlFilePath);
                // Only direct data children of the root element are read; if there is no root
                // element, Element returns null and the resulting exception is caught below.
                nodes = xmlDoc.Element("root").Elements("data");
                DataRow row;
                foreach (XElement node in nodes)
                {
                    row = dtSetting.NewRow();
                    // A data element missing any of the three attributes throws here, and the rows
                    // added before it stay in the table.
                    row[0] = node.Attribute("hugoucd").Value.ToString();
                    row[1] = node.Attribute("name").Value.ToString();
                    row[2] = node.Attribute("inputsign").Value.ToString();
                    dtSetting.Rows.Add(row);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a caller gets an empty or partly filled
                // table rather than an exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            return dtSetting;
        }
        /// <summary>
        /// 入力符号設定情報をWriteする
        /// </summary>
        /// <param name="xmlFilePath">入力符号設定情報(XML)のパス</param>
        /// <param name="dtInputSignData">入力符号情報</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteInputSignForGridData(string xmlFilePath,DataTable dtInputSignData)
        {
            bool ret = true;
            IEnumerable<XElement> nodes = null;
            var xmlDoc = new XDocument();
            try
            {
                xmlDoc = XDocument.Load(xmlFilePath);
                // nodes is a lazy query, so each lookup below scans the data elements of the
                // loaded document again.
                nodes = xmlDoc.Element("root").Elements("data");         

                foreach(DataRow drInputSignData in dtInputSignData.Rows)
                {
                    // Equals takes the cell as an object, so it matches only when the cell holds a
                    // string equal to the hugoucd attribute; rows with no match are skipped and
                    // their signs are not written.
                    var node = nodes.Where(x => x.Attribute("hugoucd").Value.Equals(
                        drInputSignData["TARGET_CODE"])).FirstOrDefault();

                    if(node != null)
                    {
                        node.SetAttributeValue("inputsign",
                            drInputSignData["INPUT_SIGN"].ToString());
                    }
                }
                // The whole document, including elements that were not touched, is saved over the
                // same path only after every row has been applied.
                xmlDoc.Save(xmlFilePath);
            }
            catch (Exception ex)
            {
                // A failure in the load, the lookup or the save reports false; if the exception
                // came before Save, the file is left as it was.
                ret = false;
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// 入力符号設定情報を取得する
        /// </summary>
        /// <param name="xmlFilePath">入力符号設定情報(XML)のパス</param>
        /// <returns>入力符号情報格納Dictionary</returns>
        public Dictionary<int, string> GetInputSignTableData(string xmlFilePath)
        {
            Dictionary<int, string> dicTargetCode = new Dictionary<int, string>();
            try
            {
                IEnumerable<XElement> nodes = null;
                var xmlDoc = new XDocument();
                xmlDoc = XDocument.Load(xmlFilePath);
                nodes = xmlDoc.Element("root").Elements("data");
                // Key 0 is reserved for an empty sign, which is why each code is shifted up by one
                // below.
                dicTargetCode.Add(0, string.Empty);
                foreach (XElement node in nodes)
                {
                    // For example, hugoucd "0" gives key 1 and "4" gives key 5; a non-numeric code
                    // throws FormatException and a repeated code throws on Add, both caught below
                    // with the entries added so far kept.
                    var key = int.Parse(node.Attribute("hugoucd").Value) + 1;   //記号の連番
                    var value = node.Attribute("inputsign").Value.ToString();   //入力符号
                    dicTargetCode.Add(key,value);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            return dicTargetCode;
        }
    }
}
