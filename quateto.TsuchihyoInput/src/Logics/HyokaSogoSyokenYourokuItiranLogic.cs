/*
 * Serves a comment-list grid screen by forwarding most work to an
 * IHyokaSogoSyokenYourokuItiranLogic object, which the constructor gets by casting the
 * business-logic object held by the base class. Most public methods return that object's result
 * unchanged. The class does its own work in two places. The column-adding methods put the returned
 * column settings on a grid band and size its rows. GridCopyGakkiAllToYouroku joins each student's
 * per-term text from the supplied data into the NAIYO_99 cell of that student's row. The
 * constructor's cast has to succeed before any method can be used.
 */
namespace quateto.TsuchihyoInput.Logics
{
    using quateto.Common.Logics;
    using zaltaZo;
    using zaltaZo.Base;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Misc;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Models;
    using zaltaZo.TsuchihyoInput.Logics;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// 所見要録一覧一覧のBLクラスです。
    /// </summary>
    public class HyokaSogoSyokenYourokuItiranLogic : HyokaSogoSyokenItiranLogic
    {
        /// <summary>所見要録一覧のインターフェース</summary>
        private IHyokaSogoSyokenYourokuItiranLogic hyokaSogoSyokenYourokuItiranLogicBl;

        /// <summary>学期リスト</summary>
        private GakkiData[] gakkiList = new GakkiData[] 
        {
            new GakkiData() 
            { 
                // Entries are grouped by GAKKI_TYPE_CD, which GridCopyGakkiAllToYouroku matches
                // against setting.GakkiseiCd. Each group holds one entry with
                // Constants.GakkiCdYouroku, and that entry is excluded from the copy. Within a
                // group, array order sets the order in which the term texts are joined.
                GAKKI_TYPE_CD = 3, 
                GAKKI_CD = Constants.GakkiCdYouroku,
                GAKKI_NAME = "要録"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 1, 
                GAKKI_NAME = "1学期"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 3, 
                GAKKI_CD = 2, 
                GAKKI_NAME = "2学期"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 3, 
                GAKKI_CD = 3, 
                GAKKI_NAME = "3学期"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 2, 
                GAKKI_CD = Constants.GakkiCdYouroku,
                GAKKI_NAME = "要録"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 4, 
                GAKKI_NAME = "前期"
            },
            new GakkiData() 
            { 
                GAKKI_TYPE_CD = 2, 
                GAKKI_CD = 5,
                GAKKI_NAME = "後期"
            }
        };

        #region 初期処理

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="logicId">論理ID</param>
        public HyokaSogoSyokenYourokuItiranLogic(BLCLSID logicId)
            : base(logicId)
        {
            // The cast throws InvalidCastException at construction if the inherited object does
            // not implement IHyokaSogoSyokenYourokuItiranLogic. It works here because the base
            // constructor runs before this body.
            this.hyokaSogoSyokenYourokuItiranLogicBl = (IHyokaSogoSyokenYourokuItiranLogic)this.hyokaSogoSyokenItiranLogicBl;
        }

        #endregion

        #region 画面制御処理

        /// <summary>
        /// グリッドにカラムを追加します。
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">列を一番右側に配置するダミー列</param>
        /// <param name="isTotal">総合所見かどうか</param>
        /// <param name="light">学期の別に見るか</param>
        /// <param name="xelm">帳票設定</param>
        /// <param name="setting">現在設定</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            Size panelSize;
            int sizeGyou;
            int cnt;

            // The BL call builds the column settings and also fills the three out values used
            // below for the row height.
            List<AddGridColumnSetting> detailsList = this.hyokaSogoSyokenYourokuItiranLogicBl.AddDataColumnLeft(xelm, setting, out panelSize, out sizeGyou, out cnt);
            // light is passed twice, once negated and once as is, so the two flags given to
            // AddUnboundGridColumn are always opposite.
            FormCommonLogic.AddUnboundGridColumn(detailsList, band, rightAdjust, !light, isTotal, light);
            // With GAKKI_ALL the row is one panel high. Otherwise each of the cnt-1 extra lines
            // adds sizeGyou. For example, panel 60, sizeGyou 20 and cnt 3 give 60 + 20*2 = 100,
            // while cnt 1 gives 60.
            band.Override.DefaultRowHeight = setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? panelSize.Height : panelSize.Height + sizeGyou * (cnt - 1);
        }

        /// <summary>
        /// グリッドにカラムを追加します。
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">列を一番右側に配置するダミー列</param>
        /// <param name="isTotal">総合所見かどうか</param>
        /// <param name="light">学期の別に見るか</param>
        /// <param name="xelm">帳票設定</param>
        /// <param name="setting">現在設定</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            Size panelSize;
            int sizeGyou;
            int cnt;

