/*
 * Builds the column layout for a pupil score-list grid, fills a matching DataTable, and writes
 * edited scores, unit aggregation flags and a language-split setting back through data contexts.
 * SetScaleOfGrid has to run before the column builders, because every column setting reads its
 * widths, heights and font sizes from the gridScaleData it fills. The left side holds header
 * bands, the attendance number and the pupil name. The right side repeats a block of columns for
 * each unit and ends with a grand total. GetTokutenData names its DataTable columns
 * HAITEN_<two-digit viewpoint code>_<unit code>, like the grid columns, and SetTokutenData splits
 * those names again to find the units it deletes and reinserts.
 */
#region using

using System;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiInput.Logics;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jalleNo.Common.Logics;

#endregion

namespace jalleNo.ShukeiInput.Logics
{
    /// <summary>
    /// 得点一覧入力のロジック
    /// </summary>
    public class InputTensuItiranLogic : jalleNo.Common.Logics.BaseLogic, IInputTensuItiranLogic
    {
        /// <summary>
        /// These two fixed pixel sizes are used only by the grand-total header band, so that band
        /// keeps the same size in large font mode.
        /// </summary>
        private const int GridShougokeiWidth = 50;
        private const int GridHeadDefHeight = 25;
        /// <summary>
        /// The placeholder loop runs i from 1 to DummyDefCols - 1, so a value of 19 gives 18
        /// placeholder columns.
        /// </summary>
        private const int DummyDefCols = 19;

        /// <summary>
        /// 得点グリッドの表示倍率に基づいてグリッドのスケールを設定
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            //　表示倍率に応じて倍率変更
            //　通常
            this.gridScaleData = new GridScaleData();
            // DUMMY_WIDTH of 1 is the preferred label width given to header bands that span
            // several columns, such as the left bands spanning 2 columns and each unit's check-box
            // and name bands.
            this.gridScaleData.DUMMY_WIDTH = 1;
            // Every value except DUMMY_WIDTH and NARROW_HEIGHT depends on IsLargeFontMode. For
            // example, the pupil name column is 180 wide in large mode and 120 otherwise, and the
            // number column is 45 or 30.
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            this.gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 60 : 45;
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // NARROW_HEIGHT is 21 in both modes, and none of the column builders in this class
            // read it.
            this.gridScaleData.NARROW_HEIGHT = 21;
            this.gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            // Score cells get a font larger than the captions: 16 against 14 in large mode, and 11
            // against 9 otherwise.
            this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16 : 11;
        }

        /// <summary>
        /// グリッドカラムの追加（左固定列）
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // OriginXY is {column, row} in the header layout. The three caption bands stack in
            // rows 0 to 2 at column 0 with a span of 2 columns, so they sit over both the number
            // column and the name column in row 3.
            var list = new List<AddGridColumnSetting>();
            // currentLeftColumn stays 0 for the three bands and the number column. It becomes 1
            // only for the name column.
            var currentLeftColumn = 0;

