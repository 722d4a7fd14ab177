/*
 * Supplies the logic for a screen that adds units from earlier settings: grid sizing, a grade-name
 * lookup, the unit list for a grade, and the column layout of the left grid. SetScaleOfGrid
 * replaces the shared gridScaleData with one of two size sets. AddDataColumnLeft reads every
 * visible width, height and font size from that object, so the scale must be set before the layout
 * is built. GetTangenDataByGakunen narrows the TANGEN_DAT rows for a grade to one class, to the
 * term codes of the term system, to the subject in hanamaruCache.LeftNaviInfo and to JISAKU 0. It
 * then copies them into TangenData in ORDERNO order, and many of the layout's column names reuse
 * those copied field names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定追加過去単元設定初期表示ロジッククラス実装
    /// </summary>
    /// <remarks>
    /// 設定追加過去単元設定の初期表示機能のロジック処理を実装する<br />
    /// </remarks>
    public class SetteiAddPrevTangenLogic :
        jalleNo.Common.Logics.BaseLogic, ISetteiAddPrevTangenLogic
    {
        /// <summary>
        /// グリッドのスケールを設定する
        /// </summary>
        /// <param name="setting">【引数】値クラス</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new object is created on every call, so values from the other mode do not carry
            // over; DUMMY_WIDTH is 1 in both modes.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            //大フォントモード
            if(setting.AppRecodeData.IsLargeFontMode)
            {
                //大フォントモードの場合
                gridScaleData.SYUSSEKIBANGO_WIDTH  = 38;
                // Large-font widths are 38, 180 and 45 against 25, 120 and 32 in the normal
                // branch, every height except NARROW_HEIGHT grows, and NARROW_HEIGHT is 21 in both
                // modes.
                gridScaleData.JIDO_NAME_WIDTH = 180;
                gridScaleData.DEFAULT_WIDTH = 45;
                gridScaleData.DEFAULT_HEIGHT = 35;
                gridScaleData.NARROW_HEIGHT = 21;
                gridScaleData.FONT_SIZE_JIDO_NAME = 14f;
                gridScaleData.FONT_SIZE_SYUKKETU_BANGO  = 14f;
                gridScaleData.FONT_SIZE_CAPTION = 14f;
                gridScaleData.FONT_SIZE_SCORE = 16f;
            }
            else
            {
                //大フォントではない場合
                gridScaleData.SYUSSEKIBANGO_WIDTH = 25;
                gridScaleData.JIDO_NAME_WIDTH = 120;
                gridScaleData.DEFAULT_WIDTH = 32;
                gridScaleData.DEFAULT_HEIGHT = 30;
                gridScaleData.NARROW_HEIGHT = 21;
                gridScaleData.FONT_SIZE_JIDO_NAME = 9f;
                gridScaleData.FONT_SIZE_SYUKKETU_BANGO = 9f;
                gridScaleData.FONT_SIZE_CAPTION = 9f;
                gridScaleData.FONT_SIZE_SCORE = 11f;
            }
        }

        /// <summary>
        /// 学年にもとづいて学年名を取得する
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>学年名</returns>
        public string GetGakunenName(int gakunenCd)
        {
            // The grade list is fetched through GetGakunenDataList on every call, so nothing is
            // cached here.
            var listGakunen = GetGakunenDataList();
            // The first entry with a matching GAKUNEN_CD wins, and an unknown code falls through
            // to an empty string rather than null.
            var target = listGakunen.FirstOrDefault(x => x.GAKUNEN_CD == gakunenCd);
            if(target != null)
            {
                return target.GAKUNEN_NAME;
            }
            return string.Empty;
        }
        /// <summary>
        /// 単元DATに接続し、単元情報を取得し返す
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="gakkiseiCd">学期性コード</param>
        /// <returns>単元情報Listクラス</returns>
        public List<TangenData> GetTangenDataByGakunen(ShukeiDataContext dc,int gakunenCd, int gakkiseiCd)
        {
            var listTangen = new List<TangenData>();
            try
            {
                // For example, a gakkiseiCd equal to GAKKI_TYPE_3 keeps term codes 1, 2 and 3, and
                // any other value keeps 4 and 5.
                var useGakkis = (gakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3) ? new List<int>() { 1, 2, 3 } : new List<int>() { 4, 5 };
                
                // Rows are grouped by CLASS_CD and only the first group is used, so the units come
                // from a single class code. Within it, rows must match a kept term code, the
                // subject in hanamaruCache.LeftNaviInfo.KYOKA_CD and JISAKU 0, and are then sorted
                // by ORDERNO. When the grouping yields no group, FirstOrDefault gives null, the
                // following Where throws, and the catch returns the list empty.
                var queryDat = dc.TANGEN_DAT.FindLlstByGakunenCd(gakunenCd).GroupBy(
                     g => g.CLASS_CD).FirstOrDefault().Where(
                     q => useGakkis.Contains(q.GAKKI_CD) ==true
                     && q.KYOKA_CD == hanamaruCache.LeftNaviInfo.KYOKA_CD
                     && q.JISAKU==0).OrderBy(o => o.ORDERNO);

                // The query runs lazily here, so an exception during enumeration leaves the rows
                // already copied in the returned list.
                foreach (var data in queryDat)
                {
                    var tangenData = new TangenData(data);
                    tangenData.TANGEN_CD = data.TANGEN_CD;
                    tangenData.TANGEN_JYUNKYO_CD = data.TANGEN_JYUNKYO_CD;
                    tangenData.TANGEN_NAME = data.TANGEN_NAME;
                    tangenData.CLASS_CD = data.CLASS_CD;
                    tangenData.GAKUNEN_CD = data.GAKUNEN_CD;
                    tangenData.GAKKI_CD = data.GAKKI_CD;
                    tangenData.KYOKA_CD = data.KYOKA_CD;
                    tangenData.JYUNKYO_CD = data.JYUNKYO_CD;
                    tangenData.HAKKO_CD = data.HAKKO_CD;
                    tangenData.TEST_TYPE_CD = data.TEST_TYPE_CD;
                    tangenData.TEST_OTHER_CD = data.TEST_OTHER_CD;
                    tangenData.KAISU = data.KAISU;
                    tangenData.HAITEN_GOKEI = data.HAITEN_GOKEI;
                    tangenData.KANTEN_BUNKATU = data.KANTEN_BUNKATU;
                    tangenData.OMOMI = data.OMOMI;
                    tangenData.JISAKU = data.JISAKU;
                    tangenData.IS_USE = data.IS_USE;
                    tangenData.IS_SYUKEI = data.IS_SYUKEI;
                    tangenData.ORDERNO = data.ORDERNO;  //単元DAT.ORDERNO
                    tangenData.DOWNLOAD_CD = data.DOWNLOAD_CD;
                    
                    listTangen.Add(tangenData);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and not rethrown, so callers receive a possibly
                // empty or partial list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return listTangen;
        }

        /// <summary>
        /// 単元細設テーブルに接続し、選択されているクラスによって細設データを取得する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>単元設定Listクラス</returns>
        public List<TANGEN_SYOSETUMON_DAT> GetTangenSyosetumonByClass(ShukeiDataContext dc, int classCd)
        {
            // Passes the same context and class code to GetCaheDataByClassOfTangenSyosetumon and
            // returns its list as is.
            return GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
        }

        /// <summary>
        /// 左側のグリッドのデータを生成する
        /// </summary>
        /// <returns>左側のグリッドの配列情報</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            var listSettings = new List<AddGridColumnSetting>();
            // x is the grid column; each header entry shares its x with the data entry after it,
            // and x moves on only after such a pair.
            int x = 0;

            // HEAD_ORDERNO and ORDERNO both sit at column 0 and span two rows: the header carries
            // the rotated caption with its label on the left, and the data entry has an empty
            // caption with its label on top.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_ORDERNO",
                HeaderCaption = "回数",
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // The read-only ORDERNO cell is sized by SYUSSEKIBANGO_WIDTH and drawn with
            // FONT_SIZE_SYUKKETU_BANGO.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "ORDERNO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                IsReadOnly = true,
                BackColor = System.Drawing.Color.LightYellow,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });
            x += 1;

            // Column 1 holds IS_SYUKEI as a checkbox spanning both rows, with a rotated caption.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "IS_SYUKEI",
                HeaderCaption = "追加",
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                CheckBoxDispFlg = true,
                TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = System.Drawing.Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });
            x += 1;

            // Column 2 pairs the term header with the read-only GAKKI_NAME; both widths are
            // DEFAULT_WIDTH times 1.8 truncated to an int, for example 32 gives 57 in normal mode.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKKI_CD",
                HeaderCaption = "学期",
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new System.Drawing.Size((int)(gridScaleData.DEFAULT_WIDTH * 1.8f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // GAKKI_NAME is drawn with FONT_SIZE_JIDO_NAME, which is 9 in normal mode and 14 in
            // large-font mode.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredCellSizeWH = new System.Drawing.Size((int)(gridScaleData.DEFAULT_WIDTH * 1.8f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = System.Drawing.Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });
            x += 1;

            //-----この行が評価
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_HYOKA",
                HeaderCaption = "評　価",
                OriginXY = new int[] { x, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = System.Drawing.Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // The unit name cell turns the IME on and trims long names at a word with an ellipsis.
            listSettings.Add(new AddGridColumnSetting()
            {
                ColumnName = "TANGEN_NAME",
                HeaderCaption = "単元名",
                OriginXY = new int[] { x, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = System.Drawing.Color.LightYellow,
                CellTrimText = InfragisticsTextTrimming.EllipsisWord,
                ImeMode = ImeMode.On,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });


            // Each pass uses two columns. For i = 1, HEAD_KANTEN_1 starts at column 4 and spans
            // two columns in row 0, above KANTEN_CD_1 at (4, 1) and HAITEN_1 at (5, 1). Passes 2
            // and 3 take columns 6 to 7 and 8 to 9, which leaves x at 9.
            for (int i = 1; i <= 3; i++)
            {
                x += 1;
                var tmp = i.ToString();

                // The header label is given DUMMY_WIDTH, which SetScaleOfGrid sets to 1, while the
                // header spans the two cells below it.
                listSettings.Add(new AddGridColumnSetting()
               {
                   ColumnName = "HEAD_KANTEN_" + tmp,
                   HeaderCaption = "観点" + tmp,
                   OriginXY = new int[] { x, 0 },
                   SpanXY = new int[] { 2, 1 },
                   PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                   LabelPosition = InfragisticsLabelPosition.Left,
                   HeaderTextHAlign = InfragisticsHAlign.Center,
                   //--着色
                   HeaderBackColor = System.Drawing.Color.LightCyan,
                   HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
               });

                // KANTEN_CD cells are value lists 2.2 times DEFAULT_WIDTH wide, which gives 70 in
                // normal mode (32 times 2.2 truncated).
                listSettings.Add(new AddGridColumnSetting()
                {
                    ColumnName = "KANTEN_CD_" + tmp,
                    HeaderCaption = "観点名",
                    OriginXY = new int[] { x, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size((int)(gridScaleData.DEFAULT_WIDTH * 2.2f), gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size((int)(gridScaleData.DEFAULT_WIDTH * 2.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    IsValueList = true,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });

                x += 1;

                // The HAITEN column takes the index of the same pass, so each KANTEN_CD cell sits
                // beside the HAITEN cell with the same suffix, one DEFAULT_WIDTH wide.
                listSettings.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HAITEN_" + tmp,
                    HeaderCaption = "配点",
                    OriginXY = new int[] { x, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });
            }
            // These entries have only a name and InnerFlg, with no position, size or caption, and
            // they carry codes such as NENDO, TANGEN_CD and GAKKI_CD alongside the visible
            // columns.
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "TANGEN_JYUNKYO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "JYUNKYO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "HAKKO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "GAKUNEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "TEST_OTHER_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "TEST_TYPE_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "JISAKU", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "DOWNLOAD_CD", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "IS_MASTER", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "DISP_JISAKU", HeaderCaption = string.Empty, InnerFlg = true });
            listSettings.Add(new AddGridColumnSetting() { ColumnName = "OMOMI", HeaderCaption = string.Empty, InnerFlg = true });
            return listSettings;
        }
    }
}