            // This mirrors AddDataColumnLeft, except that the column settings come from the BL's
            // right-side variant.
            List<AddGridColumnSetting> detailsList = this.hyokaSogoSyokenYourokuItiranLogicBl.AddDataColumnRight(xelm, setting, out panelSize, out sizeGyou, out cnt);
            FormCommonLogic.AddUnboundGridColumn(detailsList, band, rightAdjust, !light, isTotal, light);
            // The row height uses the same rule as in AddDataColumnLeft. Whichever method runs
            // last sets the band's DefaultRowHeight.
            band.Override.DefaultRowHeight = setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? panelSize.Height : panelSize.Height + sizeGyou * (cnt - 1);
        }

        /// <summary>コンボボックス用の学期情報を取得します。</summary>
        /// <param name="setting">現在設定</param>
        /// <returns>取得した情報</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 自動設定情報を取得します。
        /// </summary>
        /// <param name="jidoData">自動設定生成済み総合所見</param>
        /// <param name="setting">現在設定</param>
        /// <returns>自動設定情報</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenYourokuItiranLogicBl.GetJidoData(jidoData, setting);
        }

        #endregion

        #region データ処理

        /// <summary>
        /// DataContextからグリッド表示用データを作成します。
        /// </summary>
        /// <param name="cacheData">キャッシュしたデータ</param>
        /// <param name="jidoData">自動設定データ</param>
        /// <param name="setting">現在設定</param>
        /// <param name="isJidoAll">全児童か選択児童か</param>
        /// <returns>グリッド表示用のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // This overload builds the grid table from an already loaded list of SOGO_SYOKEN_DAT.
            // The overload below reads through a TsuchihyoDataContext instead.
            return this.hyokaSogoSyokenYourokuItiranLogicBl.CreateSogoSyokenForGridData(cacheData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// DataContextからグリッド表示用データを作成します。
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">自動設定データ</param>
        /// <param name="setting">現在設定</param>
        /// <param name="isJidoAll">全児童か選択児童か</param>
        /// <returns>グリッド表示用のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoSyokenYourokuItiranLogicBl.CreateSogoSyokenForGridData(dc, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// グリッドの「学年末総合所見（学期の別別））」の設定値を「学年末総合所見（要録）」へコピーします。
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="data">自動設定関係のデータ</param>
        /// <param name="setting">現在設定</param>
        public void GridCopyGakkiAllToYouroku(UltraGrid grid, List<JidoSidoTuutiData> data, CurrentSettingValues setting)
        {
            // Only terms of the current term type are kept, and the Youroku entry is left out. For
            // example, GakkiseiCd 2 gives codes 4 and 5 in that order. A code that matches no
            // group leaves the list empty, so no cell is changed.
            List<GakkiData> viewGakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != Constants.GakkiCdYouroku).ToList();
            try
            {
                foreach (UltraGridRow row in grid.Rows)
                {
                    string naiyoYouroku = string.Empty;
                    foreach (GakkiData gakki in viewGakkiList.ToList())
                    {
                        // The row's JIDO_CD text is parsed inside the lambda, once per data
                        // element checked. Text that is not a number throws FormatException, and
                        // the catch below ends the whole loop. Only the first matching record per
                        // term and student is used.
                        JidoSidoTuutiData gtrow = data.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == int.Parse(row.Cells["JIDO_CD"].Text));

                        if (gtrow == null)
                        {
                            // A term with no record for this student adds nothing.
                            continue;
                        }

                        string naiyo = ObjectExtensions.ToNullOrString(gtrow.NAIYO, true);
                        // Only non-empty text is appended, and each piece is followed by a
                        // newline. For example, term 1 "A", no term 2 record and term 3 "B" give
                        // "A" + NewLine + "B" + NewLine.
                        if (naiyo != string.Empty)
                        {
                            naiyoYouroku += naiyo + Environment.NewLine;
                        }
                    }

                    // Only trailing CR and LF are ignored in this check. When every term is empty,
                    // NAIYO_99 keeps its previous value instead of being cleared. The trailing
                    // newline stays in the stored value.
                    if (naiyoYouroku.TrimEnd(new char[] { '\r', '\n' }) != string.Empty)
                    {
                        row.Cells["NAIYO_99"].Value = naiyoYouroku;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning and not rethrown, so the caller gets no
                // signal. Rows written before the failure keep their new NAIYO_99 value, and later
                // rows are left as they were.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region DB処理

        /// <summary>
        /// グリッドのデータをDBへ保存します。
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="sogoSyoken">総合所見データ</param>
        /// <param name="setting">現在設定</param>
        /// <returns>処理結果</returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyoken, CurrentSettingValues setting)
        {
            // Saving is delegated in full, and the BL's status is returned as is.
            return this.hyokaSogoSyokenYourokuItiranLogicBl.SetSogoSyokenData(dc, sogoSyoken, setting);
        }

        /// <summary>
        /// データロック対象情報の一覧を取得します。
        /// </summary>
        /// <param name="dataLock">データロック情報</param>
        /// <returns>データロック対象情報の一覧</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return this.hyokaSogoSyokenYourokuItiranLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 所見要録設定画面から、帳票設定XMLを取得します。
        /// </summary>
        /// <param name="pageCode">ページコード</param>
        /// <param name="setting">現在設定</param>
        /// <returns>帳票設定XML</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
             // The page code and settings pass through unchanged, and the XML comes from the BL.
             return this.hyokaSogoSyokenYourokuItiranLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }

        #endregion
    }
}
