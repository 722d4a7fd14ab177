/*
 * Builds the column layout of the bulk Excel update grid for evaluations, and assembles the
 * per-subject viewpoint lists that such a layout is built from. GetKyokaHasKantenData reads the
 * "setting" elements for the current grade into KantenData. For each subject it keeps the
 * displayed viewpoints for the current term, or falls back to the master viewpoints, and returns a
 * List<KyokaHasKantenData>. AddDataColumnExcel consumes a list of that type and lays out three
 * header rows (0 subject, 1 viewpoint name, 2 cells), using the running column cursor x as each
 * entry's OriginXY. Hidden bookkeeping columns (InnerFlg) are appended with no position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;
using System.Drawing;
using System.Windows.Forms;
using zaltaZo.Common.Extensions;

namespace jalleNo.TsuchihyoInput.Logics
{
    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// 一括Excel更新用に評価データのグリッドスキーマを返す
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="convKyokaData"></param>
        /// <returns></returns>
        public virtual List<AddGridColumnSetting> AddDataColumnExcel(List<KyokaHasKantenData> kyokaHasKantenData, List<KyokaData> convKyokaData, CurrentSettingValues setting)
        {
            // Entries are returned in insertion order; their grid placement comes only from
            // OriginXY and SpanXY, not from their index in the list.
            List<AddGridColumnSetting> rowList = new List<AddGridColumnSetting>();  //インデックスが行を表す
            // Column cursor; after the two student columns below it is 2, and each subject then
            // consumes one column per viewpoint plus one for 評定.
            int x = 0; //列の原点

            // 教科項目名を設定
            rowList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KYOKA",
                HeaderCaption = "教科",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // 観点項目名を設定
            rowList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TANEGEN_NAME",
                HeaderCaption = "観点名",
                OriginXY = new[] { x, 1 },
                SpanXY = new[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // 生徒番号項目名を設定
            rowList.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new[] { x, 2 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // The number column occupies column 0 of row 2, under the two-wide headers placed at x
            // = 0 in rows 0 and 1.
            x++;

            // 生徒名項目名を設定
            rowList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名　前",
                OriginXY = new[] { x, 2 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            // The name column sat at column 1, so the first subject block starts at column 2.
            x++;

            // Read once and applied to both 評定 entries of every subject; when false they become
            // InnerFlg columns, though each subject's header span below still counts their column.
            bool isDispHyotei = setting.IsDispHyotei; //setting画面の評定の有無

            // 教科毎観点データを設定
            foreach (var kyoka in kyokaHasKantenData)
            {
                // The conversion list may lack a subject; FirstOrDefault then yields null, and the
                // subject is still output under its database name.
                KyokaData convKyoka = convKyokaData.FirstOrDefault(q => q.KYOKA_CD == kyoka.KYOKA_CD);
                // A subject is skipped only when a conversion entry exists and explicitly has
                // IsOutput false.
                if ((convKyoka != null && convKyoka.IsOutput == false)) //変換マスタに教科設定が無い場合はDBデータを採用する
                {
                    continue; //一括Excel更新出力を行わない
                }

                // Zero viewpoints is allowed: the span becomes 1 and the subject block holds only
                // its 評定 column.
                var kantenCount = kyoka.KantenData.Count();
                // Worked example: three viewpoints starting at x = 2 give a header spanning
                // columns 2–5, with viewpoints at 2, 3 and 4 and 評定 at 5; the next subject starts
                // at 6.
                var columnCount = kantenCount + 1; // 記入観点数 ＋ ひと言欄
                // The "0" format writes the code with no decimals, so the column names below read
                // like HYOKA_3_1_2 for subject 3, term 1, viewpoint 2.
                string kyokaCdStr = kyoka.KYOKA_CD.ToString("0");
                // The conversion entry's display name wins over the database name whenever an
                // entry was found.
                string kyokaName = (convKyoka != null) ? convKyoka.KYOKA_C4TH_NAME : kyoka.KYOKA_NAME;

                // The subject header sits in row 0 at the block's first column and covers the
                // block's viewpoint columns plus the 評定 column.
                rowList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KYOKA_" + kyokaCdStr,
                    HeaderCaption = kyokaName,
                    OriginXY = new[] { x, 0 },
                    SpanXY = new[] { columnCount, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Viewpoints are laid out in the order the list already holds;
                // GetKyokaHasKantenData sorts its lists by ORDERNO.
                foreach (var kanten in kyoka.KantenData)
                {
                    // The term code is appended unformatted, so identical subject and viewpoint
                    // codes in different terms still produce distinct column names.
                    string kantenCdStr = kanten.KANTEN_CD.ToString("0");

                    // 得点入力用で使う
                    rowList.Add(new AddGridColumnSetting
                    {
                        ColumnName = "TOKUTEN_" + kyokaCdStr + "_" + kanten.GAKKI_CD + "_" + kantenCdStr,
                        HeaderCaption = string.Empty,
                        InnerFlg = true //項目追加のみ
                    });

                    // 観点名項目を作成
                    rowList.Add(new AddGridColumnSetting
                    {
                        ColumnName = "KANTEN_NAME_" + kyokaCdStr + "_" + kanten.GAKKI_CD + "_" + kantenCdStr ,
                        HeaderCaption = kanten.KANTEN_NAME.TrimText(11),
                        OriginXY = new[] { x, 1 },
                        SpanXY = new[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT * 6),
                        TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.LabelOnly,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                    //評項目を作成
                    rowList.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HYOKA_" + kyokaCdStr + "_" + kanten.GAKKI_CD + "_" + kantenCdStr,
                        HeaderCaption = "評",
                        OriginXY = new[] { x, 2 },
                        SpanXY = new[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        TextVAlign = InfragisticsVAlign.Middle,
                        BackColor = Color.White,
                        IsReadOnly = true,
                        CellFontName = "ＭＳ ゴシック",  // Infragisticsでは既定でIMEが有効になるため画面表示項目と同様に無効化する
                        ImeMode = ImeMode.Disable,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });

                    // x advances once per viewpoint, after its name and 評 columns, so after the last
                    // viewpoint the 評定 columns added next sit one column to its right.
                    x++;
                }

                //判定項目を作成
                rowList.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei, //false:表示項目
                    ColumnName = "HEAD_HANTEI_"  + kyokaCdStr,
                    HeaderCaption = "評定",
                    OriginXY = new[] { x, 1 },
                    SpanXY = new[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Shares column x with the 評定 header; the HEAD_ and plain names keep the label and
                // the value column apart.
                rowList.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei, //false:表示項目
                    ColumnName = "HANTEI_"  + kyokaCdStr,
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { x, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Right,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.White,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",  // Infragisticsでは既定でIMEが有効になるため画面表示項目と同様に無効化する
                    ImeMode = ImeMode.Disable,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // Moves past the 評定 column so the next subject's block starts immediately to its
                // right.
                x++;
            }

            // 表示判定に使用する列指定を記録する。
            rowList.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // Like the other InnerFlg entries here, this one sets no OriginXY or span, so it takes
            // no position in the visible layout.
            rowList.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_A", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_B", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_C", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_1", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_2", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_3", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_4", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "TOTAL_JIDO_COUNT_5", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            rowList.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });

            // Visible column counts follow from the input: 4 fixed entries plus, per output
            // subject, 1 header, 3 entries per viewpoint (one of them inner) and 2 評定 entries.
            return rowList;
        }

        /// <summary>
        /// 学力評価専用の教科毎観点データ取得
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="isGengoMode"></param>
        /// <returns></returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode)
        {
            // Stays empty, and is returned empty, when any subject reports duplicated viewpoints.
            var kyokaHasKantenData = new List<KyokaHasKantenData>();
            // Holds every usable viewpoint read from the XML for the current grade, across all
            // subjects and terms, before per-subject filtering.
            var extKantenData = new List<KantenData>();

            try
            {
                // Only subjects of the current grade are considered, passed through
                // GetKyokaDataByUseType with the TUUTI use type.
                var kyoukaDataByUse = GetKyokaDataByUseType(kyokaData.Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList(), KYOKA_USE_TYPE.TUUTI);
                // Attributes are compared as strings against the grade's ToString; a missing
                // gakunencd attribute makes .Value throw, which the catch below wraps.
                var kantenElement = xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).ToList();
                foreach (var element in kantenElement)
                {
                    // 言語モードかつ一括観察の場合は、分科観点を除外
                    if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                    {
                        // The master list is fetched inside the loop, once for each element that
                        // reaches this branch.
                        var kantenMasterList = GetKantenMaster();
                        //分科観点の場合、スルー
                        if (KantenIdHelper.IsBunkatuKantenCd(Int32.Parse(element.Attribute("kyokacd").Value), Int32.Parse(element.Attribute("id").Value), kantenMasterList))
                        {
                            continue;
                        }
                    }

                    // ConvertToCommonGakkiCd maps the element onto a term code for the current
                    // setting; -1 drops the element.
                    int gakkiCd = this.ConvertToCommonGakkiCd(element, setting);

                    // Elements dropped here also do not count toward hasDataKanten below.
                    if (gakkiCd != -1)
                    {
                        var kE = new KantenData();
                        // Each numeric attribute is read through ParseInt with a fallback: the
                        // current subject code, a default viewpoint code or a default order
                        // number.
                        kE.KYOKA_CD = element.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd);
                        kE.KANTEN_CD = element.Attribute("id").Value.ParseInt(Constants.DefaultKantenCd);
                        kE.ORDERNO = element.Attribute("orderno").Value.ParseInt(Constants.DefaultKantenOrderNumber);
                        kE.KANTEN_NAME = element.Attribute("value").Value;
                        // rename_value is optional; without it the display name equals the plain
                        // value.
                        kE.KANTEN_C4TH_NAME = element.Attribute("rename_value") != null ? element.Attribute("rename_value").Value : element.Attribute("value").Value;
                        // The comparison is exact and case-sensitive, so only the literal "true"
                        // enables display; "True" or a missing match leaves DISP_FLG false.
                        kE.DISP_FLG = (element.Attribute("enable").Value == "true") ? true : false;
                        // Only the attitude viewpoint code gets HYOKA_TYPE 1; every other code
                        // gets 0.
                        kE.HYOKA_TYPE = kE.KANTEN_CD == Constants.KantenCdAttitude ? 1 : 0;
                        kE.GAKKI_CD = gakkiCd;
                        extKantenData.Add(kE);
                    }
                }

                foreach (var kyoka in kyoukaDataByUse)
                {
                    // One subject with duplicates discards subjects already collected, so the
                    // caller receives an empty list for the whole grade.
                    if (hasDuplicatedKanten(extKantenData, kyoka))
                    {
                        kyokaHasKantenData.Clear();
                        return kyokaHasKantenData;
                    }

                    // Counts XML viewpoints of this subject regardless of DISP_FLG or term, so
                    // hidden or other-term entries still mark the subject as XML-defined.
                    bool hasDataKanten = extKantenData.Count(q => q.KYOKA_CD == kyoka.KYOKA_CD) > 0;

                    // 取得した拡張観点情報のうち、表示対象かつ対象学期または学期コード9のデータのみを取得
                    List<KantenData> extSettingKanten = new List<KantenData>();
                    // For the full-year term, or when the transitions page key is empty, displayed
                    // viewpoints of every term are taken; otherwise only the current term and
                    // full-year ones are.
                    if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || hanamaruCache.AppConfigInfo.GetTransitionsPageNameKey().Equals(string.Empty))
                    {
                        extSettingKanten = extKantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD && q.DISP_FLG) // do not remove this "DISP_FLG"
                                                           .OrderBy(t => t.ORDERNO).ToList();
                    }
                    else
                    {
                        extSettingKanten = extKantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD && q.DISP_FLG && (q.GAKKI_CD == setting.GakkiCd || q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN)) // do not remove this "DISP_FLG"
                                                           .OrderBy(t => t.ORDERNO).ToList();
                    }


                    // Cases: no XML viewpoints at all goes on; XML viewpoints with some selected
                    // goes on; XML viewpoints with none selected drops the subject entirely.
                    if (!hasDataKanten || extSettingKanten.Count() > 0)// 拡張観点情報が存在しない場合か、表示対象観点情報が存在する場合
                    {
                        // A subject with no XML viewpoints is still added from the master, except
                        // the "other" subject, which appears only when the XML defines viewpoints
                        // for it.
                        if (hasDataKanten || (kyoka.KYOKA_CD != Constants.KyokaCdOther))// 拡張観点情報が存在する場合か、教科が「その他」以外の場合
                        {
                            var tmpKyokaHasKanten = new KyokaHasKantenData();
                            tmpKyokaHasKanten.KYOKA_CD = kyoka.KYOKA_CD;
                            tmpKyokaHasKanten.KYOKA_NAME = kyoka.KYOKA_NAME;

                            // 表示対象観点情報が無い場合は教科が持つ観点を登録
                            if (extSettingKanten.Count > 0)
                            {
                                tmpKyokaHasKanten.KantenData = extSettingKanten;
                            }
                            else
                            {
                                // 教科マスタの教科と関連

                                tmpKyokaHasKanten.KantenData = new List<KantenData>();

                                // Sorted by YOROKU_ORDERNO first; the ORDERNO sort below is
                                // stable, so YOROKU_ORDERNO still decides order among equal
                                // ORDERNO values.
                                var tmpExtKantenList = kantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD)
                                                              .OrderBy(o => o.YOROKU_ORDERNO).ToList();
                                foreach (var tmpExtKanten in tmpExtKantenList.ToList())
                                {
                                    // && binds tighter than ||, so sub-viewpoints are skipped in
                                    // language mode with YOUROKU auto-rating, and always for the
                                    // society and foreign language subjects.
                                    if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU ||
                                       (kyoka.KYOKA_CD == Constants.KyokaCdSociety || kyoka.KYOKA_CD == Constants.KyokaCdForeignLanguage))
                                    {
                                        //分科観点の場合、スルー
                                        var kantenMasterList = GetKantenMaster();
                                        if (KantenIdHelper.IsBunkatuKantenCd(tmpExtKanten.KYOKA_CD, tmpExtKanten.KANTEN_CD, kantenMasterList))
                                        {
                                            continue;
                                        }
                                    }

                                    var addKanten = new KantenData();
                                    addKanten.KYOKA_CD = tmpExtKanten.KYOKA_CD;
                                    addKanten.KANTEN_CD = tmpExtKanten.KANTEN_CD;
                                    addKanten.KANTEN_NAME = KantenIdHelper.ChangeKantenName(tmpExtKanten.KANTEN_NAME);
                                    // Master viewpoints carry no term of their own, so they take
                                    // the current term, which then appears in the grid's column
                                    // names.
                                    addKanten.GAKKI_CD = setting.GakkiCd;
                                    addKanten.DISP_FLG = true;
                                    addKanten.ORDERNO = tmpExtKanten.ORDERNO;
                                    addKanten.HYOKA_TYPE = tmpExtKanten.HYOKA_TYPE;

                                    tmpKyokaHasKanten.KantenData.Add(addKanten);
                                }

                                // Makes the fallback list follow ORDERNO, the same key used for
                                // the XML-derived lists.
                                tmpKyokaHasKanten.KantenData = tmpKyokaHasKanten.KantenData.OrderBy(o => o.ORDERNO).ToList();
                            }

                            kyokaHasKantenData.Add(tmpKyokaHasKanten);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The message and stack trace are logged before wrapping, so the original details
                // survive even if the caller only shows the wrapper's message.
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                // The original exception is kept as the inner exception of the
                // ApplicationException.
                throw new ApplicationException("教科毎観点データの取得処理に失敗しました。", exp);
            }

            // Subjects appear in the order returned by GetKyokaDataByUseType, each with its
            // viewpoints sorted by ORDERNO.
            return kyokaHasKantenData;
        }
    }
}
