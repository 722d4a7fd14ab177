/*
 * Prepares a grid of text-replacement pairs kept in an XML file and writes edits made in that grid
 * back to the same file. AddDataColumnLeft lays out a No column marked InnerFlg plus editable
 * before and after columns. CreateReplaceTextGridData fills a table with matching column names
 * from the file's data elements. WriteReplaceTextForGridData matches grid rows to those elements
 * by code and updates only their two text attributes.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using Data = zaltaZo.Data;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// 要録一括文字置換のビジネスロジックを提供するクラス
    /// </summary>
    public class FrmYourokuIkkatsuReplaceTextLogic : BaseLogic, IFrmYourokuIkkatsuReplaceTextLogic
    {
        #region 定数  


        /// <summary>デフォルトサイズ(アルバム印刷時のグリッドサイズより)</summary>
        private const int DEFAULT_WIDTH = 150;
        /// <summary>
        /// Both text columns get header labels 150 wide and 30 high.
        /// </summary>
        private const int DEFAULT_HEIGHT = 30;

        /// <summary>見出しラベル用フォントサイズ</summary>
        private const float FONT_SIZE_CAPTION = 9f;

        /// <summary>点数グリッド用フォントサイズ</summary>
        private const float FONT_SIZE_SCORE = 12f;

        #endregion
        #region メソッド

        /// <summary>
        /// 列表示定義(左半分)を追加する
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            //帳票グリッド用
            List<AddGridColumnSetting> addGridColumnList = new List<AddGridColumnSetting>();

            //列カウント
            int iCnt = 0;

            #region 左半分

            //Noカラム
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "TARGET_CODE",
                HeaderCaption = "No",
                OriginXY = new int[] { iCnt, 0 },
                SpanXY = new int[] { 1, 1 },
                IsReadOnly = true,
                InnerFlg = true,
            });

            //置換前
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "BEFORE_TEXT",
                HeaderCaption = "置換前",
                OriginXY = new int[] { iCnt = iCnt + 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT),
                HeaderTextHAlign = Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = Data.Enums.InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                HeaderFontSize = FONT_SIZE_CAPTION,
            });

            //置換後
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "AFTER_TEXT",
                HeaderCaption = "置換後",
                OriginXY = new int[] { iCnt = iCnt + 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT),
                HeaderTextHAlign = Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = Data.Enums.InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
            });

            #endregion  

            // The No column stays at x 0 because iCnt is read there without being raised. The two
            // text columns then take x 1 and x 2.
            return addGridColumnList;
        }

        /// <summary>
        /// 帳票用グリッドデータセットを作成します
        /// </summary>
        /// <param name="xmlFilePath">置換確認xmlファイルのパス</param>
        /// <returns>帳票用グリッドデータセット</returns>
        public DataTable CreateReplaceTextGridData(string xmlFilePath)
        {
            // 帳票用グリッドデータセットの作成
            DataTable dtGridData = new DataTable();

            try
            {
                // The columns are added inside the try. These names are the ones the column
                // settings and WriteReplaceTextForGridData use.
                dtGridData.Columns.Add("TARGET_CODE", typeof(string));
                dtGridData.Columns.Add("BEFORE_TEXT", typeof(string));
                dtGridData.Columns.Add("AFTER_TEXT", typeof(string));

                System.Collections.Generic.IEnumerable<XElement> targetXE = null;
                XDocument xdoc = new XDocument();

                //置換対象文字列のxmlを読み込み
                xdoc = LoadXmlDocument(xmlFilePath);

                // Only data elements directly under root are read, and each must carry code,
                // baseText and replaceText attributes.
                targetXE = xdoc.Element("root").Elements("data");

                foreach (XElement node in targetXE)
                {
                    DataRow dtNewRow = dtGridData.NewRow();
                    dtNewRow["TARGET_CODE"] = node.Attribute("code").Value.ToString();
                    dtNewRow["BEFORE_TEXT"] = node.Attribute("baseText").Value.ToString();
                    dtNewRow["AFTER_TEXT"] = node.Attribute("replaceText").Value.ToString();

                    // Rows are appended in file order, unlike the remark grid, which reverses its
                    // order.
                    dtGridData.Rows.Add(dtNewRow);
                }
            }
            catch (Exception e)
            {
                // A missing attribute or unreadable file is only logged. The rows read so far are
                // returned.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return dtGridData;
        }

        /// <summary>
        /// グリッドの入力情報をxmlに登録します
        /// </summary>
        /// <param name="xmlFilePath">置換確認のxmlファイルのパス</param>
        /// <param name="dtInputSignData">グリッドに登録したデータ</param>
        /// <returns>成功した場合にTrue</returns>
        public bool WriteReplaceTextForGridData(string xmlFilePath, DataTable dtInputSignData)
        {
            // The result becomes true only after the file has been saved.
            bool ret = false;

            try
            {
                XDocument xdoc = LoadXmlDocument(xmlFilePath);

                // This query is lazy. It is run again for every grid row, scanning the data
                // elements from the start each time.
                System.Collections.Generic.IEnumerable <XElement> targetXE = xdoc.Element("root").Elements("data");

                foreach (DataRow drInputSignData in dtInputSignData.Rows)
                {
                    // string.Equals(object) matches only when the cell holds a string with the
                    // same text. A DBNull code never matches, and only the first element with that
                    // code is updated.
                    System.Xml.Linq.XElement element = targetXE
                        .Where(p => p.Attribute("code").Value.Equals(drInputSignData["TARGET_CODE"])).FirstOrDefault();
                    // Grid rows with no matching element are skipped. No new data elements are
                    // ever added, so the file keeps its set of codes.
                    if (element != null)
                    {
                        element.SetAttributeValue("baseText", drInputSignData["BEFORE_TEXT"].ToString());
                        // A null cell becomes an empty string through ToString, so clearing a cell
                        // writes an empty attribute.
                        element.SetAttributeValue("replaceText", drInputSignData["AFTER_TEXT"].ToString());
                    }

                }

                //存在した場合、上書き保存
                xdoc.Save(xmlFilePath);
                // The file is rewritten even when no row matched, which saves the reloaded content
                // unchanged.
                ret = true;
            }
            catch (Exception e)
            {
                // Any failure, on load, matching or save, is logged and reported as false.
                ret = false;
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            // A true result means the whole document was saved with every matched row applied.
            return ret;
        }

        /// <summary>
        /// DTDを処理せずにxmlファイルを読み込みます
        /// </summary>
        /// <param name="xmlFilePath">xmlファイルのパス</param>
        /// <returns>読み込んだxmlドキュメント</returns>
        private static XDocument LoadXmlDocument(string xmlFilePath)
        {
            // A DTD in the file makes the reader throw, and no external resources are resolved.
            // Whitespace-only text is dropped, so Save later writes the document without the
            // original formatting.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
                IgnoreWhitespace = true
            };

            // The whole document is loaded before the reader closes, so the file is no longer held
            // open when Save writes to the same path.
            using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
            {
                return XDocument.Load(reader);
            }
        }
        #endregion
    }
}
