/*
 * Builds the grid layouts and DataTables for a page that shows, per student and semester, an
 * evaluation mark for each item in use, and saves those marks. The layout and load methods take
 * their semester rows from the fixed gakkiList by setting.GakkiseiCd. All of them except
 * GetGakkiListData narrow that list to entries whose GAKKI_CD equals Constants.GakkiCdYouroku when
 * DispGakkiAll is GAKKI_ALL. The layout methods and CreateKodoForGridData share column names such
 * as HYOKA_{item code}_{semester code}, GAKKI_DISP_{semester code} and
 * TOTAL_JIDO_COUNT_A_{semester code}, so a naming change must be made in all of them. SetHyokaData
 * parses the HYOKA_ names back and stores only the semester-99 cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Drawing;
using zaltaZo;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 行動の記録（要録）一覧のロジックです。
    /// </summary>
    public class HyokaKodoYourokuItiranLogic : HyokaKodoItiranLogic, IHyokaKodoYourokuItiranLogic
    {
        //学期一覧情報
        GakkiData[] gakkiList = new GakkiData[]
        {  
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_3, GAKKI_CD = 99, GAKKI_NAME = "要録" }, 
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_2, GAKKI_CD = 99, GAKKI_NAME = "要録" }, 
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
            new GakkiData { GAKKI_TYPE_CD = (short)GAKKISEI_TYPE.GAKKI_TYPE_2, GAKKI_CD = 5, GAKKI_NAME = "後期" },
        };

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public HyokaKodoYourokuItiranLogic()
            : base()
        {
            // The data-lock checks on the evaluation cells compare against this page type, so
            // locked cells are greyed and read-only on this page.
            this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// グリッド列情報を作成します（左表示領域）
        /// </summary>
        /// <param name="kodoTypeData">[TSUCHIHYO_KODOTYPE_DAT]</param>
        /// <param name="setting"></param>
        /// <param name="gakkiCount">出力学期数</param>
        /// <returns>グリッド列情報一覧</returns>
        public List<AddGridColumnSetting> AddDataColumn(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out int gakkiCount)
        {
            // Filled by one of the two branches below. The same selection is repeated in
            // AddDataColumnRight, AddDataColumnExcel, GetJidoData and both CreateKodoForGridData
            // overloads, so the left and right layouts get the same semester rows for the same
            // setting.
            List<GakkiData> gakkiData = null;
            //通知表種類一覧取得
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                //通知表に出力する学期が「全て」の場合
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                // Keeps every semester of the chosen system in declaration order. For GAKKI_TYPE_3
                // that is 要録, 1学期, 2学期, 3学期, which gives four rows; for GAKKI_TYPE_2 it gives
                // three. If GakkiseiCd matches no GAKKI_TYPE_CD, the list is empty.
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            // Returned through the out parameter and used as the vertical span of the number and
            // name cells, so each student's number and name cover one row per semester. With an
            // empty semester list it is 0.
            gakkiCount = gakkiData.Count();

            //グリッド列情報一覧
            List<AddGridColumnSetting> gridList = new List<AddGridColumnSetting>();
            // Grid x position. It stays 0 for the top header and the number column, then advances
            // to 1 for the name column and to 2 for the semester column.
            int orgX = 0;
            // The top header sits at (0,0) and spans three columns, over the number, name and
            // semester columns placed on row 1 below it. Its label is six DEFAULT_HEIGHT units
            // tall.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KOMOKU",           //項目名
                HeaderCaption = "項目1",            //項目見出し
                OriginXY = new int[] { orgX, 0 },              //配置位置(x,y)
                SpanXY = new int[] { 3, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Visible, read-only number column at (0,1). Its vertical span of gakkiCount makes it
            // line up with the stack of semester rows drawn beside it.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",           //項目名
                HeaderCaption = "番号",            //項目見出し
                OriginXY = new int[] { orgX, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, gakkiCount },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern) 
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // Moves to x = 1 so the name column sits to the right of the number column.
            orgX++;
            // Same shape as the number column: read-only, starting on row 1 and spanning
            // gakkiCount rows.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",           //項目名
                HeaderCaption = "名　前",            //項目見出し
                OriginXY = new int[] { orgX, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, gakkiCount },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern)
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // orgX += 1 both advances the shared position to 2 and uses it, so the semester header
            // and the GAKKI_DISP cells added after it share column 2.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKKI",           //項目名
                HeaderCaption = "学 期",         //項目見出し
                OriginXY = new int[] { orgX += 1, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern)
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Semester name cells are stacked downward from y = 1, one per selected semester. With
            // four semesters they land on rows 1 to 4, matching the span of the number and name
            // columns.
            int gakkiY = 1;
            // Each cell is named GAKKI_DISP_{semester code}, the column that GetJidoData and
            // CreateKodoForGridData fill with the semester name for every student.
            foreach (GakkiData gakki in gakkiData.ToList())
            {
                //学期名
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "GAKKI_DISP_" + gakki.GAKKI_CD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    OriginXY = new int[] { orgX, gakkiY },              //配置位置(x,y)
                    SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                    PreferredCellSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                    LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                    TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                    TextVAlign = InfragisticsVAlign.Middle,             //文字列の垂直配置
                    IsReadOnly = true,                          //読み取り専用
                    CellFontName = "ＭＳ ゴシック",             //フォント名
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow              //背景色(※fill pattern)
                });

                gakkiY++;
            }

            #region 表示しない項目

            // JIDO_NAME and SYUSSEKI_BANGO were already added above as visible columns, so they
            // are skipped here to avoid a second entry with the same name.
            string[] excepts = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };  //除外する項目名

            Type type = typeof(JidoData);                       //型情報を取得
            // Every public property of JidoData becomes a column entry, so adding a property to
            // JidoData adds an entry here without any change to this method.
            PropertyInfo[] infos = type.GetProperties();       //プロパティ情報を取得

            //プロパティ情報からグリッド列情報を作成
            foreach (PropertyInfo info in infos)
            {
                //除外する項目は飛ばす
                if (excepts.Contains(info.Name))
                {
                    continue;
                }

                // Entries that carry only a name and InnerFlg have no position or size; per the
                // surrounding region, they are columns that are not displayed.
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = info.Name,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });
            }

            #endregion

            // The list holds, in order: the fixed headers and cells, one GAKKI_DISP entry per
            // semester, then the hidden JidoData properties.
            return gridList;
        }

        /// <summary>
        /// グリッド列情報を作成します（右表示領域）
        /// </summary>
        /// <param name="kodoTypeData">[TSUCHIHYO_KODOTYPE_DAT]</param>
        /// <param name="setting"></param>
        /// <returns>グリッド列情報一覧</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out List<GakkiData> gakkiData)
        {
            //グリッド列情報一覧
            List<AddGridColumnSetting> gridList = new List<AddGridColumnSetting>();

            //通知表種類一覧取得
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                //通知表に出力する学期が「全て」の場合
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                // The selected semesters leave through the gakkiData out parameter, in the same
                // order used for the cell rows below.
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            //X座標0からスタートする
            int orgX = 0;

            // Only items flagged IS_USE = YES become columns, ordered by ORDERNO; unused items get
            // neither a header nor cells. CreateKodoForGridData filters the same way, so both
            // sides list the same items.
            var kodoTypeDataLst = kodoTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                        .OrderBy(o => o.ORDERNO).ToList();

            foreach (var q in kodoTypeDataLst.ToList())
            {
                // The item code text becomes part of this column's HEAD_HYOKA_ and HYOKA_ names.
                // SetHyokaData later reads it back out of the name with int.Parse.
                var customTypeCD = q.CUSTOM_TYPE_CD.ToString("0");

                #region ヘッダ
                // One header per used item on row 0. Its label is seven DEFAULT_HEIGHT units tall
                // with the text rotated 90 degrees, above a DEFAULT_WIDTH-wide column.
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_HYOKA_" + customTypeCD,           //項目名
                    HeaderCaption = " " + q.CUSTOM_TYPE_NAME.TrimText(11) ?? string.Empty,            //項目見出し
                    OriginXY = new int[] { orgX, 0 },              //配置位置(x,y)
                    SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7), //項目見出しサイズ(幅,高さ)
                    LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,    //テキスト方向
                    HeaderTextVAlign = InfragisticsVAlign.Middle,        //見出し文字列の垂直配置
                    HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                #endregion ヘッダ

                // Cell rows start at 2 and are reset for every item, so a given semester lands on
                // the same row in every item column. With semesters 99, 1, 2, 3, the cells
                // HYOKA_{code}_99 to HYOKA_{code}_3 occupy rows 2 to 5.
                int gakkiY = 2;
                #region 学期
                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    var gakkiCD = gakki.GAKKI_CD.ToString();

                    // The cell is greyed with DATALOCK_COLOR and made read-only when isDataLock is
                    // set and pageType is SHIDOU_YOUROKU. The constructor sets that page type, so
                    // unless pageType changes later, the lock flag alone decides. Example: item
                    // code 7 and semester 1 give HYOKA_7_1.
                    gridList.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HYOKA_" + customTypeCD + "_" + gakkiCD,           //項目名
                        HeaderCaption = string.Empty,            //項目見出し
                        OriginXY = new int[] { orgX, gakkiY },              //配置位置(x,y)
                        SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                        LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                        TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                        TextVAlign = InfragisticsVAlign.Middle,             //文字列の垂直配置
                        BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,                          //読み取り専用
                        CellFontName = "ＭＳ ゴシック",             //フォント名
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });
                    gakkiY++;
                }
                #endregion 学期

                // The next item goes one column to the right. x counts from 0 here because this
                // list describes the right-hand region on its own.
                orgX++;
            }

            #region 集計行用その他,列
            // For each selected semester, the count and semester-name columns of the data table
            // are added here only as unplaced InnerFlg entries.
            foreach (GakkiData gakki in gakkiData.ToList())
            {
                string gakkiCD = gakki.GAKKI_CD.ToString();

                // Holds the number of A marks among the used items for this student and semester,
                // as counted in CreateKodoForGridData; the B and C entries follow.
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_A_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_B_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_C_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });

                //学期名称
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "GAKKI_DISP_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });
            }
            #endregion 集計行用その他,列

            #region 表示しない項目

            // The student identity columns follow as unplaced InnerFlg entries. CLASS_CD and
            // JIDO_CD are the row values that SetHyokaData reads when saving.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });
            #endregion 表示しない項目
            // The right list holds, in order: a header plus cells for each used item, then the
            // per-semester counts and names, then the identity columns.
            return gridList;
        }

        /// <summary>
        /// Excel出力用グリッド列情報を作成します。
        /// </summary>
        /// <param name="kodoTypeData">[TSUCHIHYO_KODOTYPE_DAT]</param>
        /// <param name="setting"></param>
        /// <param name="gakkiData">学期一覧</param>
        /// <returns>グリッド列情報一覧</returns>
        public List<AddGridColumnSetting> AddDataColumnExcel(List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting, out List<GakkiData> gakkiData)
        {
            //グリッド列情報一覧
            List<AddGridColumnSetting> gridList = new List<AddGridColumnSetting>();

            //通知表種類一覧取得
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                //通知表に出力する学期が「全て」の場合
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                // Same semester selection as the on-screen methods, also returned through the
                // gakkiData out parameter.
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            // Unlike in AddDataColumn, the count stays local here; it sets the vertical span of
            // the number and name cells.
            int gakkiCount = gakkiData.Count();
            int orgX = 0;

            #region 固定列

            // In this single combined layout, captions and cells are separate entries. Captions
            // sit on row 1 and the student cells start on row 2, one row lower than in the left
            // grid.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KOMOKU",           //項目名
                HeaderCaption = "項目",            //項目見出し
                OriginXY = new int[] { orgX, 0 },              //配置位置(x,y)
                SpanXY = new int[] { 3, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Number caption at (0,1); the numbers themselves go in the SYUSSEKI_BANGO entry below
            // it.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO",           //項目名
                HeaderCaption = "番号",            //項目見出し
                OriginXY = new int[] { orgX, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Number cell at (0,2), spanning gakkiCount rows. With three semesters it covers rows
            // 2 to 4.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",           //項目名
                OriginXY = new int[] { orgX, 2 },              //配置位置(x,y)
                SpanXY = new int[] { 1, gakkiCount },                //結合数(横,縦)
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern)
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // The name caption and name cell move to x = 1.
            orgX++;

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_JIDO_NAME",           //項目名
                HeaderCaption = "名　前",            //項目見出し
                OriginXY = new int[] { orgX, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",           //項目名
                OriginXY = new int[] { orgX, 2 },              //配置位置(x,y)
                SpanXY = new int[] { 1, gakkiCount },                //結合数(横,縦)
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern)
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // The semester caption and the semester name cells move to x = 2.
            orgX++;
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKKI",           //項目名
                HeaderCaption = "学 期",         //項目見出し
                OriginXY = new int[] { orgX, 1 },              //配置位置(x,y)
                SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT), //項目見出しサイズ(幅,高さ)
                LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                IsReadOnly = true,                          //読み取り専用
                BackColor = Color.LightYellow,              //背景色(※fill pattern)
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Semester names start at row 2, level with the first row of the number and name
            // cells.
            int gakkiY = 2;
            foreach (GakkiData gakki in gakkiData.ToList())
            {
                //学期名
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "GAKKI_DISP_" + gakki.GAKKI_CD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    OriginXY = new int[] { orgX, gakkiY },              //配置位置(x,y)
                    SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                    PreferredCellSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                    LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                    TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                    TextVAlign = InfragisticsVAlign.Middle,             //文字列の垂直配置
                    IsReadOnly = true,                          //読み取り専用
                    CellFontName = "ＭＳ ゴシック",             //フォント名
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    BackColor = Color.LightYellow              //背景色(※fill pattern)
                });

                gakkiY++;
            }

            #region 表示しない項目
            // Same exclusion as in AddDataColumn, for the same two columns already placed above.
            string[] excepts = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };  //除外する項目名

            Type type = typeof(JidoData);                       //型情報を取得
            PropertyInfo[] infos = type.GetProperties();       //プロパティ情報を取得

            //プロパティ情報からグリッド列情報を作成
            foreach (PropertyInfo info in infos)
            {
                //除外する項目は飛ばす
                if (excepts.Contains(info.Name))
                {
                    continue;
                }

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = info.Name,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });
            }
            #endregion 表示しない項目

            #endregion 固定列

            #region 動的列
            // Same filter and order as AddDataColumnRight, so this layout lists the same item
            // columns as the screen.
            var kodoTypeDataLst = kodoTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                        .OrderBy(o => o.ORDERNO).ToList();

            // Steps past the semester column. With the fixed columns at x = 0 to 2, the first item
            // column lands at x = 3.
            orgX++;
            foreach (var q in kodoTypeDataLst.ToList())
            {
                var customTypeCD = q.CUSTOM_TYPE_CD.ToString("0");

                #region ヘッダ
                // Item headers span rows 0 and 1 (SpanXY 1,2), filling the height beside the row-1
                // captions of the fixed columns.
                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_HYOKA_" + customTypeCD,           //項目名
                    HeaderCaption = " " + q.CUSTOM_TYPE_NAME.TrimText(11) ?? string.Empty,            //項目見出し
                    OriginXY = new int[] { orgX, 0 },              //配置位置(x,y)
                    SpanXY = new int[] { 1, 2 },                //結合数(横,縦)
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7), //項目見出しサイズ(幅,高さ)
                    LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,    //テキスト方向
                    HeaderTextVAlign = InfragisticsVAlign.Middle,        //見出し文字列の垂直配置
                    HeaderTextHAlign = InfragisticsHAlign.Center,       //見出し文字列の水平配置
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                #endregion ヘッダ

                // gakkiY is reused from the semester-name loop, so it must be reset to 2 for each
                // item. Without the reset, an item's cells would continue below the previous
                // item's last row.
                gakkiY = 2;
                #region 学期
                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    var gakkiCD = gakki.GAKKI_CD.ToString();

                    // Same naming and lock rule as the cells in AddDataColumnRight.
                    gridList.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HYOKA_" + customTypeCD + "_" + gakkiCD,           //項目名
                        HeaderCaption = string.Empty,            //項目見出し
                        OriginXY = new int[] { orgX, gakkiY },              //配置位置(x,y)
                        SpanXY = new int[] { 1, 1 },                //結合数(横,縦)
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT), //セルサイズ(幅,高さ)
                        LabelPosition = InfragisticsLabelPosition.Left,        //項目見出し位置
                        TextHAlign = InfragisticsHAlign.Center,             //文字列の水平配置
                        TextVAlign = InfragisticsVAlign.Middle,             //文字列の垂直配置
                        BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
                        IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? true : false,                          //読み取り専用
                        CellFontName = "ＭＳ ゴシック",             //フォント名
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });
                    gakkiY++;
                }
                #endregion 学期

                // The next item goes one column to the right.
                orgX++;
            }
            #endregion 動的列

            #region 集計行用その他,列 
            // Only the three count entries per semester are added here. The GAKKI_DISP_ entries
            // were already created in the fixed part, so adding them again would repeat names.
            foreach (GakkiData gakki in gakkiData.ToList())
            {
                string gakkiCD = gakki.GAKKI_CD.ToString();

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_A_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_B_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });

                gridList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_JIDO_COUNT_C_" + gakkiCD,           //項目名
                    HeaderCaption = string.Empty,            //項目見出し
                    InnerFlg = true
                });
            }

            //学期名称
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });

            // JIDO_SYUSSEKI_BANGO is the int copy of the number that CreateKodoForGridData writes
            // next to the text column SYUSSEKI_BANGO.
            gridList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",           //項目名
                HeaderCaption = string.Empty,            //項目見出し
                InnerFlg = true
            });
            #endregion 集計行用その他,列

            return gridList;
        }

        /// <summary>
        /// 行動・ヘッダー：学期・通知表種類のマスタ情報を取得してDataTableに格納します。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期一覧情報一覧[TSUCHIHYO_GAKKI_DAT]</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Builds a two-column table that reuses the student column names to list semesters
            // rather than students.
            DataTable dt = new DataTable();

            try
            {
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                // Unlike the other methods, DispGakkiAll is not checked here, so every semester of
                // the chosen system is listed.
                List<GakkiData> gakkiData = null;
                //通知表種類一覧取得
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Rows are numbered from 1 in list order. For GAKKI_TYPE_2 the rows are (1, 要録),
                // (2, 前期), (3, 後期).
                int num = 0;
                foreach (GakkiData data in gakkiData)
                {
                    DataRow dr = dt.NewRow();
                    dr["SYUSSEKI_BANGO"] = ++num;
                    // The semester name goes in JIDO_NAME so that it appears in the name column.
                    dr["JIDO_NAME"] = data.GAKKI_NAME;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged with its stack trace, then rethrown as an
                // ApplicationException with the original as the inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }

            return dt;
        }

        /// <summary>
        /// 行動・ヘッダー：児童情報[entJidoData]を各学期ごとにDataTableに格納します。
        /// </summary>
        /// <param name="jidoData">児童情報[entJidoData]</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期ごとの児童情報</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This empty list is always replaced by one of the two selections below.
            List<GakkiData> gakkiData = new List<GakkiData>();
            //通知表に出力する学期が「全て」の場合
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                 gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            // There is no try/catch in this method, so exceptions reach the caller unwrapped,
            // unlike in GetGakkiListData and CreateKodoForGridData.
            DataTable dt = new DataTable();

            dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            dt.Columns.Add("JIDO_CD", typeof(int));
            dt.Columns.Add("JIDO_NAME", typeof(string));

            foreach (GakkiData gakki in gakkiData.ToList())
            {
                // One GAKKI_DISP_ column per selected semester. Codes within one semester system
                // are distinct in gakkiList, so the column names never repeat.
                dt.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
            }

            // A null jidoData makes ToList throw ArgumentNullException. An empty list returns the
            // table with its columns and no rows.
            foreach (JidoData jido in jidoData.ToList())
            {
                DataRow dr = dt.NewRow();
                dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                dr["JIDO_CD"] = jido.JIDO_CD;
                dr["JIDO_NAME"] = jido.JIDO_NAME;

                // Every student row repeats the same semester names, one in each GAKKI_DISP_
                // column.
                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    dr["GAKKI_DISP_" + gakki.GAKKI_CD.ToString()] = gakki.GAKKI_NAME;
                }

                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 行動の記録データを作成します。
        /// </summary>
        /// <param name="cacheData">[TSUCHIHYO_KODO_DAT]</param>
        /// <param name="kodoTypeData">[TSUCHIHYO_KODOTYPE_DAT]</param>
        /// <param name="jidoData">[TSUCHIHYO_JIDO_DAT]</param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Builds one row per student holding, for each selected semester, the display mark of
            // every used item and the counts of A, B and C marks, all taken from the KODO_DAT list
            // passed in.
            DataTable kodoData = new DataTable();
            try
            {
                List<GakkiData> gakkiData = null;
                //通知表種類一覧取得
                if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                {
                    //通知表に出力する学期が「全て」の場合
                    gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }
                // ToList copies cacheData into a new list for the lookups below. A null cacheData
                // throws here, and the catch rethrows it wrapped.
                var dataList = cacheData.ToList();

                // The student number is stored twice: as text here and as an int in
                // JIDO_SYUSSEKI_BANGO.
                kodoData.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                kodoData.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                kodoData.Columns.Add("JIDO_NAME", typeof(string));
                kodoData.Columns.Add("JIDO_CD", typeof(int));
                kodoData.Columns.Add("CLASS_CD", typeof(int));

                //項目数分ループ
                var kodoTypeDataLst = kodoTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                            .OrderBy(o => o.ORDERNO).ToList();

                // Columns are added semester by semester: GAKKI_DISP_, the three counts, then one
                // HYOKA_ column per used item. With semesters 99 and 1 and items 3 and 5, that
                // gives GAKKI_DISP_99, TOTAL_JIDO_COUNT_A_99 to C_99, HYOKA_3_99 and HYOKA_5_99,
                // then the same for semester 1.
                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    var gakkiCD = gakki.GAKKI_CD.ToString();

                    kodoData.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_A_" + gakkiCD, typeof(int));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_B_" + gakkiCD, typeof(int));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_C_" + gakkiCD, typeof(int));

                    foreach (var q in kodoTypeDataLst.ToList())
                    {
                        // This holds the item's CUSTOM_TYPE_CD despite its name. A repeated item
                        // code would make Columns.Add throw DuplicateNameException, which the
                        // catch wraps.
                        var jidoCD = q.CUSTOM_TYPE_CD.ToString();
                        kodoData.Columns.Add("HYOKA_" + jidoCD + "_" + gakkiCD, typeof(string));
                    }
                }

                // A null jidoData throws from ToList and is wrapped by the catch. An empty list
                // leaves a table with its columns and no rows.
                foreach (var jido in jidoData.ToList())
                {
                    DataRow row = kodoData.NewRow();
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["CLASS_CD"] = jido.CLASS_CD;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;

                    // The counts restart at zero for each semester, so each TOTAL_JIDO_COUNT_
                    // column reflects only that semester's marks.
                    foreach (GakkiData gakki in gakkiData.ToList())
                    {
                        int aCount = 0;
                        int bCount = 0;
                        int cCount = 0;

                        var gakkiCD = gakki.GAKKI_CD.ToString();
                        row["GAKKI_DISP_" + gakkiCD] = gakki.GAKKI_NAME;

                        foreach (var kodoType in kodoTypeDataLst.ToList())
                        {
                            var customTypeCD = kodoType.CUSTOM_TYPE_CD;
                            // The first record matching student, semester and item is used, and
                            // any later duplicates are ignored. Each lookup scans dataList from
                            // the start.
                            var kodoDat = dataList.Where(q => q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            // When no record exists, the HYOKA_ cell is never assigned, so it
                            // keeps DBNull, and nothing is counted for that item.
                            if (kodoDat != null)
                            {
                                // GetDisplayHyokaMark turns the stored HYOKA value into the text
                                // shown in the cell. Only the texts "A", "B" and "C" are counted.
                                var SET_HYOKA = this.GetDisplayHyokaMark(kodoDat.HYOKA);
                                row["HYOKA_" + customTypeCD.ToString() + "_" + gakkiCD] = SET_HYOKA;

                                // Example: three used items shown as A, A and C give A = 2, B = 0,
                                // C = 1 for that semester. Any other text adds to none of the
                                // counts.
                                switch (SET_HYOKA)
                                {
                                    case "A":
                                        aCount++;
                                        break;
                                    case "B":
                                        bCount++;
                                        break;
                                    case "C":
                                        cCount++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // The counts are written even when no records exist, so a student with no
                        // evaluations shows 0, 0, 0 rather than blanks.
                        row["TOTAL_JIDO_COUNT_A_" + gakkiCD] = aCount;
                        row["TOTAL_JIDO_COUNT_B_" + gakkiCD] = bCount;
                        row["TOTAL_JIDO_COUNT_C_" + gakkiCD] = cCount;

                    }

                    // Rows are added in jidoData order, with no sorting.
                    kodoData.Rows.Add(row);
                }

            }
            catch (Exception e)
            {
                // Any failure is logged, then rethrown as one ApplicationException with the
                // original as the inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }
            return kodoData;
        }

        /// <summary>
        /// 「行動・ヘッダー」項目データを作成します
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="kodoTypeData">登録されている項目情報一覧</param>
        /// <param name="jidoData">[TSUCHIHYO_JIDO_DAT]</param>
        /// <param name="setting"></param>
        /// <returns>グリッドにセットするDataTable</returns>
        public DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Builds the same table as the overload that takes cached records, but loads the
            // records through the data context instead.
            DataTable kodoData = new DataTable();

            #region 行動の記録データ情報を取得

            try
            {
                List<GakkiData> gakkiData = null;
                //通知表種類一覧取得
                if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
                {
                    //通知表に出力する学期が「全て」の場合
                    gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
                }
                else
                {
                    gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                }

                // Records come from FindLlstByClassCd for setting.ClassCd. The per-cell lookups
                // below still match on student, semester and item, so any other records in the
                // result are never used.
                var dataList = dc.KODO_DAT.FindLlstByClassCd(setting.ClassCd);

                kodoData.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                kodoData.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                kodoData.Columns.Add("JIDO_NAME", typeof(string));
                kodoData.Columns.Add("JIDO_CD", typeof(int));
                kodoData.Columns.Add("CLASS_CD", typeof(int));

                var kodoTypeDataLst = kodoTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES)
                        .OrderBy(o => o.ORDERNO).ToList();

                foreach (GakkiData gakki in gakkiData.ToList())
                {
                    var gakkiCD = gakki.GAKKI_CD.ToString();

                    kodoData.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_A_" + gakkiCD, typeof(int));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_B_" + gakkiCD, typeof(int));
                    kodoData.Columns.Add("TOTAL_JIDO_COUNT_C_" + gakkiCD, typeof(int));

                    foreach (var q in kodoTypeDataLst.ToList())
                    {
                        var jidoCD = q.CUSTOM_TYPE_CD.ToString();
                        kodoData.Columns.Add("HYOKA_" + jidoCD + "_" + gakkiCD, typeof(string));
                    }
                }

                // jidoData is enumerated directly here; a null list throws inside the try and is
                // wrapped.
                foreach (var jido in jidoData)
                {
                    DataRow row = kodoData.NewRow();
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["CLASS_CD"] = jido.CLASS_CD;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (GakkiData gakki in gakkiData.ToList())
                    {
                        int aCount = 0;
                        int bCount = 0;
                        int cCount = 0;

                        var gakkiCD = gakki.GAKKI_CD.ToString();
                        row["GAKKI_DISP_" + gakkiCD] = gakki.GAKKI_NAME;

                        foreach (var kodoType in kodoTypeDataLst.ToList())
                        {
                            var customTypeCD = kodoType.CUSTOM_TYPE_CD;
                            // The first match wins, as in the other overload. With no match, the
                            // cell stays DBNull and nothing is counted.
                            var kodoDat = dataList.Where(q => q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            if (kodoDat != null)
                            {
                                var SET_HYOKA = this.GetDisplayHyokaMark(kodoDat.HYOKA);
                                row["HYOKA_" + customTypeCD.ToString() + "_" + gakkiCD] = SET_HYOKA;

                                switch (SET_HYOKA)
                                {
                                    case "A":
                                        aCount++;
                                        break;
                                    case "B":
                                        bCount++;
                                        break;
                                    case "C":
                                        cCount++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // The counts are written even when the student has no records, giving 0,
                        // 0, 0.
                        row["TOTAL_JIDO_COUNT_A_" + gakkiCD] = aCount;
                        row["TOTAL_JIDO_COUNT_B_" + gakkiCD] = bCount;
                        row["TOTAL_JIDO_COUNT_C_" + gakkiCD] = cCount;
                    }

                    kodoData.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown wrapped in ApplicationException, as in the
                // other overload.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }
            #endregion

            return kodoData;
        }

        /// <summary>
        /// 行動の記録データを保存します。
        /// </summary>
        /// <param name="dc">TSUCHIHYO_DBデータベース接続情報</param>
        /// <param name="jidoHyokaDataTable">DataTable形式の行動の記録データ</param>
        /// <returns>保存処理の成功有無</returns>
        public bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaDataTable, CurrentSettingValues setting)
        {
            // The result stays true only if the delete and every insert succeed. A false result
            // from either, or any exception, ends the method with false.
            var returnType = true;

            // The delete runs before any insert: the class's semester-99 records are removed,
            // using the literal 99, and then replaced by the rows of the table. If the delete
            // reports failure, false is returned and nothing is inserted.
            try
            {
                //入力画面に該当するデータのみ削除
                if (!dc.KODO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
                {
                    return false;
                }

                // Called once before the row loop, ahead of all ExecuteParametrerOfInsert calls.
                dc.KODO_DAT.SetPrepareOfInsert();

                // Every row of the table is written. A student absent from the table ends up with
                // no semester-99 records, because the delete above already removed them.
                foreach (DataRow row in jidoHyokaDataTable.Rows)
                {
                    foreach (DataColumn col in jidoHyokaDataTable.Columns)
                    {
                        // In a table built by CreateKodoForGridData, only the
                        // HYOKA_{item}_{semester} columns contain this text.
                        if (col.ColumnName.Contains("HYOKA_"))
                        {
                            // Example: HYOKA_12_99 splits into HYOKA, 12 and 99, giving item 12
                            // and semester 99. A name whose parts are not numbers makes int.Parse
                            // throw, which the catch turns into false.
                            var partValue = col.ColumnName.Split('_');
                            var kodoTypeId = int.Parse(partValue[1]);
                            var gakkiCD = int.Parse(partValue[2]);
                            var customCD = partValue[1];

                            // Only semester-99 cells are saved, and columns such as HYOKA_12_1 are
                            // skipped. This matches the delete above, which cleared only semester
                            // 99.
                            if (gakkiCD == 99)
                            {
                                KODO_DAT KodoDat = new KODO_DAT();

                                // The grade comes from the current settings, not from the row.
                                KodoDat.GAKUNEN_CD = setting.GakunenCd;
                                // CLASS_CD and JIDO_CD are unboxed with (int) casts, so these
                                // columns must hold int values. DBNull or any other type throws
                                // InvalidCastException, and the method returns false.
                                KodoDat.CLASS_CD = (int)row["CLASS_CD"];
                                KodoDat.GAKKI_CD = gakkiCD;
                                KodoDat.JIDO_CD = (int)row["JIDO_CD"];
                                KodoDat.KODO_TYPE_CD = kodoTypeId;

                                // The column name is rebuilt from the item code and 99; for a
                                // column such as HYOKA_12_99, this is the current column.
                                if (!Object.Equals(row["HYOKA_" + customCD + "_99"], null))
                                {
                                    string data = row["HYOKA_" + customCD + "_99"].ToString();
                                    // GetValueOfIndex maps the cell text to a stored value, which
                                    // is cast to byte?. When the check above fails, HYOKA keeps
                                    // whatever value a new KODO_DAT has.
                                    KodoDat.HYOKA = (byte?)this.GetValueOfIndex(data);
                                }

                                // An insert failure stops the method at once with false. Nothing
                                // in this method undoes the earlier delete or the rows already
                                // inserted.
                                if (!dc.KODO_DAT.ExecuteParametrerOfInsert(KodoDat))
                                {
                                    returnType = false;
                                    return returnType;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーハンドリング
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Unlike the load methods, this method logs exceptions as warnings and reports
                // them through the false return instead of rethrowing.
                returnType = false;
                return returnType;
            }

            return returnType;
        }

    }
}
