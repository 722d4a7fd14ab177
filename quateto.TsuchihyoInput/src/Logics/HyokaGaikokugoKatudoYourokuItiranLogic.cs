/*
 * Logic for the foreign-language activity Youroku list screen, built on the list logic and
 * reaching the same BL object through a Youroku interface. Its column builders set the band's row
 * height from a multiplier the BL reports, either a column count or the number of terms.
 * GridCopyGakkiAllToYouroku is the one method with its own logic. For each grid row and custom
 * item, it joins the non-empty term texts in the order of the fixed term table and writes them
 * into that item's Youroku cell. The update method hides the base one with new.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Xml.Linq;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 外国語活動記録ロジック
    ///     要録用
    /// </summary>
    public class HyokaGaikokugoKatudoYourokuItiranLogic : HyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// 外国語活動記録画面（要録）のインターフェイス型のフィールド
        /// </summary>
        private IHyokaGaikokugoKatudoYourokuItiranLogic hyokaGaikokugoKatudoYourokuItiranLogicBl;

        /// <summary>
        /// ロジッククラスでの学期リスト
        /// </summary>
        private GakkiData[] gakkiList =
                     {new GakkiData{ GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
                      new GakkiData{ GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
                      new GakkiData{ GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
                      new GakkiData{ GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
                      new GakkiData{ GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
                      new GakkiData{ GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
                      new GakkiData{ GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" }};

        /// <summary>
        /// インスタンス化
        /// </summary>
        /// <param name="logicId"></param>
        public HyokaGaikokugoKatudoYourokuItiranLogic(BLCLSID logicId)
            : base(logicId)
        {
            // Depends on the base constructor having set hyokaGaikokugoKatudoItiranLogicBl first.
            // The cast throws InvalidCastException if the object lacks
            // IHyokaGaikokugoKatudoYourokuItiranLogic.
            this.hyokaGaikokugoKatudoYourokuItiranLogicBl = (IHyokaGaikokugoKatudoYourokuItiranLogic)this.hyokaGaikokugoKatudoItiranLogicBl;
        }

        /// <summary>
        /// データ列の作成-左に表示する見出し項目の分
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            Size totalSize;
            // Multiplier for the row height, set by the BL call below.
            int totalCol;

            // Unlike the base version, this BL call also takes the settings and reports a count as
            // well as a size.
            var columns = this.hyokaGaikokugoKatudoYourokuItiranLogicBl.AddDataColumnLeft(xelm, setting, out totalSize, out totalCol);

            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, light: light != true, isTotal: isTotal, enableDispFlg: light);

            // Row height is the reported height times the count. For example, a height of 20 with
            // a count of 4 gives 80, and a count of 0 gives 0.
            band.Override.DefaultRowHeight = totalSize.Height * totalCol;
        }

        /// <summary>
        /// データ列の作成-右に表示する見出し項目の分
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <param name="setting"></param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting)
        {
            // Local list from the BL that shadows the fixed gakkiList field. Only its Count is
            // used here.
            List<GakkiData> gakkiList;
            Size totalSize;

            var columns = this.hyokaGaikokugoKatudoYourokuItiranLogicBl.AddDataColumnRight(customType, xelm, setting, out gakkiList, out totalSize);

            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, light: light != true, isTotal: isTotal, enableDispFlg: light);

            // One height unit per term the BL returned, so a height of 20 with three terms gives
            // 60.
            band.Override.DefaultRowHeight = totalSize.Height * gakkiList.Count;
        }

        /// <summary>
        /// データソース作成の準備　外国語活動記録（要録）画面用　学期のtable
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Term table for the Youroku screen, built by the BL from the settings.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 児童リストを作成
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The BL converts the JidoData list into a DataTable according to the settings.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.GetJidoData(jidoData, setting);
        }

        /// <summary>
        /// 一覧のデータを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Overload of the inherited four-argument method that passes isJidoAll through the
            // Youroku interface.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 全学期のデータを、要録一覧画面の入力欄にコピー
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="customType"></param>
        /// <param name="setting"></param>
        public void GridCopyGakkiAllToYouroku(UltraGrid grid, List<JidoSidoTuutiData> data, List<UserCustomKomokuData> customType, CurrentSettingValues setting)
        {
            // 選択された学期制・色に対応して、第1・2学期など必要な範囲指定（要録以外）
            var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != Constants.GakkiCdYouroku).ToList();

            // Any exception, such as int.Parse failing on non-numeric JIDO_CD cell text, is logged
            // as a warning and ends the whole copy. Cells already written in earlier rows keep
            // their new values.
            try
            {
                // The term filter above keeps the table entries of the chosen term system other
                // than those coded GakkiCdYouroku. GakkiseiCd 3 gives the 1学期 to 3学期 entries, and
                // 2 gives 前期 and 後期. Any other value gives no terms, so no cell is changed.
                foreach (var row in grid.Rows)
                {
                    // 登録された項目名ループ
                    foreach (var custom in customType.ToList())
                    {
                        // Reset for each row and custom item, so text never carries over between
                        // cells.
                        var boxText = string.Empty;

                        // Used only to build the target column key.
                        var customtypeCd = custom.CUSTOM_TYPE_CD.ToString();

                        // グリッド↑の、学期単位ループ処理
                        foreach (var gakki in gakkiList.ToList())
                        {
                            // Takes the first record matching the term, the row's JIDO_CD and the
                            // custom type, so later duplicates are ignored. int.Parse is evaluated
                            // only for records whose GAKKI_CD already matches.
                            var w = data.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == int.Parse(row.Cells["JIDO_CD"].Text) && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);

                            if (w != null)
                            {
                                var temp = w.NAIYO_CUSTOM.ToNullOrString(true);

                                // Empty texts are skipped. For example, term 1 "A", term 2 empty
                                // and term 3 "C" give "A" + NewLine + "C" + NewLine.
                                if (temp != string.Empty)
                                {
                                    // 入力があれば、結合してboxTextに格納し、改行記号を付与
                                    boxText += temp + Environment.NewLine;
                                }
                            }
                        }

                        // Writes only when something other than line breaks was collected.
                        // Otherwise the existing cell value is left as it was.
                        if (boxText.TrimEnd('\r', '\n') != string.Empty)
                        {
                            // The value keeps its trailing line break. The key is NAIYO_CUSTOM_
                            // plus the custom type code plus _99, e.g. NAIYO_CUSTOM_5_99 for code
                            // 5.
                            row.Cells["NAIYO_CUSTOM_" + customtypeCd + "_99"].Value = boxText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージを出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// データ更新　要録画面用
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public new ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // Hides the base method, so a call through a HyokaGaikokugoKatudoItiranLogic reference
            // runs the base version and its interface instead.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.SetGaikokugoKatudoData(dc, customGridData, setting);
        }

        /// <summary>
        /// ロックのデータを取得
        /// </summary>
        /// <param name="dataLock"></param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL parses the lock string into lock entries.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 国語要録レポート表示設定ファイル参照データを取得
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Youroku counterpart of the inherited GetCustomReportSettingXML. The page code and
            // settings select the XML.
            return this.hyokaGaikokugoKatudoYourokuItiranLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }
    }
}
