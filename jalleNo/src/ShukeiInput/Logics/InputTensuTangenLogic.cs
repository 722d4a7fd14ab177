/*
 * Builds the per-unit score grid: its column layout, the pupil rows shown in it, and the
 * write-back of edited scores. GetTangenHasKantenData turns the unit and kanten masters into one
 * kanten list per unit, and GetTangenHasKantenSelect picks one unit from that result.
 * SetScaleOfGrid must run before AddDataColumn, because every size AddDataColumn uses comes from
 * the gridScaleData it creates. In single display mode AddDataColumn also rewrites TEST_ORDERNO on
 * the shared kanten objects, and GetTokutenData later sorts by that field. GetTokutenData builds
 * rows whose column names match the layout, and SetTokutenData replaces all stored scores of the
 * class and unit with those rows. The absence mark written into the cells is read back to flag
 * absent pupils.
 */
using zaltaZo.Data.Enums;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.ShukeiInput.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using System.Drawing;
using System.Windows.Forms;
using zaltaZo.Common.Misc;
using jalleNo.Common.Logics;
using zaltaZo.Common.Logics;

namespace jalleNo.ShukeiInput.Logics
{
    /// <summary>
    /// 単元毎画面のロジッククラスです。
    /// </summary>
    /// <remarks></remarks>
    public class InputTensuTangenLogic : Common.Logics.BaseLogic, IInputTensuTangenLogic
    {
        /// <summary>
        /// グリッドのサイズ情報を設定します。
        /// </summary>
        /// <param name="setting">現在有効な設定値</param>
        /// <remarks></remarks>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A fresh instance replaces any earlier one. Each value picks the large-font or the
            // normal size: with IsLargeFontMode true the number column is 45 wide and score cells
            // use font 16; otherwise they are 30 and 11.
            this.gridScaleData = new GridScaleData();
            // Width 1 is used only for the blank heading label, so it adds almost no width of its
            // own.
            this.gridScaleData.DUMMY_WIDTH = 1;
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            this.gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 60 : 45;
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 21;
            this.gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16 : 11;
        }

        /// <summary>
        /// 単元毎画面用グリッドの列情報を取得します。
        /// </summary>
        /// <param name="tangenKantenData">単元毎、観点情報</param>
        /// <param name="syosetumonDataList">単元の小設問情報</param>
        /// <param name="setting">設定値</param>
        /// <returns>単元毎画面用グリッドの列情報</returns>
        /// <remarks></remarks>
        public List<AddGridColumnSetting> AddDataColumn(TangenHasKantenData tangenKantenData, List<TANGEN_SYOSETUMON_DAT> syosetumonDataList, CurrentSettingValues setting)
        {
            // OriginXY is {column, row}. Row 0 holds the headings and row 1 the captions above the
            // data cells. posX moves right by one for each visible column: number at 0, name at 1,
            // then each kanten, then the total.
            List<AddGridColumnSetting> ret = new List<AddGridColumnSetting>();

            // グリッドの配置（単元単位）をまとめて取得
            int posX = 0;

            // 見出しの空白
            ret.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_BLANK",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { posX, 0 },
                SpanXY = new int[] { 3, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.Cyan
            });

