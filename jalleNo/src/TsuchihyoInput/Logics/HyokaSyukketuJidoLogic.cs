using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Reflection;

using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;

using jalleNo.Common.Logics;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価出欠の記録情報のロジッククラス
    /// </summary>
    public class HyokaSyukketuJidoLogic : BaseLogic, IHyokaSyukketuJidoLogic
    {
        #region この子元…
        private int defaultLineRows = 9;
        private int defaultCols = 18;
        private Font defaultFont = new Font("ＭＳ ゴシック", 12, FontStyle.Regular);
        // 出欠記録のLogicクラス
        private HyokaSyukketuItiranLogic hyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic();
        #endregion

        #region セットメソッド

        /// <summary>
        /// ゴールドグリッドの各所のサイズを再設定
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // The sizes are rebuilt from scratch each time. Large-font mode enlarges widths,
            // heights and fonts, while the narrow height stays fixed at 21.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 35 : 25;
            gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 32 : 26;
            gridScaleData.NARROW_HEIGHT = 21;

            gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16 : 11;
        }

        /// <summary>
        /// 固定項目列情報をAddGridColumnSettingのリストを返します。
        /// </summary>
        /// <returns>追加用のリスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftTuki(List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            List<AddGridColumnSetting> res = new List<AddGridColumnSetting>();
            // FirstOrDefault returns null when the selected term is not in gakkiData, and reading
            // START_TUKI then throws.
            GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
            List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..
            List<SyukketuKomokuDataList> dataListBase = hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase();
            int komokuCnt = dataListBase.Count;
            // This is called before any column is added, presumably to refresh the cell metrics
            // that the sizes below depend on.
            GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);

            // All fixed left columns share x = 0 or 1. Rows 0 and 1 hold the headers and the data
            // starts at row 2, spanning one row per attendance item.
            int orgX = 0;
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_DUMMY",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { orgX, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 5),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { orgX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { orgX, 2 },
                SpanXY = new int[] { 1, komokuCnt},
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = InfragisticsLabelPosition.Left,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            orgX++;
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_JIDO_NAME",
                HeaderCaption = "" + "名" + "\u3000" + "前",
                OriginXY = new int[] { orgX, 1 },
                SpanXY = new int[] { 1, komokuCnt },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { orgX, 2 },
                SpanXY = new int[] { 1, komokuCnt},
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // Every JidoData property except the two visible ones is added as a hidden column, so
            // the grid can bind any JidoData field without showing it.
            string[] exceptKey = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };
            System.Type type = typeof(JidoData);
            PropertyInfo[] pi = type.GetProperties();
            foreach (PropertyInfo p in pi)
            {
                if (!exceptKey.Contains(p.Name))
                {
                    res.Add(new AddGridColumnSetting()
                    {
                        ColumnName = p.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }
            return res;
        }

        /// <summary>
        /// 項目の列情報をAddGridColumnSettingのリストを返します。
        /// </summary>
        /// <returns>追加用のリスト</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            List<AddGridColumnSetting> res = new List<AddGridColumnSetting>();
            // Term code 9 is treated as the year-end view. There, each term gets one group of
            // columns instead of one group per month, and the hidden items depend on the merge
            // settings.
            bool isNenkan = (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN); //年間初期化を含む　学年末のみ表示
            List<string> innerItems = new List<string>();
            if (isNenkan)
            {
                // The items added to this list are hidden in the grid through InnerFlg. With
                // MergeKibiki set to YES, the separate suspension and mourning columns are hidden.
                // Otherwise the combined column is hidden.
                if (setting.MergeKibiki == BOOL_YES_NO.YES)
                {
                    innerItems.Add("TEISI_DAYS");
                    innerItems.Add("KIBIKI_DAYS");
                }
                else
                {
                    innerItems.Add("TEISI_KIBIKI_DAYS");
                }
                if (setting.MergeKesseki == BOOL_YES_NO.YES)
                {
                    innerItems.Add("KESSEKI_BYOKI_DAYS");
                    innerItems.Add("KESSEKI_KEGA_DAYS");
                }
                else
                {
                    innerItems.Add("KESSEKI_DAYS");
                }
            }
            else
            {
                // Outside the year-end view, the combined suspension-and-mourning column and the
                // combined absence column are always hidden.
                innerItems.Add("TEISI_KIBIKI_DAYS");
                innerItems.Add("KESSEKI_DAYS");
            }

            GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
            int gakkiCd = setting.GakkiCd;
            string gakkiStr = gakkiCd.ToString("0");
            List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..
            List<SyukketuKomokuDataList> dataListBase = hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase();
            int komokuCnt = dataListBase.Count;
            GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);

            int orgX = 0;
            if (!isNenkan)
            {
                foreach (TukiData tukicd in kidsyutsu_tuki.ToList())
                {
                    res.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_KIKAN_" + tukicd.TUKI_CD.ToString("00"),
                        HeaderCaption = tukicd.TUKI_NAME,
                        OriginXY = new int[] { orgX, 0 },
                        SpanXY = new int[] { 11, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightYellow,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                    foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                    {
                        //集計項目か否か、欠席データかどうか
                        int isInner = ((dataList.KOMOKU_CD == "YO_SYUSSEKI_DAYS" || dataList.KOMOKU_CD == "SYUSSEKI_DAYS") ? 1 : 0);
                        bool isMustInput = (isInner>0);

                        res.Add(new AddGridColumnSetting()
                        {
                            ColumnName = "HEAD_KOMOKU_NAME_" + dataList.KOMOKU_CD + "_" + tukicd.TUKI_CD.ToString("00"),
                            HeaderCaption = dataList.KOMOKU_NAME,
                            OriginXY = new int[] { orgX, 1 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 5),
                            LabelPosition = InfragisticsLabelPosition.Default,
                            TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            BackColor = Color.LightCyan,
                            IsReadOnly = true,
                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                            InnerFlg = innerItems.Contains(dataList.KOMOKU_CD)
                        });

                        res.Add(new AddGridColumnSetting()
                        {
                            ColumnName = dataList.KOMOKU_CD + "_" + gakkiStr + "_" + tukicd.TUKI_CD.ToString("00"),
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { orgX, 2 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                            LabelPosition = InfragisticsLabelPosition.Left,
                            TextHAlign = InfragisticsHAlign.Right,
                            BackColor = (isDataLock ? Constants.DATALOCK_COLOR : (isMustInput?Color.LightGray:Color.White)),
                            IsReadOnly = (isDataLock ? true : isMustInput),
                            InnerFlg = innerItems.Contains(dataList.KOMOKU_CD),
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                        orgX++;
                    }
                }
            } else {
                // Only first-semester and second-semester term lists are chosen between here. Any
                // other GakkiseiCd value falls back to the second-semester list.
                GAKKISEI_TYPE gakkisei = ((setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3) ? GAKKISEI_TYPE.GAKKI_TYPE_3 : GAKKISEI_TYPE.GAKKI_TYPE_2);
                List<GakkiData> gakkidatalist = GetGakkiDataByGakkisei(gakkisei, false);

                foreach (GakkiData gakkis in gakkidatalist.ToList())
                {
                    res.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_KIKAN_" + gakkis.GAKKI_CD.ToString("00"),
                        HeaderCaption = gakkis.GAKKI_NAME,
                        OriginXY = new int[] { orgX, 0 },
                        SpanXY = new int[] { 11, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightYellow,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                    foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                    {
                        res.Add(new AddGridColumnSetting()
                        {
                            ColumnName = "HEAD_KOMOKU_NAME_" + dataList.KOMOKU_CD + "_" + gakkis.GAKKI_CD.ToString("00"),
                            HeaderCaption = dataList.KOMOKU_NAME,
                            OriginXY = new int[] { orgX, 1 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 5),
                            LabelPosition = InfragisticsLabelPosition.Default,
                            TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            BackColor = Color.LightCyan,
                            IsReadOnly = true,
                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                            InnerFlg = innerItems.Contains(dataList.KOMOKU_CD)
                        });

                        res.Add(new AddGridColumnSetting()
                        {
                            ColumnName = dataList.KOMOKU_CD + "_" + gakkiStr + "_" + gakkis.GAKKI_CD.ToString("00"),
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { orgX, 2 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 2),
                            LabelPosition = InfragisticsLabelPosition.Left,
                            TextHAlign = InfragisticsHAlign.Right,
                            BackColor = Color.LightGray,
                            IsReadOnly = true,
                            InnerFlg = innerItems.Contains(dataList.KOMOKU_CD),
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                        orgX++;
                    }
                }
            }

            // The header reads 年間合計 in the year-end view and 学期合計 otherwise. The column keys are
            // the same in both cases.
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKKI_GOKEI",
                HeaderCaption = (isNenkan?"年間合計":"学期合計"),
                OriginXY = new int[] { orgX, 0 },
                SpanXY = new int[] { 11, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
            {
                res.Add(new AddGridColumnSetting()
                {
                    InnerFlg = innerItems.Contains(dataList.KOMOKU_CD),
                    ColumnName = "HEAD_KOMOKU_NAME" + dataList.KOMOKU_CD + "_GOKEI",
                    HeaderCaption = dataList.KOMOKU_NAME,
                    OriginXY = new int[] { orgX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 5),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,

                    BackColor = Color.LightCyan,
                    IsReadOnly = true,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                res.Add(new AddGridColumnSetting()
                {
                    InnerFlg = innerItems.Contains(dataList.KOMOKU_CD),
                    ColumnName = dataList.KOMOKU_CD + "_GAKKI_GOKEI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { orgX, 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                orgX++;
            }

            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_NAIYO",
                HeaderCaption = "備考内容",
                OriginXY = new int[] { orgX, 0 },
                SpanXY = new int[] { 1, 2},
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 15, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.Cyan
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "NAIYO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { orgX, 2 },
                SpanXY = new int[] { 1, komokuCnt },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 15, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = InfragisticsLabelPosition.Left,
                CellMultiLine = InfragisticsDefaultableBoolean.True,
                CellTrimText = InfragisticsTextTrimming.Character,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Top,
                BackColor = isDataLock ? Constants.DATALOCK_COLOR : Color.White,
                IsReadOnly = isDataLock ? true : false,
                CellFontName = "ＭＳ ゴシック",
                ImeMode = ImeMode.On,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            // These hidden key columns carry the values needed to save each row, such as class,
            // pupil and term. They are filled from the DataTable rather than shown.
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            res.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            return res;
        }

        /// <summary>
        /// 児童数相同の為の情報取得(レポート)
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">ユーザーの選択値</param>
        /// <returns>児童数相同情報のリスト</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> entities = new List<JidoSidoTuutiData>();
            try
            {
                // Every attendance record of the class is loaded, for all terms. Filtering by term
                // and month happens when the grid table is built.
                List<SYUKKETU_DAT> syukketus = dc.SYUKKETU_DAT.FindLlstByClassCd(setting.ClassCd);//対象のみ

                foreach (SYUKKETU_DAT syukketu in syukketus.ToList())
                {
                    JidoSidoTuutiData entity = new JidoSidoTuutiData();
                    entity.CLASS_CD = syukketu.CLASS_CD;
                    entity.JIDO_CD = syukketu.JIDO_CD;
                    entity.TUKI_CD = syukketu.TUKI_CD;
                    entity.GAKKI_CD = syukketu.GAKKI_CD;
                    entity.JYUGYO_DAYS = syukketu.JYUGYO_DAYS;
                    entity.TEISI_DAYS = syukketu.TEISI_DAYS;
                    entity.KIBIKI_DAYS = syukketu.KIBIKI_DAYS;
                    entity.YO_SYUSSEKI_DAYS = syukketu.YO_SYUSSEKI_DAYS;
                    entity.KESSEKI_KEGA_DAYS = syukketu.KESSEKI_KEGA_DAYS;
                    entity.KESSEKI_BYOKI_DAYS = syukketu.KESSEKI_BYOKI_DAYS;
                    entity.SYUSSEKI_DAYS = syukketu.SYUSSEKI_DAYS;
                    entity.TIKOKU_DAYS = syukketu.TIKOKU_DAYS;
                    entity.SOTAI_DAYS = syukketu.SOTAI_DAYS;
                    entity.NAIYO = syukketu.NAIYO;
                    entity.IS_USE = syukketu.IS_USE;
                    entities.Add(entity);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Any load failure is logged and rethrown wrapped, with the original exception
                // kept as the inner exception.
                throw new ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", e);
            }
            return entities;
        }

        /// <summary>
        /// 児童数相同の為の情報取得(レポート)
        /// </summary>
        /// <param name="cacheData">月別出席データ</param>
        /// <param name="setting">ユーザーの選択値</param>
        /// <returns>児童数相同情報のリスト</returns>
        public List<MonthlyShusekiData> GetJidoSidoTuutiDataByShussekibo(List<MONTHLY_JIDO_SHUSEKI_DAT> cacheData, CurrentSettingValues setting)
        {
            List<MonthlyShusekiData> entities = new List<MonthlyShusekiData>();
            try
            {
                // This copies the list, so the caller's cache is not iterated directly.
                List<MONTHLY_JIDO_SHUSEKI_DAT> dat = cacheData.ToList();

                foreach (MONTHLY_JIDO_SHUSEKI_DAT shusekilog in dat.ToList())
                {
                    MonthlyShusekiData entity = new MonthlyShusekiData();
                    entity.CLASS_CD = shusekilog.CLASS_CD;
                    entity.JIDO_CD = shusekilog.JIDO_CD;
                    entity.MONTH = shusekilog.MONTH;
                    entity.JUGYO_NISSU = shusekilog.JUGYO_NISSU;
                    entity.SHUSEKI = shusekilog.SHUSEKI;
                    entity.SHUSEKI_TEISHI = shusekilog.SHUSEKI_TEISHI;
                    entity.KIBIKI = shusekilog.KIBIKI;
                    entity.BYOUKETSU = shusekilog.BYOUKETSU;
                    entity.JIKOKETSU = shusekilog.JIKOKETSU;
                    entity.TIKOKU = shusekilog.TIKOKU;
                    entity.SOUTAI = shusekilog.SOUTAI;
                    entity.BIKOU = shusekilog.BIKOU;
                    entity.YOU_SHUSEKI = shusekilog.YOU_SHUSEKI;
                    entities.Add(entity);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", e);
            }
            return entities;
        }

        /// <summary>
        /// 保存用のデータを格納した集合を作ります。
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童数相同情報なリスト</param>
        /// <param name="jidoData">児童情報のリスト</param>
        /// <param name="setting">グリッドのセットに必要なパラメーター群</param>
        /// <returns>保存用のデータ集合</returns>
        public DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist)
        {
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("NENDO", typeof(Int32));
                dt.Columns.Add("CLASS_CD", typeof(Int32));
                dt.Columns.Add("JIDO_CD", typeof(Int32));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(Int32));

                bool isNenkan = (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN);

                List<SyukketuKomokuDataList> dataListBase = hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase();

                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..
                string gakkiStr = setting.GakkiCd.ToString("0");
                if (!isNenkan)
                {
                    foreach (TukiData tukicd in kidsyutsu_tuki.ToList())
                    {
                        string tukiCdStr = tukicd.TUKI_CD.ToString("00");
                        foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                        {
                            // The columns are nullable Int32, so an empty cell stays DBNull rather
                            // than 0. Saving skips DBNull cells.
                            DataColumn dcol = dt.Columns.Add(dataList.KOMOKU_CD + "_" + gakkiStr + "_" + tukiCdStr, typeof(Int32));
                            dcol.AllowDBNull = true;
                        }
                    }
                }
                else
                {
                    foreach (GakkiData gak in gakkiData.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                    {
                        string gakkiCdStr = gak.GAKKI_CD.ToString("00");
                        foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                        {
                            DataColumn dcol = dt.Columns.Add(dataList.KOMOKU_CD + "_" + gakkiStr + "_" + gakkiCdStr, typeof(Int32));
                            dcol.AllowDBNull = true;
                        }
                    }
                }
                foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                {
                    DataColumn dcol = dt.Columns.Add(dataList.KOMOKU_CD + "_GAKKI_GOKEI", typeof(Int32));
                    dcol.AllowDBNull = true;
                }
                
                dt.Columns.Add("NAIYO", typeof(string));
                foreach (JidoData jido in jidoData)
                {
                    DataRow dr = dt.NewRow();
                    dr["NENDO"] = setting.Nendo;
                    dr["CLASS_CD"] = setting.ClassCd;
                    dr["JIDO_CD"] = jido.JIDO_CD;
                    dr["GAKKI_CD"] = setting.GakkiCd;
                    dr["JIDO_NAME"] = jido.JIDO_NAME;
                    dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO.ToString();

                    if (!isNenkan)
                    {
                        foreach (TukiData tuki in kidsyutsu_tuki.ToList())
                        {
                            string tukiStr = tuki.TUKI_CD.ToString("00");
                            JidoSidoTuutiData jsData = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == tuki.TUKI_CD && q.JIDO_CD == jido.JIDO_CD);
                            if (jsData != null)
                            {
                                foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                                {
                                    // Null values are skipped, so the cell keeps DBNull, which the
                                    // column allows.
                                    if (!object.Equals(jsData.GetPropertyValue(dataList.KOMOKU_CD), null))
                                    {
                                        dr[dataList.KOMOKU_CD + "_" + gakkiStr + "_" + tukiStr] = jsData.GetPropertyValue(dataList.KOMOKU_CD);
                                    }
                                }
                                // isExist is only set to true here and never reset in this branch,
                                // so it stays true once any stored month is found.
                                isExist = true;
                            }
                        }
                        // The record with TUKI_CD 99 holds the term totals and the remark text,
                        // not a real month.
                        JidoSidoTuutiData jsD = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == 99 && q.JIDO_CD == jido.JIDO_CD);
                        if (jsD != null)
                        {
                            foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                            {
                                if (!object.Equals(jsD.GetPropertyValue(dataList.KOMOKU_CD), null))
                                {
                                    dr[dataList.KOMOKU_CD + "_GAKKI_GOKEI"] = jsD.GetPropertyValue(dataList.KOMOKU_CD);
                                }
                            }
                            dr["NAIYO"] = jsD.NAIYO;
                        }
                    }
                    else
                    {//学年末を除く
                        // Term 9 itself is skipped. Only the other terms each supply one column
                        // group.
                        foreach (GakkiData gak in gakkiData.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                        {
                            string gakkiCdStr = gak.GAKKI_CD.ToString("00");
                            JidoSidoTuutiData jsData = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gak.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                            if (jsData != null)
                            {
                                foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                                {
                                    if (!object.Equals(jsData.GetPropertyValue(dataList.KOMOKU_CD), null))
                                    {
                                        dr[dataList.KOMOKU_CD + "_" + gakkiStr + "_" + gakkiCdStr] = jsData.GetPropertyValue(dataList.KOMOKU_CD);
                                    }
                                }
                                isExist = true;
                            }
                        }
                        JidoSidoTuutiData jsD = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.TUKI_CD == 99 && q.JIDO_CD == jido.JIDO_CD);
                        if (jsD != null)
                        {
                            foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                            {
                                if (!object.Equals(jsD.GetPropertyValue(dataList.KOMOKU_CD), null))
                                {
                                    dr[dataList.KOMOKU_CD + "_GAKKI_GOKEI"] = jsD.GetPropertyValue(dataList.KOMOKU_CD);
                                }
                            }
                            dr["NAIYO"] = jsD.NAIYO;
                        }
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("特別活動の記録のデータ取得に失敗しました。", e);
            }
            return dt;
        }

        /// <summary>
        /// 保存用のデータを格納した集合を作ります。
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童数相同情報なリスト</param>
        /// <param name="jidoData">児童情報のリスト</param>
        /// <param name="setting">グリッドのセットに必要なパラメーター群</param>
        /// <returns>保存用のデータ集合</returns>
        public DataTable CreateSyukketuForGridDataBySyussekibo(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, 
            DataTable syussekiboData, List<MonthlyShusekiData> monthlySyussekiData)
        {
            DataTable dt = syussekiboData;
            try
            {
                bool isNenkan = (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN);
                string gakkiStr = setting.GakkiCd.ToString("0");

                List<SyukketuKomokuDataList> dataListBase = hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase();

                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..

                //表のデータ
                foreach (DataRow row in syussekiboData.Rows)
                {
                    //集計処理
                    int jugyoCnt = 0;
                    int sumShusekiCnt = 0;
                    int sumTeishiCnt = 0;
                    int sumKibikiCnt = 0;
                    int sumByoukesuCnt = 0;
                    int sumJikoukesuCnt = 0;
                    int sumTikokuCnt = 0;
                    int sumSoutaiCnt = 0;
                    int sumYoushusekiCnt = 0;

                    string bikou = string.Empty;
                    
                    if (!isNenkan)
                    {
                        foreach (TukiData tuki in kidsyutsu_tuki.ToList())
                        {
                            string tukiStr = tuki.TUKI_CD.ToString("00");
                            // Round-tripping through "00" leaves the month number unchanged. It is
                            // used to match MONTH in the monthly register.
                            int month = int.Parse(tukiStr);

                            MonthlyShusekiData jsData = monthlySyussekiData.FirstOrDefault(q => q.MONTH == month && q.JIDO_CD == (int)row["JIDO_CD"]);

                            // A month with no register row is written as 0 rather than left empty,
                            // so every total below is a plain sum.
                            row["JYUGYO_DAYS_" + gakkiStr + "_" + tukiStr] = (jsData == null ? 0 : jsData.JUGYO_NISSU);
                            jugyoCnt += (jsData == null ? 0 : jsData.JUGYO_NISSU);
                            row["TEISI_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.SHUSEKI_TEISHI ;
                            sumTeishiCnt += (jsData == null ? 0 : jsData.SHUSEKI_TEISHI);
                            row["KIBIKI_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.KIBIKI;
                            sumKibikiCnt += (jsData == null ? 0 : jsData.KIBIKI);
                            row["YO_SYUSSEKI_DAYS_" + gakkiStr + "_" + tukiStr] = (jsData == null ? 0 : jsData.YOU_SHUSEKI);
                            sumYoushusekiCnt += (jsData == null ? 0 : jsData.YOU_SHUSEKI);

                            row["KESSEKI_BYOKI_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.BYOUKETSU;
                            sumByoukesuCnt += (jsData == null ? 0 : jsData.BYOUKETSU);
                            row["KESSEKI_KEGA_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.JIKOKETSU;
                            sumJikoukesuCnt += (jsData == null ? 0 : jsData.JIKOKETSU);

                            row["SYUSSEKI_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.SHUSEKI;
                            sumShusekiCnt += (jsData == null ? 0 : jsData.SHUSEKI);
                            row["TIKOKU_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.TIKOKU;
                            sumTikokuCnt += (jsData == null ? 0 : jsData.TIKOKU);
                            row["SOTAI_DAYS_" + gakkiStr + "_" + tukiStr] = jsData == null ? 0 : jsData.SOUTAI;
                            sumSoutaiCnt += (jsData == null ? 0 : jsData.SOUTAI);

                            // Remarks from each month are joined with no separator.
                            bikou += (jsData == null ? string.Empty : jsData.BIKOU);
                        }
                    }
                    // The totals are written even in the year-end view, where no months were read,
                    // so every total is then 0.
                    row["JYUGYO_DAYS_GAKKI_GOKEI"] = jugyoCnt;
                    row["TEISI_DAYS_GAKKI_GOKEI"] = sumTeishiCnt;
                    row["KIBIKI_DAYS_GAKKI_GOKEI"] = sumKibikiCnt;
                    row["YO_SYUSSEKI_DAYS_GAKKI_GOKEI"] = sumYoushusekiCnt;
                    row["KESSEKI_BYOKI_DAYS_GAKKI_GOKEI"] = sumByoukesuCnt;
                    row["KESSEKI_KEGA_DAYS_GAKKI_GOKEI"] = sumJikoukesuCnt;
                    row["SYUSSEKI_DAYS_GAKKI_GOKEI"] = sumShusekiCnt;
                    row["TIKOKU_DAYS_GAKKI_GOKEI"] = sumTikokuCnt;
                    row["SOTAI_DAYS_GAKKI_GOKEI"] = sumSoutaiCnt;
                    row["NAIYO"] = bikou;

                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("特別活動の記録のデータ取得に失敗しました。", e);
            }
            return dt;
        }
        
        /// <summary>
        /// 児童数相同での入力データ登録処理を行います。
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="syukketuGridDataTable">登録用のデータ集合</param>
        /// <param name="setting">グリッドのセットに必要なパラメーター群</param>
        /// <returns>入力データ登録に成功した時、真を返します。</returns>
        public bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridDataTable, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            bool ret = true;
            try {
                bool isNenkan = (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN);
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..
                // The combined items are left out, so only the separate day counts are stored. The
                // combined values are not saved.
                List<SyukketuKomokuDataList> dataListBase = 
                    hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase().Where(q=>q.KOMOKU_CD != "TEISI_KIBIKI_DAYS" && q.KOMOKU_CD != "KESSEKI_DAYS").ToList();
                if (!isNenkan)
                {
                    //削除
                    if (!dc.SYUKKETU_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                    {
                        return false;
                    }

                    //追加
                    dc.SYUKKETU_DAT.SetPrepareOfInsert();
                    SYUKKETU_DAT target = null;
                    foreach (DataRow dr in syukketuGridDataTable.Rows) //各児童毎
                    {
                        //各月単位
                        foreach (TukiData tuki in kidsyutsu_tuki.ToList()) //月毎
                        {
                            target = new SYUKKETU_DAT();
                            target.GAKUNEN_CD = setting.GakunenCd;
                            target.CLASS_CD = (int)dr["CLASS_CD"];
                            target.GAKKI_CD = (int)dr["GAKKI_CD"];
                            target.JIDO_CD = (int)dr["JIDO_CD"];
                            target.GAKKI_CD = setting.GakkiCd;
                            target.TUKI_CD = tuki.TUKI_CD;
                            target.IS_USE = (Byte)1;

                            string tukiStr = tuki.TUKI_CD.ToString("00");
                            foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                            {
                                string colKey = dataList.KOMOKU_CD + "_" + setting.GakkiCd.ToString("0") + "_" + tukiStr;
                                // Empty cells leave the property at its default and are not
                                // written from the grid value.
                                if (!dr[colKey].Equals(DBNull.Value))
                                {
                                    target.SetPropertyValue(dataList.KOMOKU_CD, (int)dr[colKey]);
                                }
                            }
                            if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(target))
                            {
                                return false;
                            }
                        }

                        //合計
                        target = new SYUKKETU_DAT();
                        target.GAKUNEN_CD = setting.GakunenCd;
                        target.CLASS_CD = (int)dr["CLASS_CD"];
                        target.GAKKI_CD = (int)dr["GAKKI_CD"];
                        target.JIDO_CD = (int)dr["JIDO_CD"];
                        target.GAKKI_CD = setting.GakkiCd;
                        // TUKI_CD 99 marks the totals and remarks record for the term, which is
                        // read back in CreateSyukketuForGridData.
                        target.TUKI_CD = 99;//ダム月=99
                        target.IS_USE = (Byte)1;
                        foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                        {
                            string colKey = dataList.KOMOKU_CD + "_GAKKI_GOKEI";
                            if (!dr[colKey].Equals(DBNull.Value))
                            {
                                target.SetPropertyValue(dataList.KOMOKU_CD, (int)dr[colKey]);
                            }
                        }
                        target.NAIYO = dr["NAIYO"].ToNullOrString();
                        if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(target))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //年間初期化　学年末のみ
                    if (!dc.SYUKKETU_DAT.DeleteByClassCdAndGakkiCdAndTukiCd(setting.ClassCd, 9, 99))
                    {
                        return false;
                    }

                    //追加
                    dc.SYUKKETU_DAT.SetPrepareOfInsert();
                    SYUKKETU_DAT target = null;
                    foreach (DataRow dr in syukketuGridDataTable.Rows) //各児童毎
                    {
                        //合計
                        target = new SYUKKETU_DAT();
                        target.GAKUNEN_CD = setting.GakunenCd;
                        target.CLASS_CD = (int)dr["CLASS_CD"];
                        target.GAKKI_CD = 9;//学年末固定
                        target.JIDO_CD = (int)dr["JIDO_CD"];
                        target.GAKKI_CD = setting.GakkiCd;
                        target.TUKI_CD = 99;//ダム月=99
                        target.IS_USE = (Byte)1;
                        target.NAIYO = dr["NAIYO"].ToNullOrString();
                        if (!dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(target))
                        {
                            return false;
                        }
                    }
                }
            } catch (Exception e) {
                // An exception is logged as a warning and the method returns false.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 選択した行コピー範囲のカラムキーを配列で返します。
        /// </summary>
        /// <param name="isFirst">開始範囲かどうか</param>
        /// <param name="colKey">開始のカラムキー</param>
        /// <param name="setting">グリッドのセットに必要なパラメーター群</param>
        /// <returns>範囲のカラムキーリスト</returns>
        public List<string> GetColumnKeyOfGridRange(bool isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            List<string> seq = new List<string>();
            try
            {
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> kidsyutsu_tuki = _GetGakkiHasTukiData(gakki.START_TUKI, gakki.END_TUKI);//must be 3y or..
                List<SyukketuKomokuDataList> dataListBase = hyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase();
                string gakkiStr = setting.GakkiCd.ToString("0");

                // The last underscore-separated segment of the key is taken as the two-digit
                // month, as in "SYUSSEKI_DAYS_2_11" giving 11. A key whose last segment is not a
                // number makes int.Parse throw, and the catch below then returns whatever was
                // collected so far.
                string[] keyinfo = colKey.Split('_');
                int colMonth = int.Parse(keyinfo[keyinfo.Length - 1]);
                // Months 1 to 3 get 12 added so they sort after December, following a school year
                // that wraps past the calendar year. For example, a start key ending in "01" gives
                // 13, so December (12) is left out and January (13), February (14) and March (15)
                // are kept.
                colMonth += (new int[] { 1, 2, 3 }.Contains(colMonth) ? 12 : 0);//3,1,2で0にではなく13,15,14となるように
                int monthShift = 0;
                // For the starting cell, items before the clicked item are skipped. From that item
                // on, only months at or after the clicked month are taken, in school-year order.
                if (isFirst)
                {//開始のcol位置以降の月全項目
                    bool isFstColFound = false;

                    foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                    {
                        // The match is by prefix, so an item code that is itself the start of
                        // another code also matches. The first item in list order that matches
                        // opens the range.
                        if (colKey.StartsWith(dataList.KOMOKU_CD))
                        {
                            isFstColFound = true;
                        }
                        if (isFstColFound)
                        {
                            foreach (TukiData tuki in kidsyutsu_tuki.ToList()) //月毎
                            {
                                monthShift = new int[] { 1, 2, 3 }.Contains(tuki.TUKI_CD) ? 12 : 0;
                                if (colMonth <= tuki.TUKI_CD + monthShift)
                                {
                                    seq.Add(dataList.KOMOKU_CD + "_" + gakkiStr + "_" + tuki.TUKI_CD.ToString("00"));
                                }
                            }
                        }
                    }
                }
                else
                {//開始のcol位置以降の項目、全月項目
                    foreach (SyukketuKomokuDataList dataList in dataListBase.ToList())
                    {
                        foreach (TukiData tuki in kidsyutsu_tuki.ToList()) //月毎
                        {
                            monthShift = new int[] { 1, 2, 3 }.Contains(tuki.TUKI_CD) ? 12 : 0;
                            if (colMonth <= tuki.TUKI_CD + monthShift)
                            {
                                seq.Add(dataList.KOMOKU_CD + "_" + gakkiStr + "_" + tuki.TUKI_CD.ToString("00"));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return seq;
        }
        #endregion

        #region メソット

        /// <summary>
        /// 学期別の月情報取得
        /// </summary>
        /// <param name="startTuki">開始月</param>
        /// <param name="endTuki">終了月</param>
        /// <returns>月情報のリスト</returns>
        private List<TukiData> _GetGakkiHasTukiData(int startTuki, int endTuki)
        {
            //先頭と末尾月から、経過する月数を算出
            List<TukiData> dataList = new List<TukiData>();
            try
            {
                int start = 0;
                // This is the number of steps from the start month to the end month, wrapping
                // across the new year. For example, 11 to 2 gives 12 - 11 + 2 = 3 steps, so the
                // list is 11, 12, 1, 2. The loop is inclusive, so equal start and end give a
                // single month.
                int diffTukisu = endTuki < startTuki ? 12 - startTuki + endTuki : endTuki - startTuki;
                int currentTuki = startTuki - 1;
                for (int tukisu = start; tukisu <= diffTukisu; tukisu++)
                {
                    currentTuki++;
                    // The month wraps from 12 back to 1, so a term that crosses the new year keeps
                    // calendar month numbers rather than counting up to 13.
                    if (currentTuki > 12)
                    {
                        currentTuki = 1;
                    }
                    TukiData tuki = new TukiData();
                    tuki.TUKI_CD = currentTuki;
                    tuki.TUKI_NAME = currentTuki.ToString() + "月";
                    dataList.Add(tuki);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return dataList;
        }
        #endregion
    }
}
