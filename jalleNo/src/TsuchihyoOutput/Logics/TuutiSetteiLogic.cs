/*
 * Stores notice settings as a flat XML file: a root "property" element whose children are named
 * after the settings. ReadTuutiProperty walks every element and copies its text into a
 * TuutiSetteiData by element name. WriteTuutiProperty writes the keys listed in tuutiConfig, in
 * that order. Both methods log exceptions instead of throwing, and close their reader or writer in
 * finally.
 */
using System;
using System.Text;
using jalleNo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Base.Extensions;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoOutput.Logics;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// --------------------------------------------------
    /// <summary>
    /// 共通ロジッククラス（通知設定用）
    /// </summary>
    /// --------------------------------------------------
    public class TuutiSetteiLogic : BaseLogic, ITuutiSetteiLogic
    {
        /// <summary>
        /// 通知Setting属性
        /// </summary>
        String[] tuutiConfig = { "NENDO_GENGOU",
                                 "NENDO_WAREKI",
                                 "TUUTI_TITLE",
                                 "GAKKO_NAME",
                                 "KOCYO_NAME",

                                 "SYURYO_YEAR",
                                 "SYURYO_MONTH",
                                 "SYURYO_DAY",

                                 "TUUTI_HYOJI",

                               };
        /// --------------------------------------------------
        /// <summary>
        /// ファイルから通知欄プロパティ読込
        /// </summary>
        /// <param name="fileName">通知欄プロパティファイル</param>
        /// <returns>通知欄プロパティ</returns>
        /// --------------------------------------------------
        public TuutiSetteiData ReadTuutiProperty(string fileName)
        {
            XmlTextReader xmlReader = null;     // XmlTextReaderインスタンス
            // The result is created before the try block, so callers get a default or partly
            // filled instance, never null, when the file is missing or parsing fails.
            TuutiSetteiData tuutiSetteiData = new TuutiSetteiData();  // 返却データ格納用

            try
            {
                // A missing file is not treated as an error: the empty data object is returned as
                // is.
                if (File.Exists(fileName))
                {
                    //XMLファイル(ファイル名指定)を開く
                    xmlReader = new XmlTextReader(fileName);
                    // With no resolver, external resources that the file refers to, such as DTDs,
                    // are not fetched.
                    xmlReader.XmlResolver = null;

                    //XMLファイルが終了するまで繰り返す
                    while (xmlReader.Read())
                    {
                        //ノードが要素の場合
                        if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            // Only the root wrapper is skipped; any other element name, including
                            // ones not in tuutiConfig, is passed to SetPropertyValue.
                            if (xmlReader.LocalName != "property")
                            {

                                switch (xmlReader.LocalName)
                                {
                                    case "TUUTI_HYOJI":
                                        // TUUTI_HYOJI is stored as an int, and empty text maps to
                                        // 0 (an empty element gives 0, "1" gives 1). Non-numeric
                                        // text throws FormatException, which ends the loop, so
                                        // later elements stay unset.
                                        string hyoji = xmlReader.ReadString();
                                        tuutiSetteiData.SetPropertyValue(xmlReader.LocalName, Int32.Parse(String.IsNullOrEmpty(hyoji) ? "0" : hyoji));
                                        break;
                                    default:
                                        //指定した属性値に読取ったデータをセット
                                        tuutiSetteiData.SetPropertyValue(xmlReader.LocalName, xmlReader.ReadString());
                                        break;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                // エラーログ出力
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
            // Reached after a caught exception too, returning whatever was set before the failure.
            return tuutiSetteiData;
        }


        /// --------------------------------------------------
        /// <summary>
        /// ファイルに通知欄プロパティ出力
        /// </summary>
        /// <param name="fileName">通知欄プロパティファイル</param>
        /// <param name="tuutiSetteiDat">通知欄プロパティデータ</param>
        /// --------------------------------------------------
        public void WriteTuutiProperty(string fileName, TuutiSetteiData tuutiSetteiDat)
        {
            XmlTextWriter xmlWriter = null;

            try
            {
                //XMLファイルを書き込む
                xmlWriter = new XmlTextWriter(fileName, Encoding.UTF8);

                // XML宣言追加
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                // Passing true writes the XML declaration with standalone="yes".
                xmlWriter.WriteStartDocument(true);

                xmlWriter.WriteStartElement("property");
                foreach (String element in tuutiConfig)
                {
                    // A null value is written as an empty element, which ReadTuutiProperty reads
                    // back as an empty string, or as 0 for TUUTI_HYOJI.
                    xmlWriter.WriteElementString(element, tuutiSetteiDat.GetPropertyValue(element) != null ? tuutiSetteiDat.GetPropertyValue(element).ToString() : String.Empty);
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

            }
            catch (Exception exp)
            {
                // エラーログ出力
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                // The message is also echoed to the console, which the read path does not do.
                System.Console.WriteLine(exp.Message);
            }
            finally
            {
                // xmlWriter is still null if the constructor threw, for example on a bad path.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }
    }
}