            // 出席番号
            ret.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { posX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // 児童名
            posX++;
            // The name column sits at x=1, right after the number column. Its row-1 caption also
            // labels the per-kanten point captions shown on the same row.
            ret.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前／単元配点",
                OriginXY = new int[] { posX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // Stays empty when no unit data is passed, so the total column's caption is blank.
            string totalScore = string.Empty;
            List<KantenData> kantenList = new List<KantenData>();
            // Only the value 1 selects single (test order) layout; any other value uses the
            // ORDERNO order below.
            bool isSingle = ((setting.KantenDispOrder == 1));    //観点表示順（１＝シングル、２＝タイル）

            if (tangenKantenData != null)
            {
                if (isSingle)
                {
                    // FirstOrDefault gives the first small-question record of this unit, or null
                    // when none matches. It is passed on together with the unit's KANTEN_ORDER
                    // string.
                    TANGEN_SYOSETUMON_DAT syo = syosetumonDataList.FirstOrDefault(x => x.TANGEN_CD == tangenKantenData.TANGEN_CD);
                    List<string> testOrder = KantenIdHelper.GetKantenTestOrder(
                        syo, tangenKantenData.KANTEN_ORDER);    //テスト設置順の観点ID。ヒットしたら加算。

                    // Each id in testOrder is matched against the kanten code written without
                    // padding, and that kanten's TEST_ORDERNO becomes its 0-based position. This
                    // writes into the caller's TangenHasKantenData objects, so later sorts by
                    // TEST_ORDERNO see the new values. Kanten not in testOrder keep the value they
                    // were built with.
                    for (int i = 0; i < testOrder.Count; i++)
                    {
                        tangenKantenData.KantenData.FirstOrDefault(x => x.KANTEN_CD.ToString().Equals(testOrder[i])).TEST_ORDERNO = i;
                    }

                    // Example: testOrder ["3","1"] sets kanten 3 to 0 and kanten 1 to 1, so kanten
                    // 3 is laid out first.
                    kantenList = tangenKantenData.KantenData.OrderBy(k => k.TEST_ORDERNO).ToList();
                }
                else
                {
                    // Tile mode ignores the test order and uses the master ORDERNO.
                    kantenList = tangenKantenData.KantenData.OrderBy(k => k.ORDERNO).ToList();
                }

                // The unit's point total becomes the caption of the total value column.
                totalScore = tangenKantenData.HAITEN_GOKEI.ToString() ?? string.Empty;
            }
            else
            {
                //初期データ
                for (int i = 1; i <= zaltaZo.Data.Constants.Constants.KantenCount; i++)
                {
                    // Placeholder kanten, used when no unit is given, run from code 1 to
                    // KantenCount with no name and no points. Every score column built from them
                    // therefore gets MaxValue 0.
                    KantenData kanten = new KantenData();
                    // The word and kanji codes start hidden. They fall into the non-display branch
                    // below and get readOnly true.
                    kanten.DISP_FLG = i == Constants.KantenCdWord || i == Constants.KantenCdKanji ? false : true;
                    kanten.KANTEN_CD = i;
                    kanten.KANTEN_SMALL_NAME = null;
                    kanten.KANTEN_HAITEN = null;
                    kanten.TEST_ORDERNO = i;
                    kanten.YOROKU_ORDERNO = i;
                    kantenList.Add(kanten);
                }
            }

            // Two flags are worked out per kanten. readOnly goes to InnerFlg of both its heading
            // and value columns, while isChangeBackColor becomes the value cell's IsReadOnly. So
            // the Japanese thinking kanten and hidden kanten are readOnly yet keep IsReadOnly
            // false, and data lock sets IsReadOnly without changing readOnly.
            foreach (KantenData kanten in kantenList)
            {
                // 読み取り専用か？
                bool readOnly = false;

                // 文字のバックカラーを変更するか？
                bool isChangeBackColor = false;

                // 初期値を定義
                Color backColor = Color.White;
                Color foreColor = Color.Black;
                
                // 観点が表示対象か？
                if (kanten.DISP_FLG == true)
                {
                    // 科目が国語か？
                    if (setting.KyokaCd == Constants.KyokaCdJapanese)
                    {
                        // This kanten gets readOnly true but keeps the white and black defaults,
                        // and isChangeBackColor stays false.
                        if (kanten.KANTEN_CD == Constants.KantenCdThinking) { readOnly = true; }  // 国語の「思考・判断・表現」は入力不要。出力は行う。
                        else if (setting.GengoKanten == 2)
                        { readOnly = kanten.BUNKATU == BunkatuCd.ThinkingBunkatu ? true : false; }
                        else
                        {
                            // With GengoKanten 2, only the thinking split entries are readOnly,
                            // and their colors stay default. Otherwise only the
                            // knowledge-and-skill total entry is readOnly, and it is also grayed
                            // and its cells locked.
                            readOnly = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false; //さらに強制出力と行２０文字見出し用は「入力不可」
                            isChangeBackColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                            backColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.WhiteSmoke : Color.White;
                            foreColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.Gray : Color.Black;
                        }
                    }
                    // 科目が社会か？
                    else if (setting.KyokaCd == Constants.KyokaCdSociety && kanten.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill)
                    {
                        // 分割観点の配点がどちらも無い場合は「入力可」
                        if (kantenList.Any(q => q.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill_1 && q.KANTEN_HAITEN.HasValue == false)
                            && kantenList.Any(q => q.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill_2 && q.KANTEN_HAITEN.HasValue == false))
                        {
                            // The society knowledge-and-skill kanten is editable only when split
                            // kanten _1 and _2 both appear in kantenList and neither has points.
                            // If either one is missing from the list or has points, the else
                            // branch grays and locks it.
                            readOnly = false;
                            isChangeBackColor = false;
                            backColor = Color.White;
                            foreColor = Color.Black;
                        }
                        else
                        {
                            //上記以外は「入力不可」
                            readOnly = true;
                            // Locked: gray on WhiteSmoke, and IsReadOnly true through
                            // isChangeBackColor.
                            isChangeBackColor = true;
                            backColor = Color.WhiteSmoke;
                            foreColor = Color.Gray;
                        }
                    }
                    // 観点文脈が「強制でNULL」か「行20字見出し」か？
                    else if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal || kanten.BUNKATU == BunkatuCd.ThinkingTotal)
                    {
                        // In subjects not handled above, knowledge-and-skill total and thinking
                        // total entries are always grayed and locked.
                        readOnly = true;
                        isChangeBackColor = true; //背景色を変えます。
                        backColor = Color.WhiteSmoke;
                        foreColor = Color.Gray;
                    }
                    // 通常観点
                    else
                    {
                        // Any other displayed kanten is an ordinary editable white cell.
                        readOnly = false;
                        isChangeBackColor = false;
                        backColor = Color.White;
                        foreColor = Color.Black;
                    }

                    // isDataLock is held by the base class and is checked after the subject rules.
                    // When it is set, every displayed kanten gets DATALOCK_COLOR and locked cells,
                    // whatever the branch above chose, but readOnly keeps its value.
                    if (this.isDataLock == true)
                    {
                        isChangeBackColor = true;
                        backColor = Constants.DATALOCK_COLOR;
                        foreColor = Color.Black;
                    }
                }
                else
                {
                    // Hidden kanten keep the default colors and isChangeBackColor false, so only
                    // InnerFlg marks them.
                    readOnly = true;    // 観点が表示対象でない場合は「入力不可」
                }

                // Two-digit code, for example 3 becomes "03". This gives HEAD_KANTEN_03 and
                // HAITEN_03, which match the HAITEN_nn columns of the DataTable built by
                // GetTokutenData.
                string kantenId = kanten.KANTEN_CD.ToString("00");

                // 観点の見出しを設定
                posX++;
                // The heading goes in row 0 and the value column in row 1 at the same posX. The
                // value column's caption is the kanten's points, and its input range runs from 0
                // up to those points, or 0 when there are none.
                ret.Add(new AddGridColumnSetting()
                {
                    InnerFlg = readOnly,
                    ColumnName = "HEAD_KANTEN_" + kantenId,
                    HeaderCaption = kanten.KANTEN_SMALL_NAME ?? string.Empty,
                    OriginXY = new int[] { posX, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                // 観点の配点の列を追加
                ret.Add(new AddGridColumnSetting()
                {
                    InnerFlg = readOnly,
                    ColumnName = "HAITEN_" + kantenId,
                    HeaderCaption = kanten.KANTEN_HAITEN.ToString() ?? string.Empty,
                    OriginXY = new int[] { posX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = backColor,
                    ForeColor = foreColor,
                    IsReadOnly = isChangeBackColor,
                    MinValue = 0,
                    MaxValue = kanten.KANTEN_HAITEN == null ? 0 : kanten.KANTEN_HAITEN.Value,
                    CellFontName = "ＭＳ ゴシック",        //このコントロールは数字が120%
                    ImeMode = ImeMode.Disable,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });
            }

            //--------合計-------
            posX++;
            AddGridColumnSetting getColumn;
            {
                // The total heading takes the next posX after the last kanten.
                getColumn = new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_KANTEN_GOKEI",
                    HeaderCaption = "合計",
                    OriginXY = new int[] { posX, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                };
                ret.Add(getColumn);
            };

            // The total value column is always read-only and gray, and its caption is the unit's
            // point total.
            ret.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HAITEN_GOKEI",
                    HeaderCaption = totalScore,
                    OriginXY = new int[] { posX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,
                    ForeColor = Color.Gray,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック", //このコントロールは数字が120%
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });

            // The remaining columns have no position or size and are all InnerFlg true. They carry
            // the key values of each row, and SetTokutenData reads several of them back.
            ret.Add(new AddGridColumnSetting() { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "GAKUNEN_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "TANGEN_JYUNKYO_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "SYUKKETU", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting() { ColumnName = "SENTAKU_FLG", HeaderCaption = string.Empty, InnerFlg = true });

            // Example: with 8 kanten the list holds 3 fixed entries, 16 kanten entries, 2 total
            // entries and 9 key entries, 30 in all.
            return ret;
        }

        /// <summary>
        /// 得点情報を更新します。
        /// </summary>
        /// <param name="dc">DBAccess用のデータコンテキスト</param>
        /// <param name="tokutenData">保存対象の得点情報</param>
        /// <param name="setting">設定値</param>
        /// <returns>True＝成功、False＝失敗 </returns>
        /// <remarks></remarks>
        public bool SetTokutenData(ShukeiDataContext dc, DataTable tokutenData, CurrentSettingValues setting)
        {
            // The result is true only when the delete and every insert report success. Any
            // exception is logged as a warning and turned into false instead of being rethrown.
            bool ret = true;
            try
            {
                StringBuilder sb = new StringBuilder();
                // Every stored score of the current class and unit is deleted first, so afterwards
                // the table holds only the rows passed in. Any single quote in TangenCd is doubled
                // so it stays inside the SQL string literal.
                sb.Append(string.Format("WHERE TOKUTEN_DAT.CLASS_CD={0}", setting.ClassCd));
                sb.Append(string.Format(" AND TOKUTEN_DAT.TANGEN_CD='{0}'", (setting.TangenCd ?? string.Empty).Replace("'", "''")));

                // 取得条件の得点を全て削除
                if (dc.TOKUTEN_DAT.Delete(sb.ToString()) == false)
                {
                    // If the delete fails, nothing is inserted.
                    return false;
                }

                // 得点情報の一時テーブルを使って一括登録
                dc.TOKUTEN_DAT.SetPrepareOfInsert();
                // Each grid row becomes one insert through the statement prepared just before the
                // loop. The first insert that fails ends the method, and later rows are not
                // inserted.
                foreach (DataRow row in tokutenData.Rows)
                {
                    TOKUTEN_DAT tokuten = new TOKUTEN_DAT();
                    // Key cells are copied only when they are not DBNull. The (int) casts need
                    // boxed ints, like the int columns built in GetTokutenData. Any other type
                    // throws and is caught below.
                    if (row["GAKUNEN_CD"] != DBNull.Value) { tokuten.GAKUNEN_CD = (int)row["GAKUNEN_CD"]; }
                    if (row["CLASS_CD"] != DBNull.Value) { tokuten.CLASS_CD = (int)row["CLASS_CD"]; }
                    if (row["JIDO_CD"] != DBNull.Value) { tokuten.JIDO_CD = (int)row["JIDO_CD"]; }
                    if (row["TANGEN_CD"] != DBNull.Value) { tokuten.TANGEN_CD = row["TANGEN_CD"].ToString(); }
                    if (row["TANGEN_JYUNKYO_CD"] != DBNull.Value) { tokuten.TANGEN_JYUNKYO_CD = row["TANGEN_JYUNKYO_CD"].ToString(); }
                    if (row["KYOKA_CD"] != DBNull.Value) { tokuten.KYOKA_CD = (int)row["KYOKA_CD"]; }

                    // データが存在する場合
                    if (row["HAITEN_GOKEI"].ToNullOrString(true) != Constants.KESSEKI_KIGO)
                    {
                        //通常
                        int? ABAreaA = null;
                        // ABAreaA sums HAITEN_04 and HAITEN_05, and ABAreaB sums HAITEN_06 to
                        // HAITEN_08. Each stays null until one of its cells has a value.
                        int? ABAreaB = null;

                        // Score cells hold text in the grid table, and Convert.ToInt32 parses it.
                        // Non-numeric text throws FormatException, which ends in a false result.
                        if (row["HAITEN_01"] != DBNull.Value) { tokuten.TOKUTEN_1 = Convert.ToInt32(row["HAITEN_01"]); }
                        if (row["HAITEN_02"] != DBNull.Value) { tokuten.TOKUTEN_2 = Convert.ToInt32(row["HAITEN_02"]);};
                        if (row["HAITEN_03"] != DBNull.Value) { tokuten.TOKUTEN_3 = Convert.ToInt32(row["HAITEN_03"]); };

                        if (row["HAITEN_04"] != DBNull.Value) { tokuten.TOKUTEN_4 = Convert.ToInt32(row["HAITEN_04"]); ABAreaA = ABAreaA ?? 0; ABAreaA += Convert.ToInt32(row["HAITEN_04"]); };
                        if (row["HAITEN_05"] != DBNull.Value) { tokuten.TOKUTEN_5 = Convert.ToInt32(row["HAITEN_05"]); ABAreaA = ABAreaA ?? 0; ABAreaA += Convert.ToInt32(row["HAITEN_05"]); };

                        if (row["HAITEN_06"] != DBNull.Value) { tokuten.TOKUTEN_6 = Convert.ToInt32(row["HAITEN_06"]); ABAreaB = ABAreaB ?? 0; ABAreaB += Convert.ToInt32(row["HAITEN_06"]); };
                        if (row["HAITEN_07"] != DBNull.Value) { tokuten.TOKUTEN_7 = Convert.ToInt32(row["HAITEN_07"]); ABAreaB = ABAreaB ?? 0; ABAreaB += Convert.ToInt32(row["HAITEN_07"]); };
                        if (row["HAITEN_08"] != DBNull.Value) { tokuten.TOKUTEN_8 = Convert.ToInt32(row["HAITEN_08"]); ABAreaB = ABAreaB ?? 0; ABAreaB += Convert.ToInt32(row["HAITEN_08"]); };

                        if (row["HAITEN_GOKEI"] != DBNull.Value) { tokuten.TOKUTEN_GOKEI = Convert.ToInt32(row["HAITEN_GOKEI"]); }

                        // Example: HAITEN_01 "5", HAITEN_04 "3" and HAITEN_05 "4" first set
                        // TOKUTEN_1 to 5, then overwrite it with 7. With 06 to 08 all empty,
                        // ABAreaB stays null and TOKUTEN_2 keeps HAITEN_02.
                        if(ABAreaA != null) { tokuten.TOKUTEN_1 = ABAreaA; } // もし、ABAreaがあるばあいは上書きする。
                        if (ABAreaB != null) { tokuten.TOKUTEN_2 = ABAreaB; } // もし、ABAreaがあるばあいは上書きする。

                        // 0 marks a row that carries scores.
                        tokuten.IS_SYUKKETU = 0;
                    }
                    else
                    {
                        // The total cell holds the absence mark, which GetTokutenData writes for
                        // absent pupils. Only the keys and IS_SYUKKETU 1 are stored, and no
                        // scores.
                        tokuten.IS_SYUKKETU = 1;
                    }

                    if (dc.TOKUTEN_DAT.ExecuteParametrerOfInsert(tokuten) == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged at warning level and reported as false, unlike the Get methods, which log
                // an error and rethrow.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 単元毎の観点情報を取得します。
        /// </summary>
        /// <param name="tangenData">単元情報</param>
        /// <param name="kantenData">観点情報</param>
        /// <param name="setting">設定値</param>
        /// <returns>単元毎の観点情報</returns>
        /// <remarks></remarks>
        public List<TangenHasKantenData> GetTangenHasKantenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // One TangenHasKantenData is built per unit that matches the term, subject and
            // test-other code in setting, in ORDERNO order. Any failure is logged and rethrown as
            // ApplicationException.
            List<TangenHasKantenData> ret = new List<TangenHasKantenData>();
            try
            {
                // 対象単元を取得し、順序に並び替え
                var targetTangenData = tangenData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd).OrderBy(o => o.ORDERNO).ToList();

                // 対象観点を取得し、順序に並び替え
                var targetKantenData = kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd).OrderBy(o => o.ORDERNO).ToList();
                // Last valid index of the subject's kanten list. Slot i takes names and split type
                // only when i is at most this value; for example, with 6 master kanten and 8
                // slots, slots 6 and 7 stay hidden placeholders.
                int maxKantenCount = targetKantenData.Count() - 1;

                foreach (TangenData _tangenData in targetTangenData.ToList())
                {
                    // 一単元
                    TangenHasKantenData tangen = new TangenHasKantenData();
                    // Unit fields are copied as they are; only KantenData is built anew.
                    tangen.TANGEN_CD = _tangenData.TANGEN_CD;
                    tangen.TANGEN_JYUNKYO_CD = _tangenData.TANGEN_JYUNKYO_CD;
                    tangen.GAKUNEN_CD = _tangenData.GAKUNEN_CD;
                    tangen.NENDO = _tangenData.NENDO;
                    tangen.KYOKA_CD = _tangenData.KYOKA_CD;
                    tangen.TANGEN_NAME = _tangenData.TANGEN_NAME;
                    tangen.HAITEN_GOKEI = _tangenData.HAITEN_GOKEI;
                    tangen.ORDERNO = _tangenData.ORDERNO;
                    tangen.KANTEN_ORDER = _tangenData.KANTEN_ORDER;
                    tangen.IS_SYUKEI = _tangenData.IS_SYUKEI;
                    tangen.JISAKU = _tangenData.JISAKU;
                    tangen.DOWNLOAD_CD = _tangenData.DOWNLOAD_CD;

                    // Counts the kanten seen so far in this unit that have points. It places
                    // kanten missing from KANTEN_ORDER after the listed ones.
                    int hitenCnt = 0;
                    tangen.KantenData = new List<KantenData>();
                    // Always exactly KantenCount slots. The code comes from the master list by
                    // position, or is i+1 past its end, and it also indexes HaitenList.
                    for (int i = 0; i < zaltaZo.Data.Constants.Constants.KantenCount; i++) // 一単元に観点全部分の列の値を取得する
                    {
                        int kantenCd = targetKantenData.Count > i ? targetKantenData[i].KANTEN_CD : i + 1;

                        //配点獲得の有無
                        int? haiten = _tangenData.HaitenList[kantenCd];

                        //テスト支給順
                        int layOut;
                        // layOut is a 0-based position in the test order, or -1 when the kanten
                        // has no points.
                        if (haiten != null)
                        {
                            List<int> layOutArr = new List<int>();
                            foreach (char l in _tangenData.KANTEN_ORDER)
                            {
                                // Each character is parsed as one digit, so KANTEN_ORDER must list
                                // single-digit codes. A non-digit character throws and is rethrown
                                // below.
                                layOutArr.Add(Convert.ToInt16(l.ToString()));    //検索が似た文字列で引っ掛かるので文字を確定させてから調べます。
                            }

                            // Example: with KANTEN_ORDER "312", kanten 2 has index 2, so its
                            // TEST_ORDERNO is 3.
                            layOut = layOutArr.IndexOf(kantenCd);
                            if (layOut < 0)
                            {
                                // Example: with "312", kanten 4 has points but is not listed;
                                // after three earlier hits layOut is 3+3=6, so its TEST_ORDERNO is
                                // 7.
                                layOut = _tangenData.KANTEN_ORDER.Count() + hitenCnt;
                            }
                            hitenCnt++;   //ヒットした数
                        }
                        else
                        {
                            // A kanten without points gets TEST_ORDERNO 9 and stays hidden.
                            layOut = -1;
                        }
                        
                        // 得点
                        int? Val = _tangenData.HaitenList[kantenCd];
                        // Points of 0 become null, since a lifted > with null is false. A kanten
                        // with 0 points still has a position and can be shown, but its
                        // KANTEN_HAITEN is null, which AddDataColumn turns into MaxValue 0.
                        Val = (Val > 0 && Val != null) ? Val : null;

                        // 一観点
                        KantenData kanten;
                        {
                            // Defaults for slots beyond the master list: no names, not split,
                            // hidden.
                            kanten = new KantenData();
                            kanten.KANTEN_CD = kantenCd;
                            kanten.KANTEN_NAME = null;
                            kanten.KANTEN_SMALL_NAME = null;
                            kanten.KANTEN_HAITEN = Val;
                            kanten.TEST_ORDERNO = layOut < 0 ? 9 : layOut + 1; //掲載順＋１
                            // YOROKU_ORDERNO is the code itself, so tile mode sorts kanten by
                            // code.
                            kanten.YOROKU_ORDERNO = kantenCd;
                            kanten.BUNKATU = BunkatuCd.NotBunkatu;
                            kanten.DISP_FLG = false;

                            // Shown only when the slot is within the master list and the kanten
                            // has points.
                            if (maxKantenCount >= i)
                            {
                                kanten.KANTEN_NAME = targetKantenData[i].KANTEN_NAME;
                                kanten.KANTEN_SMALL_NAME = targetKantenData[i].KANTEN_SMALL_NAME;
                                kanten.BUNKATU = targetKantenData[i].BUNKATU;
                                kanten.DISP_FLG = layOut < 0 ? false : true;
                            }
                        }

                        tangen.KantenData.Add(kanten);
                    }

                    ret.Add(tangen);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("単元毎観点データの取得処理に失敗しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 指定した単元の観点情報を取得します。
        /// </summary>
        /// <param name="tangenHasKantenData">単元毎、観点情報</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns>検索結果</returns>
        /// <remarks></remarks>
        public TangenHasKantenData GetTangenHasKantenSelect(List<TangenHasKantenData> tangenHasKantenData, string tangenCd)
        {
            // Returns the first unit with the given code. It returns null when the list is null or
            // nothing matches, and a failure is rethrown as ApplicationException.
            TangenHasKantenData ret = new TangenHasKantenData();
            try
            {
                if (tangenHasKantenData != null)
                {
                    ret = tangenHasKantenData.Where(q => q.TANGEN_CD == tangenCd).FirstOrDefault();
                }
                else
                {
                    ret = null;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("単元観点の取得処理に失敗しました。", ex);
            }

            return ret;
        }


        /// <summary>
        /// 単元毎画面用データグリッドのデータ（得点情報）を取得します。
        /// </summary>
        /// <param name="jidoTokutenData">得点情報</param>
        /// <param name="jidoData">児童御名簿情報</param>
        /// <param name="tangenKantenData">単元毎、観点情報</param>
        /// <param name="setting">設定値</param>
        /// <returns>データグリッド用のデータ</returns>
        /// <remarks></remarks>
        public DataTable GetTokutenData(List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting)
        {
            // The grid table has fixed key columns, then one HAITEN_nn text column per kanten in
            // display order, then HAITEN_GOKEI, and one row per pupil in jidoData order.
            DataTable ret = new DataTable();
            try
            {
                ret.Columns.Add("NENDO", typeof(int));
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("GAKUNEN_CD", typeof(int));
                ret.Columns.Add("KYOKA_CD", typeof(int));
                ret.Columns.Add("TANGEN_CD", typeof(string));
                ret.Columns.Add("TANGEN_JYUNKYO_CD", typeof(string));

                // If no unit matches setting.TangenCd, the table has only the key columns and no
                // rows.
                var tangen = tangenKantenData.Where(q => q.TANGEN_CD == setting.TangenCd).FirstOrDefault();

                if (tangen != null)
                {
                    List<KantenData> kantenList = new List<KantenData>();
                    // Single mode sorts by TEST_ORDERNO, which AddDataColumn may already have
                    // rewritten.
                    if (setting.KantenDispOrder == 1) { kantenList = tangen.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList(); }    //観点表示順（１＝シングル、２＝タイル）
                    else
                    {
                        // Tile mode sorts by code, then moves the split kanten in front of
                        // knowledge-and-skill for society and foreign language.
                        kantenList = tangen.KantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();

                        //知識理解と技能の場合、分割順に並び替え
                        SortKnowledgeAndSkillBunkatu(ref kantenList, tangen.KYOKA_CD);
                    }

                    foreach (KantenData kanten in kantenList)
                    {
                        // Only the column order follows kantenList. Cells below are filled by
                        // name, so the order changes where a column appears, not what it holds.
                        ret.Columns.Add("HAITEN_" + kanten.KANTEN_CD.ToString("00"), typeof(string));
                    }
                    // Score and total columns are text so they can hold the absence mark as well
                    // as numbers.
                    ret.Columns.Add("HAITEN_GOKEI", typeof(string)).AllowDBNull = true;

                    // Each pupil's score record is matched by unit code and pupil code, and the
                    // first match is used.
                    foreach (JidoData jido in jidoData)
                    {
                        // 得点
                        JidoTokutenData toku = jidoTokutenData.Where(q => q.TANGEN_CD == tangen.TANGEN_CD && q.JidoData.JIDO_CD == jido.JIDO_CD).FirstOrDefault();

                        // 児童の行
                        DataRow row = ret.NewRow();
                        row["CLASS_CD"] = jido.CLASS_CD;
                        row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        row["JIDO_NAME"] = jido.JIDO_NAME;

                        row["TANGEN_CD"] = tangen.TANGEN_CD;
                        row["TANGEN_JYUNKYO_CD"] = tangen.TANGEN_JYUNKYO_CD;
                        row["NENDO"] = tangen.NENDO;
                        row["GAKUNEN_CD"] = tangen.GAKUNEN_CD;
                        row["KYOKA_CD"] = tangen.KYOKA_CD;

                        // 獲得済み
                        if (toku != null)
                        {
                            // SYUKKETU 1 fills every score cell and the total with the absence
                            // mark. SetTokutenData later reads that mark from HAITEN_GOKEI and
                            // stores IS_SYUKKETU 1.
                            if (toku.SYUKKETU != 1)
                            {
                                // 取得した得点をセル上に設定する。
                                row["HAITEN_01"] = toku.TokutenList[1].ToNullOrString();
                                // TokutenList slot n goes to HAITEN_0n, so each stored slot pairs
                                // with the kanten code of the same number.
                                row["HAITEN_02"] = toku.TokutenList[2].ToNullOrString();
                                row["HAITEN_03"] = toku.TokutenList[3].ToNullOrString();
                                row["HAITEN_04"] = toku.TokutenList[4].ToNullOrString();
                                row["HAITEN_05"] = toku.TokutenList[5].ToNullOrString();
                                row["HAITEN_06"] = toku.TokutenList[6].ToNullOrString();
                                row["HAITEN_07"] = toku.TokutenList[7].ToNullOrString();
                                row["HAITEN_08"] = toku.TokutenList[8].ToNullOrString();
                                row["HAITEN_GOKEI"] = toku.TOKUTEN_GOKEI.ToNullOrString();
                            }
                            else
                            {
                                // 取得した得点をセル上に設定する。
                                row["HAITEN_01"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_02"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_03"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_04"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_05"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_06"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_07"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_08"] = Constants.KESSEKI_KIGO;
                                row["HAITEN_GOKEI"] = Constants.KESSEKI_KIGO;
                            }
                        }
                        // A pupil with no score record keeps DBNull in every score cell.
                        ret.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 元の得点データを、観点列を持つ新しいデータテーブルに複製します。
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="tangenKantenData"></param>
        /// <param name="setting"></param>
        /// <param name="dataTableOrg"></param>
        /// <returns></returns>
        public DataTable GetTokutenDataTableCopy(List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting, DataTable dataTableOrg)
        {
            // Same schema as GetTokutenData, except that SYUSSEKI_BANGO allows null. The HAITEN_nn
            // columns follow the current unit and display order.
            DataTable ret = new DataTable();

            try
            {
                ret.Columns.Add("NENDO", typeof(int));
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("SYUSSEKI_BANGO", typeof(int)).AllowDBNull = true;
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("GAKUNEN_CD", typeof(int));
                ret.Columns.Add("KYOKA_CD", typeof(int));
                ret.Columns.Add("TANGEN_CD", typeof(string));
                ret.Columns.Add("TANGEN_JYUNKYO_CD", typeof(string));

                var tangen = tangenKantenData.Where(q => q.TANGEN_CD == setting.TangenCd).FirstOrDefault();

                if (tangen != null)
                {
                    List<KantenData> kantenList = new List<KantenData>();
                    if (setting.KantenDispOrder == 1) { kantenList = tangen.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList(); }    //観点表示順（１＝シングル、２＝タイル）
                    else
                    {
                        kantenList = tangen.KantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();

                        //知識理解と技能の場合、分割順に並び替え
                        SortKnowledgeAndSkillBunkatu(ref kantenList, tangen.KYOKA_CD);
                    }

                    foreach (KantenData kanten in kantenList)
                    {
                        ret.Columns.Add("HAITEN_" + kanten.KANTEN_CD.ToString("00"), typeof(string));
                    }
                    ret.Columns.Add("HAITEN_GOKEI", typeof(string));
                }

                //新規DT作る。
                foreach (DataRow row in dataTableOrg.Rows)
                {
                    // Each original row is copied column by column by name, and values are
                    // converted to the new column types. Every column of dataTableOrg must exist
                    // in the new table.
                    DataRow newRow = ret.NewRow();

                    //列名
                    foreach (DataColumn column in dataTableOrg.Columns)
                    {
                        newRow[column.ColumnName] = row[column.ColumnName];
                    }

                    ret.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged. The table is returned as filled so far, and no
                // exception reaches the caller.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// 教科ごとの観点データ情報を取得します。
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="kantenData"></param>
        /// <param name="classCd"></param>
        /// <param name="gakkiCd"></param>
        /// <param name="kyokaCd"></param>
        /// <param name="totherCd"></param>
        /// <returns></returns>
        private List<TangenHasKantenData> GetTangenDataForGrid(List<TangenData> tangenData, List<KantenData> kantenData, int classCd, int gakkiCd, int kyokaCd, int totherCd)
        {
            List<TangenHasKantenData> ret = new List<TangenHasKantenData>();

            try
            {
                var tangenDataForGrid = tangenData.Where(q => q.GAKKI_CD == gakkiCd && q.KYOKA_CD == kyokaCd && q.TEST_OTHER_CD == totherCd).OrderBy(o => o.ORDERNO);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return ret;
        }

        /// <summary>
        /// 知識理解と技能の場合、分割順に並び替え
        /// </summary>
        /// <param name="kantenList"></param>
        /// <param name="kyokaCd"></param>
        private void SortKnowledgeAndSkillBunkatu(ref List<KantenData> kantenList, int kyokaCd)
        {
            //社会か外国語以外の場合は、並び替えない
            if (kyokaCd != Constants.KyokaCdSociety && kyokaCd != Constants.KyokaCdForeignLanguage)
            {
                // Only society and foreign language are reordered; other subjects keep the list
                // unchanged.
                return;
            }

            List<KantenData> ret = new List<KantenData>();
            List<KantenData> bunkatuList = new List<KantenData>();

            //分割用ならば、分割観点をbunkatuListに。それ以外は、retに。
            for (int i = 0; i < kantenList.Count(); i++)
            {
                // Entries of split type ThinkingBunkatu are pulled out in their current order; all
                // others stay in ret.
                if (kantenList[i].BUNKATU == BunkatuCd.ThinkingBunkatu)
                {
                    bunkatuList.Add(kantenList[i]);
                }
                else
                {
                    ret.Add(kantenList[i]);
                }
            }

            if (!ret.Any(x => x.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill))
            {
                // Without the knowledge-and-skill kanten the method returns before assigning, so
                // kantenList stays as passed.
                return;
            }

            //「知識・理解」の直前に分割観点を持ってくる
            for (int i = 0; i < kantenList.Count(); i++)
            {
                // Example: [A, K, B, S1, S2] splits into ret [A, K, B] and bunkatuList [S1, S2],
                // giving [A, S1, S2, K, B], where K is knowledge-and-skill.
                if (ret[i].KANTEN_CD == Constants.KantenCdKnowledgeAndSkill)
                {
                    for (int j = 0; j < bunkatuList.Count(); j++)
                    {
                        ret.Insert(i, bunkatuList[j]);
                        // After each insert, i moves along with K, which now sits one place later.
                        // The loop step then passes K, so the split kanten are inserted only once.
                        i++;
                    }
                }
            }
            // The ref parameter now points at the new list, so the caller's variable sees the new
            // order.
            kantenList = ret;
        }
    }
}
