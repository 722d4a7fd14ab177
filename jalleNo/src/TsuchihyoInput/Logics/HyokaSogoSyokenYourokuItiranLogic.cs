/*
 * Builds a two-part grid layout and DataTables for entering a free-text remark (NAIYO) per student
 * and term, and saves the remarks held under term code 99. Every method picks terms from gakkiList
 * by setting.GakkiseiCd; all but GetGakkiListData keep only the Constants.GakkiCdYouroku entry
 * when DispGakkiAll is GAKKI_ALL. AddDataColumnLeft lays out read-only number, name and term-label
 * columns, and AddDataColumnRight lays out one NAIYO_<code> cell per term in the same row order,
 * so both need the same setting. CreateSogoSyokenForGridData fills matching columns, and
 * SetSogoSyokenData reads NAIYO_99 back to replace the class's stored rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価一覧の利用機能インターフェース
    /// </summary>
    public class HyokaSogoSyokenYourokuItiranLogic : HyokaSogoSyokenItiranLogic, IHyokaSogoSyokenYourokuItiranLogic
    {
        /// <summary>
        /// Number of text lines a non-summary term row is sized for. Both column methods compute
        /// fixHeight as defaultFontHeight * FixLines + 4, so a font height of 12 gives 12 * 6 + 4 =
        /// 76.
        /// </summary>
        private const int FixLines = 6;

        //学期情報
        private GakkiData[] gakkiList =
        {
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},

            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
        };

        /// <summary>
        /// 評価一覧のインスタンスを初期化します。
        /// </summary>
        public HyokaSogoSyokenYourokuItiranLogic()
        {
            // AddDataColumnRight tests this page type together with isDataLock to decide whether
            // the NAIYO cells are locked.
            pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// 帳票設定のxmlファイルに基づいて、表示する総合所見論文カラムを追加する
        /// この実装では、見出行数と見出桁が取得できない場合は、名前のみの列（幅：ＸＰ）を追加する。
        /// </summary>
        /// <param name="xelm">XElement(選択した帳票設定のxelm)</param>
        /// <param name="setting">CurrentSettingValues</param>
        /// <param name="customSize">見出列のセルサイズ（調整行数と桁数に基づいて算出する）</param>
        /// <param name="fixHeight">固定列（番号、名前、学期、所見番号）のセルの高さ</param>
        /// <returns>カラム情報適応のList</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting,
            out Size customSize, out int fixHeight ,out int gakkiCount)
        {
            // Rebuilt on every call from the scale data's score font size, so the size calculation
            // below receives the current font. AddDataColumnRight reassigns the same inherited
            // field.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            //出力する学期のリスト
            List<GakkiData> gakki;
            // With GAKKI_ALL, only the summary entry of the current term system is kept. Otherwise
            // every term of that system is kept in array order, with the summary first. A
            // GakkiseiCd that matches neither system 2 nor system 3 yields an empty list.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            // Row count of the term block. For term system 3 without GAKKI_ALL it is 4 (summary,
            // 1st, 2nd and 3rd term). For system 2 it is 3, and with GAKKI_ALL it is 1. The number
            // and name columns span this many rows.
            gakkiCount = gakki.Count;

            //デフォルト値　yml
            var defaultSetting = GetDefaultSettingData();

            //見出列情報
            var cols = new List<AddGridColumnSetting>();

            //---------------------------------------------------------
            //見出列データ取得
            var xe = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The LineCols attribute of the DEFAULT element takes precedence over the defaults'
            // DefaultLineRows. If the element exists but its attribute is missing or not an
            // integer, this line throws rather than falling back.
            int defaultLineCols = xe != null ? int.Parse(xe.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            // A length of 1 is passed here. Of the resulting size, only Height is used in this
            // method, for the summary row.
            customSize = GetCellWidthAndHeightOfWinGrid(defaultLineCols, 1, defaultFont);
            
            // Uses the same formula as AddDataColumnRight, so the fixed term rows in both halves
            // get equal heights and stay aligned.
            fixHeight = (int)(defaultFontHeight * FixLines) + 4;
            // Grid column index. The ++col in each following initializer places the number at 0,
            // the name at 1, and the term header and labels at 2.
            int col = 0;

            //---------------------------------------------------------
            //見出し列
            cols.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new[] {col, 0},
                SpanXY = new[] {1, gakkiCount},
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            //名前
            cols.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new[] {++col, 0},
                SpanXY = new[] {1, gakkiCount},
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            //---------------------------------------------------------
            //学期列
            cols.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学 期",
                OriginXY = new[] {++col, 0},
                SpanXY = new[] {1, 1},
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });


            //---------------------------------------------------------
            //学期表示列
            int row = 1;
            // Each term label sits in the same grid column as the HEAD_GAKKI header, one row per
            // term in list order, starting at row 1. The order must match the NAIYO_ rows built in
            // AddDataColumnRight.
            foreach (GakkiData s in gakki.ToList())
            {
                // The summary row takes the height derived from LineCols, and every other term row
                // takes the fixed height. This matches the NAIYO cell built for the same term in
                // AddDataColumnRight.
                int h = s.GAKKI_CD != Constants.GakkiCdYouroku ? fixHeight : customSize.Height;

                // The GAKKI_DISP_<code> names are the keys that GetJidoData and
                // CreateSogoSyokenForGridData fill with the term name.
                cols.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + s.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new[] {col, row},
                    SpanXY = new[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.GAKKI_WIDTH, h),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow
                });
                row++;
            }

            //---------------------------------------------------------
            //内部保持するデータ列（見出列）
            string[] excepts = {"JIDO_NAME", "SYUSSEKI_BANGO"};
            // Every other public property of JidoData becomes a hidden column, so bound row data
            // keeps those values. JIDO_NAME and SYUSSEKI_BANGO are skipped because visible columns
            // with those names were already added above.
            foreach (var pi in typeof(JidoData).GetProperties())
            {
                if (excepts.Contains(pi.Name))
                {
                    continue;
                }

                //内部保持列
                cols.Add(new AddGridColumnSetting
                {
                    ColumnName = pi.Name,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }

            // Returned order: number, name, term header, one label per term, then the hidden
            // JidoData columns.
            return cols;
        }

        /// <summary>
        /// Builds the editable right half: a remark header plus one NAIYO_&lt;code&gt; cell per
        /// selected term, stacked in the same row order as the left half's term labels. Here
        /// customSize also carries a width derived from the NAIYO LineLength setting.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, CurrentSettingValues setting,
            out Size customSize, out int fixHeight, out int gakkiCount)
        {
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            //出力する学期のリスト
            List<GakkiData> gakki;
            // Same term selection as AddDataColumnLeft. If the two methods see different settings,
            // their row counts differ and the halves no longer line up.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            gakkiCount = gakki.Count;

            //更新する列情報のリスト（ひとつひとつは 学期CD、内容 のパック）
            //この場合はDataColumnRightと順番が異なる。
            List<AddGridColumnSetting> cols = new List<AddGridColumnSetting>();

            //デフォルト値　yml
            var defaultSetting = GetDefaultSettingData();

            //---------------------------------------------------------
            //入力列データ取得
            var xe = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // LineCols gives the line count, and LineLength from the NAIYO element (below) gives
            // the characters per line. Each falls back to the defaults only when its element is
            // missing; a present element with a missing or non-numeric attribute throws.
            int defaultLineCols = xe != null ? int.Parse(xe.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;

            //入力設定シートに項目「見出」が存在しない場合、見出なしの表示(総合所見)を行いたい。
            xe = GetValueOfCustomReportSetting(xelm, "NAIYO");
            //計算用　デフォルト値
            int lineLen = xe != null ? int.Parse(xe.Attribute("LineLength").Value) : defaultSetting.DefaultCols;

            // Both the line count and the line length feed this size, so customSize.Width is the
            // width of the remark cells. A width of 0 or less hides the remark columns below.
            customSize = GetCellWidthAndHeightOfWinGrid(defaultLineCols, lineLen, defaultFont);

            //固定ヘッダのオフセット計算
            fixHeight = (int)(defaultFontHeight * FixLines) + 4;

            //---------------------------------------------------------
            //見出し列　日本語
            int col = 0;
            // ++col puts the header at column 1. Its width follows customSize.Width, and when that
            // width is not positive the header becomes a hidden column.
            cols.Add(new AddGridColumnSetting
            {
                InnerFlg = customSize.Width > 0 ? false : true,
                ColumnName = "HEAD_NAIYO",
                HeaderCaption = "総合所見",
                OriginXY = new[] { ++col, 0 },
                SpanXY = new[] {1, 1},
                PreferredLabelSizeWH = new Size(customSize.Width, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontName = "ＭＳ ゴシック"
            });

            //列のY軸イニシャライズ
            int row = 1;
            //---------------------------------------------------------
            //入力列
            foreach (var item in gakki.ToList())
            {
                string gakkiCd = item.GAKKI_CD.ToString();
                // The code is compared as a string, so only a term whose code text is exactly "99"
                // gets the remark height. All other terms get fixHeight, as in the left half.
                int h = gakkiCd != "99" ? fixHeight : customSize.Height;

                //学期情報の付加
                cols.Add(new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_DISP_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

                // The GAKKI_DISP column added just before this one is hidden and only keeps the
                // term name in this half's data. This cell is editable with the IME on. It becomes
                // read-only and painted with DATALOCK_COLOR when isDataLock is set while pageType
                // is SHIDOU_YOUROKU.
                cols.Add(new AddGridColumnSetting
                {
                    InnerFlg = customSize.Width > 0 ? false : true,
                    ColumnName = "NAIYO_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    OriginXY = new[] {col, row},
                    SpanXY = new[] {1, 1},
                    PreferredCellSizeWH = new Size(customSize.Width, h),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.Word,
                    LabelPosition = InfragisticsLabelPosition.Left,
                    BackColor =  isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU 
                    ? Constants.DATALOCK_COLOR : Color.White,
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    ImeMode = ImeMode.On
                });
                // The next term goes one row lower in the same column 1.
                row++;
            }

            //---------------------------------------------------------
            //内部保持するデータ列（見出列）
            //ここの順番を変更した場合、ここにコーディングしていない項目については速度表示行単位変更、Igrid.Insert()時にエラーが発生する。
            cols.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            // A second copy of the attendance number, which CreateSogoSyokenForGridData fills
            // alongside SYUSSEKI_BANGO.
            cols.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            cols.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            cols.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            cols.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            cols.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });

            // Returned order: header, then a hidden GAKKI_DISP and NAIYO pair per term, then the
            // six hidden key columns.
            return cols;
        }

        /// <summary>
        /// 学期リストデータを取得する
        /// </summary>
        /// <param name="setting">現在の学年・クラス・科目の情報</param>
        /// <returns>学期データ（見出列）</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Builds a term list shaped like student data: SYUSSEKI_BANGO holds a 1-based sequence
            // and JIDO_NAME holds the term name. Unlike the other builders it ignores
            // DispGakkiAll, so system 3 always yields four rows: 1 要録, 2 1学期, 3 2学期, 4 3学期.
            var rows = new DataTable();
            try
            {
                //見出列
                rows.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                rows.Columns.Add("JIDO_NAME", typeof(string));

                List<GakkiData> gakki;
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                //情報を登録する
                int c = 0;
                foreach (GakkiData item in gakki.ToList())
                {
                    DataRow dr = rows.NewRow();
                    dr["SYUSSEKI_BANGO"] = ++c;         //連番
                    dr["JIDO_NAME"] = item.GAKKI_NAME;  //学期名
                    rows.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged, then rethrown wrapped with the original as the inner
                // exception.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }
            return rows;
        }

        /// <summary>
        /// 見出ふりがな列以外の生徒データを取得する
        /// 　生徒多段ヘッダ行の表示関数実装
        /// </summary>
        /// <param name="jidoData"></param>
        /// <returns>見出ふりがな列以外のグリッド用生徒データ</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<GakkiData> gakki;
            // Uses the same term filter as the column methods, so the GAKKI_DISP columns created
            // here match AddDataColumnLeft's label columns.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            // There is no try block here, so any exception, for example from a null list, reaches
            // the caller unwrapped.
            var rows = new DataTable();
            //見出列
            rows.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            rows.Columns.Add("JIDO_CD", typeof(int));
            rows.Columns.Add("JIDO_NAME", typeof(string));
            //行項目
            foreach (var gk in gakki.ToList())
            {
                // One string column per term. Each student row gets its own copy of every term
                // name, so the labels appear beside every student.
                rows.Columns.Add("GAKKI_DISP_" + gk.GAKKI_CD, typeof(string));
            }
            //情報を登録する
            foreach (var jido in jidoData.ToList())
            {
                var row = rows.NewRow();
                row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;    //出席番号
                row["JIDO_CD"] = jido.JIDO_CD;                  //児童コード
                row["JIDO_NAME"] = jido.JIDO_NAME;              //児童名
                foreach (var gk in gakki.ToList())
                {
                    row["GAKKI_DISP_" + gk.GAKKI_CD] = gk.GAKKI_NAME;
                }
                rows.Rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Builds the grid table from remark records already held in memory. Each student becomes
        /// one row, and each selected term contributes a GAKKI_DISP_&lt;code&gt; column with the
        /// term name and a NAIYO_&lt;code&gt; column with that student's remark.
        /// </summary>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData,
            CurrentSettingValues setting, bool isJidoAll)
        {
            var rows = new DataTable();
            try
            {
                //Server側の学期リストフィルター
                List<GakkiData> gakki;
                if(setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                {
                    gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }

                //見出列
                rows.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                // Receives the same attendance number as SYUSSEKI_BANGO, matching the hidden
                // column of that name in AddDataColumnRight.
                rows.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                rows.Columns.Add("JIDO_CD", typeof(int));
                rows.Columns.Add("JIDO_NAME", typeof(string));
                //総合所見調査
                var data = cacheData.OrderBy(o => o.GAKKI_CD).ToList();

                //行項目(学期リスト)
                //総合所見調査
                foreach (GakkiData item in gakki.ToList())
                {
                    string no = item.GAKKI_CD.ToString();
                    rows.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
                    // Columns are added in pairs per term, in the same order as the term rows of
                    // the column layouts.
                    rows.Columns.Add("NAIYO_" + no, typeof(string));
                }

                //情報を登録する
                foreach (var jido in jidoData.ToList())
                {
                    //行
                    var row = rows.NewRow();
                    //列
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["JIDO_CD"] = jido.JIDO_CD;

                    //総合所見調査
                    foreach (GakkiData gakki1 in gakki.ToList())
                    {
                        //総合所見調査：dataを引いて格納
                        string gakkiCdStr = gakki1.GAKKI_CD.ToString();
                        row["GAKKI_DISP_" + gakki1.GAKKI_CD] = gakki1.GAKKI_NAME;
                        //総合所見調査
                        var sogoSyokenData = data.FirstOrDefault(q =>
                            q.GAKKI_CD == gakki1.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        // With no matching record, NAIYO_<code> stays DBNull, which
                        // SetSogoSyokenData later stores as null. If several records share a term
                        // and student code, the first after the stable sort by GAKKI_CD wins. For
                        // two term-99 records for student 7, that is the one that came first in
                        // cacheData.
                        if (sogoSyokenData != null)
                        {
                            row["NAIYO_" + gakkiCdStr] = sogoSyokenData.NAIYO;
                        }
                    }

                    rows.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Logged, then wrapped with the original exception inside, as in GetGakkiListData.
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }
            return rows;
        }

        /// <summary>
        /// 総合所見のデータを取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData,
            CurrentSettingValues setting, bool isJidoAll)
        {
            // Same as the overload above, except that the records come from FindLlstByClassCd for
            // setting.ClassCd. The sort, the first-match lookup and the DBNull for missing remarks
            // are unchanged.
            var rows = new DataTable();
            try
            {
                //Server側の学期リストフィルター
                List<GakkiData> gakki;
                if(setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                {
                    gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }

                //見出列
                rows.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                rows.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                rows.Columns.Add("JIDO_CD", typeof(int));
                rows.Columns.Add("JIDO_NAME", typeof(string));
                //総合所見調査
                var data = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(setting.ClassCd).OrderBy(o => o.GAKKI_CD).ToList();

                //行項目(学期リスト)
                //総合所見調査
                foreach (GakkiData item in gakki.ToList())
                {
                    string no = item.GAKKI_CD.ToString();
                    rows.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
                    rows.Columns.Add("NAIYO_" + no, typeof(string));
                }

                //情報を登録する
                foreach (var jido in jidoData.ToList())
                {
                    //行
                    var row = rows.NewRow();
                    //列
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["JIDO_CD"] = jido.JIDO_CD;

                    //総合所見調査
                    foreach (GakkiData gakki1 in gakki.ToList())
                    {
                        //総合所見調査：dataを引いて格納
                        string gakkiCdStr = gakki1.GAKKI_CD.ToString();
                        row["GAKKI_DISP_" + gakki1.GAKKI_CD] = gakki1.GAKKI_NAME;
                        //総合所見調査
                        var sogoSyokenData = data.FirstOrDefault(q =>
                            q.GAKKI_CD == gakki1.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        // Same rule as the other overload: the first match per term and student
                        // wins, and a missing match leaves DBNull.
                        if (sogoSyokenData != null)
                        {
                            row["NAIYO_" + gakkiCdStr] = sogoSyokenData.NAIYO;
                        }
                    }

                    rows.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }
            return rows;
        }

        /// <summary>
        /// 総合所見のデータをDBに登録する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sogoSyokenDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyokenDataTable,
            CurrentSettingValues setting)
        {
            // Every failure path below, including an exception, returns ExceedColumnWordCount.
            // Only a run without failure returns ProcessingSuccess.
            ResultEnumStatus ret = ResultEnumStatus.ProcessingSuccess;

            //総合所見調査
            try
            {
                // Removes the class's stored code-99 records before inserting, so the table's
                // contents replace them rather than adding to them. If the delete reports false,
                // nothing is inserted.
                if(!dc.SOGO_SYOKEN_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
                {
                    ret = ResultEnumStatus.ExceedColumnWordCount;
                    return ret;
                }

                // Called once, before any ExecuteParametrerOfInsert call in the loop.
                dc.SOGO_SYOKEN_DAT.SetPrepareOfInsert();

                foreach (DataRow item in sogoSyokenDataTable.Rows)
                {
                    foreach (DataColumn dc1 in sogoSyokenDataTable.Columns)
                    {
                        // Only NAIYO_<code> columns are considered, and the text after the
                        // underscore is parsed. "NAIYO_99" gives 99, while "NAIYO_1" gives 1 and
                        // is skipped below. A suffix that is not an integer throws and ends in the
                        // catch.
                        if (dc1.ColumnName.StartsWith("NAIYO_"))
                        {
                            var splA      = dc1.ColumnName.Split('_');
                            var gakkiCdNo = int.Parse(splA[1]);

                            //要録の列のみ登録する
                            if (gakkiCdNo == 99)
                            {
                                // Only the NAIYO_99 column is saved, so each data row inserts at
                                // most one record. A table without that column inserts nothing
                                // after the delete.
                                SOGO_SYOKEN_DAT ss = new SOGO_SYOKEN_DAT();
                                ss.GAKUNEN_CD = setting.GakunenCd;
                                ss.CLASS_CD   = setting.ClassCd;
                                ss.GAKKI_CD   = gakkiCdNo;
                                // This is an unboxing cast, so JIDO_CD must hold an int, as the
                                // builders above create it. DBNull or another numeric type throws
                                // InvalidCastException, which the catch turns into the failure
                                // status.
                                ss.JIDO_CD    = (int)item["JIDO_CD"];

                                // A DBNull remark becomes null; any other value becomes its string
                                // form.
                                ss.NAIYO = !object.Equals(item["NAIYO_99"], DBNull.Value)
                                               ? item["NAIYO_99"].ToString()
                                               : null;

                                //更新失敗時
                                if (!dc.SOGO_SYOKEN_DAT.ExecuteParametrerOfInsert(ss))
                                {
                                    // Returns at the first failed insert. This method does not
                                    // undo the delete or the inserts already made.
                                    ret = ResultEnumStatus.ExceedColumnWordCount;
                                    return ret;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Logged as a warning and not rethrown, unlike the table builders. Callers learn
                // of the error only through the returned status.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                ret = ResultEnumStatus.ExceedColumnWordCount;
                return ret;
            }

            return ret;
        }
    }
}