            //　集計範囲バンド
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SYUKEIHANI",
                HeaderCaption = "集計範囲",
                OriginXY = new int[] { currentLeftColumn, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            //　単元名
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TANEGEN_NAME",
                HeaderCaption = "単元名",
                OriginXY = new int[] { currentLeftColumn, 1 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            //　観点名
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KANTEN_NAME",
                HeaderCaption = "観点名",
                OriginXY = new int[] { currentLeftColumn, 2 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            //　出席番号
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { currentLeftColumn, 3 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });

            // The increment puts the name column at column 1, right of the number column at column
            // 0. Both are in row 3, under the 2-wide bands.
            currentLeftColumn++;
            
            //　児童名
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前／単元配点",
                OriginXY = new int[] { currentLeftColumn, 3 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME,
            });

            //　内部値セット
            var innerKey = new[] { "JIDO_NAME", "SYUSSEKI_BANGO" };
            // Each public property of JidoData is read by reflection. All of them except the two
            // already shown become hidden InnerFlg columns with empty captions, appended after the
            // visible columns.
            Type appType = typeof(JidoData);
            var properties = appType.GetProperties();
            foreach (var pro in properties)
            {
                // Names are compared exactly with innerKey. Each other property gives one hidden
                // column, in the order reflection returns them, and the runtime does not guarantee
                // that order.
                if (!innerKey.Contains(pro.Name))
                {
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = pro.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }
            // The list order is three caption bands, the number column, the name column, and then
            // the hidden pupil properties.
            return list;
        }

        /// <summary>
        /// グリッドカラムの追加（右可変列）
        /// </summary>
        /// <param name="tangenKantenData">単元・観点情報</param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<TangenHasKantenData> tangenKantenData, List<TANGEN_SYOSETUMON_DAT> syosetumonDataList, CurrentSettingValues setting)
        {
            // When units exist, each unit adds, in order: a hidden order column, a check-box band,
            // a unit-name band, a caption and a score column for each viewpoint, and a total band
            // and total column. A grand-total band and column follow the last unit. Five hidden
            // key columns end the list in both branches.
            var list = new List<AddGridColumnSetting>();

            // An empty unit list takes the else branch, which adds placeholder columns instead. A
            // null list throws a NullReferenceException here.
            if (tangenKantenData.Count > 0)
            {
                // currentRightColumn is the x-origin shared by all units. Each unit's columns
                // start one past the previous unit's total column, and the first unit starts at 1.
                var currentRightColumn = 0;
                // gokei adds up the units' HAITEN_GOKEI values for the grand-total caption.
                var gokei = 0;
                foreach (var tangen in tangenKantenData)
                {
                    //　グリッドごとのセルの幅を算出
                    TangenDownloadGridData tangenDownloadGridData = new TangenDownloadGridData();
                    tangenDownloadGridData.TANGEN_CD = tangen.TANGEN_CD;
                    tangenDownloadGridData.DOWNLOAD_CD = tangen.DOWNLOAD_CD;
                    // CELL_WIDTH starts at 0 for each unit. It grows by DEFAULT_WIDTH for each
                    // visible viewpoint and once more for the total column. The object lives only
                    // inside this iteration.
                    tangenDownloadGridData.CELL_WIDTH = 0;
                    // currentTopRow starts at 0 for each unit: row 0 is the check-box band, row 1
                    // the unit name, row 2 the viewpoint captions and row 3 the score cells.
                    var currentTopRow = 0;

                    var tc = tangen.TANGEN_CD;
                    var kantens = new List<KantenData>();
                    // When KantenDispOrder is 1 (test order, per the comment below), TEST_ORDERNO
                    // is written onto the unit's own viewpoint objects. GetTokutenData and
                    // GetTokutenDataTableCopy sort by that field in the same mode. When they get
                    // the same objects, this method has to run first so that the DataTable columns
                    // follow the same order.
                    if (setting.KantenDispOrder == 1)
                    {
                        // 試験区分順
                        var syosetumonData = syosetumonDataList.FirstOrDefault(x => x.TANGEN_CD == tangen.TANGEN_CD);
                        // The first sub-question record with this unit code is used, and it is
                        // null when none matches. It is passed to KantenIdHelper along with the
                        // unit's KANTEN_ORDER, and the result is an indexed list of viewpoint
                        // codes as strings.
                        var testOrder = KantenIdHelper.GetKantenTestOrder(syosetumonData, tangen.KANTEN_ORDER);

                        for (int i = 0; i < testOrder.Count; i++)
                        {
                            // Each viewpoint whose KANTEN_CD.ToString() equals entry i gets
                            // TEST_ORDERNO = i. For example, an order list of "3","1" gives code 3
                            // the value 0 and code 1 the value 1. The codes are compared without
                            // zero padding, and viewpoints missing from the list keep their
                            // earlier TEST_ORDERNO.
                            tangen.KantenData.FirstOrDefault(x => x.KANTEN_CD.ToString().Equals(testOrder[i])).TEST_ORDERNO = i;
                        }

                        // LINQ OrderBy is stable, so viewpoints with equal TEST_ORDERNO keep their
                        // order from KantenData. In the other mode the grid is ordered by ORDERNO,
                        // while the DataTable builders use YOROKU_ORDERNO.
                        kantens = tangen.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList();
                    }
                    else
                    {
                        // 観点順
                        kantens = tangen.KantenData.OrderBy(o => o.ORDERNO).ToList();
                    }

                    // kantenCount is the number of viewpoints plus one for the total column,
                    // hidden viewpoints included. It is the horizontal span of the check-box and
                    // unit-name bands, so 3 viewpoints give a span of 4 covering columns 1 to 4
                    // for the first unit.
                    var kantenCount = kantens.Count() + 1;

                    //　列順
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "TANGEN_JYUNKYO_CD_" + tc,
                        HeaderCaption = string.Empty,
                        InnerFlg = true,

                    });

                    // The hidden order column added just above has no grid position. This
                    // increment then moves the x-origin to the unit's first visible column.
                    currentRightColumn++;

                    //　単元の集計対象チェックボックス設定
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_IS_SYUKEI_" + tc,
                        HeaderCheckBoxColumn = "IS_SYUKEI_" + tc,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { currentRightColumn, currentTopRow },
                        SpanXY = new int[] { kantenCount, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CheckBoxDispFlg = false,
                        IsReadOnly = true
                    });
                    // The check-box band sits in row 0 and binds its header check box to
                    // IS_SYUKEI_<unit code> without showing it. The unit-name band goes to row 1,
                    // three default heights tall.
                    currentTopRow++;

                    //　単元名
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_TANGEN_" + tc,
                        HeaderCaption = tangen.TANGEN_NAME ?? string.Empty,
                        OriginXY = new int[] { currentRightColumn, currentTopRow },
                        SpanXY = new int[] { kantenCount, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 3),
                        PreferredCellSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderMultiLine = InfragisticsDefaultableBoolean.True,
                        HeaderTextHAlign = InfragisticsHAlign.Left,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderTrimText = true,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                    // currentTopRow is now 2. Viewpoint captions use row 2, and their score
                    // columns use row 3 through currentTopRow + 1.
                    currentTopRow++;

                    //　観点名・配点
                    var kantenCurrentRightColumn = 0;
                    // Each viewpoint adds a caption column and a score column at the same x.
                    // Column names use the two-digit code, so code 3 of unit A1 becomes
                    // HEAD_KANTEN_03_A1 and HAITEN_03_A1. GetTokutenData and SetTokutenData depend
                    // on that HAITEN pattern.
                    foreach (var kanten in kantens)
                    {
                        //　国語＋（思）or（技）or　社会のときは特別処理
                        bool isInnerFlg = false;
                        // By default a viewpoint is visible and editable, with black text on
                        // white. Only displayed viewpoints pass through the subject rules that
                        // change these values.
                        bool isReadOnly = false;
                        Color backColor = Color.White;
                        Color foreColor = Color.Black;
                        // A viewpoint with DISP_FLG false skips every subject rule and the
                        // data-lock colouring, and is just made hidden.
                        if (kanten.DISP_FLG)
                        {
                            // For Japanese there are three cases: the thinking viewpoint is always
                            // hidden; with GengoKanten 2 the ThinkingTotal split is hidden;
                            // otherwise the KnowledgeAndSkillTotal split is hidden, read-only and
                            // greyed.
                            if (tangen.KYOKA_CD == Constants.KyokaCdJapanese)
                            {
                                //　国語（思考）は表示しない
                                if (kanten.KANTEN_CD == Constants.KantenCdThinking)
                                {
                                    // The thinking viewpoint is hidden whatever GengoKanten is set
                                    // to, and stays editable.
                                    isInnerFlg = true;
                                }
                                //　国語（思）
                                else if (setting.GengoKanten == 2)
                                {
                                    // With GengoKanten 2 only the ThinkingTotal viewpoint is
                                    // hidden. No column becomes read-only, and the colours stay at
                                    // their defaults.
                                    isInnerFlg = kanten.BUNKATU == BunkatuCd.ThinkingTotal ? true : false;
                                }
                                //　国語（技）
                                else
                                {
                                    // In this case the KnowledgeAndSkillTotal viewpoint is hidden,
                                    // read-only and grey. Since the same test sets all four
                                    // values, its grey read-only styling is always on a hidden
                                    // column.
                                    isInnerFlg = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                    isReadOnly = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                    backColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.WhiteSmoke : Color.White;
                                    foreColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.Gray : Color.Black;
                                }
                            }
                            //　社会
                            else if (tangen.KYOKA_CD == Constants.KyokaCdSociety)
                            {
                                //　自作問題の場合
                                if (tangen.JISAKU == 1)
                                {
                                    // In a self-made question unit (JISAKU 1), every displayed
                                    // social studies viewpoint stays visible and editable, even
                                    // when knowledge and skill are split.
                                    isInnerFlg = false;
                                    isReadOnly = false;
                                    backColor = Color.White;
                                    foreColor = Color.Black;
                                }
                                //　技能が分解された単元かどうか
                                else if (KantenIdHelper.IsTangenHasKantenKnowledgeAndSkillBunkatu(kantens))
                                {
                                    // The helper checks this unit's whole viewpoint list. Only
                                    // when it reports a knowledge/skill split is the
                                    // KnowledgeAndSkillTotal viewpoint hidden, read-only and grey.
                                    isInnerFlg = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                    isReadOnly = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                    backColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.WhiteSmoke : Color.White;
                                    foreColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.Gray : Color.Black;
                                }
                                //　分解対象ではない場合
                                else
                                {
                                    // With no split, every displayed social studies viewpoint
                                    // keeps the default visible, editable, white styling.
                                    isInnerFlg = false;
                                    isReadOnly = false;
                                    backColor = Color.White;
                                    foreColor = Color.Black;
                                }
                            }
                            // その他
                            else
                            {
                                // Any other subject uses the same rule as Japanese outside
                                // GengoKanten 2: the KnowledgeAndSkillTotal viewpoint is hidden,
                                // read-only and grey, and the others stay default.
                                isInnerFlg = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                isReadOnly = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? true : false;
                                backColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.WhiteSmoke : Color.White;
                                foreColor = kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ? Color.Gray : Color.Black;
                            }

                            // データロック中はグレーになる
                            if (this.isDataLock)
                            {
                                // The data lock runs after the subject rules and replaces only the
                                // colours. isInnerFlg and isReadOnly keep their values, and the
                                // score column also gets IsLockWriteCell from isDataLock.
                                backColor = Constants.DATALOCK_COLOR;
                                foreColor = Color.Black;
                            }
                        }

                        // 非表示の観点は全てisInnerFlgをtrueでスルー
                        else
                        {
                            // The hidden viewpoint still gets its caption and score entries, so a
                            // hidden column with the same name is always present.
                            isInnerFlg = true;
                        }

                        // 観点コードを2桁の文字列にする
                        var conv = kanten.KANTEN_CD.ToString("00");

                        //　観点名
                        list.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = isInnerFlg,
                            ColumnName = "HEAD_KANTEN_" + conv + "_" + tc,
                            HeaderCaption = kanten.KANTEN_SMALL_NAME ?? string.Empty,
                            OriginXY = new int[] { currentRightColumn, currentTopRow },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Default,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            HeaderBackColor = Color.LightCyan,
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                        });

