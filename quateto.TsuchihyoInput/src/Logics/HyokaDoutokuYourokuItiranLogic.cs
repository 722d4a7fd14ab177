/*
 * Extends the moral education list logic for the yearly record. It covers column setup whose row
 * height can grow with the number of terms shown, term and pupil tables, grid builds, saving, lock
 * lists and record XML, mostly forwarded to the business-layer object from the base constructor.
 * GridCopyGakkiAllToYouroku has its own logic: for each grid row it joins the text entered for
 * each term of the current term system and writes it into the NAIYO_99 cell. It reads a fixed term
 * table held in this class and the grid's JIDO_CD cells, and changes only grid cells, writing no
 * data itself.
 */
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaDoutokuYourokuItiranLogic : HyokaDoutokuItiranLogic
    {
        private IHyokaDoutokuYourokuItiranLogic hyokaDoutokuYourokuItiranLogicBl;
        /// <summary>
        /// Fixed term table. Type 3 holds the record entry and terms 1 to 3; type 2 holds the
        /// record entry and terms 4 and 5. The order within each type sets the order in which texts
        /// are joined.
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]{
                    new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"}
                    , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" }
                    , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" }
                    , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" }

                    , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"}
                    , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" }
                    , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" }
        };


        public HyokaDoutokuYourokuItiranLogic(BLCLSID logicId)
            : base(logicId)
        {
            // The shared object must also implement IHyokaDoutokuYourokuItiranLogic, or this cast
            // throws InvalidCastException.
            this.hyokaDoutokuYourokuItiranLogicBl = (IHyokaDoutokuYourokuItiranLogic)this.hyokaDoutokuItiranLogicBl;
        }


        #region 道徳グリッド2

        /// <summary>
        /// 動的に道徳一覧/自動所見データの列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <returns></returns>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            Size rowSize;
            int addWidth;
            int rowCnt;

            // Besides the row size, the business layer returns an extra height per line and a line
            // count, both used below.
            List<AddGridColumnSetting> columnList = this.hyokaDoutokuYourokuItiranLogicBl.AddDataColumnLeft(xelm, setting, out rowSize, out addWidth, out rowCnt);
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            // When all terms are shown, the base height is used. Otherwise each line past the
            // first adds addWidth: Height 20, addWidth 15 and rowCnt 3 give 20 + 15 × 2 = 50,
            // while rowCnt 1 gives 20.
            band.Override.DefaultRowHeight = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL) ? rowSize.Height : rowSize.Height + addWidth * (rowCnt - 1);
        }

        /// <summary>
        /// 動的に道徳一覧/自動所見データの列挙カラムを追加する
        /// </summary>
        /// <param name="band">対象のバンド</param>
        /// <param name="rightAdjust">カラムの右のスキマ用アピアランス</param>
        /// <returns></returns>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            Size rowSize;
            int addWidth;
            int rowCnt;
            List<AddGridColumnSetting> columnList = this.hyokaDoutokuYourokuItiranLogicBl.AddDataColumnRight(xelm, setting, out rowSize, out addWidth, out rowCnt);
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnList, band, rightAdjust, !light, isTotal, light);
            // Same height rule as the left side.
            band.Override.DefaultRowHeight = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL) ? rowSize.Height : rowSize.Height + addWidth * (rowCnt - 1);
        }

        /// <summary>
        /// 学期の一覧を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <returns>学期のDataTable</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaDoutokuYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 道徳児童情報を表示用に整形したデータを取得
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>児童情報</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.hyokaDoutokuYourokuItiranLogicBl.GetJidoData(jidoData, setting);
        }


        /// <summary>
        /// 規定文字数を超える場合の対応等を変更した独自版
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns>摘要一覧を埋める前のDataTable</returns>
        public DataTable CreateDoutokuForGridData(
            List<DOUTOKU_DAT> cacheData
            , List<JidoData> jidoData
            , CurrentSettingValues setting
            , bool isJidoAll)
        {
            return this.hyokaDoutokuYourokuItiranLogicBl.CreateDoutokuForGridData(cacheData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 規定文字数を超える場合の対応等を変更した独自版
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns>摘要一覧を埋める前のDataTable</returns>
        public DataTable CreateDoutokuForGridData(
            TsuchihyoDataContext dc
            , List<JidoData> jidoData
            , CurrentSettingValues setting
            , bool isJidoAll)
        {
            return this.hyokaDoutokuYourokuItiranLogicBl.CreateDoutokuForGridData(dc, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 全学期に入力された内容を要録にコピーする
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public void GridCopyGakkiAllToYouroku(UltraGrid grid, List<JidoSidoTuutiData> data, CurrentSettingValues setting)
        {
            // Keeps the terms of the login's term system and drops the record entry, so GakkiseiCd
            // 2 leaves terms 4 and 5 in that order. A code matching neither type leaves the list
            // empty, and no cell changes.
            List<GakkiData> gakkiDataList = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != Constants.GakkiCdYouroku).ToList();

            // Any exception ends the whole copy and is only logged as a warning, for example a
            // JIDO_CD cell whose text int.Parse rejects. Rows written before it keep their new
            // values.
            try
            {
                int rowCnt = grid.Rows.Count;

                string naiyo;

                foreach (UltraGridRow row in grid.Rows)
                {
                    // Reset for each row so texts never carry over between pupils.
                    naiyo = string.Empty;

                    //児童のデータ分ループ
                    foreach (GakkiData gakki in gakkiDataList.ToList())
                    {
                        string naiyoKey = "NAIYO_" + gakki.GAKKI_CD.ToString();

                        List<JidoSidoTuutiData> repData = data;

                        //対象学期と児童CD一致データを抽出
                        JidoSidoTuutiData DrData = repData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == int.Parse(row.Cells["JIDO_CD"].Text));


                        if (DrData != null)
                        {
                            string str = DrData.NAIYO.ToNullOrString(true);

                            // Only a non-empty converted text is appended, so a term with no entry
                            // adds no blank line.
                            if (str != string.Empty)
                            {
                                // Each text ends with Environment.NewLine, so texts A and B for
                                // terms 4 and 5 give A, newline, B, newline. The trailing newline
                                // stays in the written value.
                                naiyo = naiyo + str + Environment.NewLine;
                            }
                        }
                    }

                    // Trailing CR and LF are trimmed only for this test. If nothing remains, the
                    // NAIYO_99 cell keeps whatever it already held.
                    if (naiyo.TrimEnd(new char[] { '\r', '\n' }) != string.Empty)
                    {
                        row.Cells["NAIYO_99"].Value = naiyo;
                    }

                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return;
        }

        #endregion

        /// <summary>
        /// 一括で変更した道徳一覧データを登録・更新する
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="doutoku">道徳一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public new ResultEnumStatus SetDoutokuData(
            TsuchihyoDataContext dc,
            DataTable doutoku,
            CurrentSettingValues setting)
        {
            // Hides the base SetDoutokuData. A call through a HyokaDoutokuItiranLogic reference
            // runs the base version on the same object.
            return this.hyokaDoutokuYourokuItiranLogicBl.SetDoutokuData(dc, doutoku, setting);
        }

        /// <summary>
        /// DataLock情報のリストを取得する
        /// </summary>
        /// <param name="dataLock">DataLock情報</param>
        /// <returns>DataLock情報のリスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return this.hyokaDoutokuYourokuItiranLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// カスタム摘要一覧のデータを取得する
        /// </summary>
        /// <param name="pageCode">ページコード</param>
        /// <returns>カスタム摘要一覧のデータ</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Named for the record, unlike the base GetCustomReportSettingXML. Both take a page
            // code and the login settings.
            return this.hyokaDoutokuYourokuItiranLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }
    }
}
