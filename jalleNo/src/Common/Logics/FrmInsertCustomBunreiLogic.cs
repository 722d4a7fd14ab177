/*
 * Prepares the data for a three-column read-only grid of dated remarks and memos, kept in an XML
 * file grouped into setting elements by grade and class code. AddDataColumnLeft supplies the
 * layout of the columns, and their names match the columns CreateCustomBunreiForGridData creates,
 * which is how rows bind to cells. The grid data and the class-name list both read the file
 * through LoadXmlDocument. Each catches every exception, logs it and returns whatever it built
 * before the failure instead of throwing.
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
    /// 所見文入力のビジネスロジックを提供するクラス
    /// </summary>
    public class FrmInsertCustomBunreiLogic : BaseLogic, IFrmInsertCustomBunreiLogic
    {
        #region 定数  

        /// <summary>デフォルトサイズ(アルバム印刷時のグリッドサイズより)</summary>
        private const int DEFAULT_WIDTH = 90;
        /// <summary>
        /// Sizes below are derived from these two values. The date cell is 45 wide, the remark cell
        /// 450, the memo cell 180, and every header label is 30 high.
        /// </summary>
        private const int DEFAULT_HEIGHT = 120;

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

            //日付
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "DATE_TIME",
                HeaderCaption = "日付",
                OriginXY = new int[] { iCnt = iCnt + 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(DEFAULT_WIDTH / 2, DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(DEFAULT_WIDTH / 2, DEFAULT_HEIGHT / 4),
                HeaderTextHAlign = Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = Data.Enums.InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = FONT_SIZE_CAPTION,
                CellFontSize = FONT_SIZE_CAPTION,
            });

            //所見
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "NAIYO",
                HeaderCaption = "所見",
                OriginXY = new int[] { iCnt = iCnt + 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size((DEFAULT_WIDTH * 5), DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size((DEFAULT_WIDTH * 5), DEFAULT_HEIGHT / 4),
                HeaderTextHAlign = Data.Enums.InfragisticsHAlign.Center,
                HeaderFontSize = FONT_SIZE_CAPTION,
                CellFontSize = FONT_SIZE_SCORE,
                CellFontName = "ＭＳ ゴシック",
                CellMultiLine = Data.Enums.InfragisticsDefaultableBoolean.True,
                CellTrimText = Data.Enums.InfragisticsTextTrimming.Word,
                TextHAlign = Data.Enums.InfragisticsHAlign.Left,
                TextVAlign = Data.Enums.InfragisticsVAlign.Top,
                ImeMode = ImeMode.On,
                IsReadOnly = true
            });

            //メモ
            addGridColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "MEMO",
                HeaderCaption = "メモ",
                OriginXY = new int[] { iCnt = iCnt + 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size((DEFAULT_WIDTH * 2), DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size((DEFAULT_WIDTH * 2), DEFAULT_HEIGHT / 4),
                HeaderTextHAlign = Data.Enums.InfragisticsHAlign.Center,
                HeaderFontSize = FONT_SIZE_CAPTION,
                CellFontSize = FONT_SIZE_SCORE,
                CellFontName = "ＭＳ ゴシック",
                CellMultiLine = Data.Enums.InfragisticsDefaultableBoolean.True,
                CellTrimText = Data.Enums.InfragisticsTextTrimming.Word,
                TextHAlign = Data.Enums.InfragisticsHAlign.Left,
                TextVAlign = Data.Enums.InfragisticsVAlign.Top,
                ImeMode = ImeMode.On,
                IsReadOnly = true
            });

            #endregion  

            // iCnt is raised before each use, so the three columns sit at x positions 1, 2 and 3
            // in row 0.
            return addGridColumnList;
        }

        /// <summary>
        /// 帳票用グリッドデータセットを作成します
        /// </summary>
        /// <param name="xmlFilePath">所見文xmlファイルのパス</param>
        /// <param name="gakunenCd">学年</param>
        /// <param name="classCd">登録者のクラス</param>
        /// <returns>帳票用グリッドデータセット</returns>
        public DataTable CreateCustomBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd)
        {
            // 帳票用グリッドデータセットの作成
            DataTable dtGridData = new DataTable();
            // These names must match the ColumnName values in AddDataColumnLeft for the grid to
            // bind each value to its column.
            dtGridData.Columns.Add("DATE_TIME", typeof(string));
            dtGridData.Columns.Add("NAIYO", typeof(string));
            dtGridData.Columns.Add("MEMO", typeof(string));

            System.Collections.Generic.IEnumerable<XElement> targetXE = null;
            XDocument xdoc = new XDocument();

            try
            {
                //所見文のxmlを読み込み
                xdoc = LoadXmlDocument(xmlFilePath);

                // A class code of 0 selects every setting of the grade. Any other value also
                // requires the classcd attribute to match. Both are compared as the decimal text
                // of the int.
                if (classCd == 0)
                {
                    //学年単位で抽出
                    targetXE = xdoc.Element("root").Elements("setting")
                                    .Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())).Elements("data");
                }
                else
                {
                    //学年とクラスで抽出
                    targetXE = xdoc.Element("root").Elements("setting")
                                    .Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString()) && p.Attribute("classcd").Value.Equals(classCd.ToString())).Elements("data");
                }

                // The query runs lazily here. A setting or data element missing a used attribute
                // throws a NullReferenceException inside the try, which ends the loop.
                foreach (XElement node in targetXE)
                {
                    DataRow dtNewRow = dtGridData.NewRow();
                    dtNewRow["DATE_TIME"] = node.Attribute("date").Value.ToString();
                    dtNewRow["NAIYO"] = node.Attribute("text").Value.ToString();
                    dtNewRow["MEMO"] = node.Attribute("memo").Value.ToString();

                    // Inserting each row at position 0 reverses the file order. Data elements A, B
                    // and C come out as rows C, B and A, so the last entry in the file is shown
                    // first.
                    dtGridData.Rows.InsertAt(dtNewRow, 0);
                }
            }
            catch (Exception e)
            {
                // Errors are not rethrown. The caller gets the table with any rows added before
                // the failure, or an empty table with its three columns if the file could not be
                // read.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return dtGridData;
        }

        /// <summary>
        /// 登録されている担任名のリストを取得します
        /// </summary>
        /// <param name="xmlFilePath">所見文xmlファイルのパス</param>
        /// <param name="gakunenCd">学年</param>
        /// <returns>担任名のリスト</returns>
        public Dictionary<int,string> GetClassNameList(string xmlFilePath, int gakunenCd)
        {
            // 担任名リストの作成
            Dictionary<int, string> dicTanninName = new Dictionary<int, string>();

            System.Collections.Generic.IEnumerable<XElement> targetXE = null;
            XDocument xdoc = new XDocument();

            try
            {
                //所見文のxmlを読み込み
                xdoc = LoadXmlDocument(xmlFilePath);

                //学年単位で抽出
                targetXE = xdoc.Element("root").Elements("setting")
                                    .Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())).Elements("data");

                //登録されている担任情報を取得
                foreach (XElement node in targetXE)
                {
                    // Each data element needs an integer classcd and a name attribute. A repeated
                    // class code or a non-integer value throws, and the catch keeps only the
                    // entries added before it.
                    dicTanninName.Add(int.Parse(node.Attribute("classcd").Value),node.Attribute("name").Value.ToString());
                }
            }
            catch (Exception e)
            {
                // As in the grid loader, failures are logged and the partial dictionary is
                // returned, empty when the file could not be loaded.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            // The keys are the class codes read from the data elements, and the values are the
            // name attributes.
            return dicTanninName;
        }

        /// <summary>
        /// DTDを処理せずにxmlファイルを読み込みます
        /// </summary>
        /// <param name="xmlFilePath">xmlファイルのパス</param>
        /// <returns>読み込んだxmlドキュメント</returns>
        private static XDocument LoadXmlDocument(string xmlFilePath)
        {
            // Prohibit makes XmlReader throw an XmlException if the file contains a DTD. A null
            // resolver means no external resource is fetched. Ignoring whitespace drops the
            // formatting text nodes between elements.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
                IgnoreWhitespace = true
            };

            // XDocument.Load reads the whole document into memory before the using block closes
            // the reader and its file.
            using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
            {
                return XDocument.Load(reader);
            }
        }

        #endregion

    }
}