                        //　得点
                        list.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = isInnerFlg,
                            ColumnName = "HAITEN_" + conv + "_" + tc,
                            HeaderCaption = kanten.KANTEN_HAITEN?.ToString() ?? string.Empty,
                            OriginXY = new int[] { currentRightColumn, currentTopRow + 1 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.None,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Right,
                            HeaderBackColor = Color.LightCyan,
                            IsReadOnly = isReadOnly,
                            IsLockWriteCell = this.isDataLock,
                            BackColor = backColor,
                            ForeColor = foreColor,
                            CellFontName = "ＭＳ ゴシック",
                            ImeMode = ImeMode.Disable,
                            CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                        });
                        // Hidden viewpoints also advance the x-origin, so they still use a layout
                        // position and are counted in kantenCount. The total column then lands at
                        // the value reached here.
                        currentRightColumn++;
                        kantenCurrentRightColumn++;
                        if (!isInnerFlg)
                        {
                            // Only visible viewpoints widen CELL_WIDTH. With four viewpoints, one
                            // of them hidden, at width 45, this gives 135, and the total column at
                            // the end of the unit adds 45 for 180.
                            tangenDownloadGridData.CELL_WIDTH = tangenDownloadGridData.CELL_WIDTH + gridScaleData.DEFAULT_WIDTH;
                        }
                    }

                    //　観点合計バンド
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_KANTEN_GOKEI_" + tc,
                        HeaderCaption = "合計",
                        OriginXY = new int[] { currentRightColumn, currentTopRow },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                    });

                    //　合計
                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HAITEN_GOKEI_" + tc,
                        HeaderCaption = tangen.HAITEN_GOKEI?.ToString() ?? string.Empty,
                        OriginXY = new int[] { currentRightColumn, currentTopRow + 1 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = Color.LightCyan,
                        BackColor = Color.LightGray,
                        ForeColor = Color.Gray,
                        IsReadOnly = true,
                        CellFontName = "ＭＳ ゴシック",
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                    // A unit without HAITEN_GOKEI counts as 0 in the grand total.
                    gokei = gokei + (tangen.HAITEN_GOKEI ?? 0);
                    // The unit's total column always adds one DEFAULT_WIDTH, whether or not any
                    // viewpoint was visible.
                    tangenDownloadGridData.CELL_WIDTH = tangenDownloadGridData.CELL_WIDTH + gridScaleData.DEFAULT_WIDTH;
                }

                // This moves one past the last unit's total. Two units of 3 viewpoints put their
                // totals at columns 4 and 8, so the grand total goes to column 9. Its band spans
                // rows 0 to 2, and its value column is in row 3 at twice the default width.
                currentRightColumn++;

                //　総合計バンド
                list.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_SOGOKEI",
                    HeaderCaption = "総合計",
                    OriginXY = new int[] { currentRightColumn, 0 },
                    SpanXY = new int[] { 1, 3 },
                    PreferredLabelSizeWH = new Size(GridShougokeiWidth, GridHeadDefHeight),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                });

                //　総合計
                list.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HAITEN_SOGOKEI",
                    HeaderCaption = gokei.ToString() ?? string.Empty,
                    OriginXY = new int[] { currentRightColumn, 3 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 2, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 2, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Right,
                    HeaderBackColor = Color.LightCyan,
                    BackColor = Color.LightGray,
                    ForeColor = Color.Gray,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                //　最後の単元にセルの幅を設定(幅が不確定なため)
                var endDownloadGridData = new TangenDownloadGridData();
                // This separate object uses the fixed code GOUKEI. Its CELL_WIDTH is two default
                // widths, the same as the preferred width of the grand-total column.
                endDownloadGridData.TANGEN_CD = "GOUKEI";
                endDownloadGridData.CELL_WIDTH = endDownloadGridData.CELL_WIDTH + gridScaleData.DEFAULT_WIDTH * 2;
            }

            // 観点が見つからない場合は暫定的にダミー項目を追加
            else
            {
                // Each i from 1 to 18 stacks four entries at column i, like a real unit's header:
                // a band in row 0, a triple-height name in row 1, a caption in row 2 and a
                // read-only score column in row 3. The index suffix keeps the names unique.
                for (var i = 1; i < DummyDefCols; i++)
                {
                    // row starts at 0 again for each placeholder column and goes up after each
                    // entry.
                    var row = 0;
                    var index = i.ToString();

                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_SYUKEIHANI_" + index,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { i, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                    });
                    row++;

                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "EMPTY_TANGEN_" + index,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { i, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 3),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                    });
                    row++;

                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_KANTEN_" + index,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { i, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                    row++;

                    list.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_HAITEN_" + index,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { i, row },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        IsReadOnly = true,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_SCORE
                    });
                }
            }

            //　教科を跨ぐ際のカラム
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            //　学年・科目・年度も保持しておく
            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKUNEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            list.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            // Both branches end with five hidden columns, CLASS_CD, JIDO_CD, GAKUNEN_CD, NENDO and
            // KYOKA_CD. These are the fixed columns that GetTokutenData adds to its DataTable.
            return list;
        }

        /// <summary>
        /// 得点情報の取得
        /// </summary>
        /// <param name="jidoTokutenData">児童得点情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="tangenKantenData">単元観点情報</param>
        /// <param name="setting">入室情報</param>
        /// <returns></returns>
        public DataTable GetTokutenData(List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting)
        {
            // The table gets five fixed int columns. For each unit it then gets a string order
            // column, a string score column for each viewpoint (hidden ones included) and a string
            // total column. It is filled with one row per pupil in jidoData order.
            DataTable dataTable = new DataTable();
            // Any failure while building or filling the table is logged and rethrown as an
            // ApplicationException that keeps the original exception as its inner exception.
            try
            {
                //　定常フィールド
                dataTable.Columns.Add("NENDO", typeof(int));
                dataTable.Columns.Add("CLASS_CD", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("GAKUNEN_CD", typeof(int));
                dataTable.Columns.Add("KYOKA_CD", typeof(int));

                //　可変フィールド
                foreach (var tangen in tangenKantenData.ToList())
                {
                    // Column names follow the same pattern as AddDataColumnRight, so the grid
                    // binds to them by name. A repeated unit code, or a repeated viewpoint code
                    // within a unit, makes Columns.Add throw a DuplicateNameException, which ends
                    // in the ApplicationException.
                    var tc = tangen.TANGEN_CD;
                    List<KantenData> kantens = null;

                    // テスト順
                    if (setting.KantenDispOrder == 1)
                    {
                        // In test order the table uses the TEST_ORDERNO values already on the
                        // viewpoint objects. AddDataColumnRight sets them when it gets the same
                        // objects.
                        kantens = tangen.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList();

                    }
                    // 観点表示順
                    else
                    {
                        // In display order the viewpoints are sorted by YOROKU_ORDERNO.
                        // SortKnowledgeAndSkillBunkatu then moves ThinkingTotal split viewpoints
                        // in front of knowledge and skill, for social studies and foreign language
                        // only.
                        kantens = tangen.KantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();
                        this.SortKnowledgeAndSkillBunkatu(ref kantens, tangen.KYOKA_CD);
                    }

                    //　列順
                    dataTable.Columns.Add("TANGEN_JYUNKYO_CD_" + tc, typeof(string));
                    // Columns are created only for the viewpoint codes the unit has. The per-pupil
                    // writes below, however, always address codes 01 to 08.
                    foreach (var kanten in kantens)
                    {
                        //　得点
                        dataTable.Columns.Add("HAITEN_" + kanten.KANTEN_CD.ToString("00") + "_" + tc, typeof(string));
                    }

                    //　合計
                    dataTable.Columns.Add("HAITEN_GOKEI_" + tc, typeof(string));
                }

                //　取得したデータをDataTableのカラム構造に合わせて置換する
                foreach (var jido in jidoData)
                {
                    // CLASS_CD and JIDO_CD come from the pupil. NENDO, GAKUNEN_CD and KYOKA_CD are
                    // filled inside the unit loop, so with no units they stay DBNull.
                    DataRow dr = dataTable.NewRow();
                    //　定常フィールド
                    dr["CLASS_CD"] = jido.CLASS_CD;
                    dr["JIDO_CD"] = jido.JIDO_CD;

                    //　可変フィールド
                    foreach (var tangen in tangenKantenData.ToList())
                    {
                        var tc = tangen.TANGEN_CD;

                        // A score record must match both the unit code and the pupil code, and the
                        // first match is used. With no match, the score cells of that unit stay
                        // DBNull, but the order and key columns are still set below.
                        var jidoTokuten = jidoTokutenData.FirstOrDefault(q => q.TANGEN_CD == tangen.TANGEN_CD && q.JidoData.JIDO_CD == jido.JIDO_CD);
                        if (jidoTokuten != null)
                        {
                            // A record with SYUKKETU equal to 1 gets Constants.KESSEKI_KIGO in all
                            // eight score cells and in the total. Any other value copies the
                            // stored scores.
                            if (jidoTokuten.SYUKKETU != 1)
                            {
                                // TokutenList is read at indexes 1 to 8 and written to HAITEN_01
                                // to HAITEN_08 of the unit. If the unit lacks one of those codes,
                                // the DataRow indexer throws an ArgumentException and the method
                                // fails with the ApplicationException.
                                dr["HAITEN_01_" + tc] = jidoTokuten.TokutenList[1].ToNullOrString();
                                dr["HAITEN_02_" + tc] = jidoTokuten.TokutenList[2].ToNullOrString();
                                dr["HAITEN_03_" + tc] = jidoTokuten.TokutenList[3].ToNullOrString();
                                dr["HAITEN_04_" + tc] = jidoTokuten.TokutenList[4].ToNullOrString();
                                dr["HAITEN_05_" + tc] = jidoTokuten.TokutenList[5].ToNullOrString();
                                dr["HAITEN_06_" + tc] = jidoTokuten.TokutenList[6].ToNullOrString();
                                dr["HAITEN_07_" + tc] = jidoTokuten.TokutenList[7].ToNullOrString();
                                dr["HAITEN_08_" + tc] = jidoTokuten.TokutenList[8].ToNullOrString();
                                dr["HAITEN_GOKEI_" + tc] = jidoTokuten.TOKUTEN_GOKEI.ToNullOrString();
                            }
                            else
                            {
                                // Every one of the eight codes and the total get the absence
                                // symbol. SetTokutenData reads only the total cell to detect
                                // absence.
                                dr["HAITEN_01_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_02_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_03_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_04_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_05_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_06_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_07_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_08_" + tc] = Constants.KESSEKI_KIGO;
                                dr["HAITEN_GOKEI_" + tc] = Constants.KESSEKI_KIGO;
                            }
                        }

                        // This runs for every unit, with or without a score record. GAKUNEN_CD,
                        // KYOKA_CD and NENDO are overwritten on each pass, so the row keeps the
                        // last unit's grade and subject.
                        dr["TANGEN_JYUNKYO_CD_" + tc] = tangen.TANGEN_JYUNKYO_CD;
                        dr["GAKUNEN_CD"] = tangen.GAKUNEN_CD;
                        dr["KYOKA_CD"] = tangen.KYOKA_CD;
                        dr["NENDO"] = setting.Nendo;
                    }

                    // Pupils without any score record still get a row, holding only keys and order
                    // codes.
                    dataTable.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its stack trace before the wrapped exception is thrown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            return dataTable;
        }

        /// <summary>
        /// 得点一覧入力画面終了前の得点情報取得
        /// </summary>
        /// <param name="jidoData">児童情報</param>
        /// <param name="tangenKantenData">単元観点情報</param>
        /// <param name="setting">入室情報</param>
        /// <param name="dataTableOrg">コピー元の得点情報</param>
        /// <returns></returns>
        public DataTable GetTokutenDataTableCopy(List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting , DataTable dataTableOrg)
        {
            // The columns are built exactly as in GetTokutenData, and then each row of
            // dataTableOrg is copied into the new schema by column name.
            DataTable dataTable = new DataTable();
            try
            {
                //　定常フィールド
                dataTable.Columns.Add("NENDO", typeof(int));
                dataTable.Columns.Add("CLASS_CD", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("GAKUNEN_CD", typeof(int));
                dataTable.Columns.Add("KYOKA_CD", typeof(int));

                //　可変フィールド
                foreach (var tangen in tangenKantenData.ToList())
                {
                    var tc = tangen.TANGEN_CD;
                    List<KantenData> kantens = null;

                    // テスト順
                    if (setting.KantenDispOrder == 1)
                    {
                        kantens = tangen.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList();

                    }
                    // 観点表示順
                    else
                    {
                        kantens = tangen.KantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();
                        this.SortKnowledgeAndSkillBunkatu(ref kantens, tangen.KYOKA_CD);
                    }

                    //　列順
                    dataTable.Columns.Add("TANGEN_JYUNKYO_CD_" + tc, typeof(string));
                    foreach (var kanten in kantens)
                    {
                        //　得点
                        dataTable.Columns.Add("HAITEN_" + kanten.KANTEN_CD.ToString("00") + "_" + tc, typeof(string));
                    }

                    //　合計
                    dataTable.Columns.Add("HAITEN_GOKEI_" + tc, typeof(string));
                }

                // Only the source's columns are copied, so target columns missing from the source
                // stay DBNull. A source column missing from the target makes the indexer throw an
                // ArgumentException, which the catch below handles.
                foreach (DataRow rec in dataTableOrg.Rows)
                {
                    DataRow dr = dataTable.NewRow();
                    foreach (DataColumn col in dataTableOrg.Columns)
                    {
                        // Values are assigned as they are. A source value that cannot convert to
                        // the target column type throws, and that exception is handled by the same
                        // catch.
                        dr[col.ColumnName] = rec[col.ColumnName];
                    }
                    dataTable.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                // Unlike GetTokutenData, a failure is only logged as a warning, and the table is
                // returned as far as it was filled.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return dataTable;
        }

        /// <summary>
        /// DBから得点データがあるか確認
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsExistTokutenDataByKyoka(List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Returns true when at least one pupil in jidoData has a Japanese score record with a
            // non-null score for the knowledge/skill, word or kanji viewpoint.
            bool result = false;
            try
            {
                // This is an inner join on JIDO_CD, so only records of listed pupils count.
                // Several matching records per pupil make several pairs, but only whether any pair
                // exists matters.
                var data = jidoData.ToList()
                                .Join(tokutenData.Where(q =>
                                {
                                    // The filter drops records of every other subject, so a list
                                    // without Japanese records always gives false.
                                    if (q.KYOKA_CD == Constants.KyokaCdJapanese)
                                    {
                                        if (q.GetTokuten(Constants.KantenCdKnowledgeAndSkill) != null || q.GetTokuten(Constants.KantenCdWord) != null || q.GetTokuten(Constants.KantenCdKanji) != null)
                                        {
                                            return true;
                                        }
                                    }

                                    return false;

                                }).ToList()
                                , jido => jido.JIDO_CD, tokuten => tokuten.JIDO_CD
                                , (jido, tokuten) => new { jido = jido.JIDO_CD });

                // An empty join leaves result false. The setting argument plays no part in the
                // result.
                if (data.Count() > 0)
                {
                    result = true;
                }

            }
            catch (Exception ex)
            {
                // A failure is logged and rethrown wrapped in an ApplicationException, so callers
                // never get false for an error.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの得点データ情報の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// 単元ごとの集計出力
        /// </summary>
        /// <param name="dc">児童DBコンテキスト</param>
        /// <param name="syukeiHaniData">集計範囲データ</param>
        /// <param name="setting">入室情報</param>
        /// <returns></returns>
        public bool SetTangenSyukeiHaniData(ShukeiDataContext dc, List<TangenData> syukeiHaniData, CurrentSettingValues setting)
        {
            // Returns true when every update succeeds or the list is empty. It returns false at
            // the first update that reports failure, and the units after it are not attempted.
            var result = true;
            //　単元ごとに処理
            try
            {
                //　準備（エンティティ固くしておく）
                dc.TANGEN_DAT.SetPrepareOfUpdateBySyukei();

                // SetPrepareOfUpdateBySyukei is called once before this loop. Each entity then
                // carries only the class code from the setting, the unit code and IS_SYUKEI.
                foreach (var tangen in syukeiHaniData.ToList())
                {
                    TANGEN_DAT entity = new TANGEN_DAT();
                    entity.CLASS_CD = setting.ClassCd;
                    entity.TANGEN_CD = tangen.TANGEN_CD;
                    entity.IS_SYUKEI = tangen.IS_SYUKEI;

                    // 集計範囲のみ更新
                    if (!dc.TANGEN_DAT.ExecuteParametrerOfUpdate(entity))
                    {
                        // The return skips the catch, so a reported failure is not logged here.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and turned into a false result, not rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Tokuten_Datへの書き込み
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokutenDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenData(ShukeiDataContext dc, DataTable tokutenDataTable, CurrentSettingValues setting, bool isSkillBunkatu, bool isThinkBunkatu)
        {
            // Returns false when the delete, any insert or any conversion fails. A table with no
            // rows gives true without touching the database.
            var result = true;

            try
            {
                //　取得したデータをTOKUTENデータに合わせて置換していく。

                //　まず、現状更新可能なものを抽出する
                var tangenCds = new List<string>();
                // Units are found from column names containing HAITEN_01, split on '_', taking the
                // third piece: HAITEN_01_A12 gives A12. A unit without viewpoint code 1 has no
                // such column, so it is neither deleted nor rewritten. A unit code containing '_'
                // yields only the part before it.
                if (tokutenDataTable.Rows.Count > 0)
                {
                    foreach (DataColumn column in tokutenDataTable.Columns)
                    {

                        if (column.ColumnName.Contains("HAITEN_01"))
                        {
                            var spl = column.ColumnName.Split('_');
                            tangenCds.Add(spl[2]);
                        }
                    }
                }

                //　対象単元の得点を削除
                if (tangenCds.Count > 0)
                {
                    // All score records of the class and of the units found are deleted before any
                    // insert. If Delete reports failure, the method returns false before
                    // inserting.
                    var where = new StringBuilder();
                    where.Append(string.Format("WHERE TOKUTEN_DAT.CLASS_CD={0}", setting.ClassCd));

                    // Single quotes in unit codes are doubled, so codes A1 and B'2 give IN
                    // ('A1','B''2').
                    var str = string.Join("','", tangenCds.ToArray().Select(x => x.Replace("'", "''")));
                    where.Append(string.Format(" AND TOKUTEN_DAT.TANGEN_CD IN ('{0}')", str));

                    if (!dc.TOKUTEN_DAT.Delete(where.ToString()))
                    {
                        return false;
                    }
                }

                //　モデルに合わせて当てはめていく
                dc.TOKUTEN_DAT.SetPrepareOfInsert();

                // One insert is made for each pupil row and each unit found, so the rows and units
                // multiply. For example, 30 pupils and 4 units give 120 inserts after one
                // SetPrepareOfInsert call.
                foreach (DataRow dataRow in tokutenDataTable.Rows)
                {
                    foreach (var tangenCd in tangenCds.ToList())
                    {
                        // テーブルに合わせてセット
                        TOKUTEN_DAT entity = new TOKUTEN_DAT();
                        // The (int) casts need the key cells to hold int values, as in the tables
                        // from GetTokutenData. A DBNull cell throws an InvalidCastException, which
                        // is caught and returned as false.
                        entity.GAKUNEN_CD = (int)dataRow["GAKUNEN_CD"];
                        entity.CLASS_CD = (int)dataRow["CLASS_CD"];
                        entity.JIDO_CD = (int)dataRow["JIDO_CD"];
                        entity.TANGEN_CD = tangenCd;
                        // ToString on a DBNull cell gives an empty string, so a missing order code
                        // is stored as empty.
                        entity.TANGEN_JYUNKYO_CD = dataRow["TANGEN_JYUNKYO_CD_" + tangenCd].ToString();
                        entity.KYOKA_CD = (int)dataRow["KYOKA_CD"];

                        // 欠席ならばテーブルのIS_SYUKKETUに1を立てる
                        if (dataRow["HAITEN_GOKEI_" + tangenCd].ToNullOrString(true) != Constants.KESSEKI_KIGO)
                        {
                            // t1 adds up codes 04 and 05, and t2 adds up codes 06 to 08. Each
                            // stays null while all of its cells are empty, so an empty split does
                            // not overwrite TOKUTEN_1 or TOKUTEN_2.
                            int? t1 = null;
                            int? t2 = null;
                            if (!dataRow["HAITEN_01_" + tangenCd].IsNullValue())
                            {
                                // HAITEN_01 is stored when skill is not split, when GengoKanten is
                                // 2, or when the class subject is social studies. Otherwise
                                // TOKUTEN_1 is left unset here and can come only from t1.
                                if (!isSkillBunkatu || setting.GengoKanten == 2)
                                {
                                    entity.TOKUTEN_1 = Convert.ToInt32(dataRow["HAITEN_01_" + tangenCd]);
                                }
                                else if (setting.KyokaCd == Constants.KyokaCdSociety)
                                {
                                    entity.TOKUTEN_1 = Convert.ToInt32(dataRow["HAITEN_01_" + tangenCd]);
                                }
                            }

                            // With thinking split, the HAITEN_02 cell is ignored, and TOKUTEN_2
                            // can come only from t2.
                            if (!dataRow["HAITEN_02_" + tangenCd].IsNullValue() && !isThinkBunkatu)
                            {
                                entity.TOKUTEN_2 = Convert.ToInt32(dataRow["HAITEN_02_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_03_" + tangenCd].IsNullValue())
                            {
                                entity.TOKUTEN_3 = Convert.ToInt32(dataRow["HAITEN_03_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_04_" + tangenCd].IsNullValue())
                            {
                                // Convert.ToInt32 on a non-numeric string throws a
                                // FormatException, so the whole method returns false. Each value
                                // is both stored as is and added to its running sum.
                                entity.TOKUTEN_4 = Convert.ToInt32(dataRow["HAITEN_04_" + tangenCd]);
                                t1 = t1 ?? 0;
                                t1 = t1 + Convert.ToInt32(dataRow["HAITEN_04_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_05_" + tangenCd].IsNullValue())
                            {
                                entity.TOKUTEN_5 = Convert.ToInt32(dataRow["HAITEN_05_" + tangenCd]);
                                t1 = t1 ?? 0;
                                t1 = t1 + Convert.ToInt32(dataRow["HAITEN_05_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_06_" + tangenCd].IsNullValue())
                            {
                                entity.TOKUTEN_6 = Convert.ToInt32(dataRow["HAITEN_06_" + tangenCd]);
                                t2 = t2 ?? 0;
                                t2 = t2 + Convert.ToInt32(dataRow["HAITEN_06_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_07_" + tangenCd].IsNullValue())
                            {
                                entity.TOKUTEN_7 = Convert.ToInt32(dataRow["HAITEN_07_" + tangenCd]);
                                t2 = t2 ?? 0;
                                t2 = t2 + Convert.ToInt32(dataRow["HAITEN_07_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_08_" + tangenCd].IsNullValue())
                            {
                                entity.TOKUTEN_8 = Convert.ToInt32(dataRow["HAITEN_08_" + tangenCd]);
                                t2 = t2 ?? 0;
                                t2 = t2 + Convert.ToInt32(dataRow["HAITEN_08_" + tangenCd]);
                            }

                            if (!dataRow["HAITEN_GOKEI_" + tangenCd].IsNullValue())
                            {
                                // The total is taken from the table cell as it is. It is not
                                // recomputed from the individual scores.
                                entity.TOKUTEN_GOKEI = Convert.ToInt32(dataRow["HAITEN_GOKEI_" + tangenCd]);
                            }

                            // The sums are applied after the direct values, so they win. For
                            // example, 04 = 3 and 05 = 4 give TOKUTEN_1 = 7 whatever HAITEN_01
                            // held.
                            if (t1 != null)
                            {
                                entity.TOKUTEN_1 = t1;
                            }
                            if (t2 != null)
                            {
                                entity.TOKUTEN_2 = t2;
                            }

                            // A present pupil is stored with IS_SYUKKETU 0, even when every score
                            // cell is empty.
                            entity.IS_SYUKKETU = 0;
                        }
                        else
                        {
                            entity.IS_SYUKKETU = 1;
                        }
                        // The first insert that reports failure makes the method return false. The
                        // deletes and inserts already done are left to the data context.
                        if (!dc.TOKUTEN_DAT.ExecuteParametrerOfInsert(entity))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings, and the method returns false instead of
                // rethrowing.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;

        }

        /// <summary>
        /// 言語分解設定の更新
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetGengoBunkatu(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // Stores GengoKanten as a class-level config value under the key GENGO_BUNKATU, with
            // -1 for grade and teacher. It returns false only when the update-or-insert call
            // reports failure.
            var result = true;

            try
            {
                //　準備
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByClass();
                CONFIG_INFO_DAT entity = new CONFIG_INFO_DAT();
                // The type is the class scope, and the key is the class code from the setting, so
                // each class keeps its own value.
                entity.TYPE_CD = (int)CONFIG_INFO_TYPE.CLASS;
                entity.GAKUNEN_CD = -1;
                entity.CLASS_CD = setting.ClassCd;
                entity.TEACHER_CD = -1;
                entity.KEY_NAME = "GENGO_BUNKATU";
                entity.KEY_VALUE = setting.GengoKanten.ToString();

                if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(entity))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and result keeps its initial true.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 分解した観点を知識・技能の観点の前に並べ替える
        /// </summary>
        /// <param name="kantenList"></param>
        /// <param name="kyokaCd"></param>
        private void SortKnowledgeAndSkillBunkatu(ref List<KantenData> kantenList, int kyokaCd)
        {
            // Lists for any subject other than social studies or foreign language are left
            // unchanged.
            if (kyokaCd != Constants.KyokaCdSociety && kyokaCd != Constants.KyokaCdForeignLanguage)
            {
                return;
            }

            // ThinkingTotal split viewpoints go to bunkatuList and all the others to tmpList, each
            // keeping its relative order.
            List<KantenData> tmpList = new List<KantenData>();
            List<KantenData>  bunkatuList = new List<KantenData>();
            for (var i = 0; i < kantenList.Count(); i++)
            {
                if (kantenList[i].BUNKATU == BunkatuCd.ThinkingTotal)
                {
                    bunkatuList.Add(kantenList[i]);
                }
                else
                {
                    tmpList.Add(kantenList[i]);
                }
            }

            // Without a knowledge/skill viewpoint the method returns before the reassignment, so
            // the caller's list keeps its original order, split items included.
            if (!tmpList.Any(x => x.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill))
            {
                return;
            }

            // The bound is the original count, which matches tmpList once the split items are back
            // in. Traced on A, T1, KS, B, T2: tmpList is A, KS, B; at i = 1, T1 and T2 are
            // inserted before KS, and i steps past them to KS. The result is A, T1, T2, KS, B.
            for (var i = 0; i < kantenList.Count(); i++)
            {
                if (tmpList[i].KANTEN_CD == Constants.KantenCdKnowledgeAndSkill)
                {
                    for (var j =0; j < bunkatuList.Count() ; j++)
                    {
                        tmpList.Insert(i, bunkatuList[j]);
                        // Moving i forward with each insert keeps it on the knowledge/skill entry,
                        // so the outer increment then moves past it. This stops the same entry
                        // from matching again.
                        ++i;
                    }
                }
            }

            // Because of ref, this replaces the caller's list variable with the new list. The
            // caller's original list object is left as it was.
            kantenList = tmpList;
            return;
        }
    }
}
