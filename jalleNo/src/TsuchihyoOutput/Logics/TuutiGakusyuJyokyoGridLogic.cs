/*
 * Prepares a class learning-status sheet in two forms: column layouts for a grid that places
 * header rows and cells by OriginXY and SpanXY, and DataTables whose column names match those
 * layouts. AddDataColumnLeftOfKanten lays out the SYUSSEKI_BANGO and JIDO_NAME label columns, and
 * GetItemsOfGakusyuJyokyoData fills them with subject, viewpoint and other row captions.
 * AddDataColumnRightOfKanten lays out the HYOKA_{child}_{term} value columns, and
 * CreateGakusyuJyokyoReportDataOfJido fills them with one row per viewpoint.
 * CreateGakusyuJyokyoReportData instead builds one row per child with every term's marks,
 * judgements, counts, behaviour and attendance entries, and GetTotalCountEachOfKanten tallies
 * A/B/C style values per column. The term-based methods take their terms from the gakkiList field
 * filtered by setting.GakkiseiCd, so a code with no entries there gives no term columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoOutput.Logics;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// Apart from the layout constants, the only field here is the term table, and no method here
    /// changes it, so these methods do not depend on one another's call order; the layout methods
    /// and the table methods only have to agree on column name strings.
    /// </summary>
    public class TuutiGakusyuJyokyoGridLogic : BaseLogic , ITuutiGakusyuJyokyoGridLogic
    {
        // UltraGridのデータ以外の列を追加する
        public List<AddGridColumnSetting> AddDataColumnLeftOfKanten()
        {
            // Entries come in a fixed order: two header labels, then the number and name cell
            // columns, then one entry per remaining JidoData property. HEAD_DUMMY asks for a
            // height of 120 + 25 = 145, the child-name header height (y 1) plus the term header
            // height (y 2) used on the right side, so the cell rows of both sides sit level.
            List<AddGridColumnSetting> returnList = new List<AddGridColumnSetting>();

            // GridX is the layout column: the number cell sits at 0 and the name cell at 1, while
            // the headers use rows 0 and 1 and the cells use row 3, the same cell row
            // AddDataColumnRightOfKanten uses.
            int GridX = 0;
            // 番号の入る列
            returnList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new[] { GridX, 0 },
                SpanXY = new[] { 2, 1 },
                PreferredLabelSizeWH = new Size(GridDummyWidth, GridHeadDefaultHeight),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan
            });

            // ダミーの列
            returnList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_DUMMY",
                HeaderCaption = string.Empty,
                OriginXY = new[] { GridX, 1 },
                SpanXY = new[] { 2, 1 },
                PreferredLabelSizeWH = new Size(GridDummyWidth, GridKantenNameHeight + GridHeadDefaultHeight),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
            });

            // 番号の入る列
            returnList.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                OriginXY = new[] { GridX, 3 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(GridSyussekiBangoWidth, GridHeadDefaultHeight),
                PreferredCellSizeWH = new Size(GridSyussekiBangoWidth, GridCellDefaultHeight),
                LabelPosition = InfragisticsLabelPosition.Default,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                CellMultiLine = InfragisticsDefaultableBoolean.True,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true
            });

            // Moving to layout column 1 for the name cell; the two headers above span 2 columns,
            // so they cover both the number column at 0 and this one.
            GridX++;

            // 児童名の列
            returnList.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new[] { GridX, 3 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(GridJidoNameWidth, GridHeadDefaultHeight),
                PreferredCellSizeWH = new Size(GridJidoNameWidth, GridCellDefaultHeight),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true
            });

            // 除外するカラム名
            string[] excludeColNames = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };

            //取得データのプロパティ情報を一覧化
            Type type = typeof(JidoData);
            // GetProperties lists the public properties of JidoData, and reflection gives no
            // guaranteed order, so the order of the entries added from it is not fixed.
            PropertyInfo[] props = type.GetProperties();
            // SYUSSEKI_BANGO and JIDO_NAME are skipped because they already have laid-out entries
            // above; every other property gets an entry carrying only its name and InnerFlg, with
            // no position or size.
            foreach (PropertyInfo prop in props)
            {
                // 除外カラムに指定があれば飛ばす
                if (excludeColNames.Contains(prop.Name)) continue;

                // A property added to JidoData gets an entry here with no further change, and a
                // name added to excludeColNames is left out.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = prop.Name,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }
            // The list always starts with the same 4 laid-out entries, followed by one entry per
            // remaining property.
            return returnList;
        }

        // 学習状況のデータを追加した列
        public List<AddGridColumnSetting> AddDataColumnRightOfKanten(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Terms come from gakkiList filtered by GakkiseiCd in array order: code 3 gives terms
            // 1, 2, 3 and 9, code 2 gives 4, 5 and 9. Per child the list holds 2 header entries
            // plus 2 entries per term, so 2 children and 4 terms give 2 × (2 + 4 × 2) = 20
            // entries.
            List<AddGridColumnSetting> returnList = new List<AddGridColumnSetting>();

            // 学習状況取得用の学期リスト
            List<GakkiData> type3Gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            // 学期の数
            int gakkiCount = type3Gakki.Count();

            // 横を変えていくので注意
            int GridX = 0;
            // 縦は固定
            int GridY = 0;

            // Each child owns a block of gakkiCount layout columns starting at the current GridX;
            // with 4 terms the first child covers x 0–3 and the second x 4–7. If GakkiseiCd
            // matches no term, gakkiCount is 0, the headers get a span of 0 and GridX stays where
            // it is.
            foreach (var item in jidoData.ToList())
            {
                // jidoCd goes into every column name of the block; the value names
                // HYOKA_{jidoCd}_{gakkiCd} built here are the same strings
                // CreateGakusyuJyokyoReportDataOfJido uses for its DataTable columns.
                string jidoCd = item.JIDO_CD.ToString();
                string jidoName = item.JIDO_NAME.ToString() ?? string.Empty;
                // 児童ごとの通し番号部分
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_SYUSSEKI_BANGO_" + jidoCd,
                    HeaderCaption = item.SYUSSEKI_BANGO.ToString() ?? string.Empty,
                    OriginXY = new[] { GridX, GridY },
                    SpanXY = new[] { gakkiCount, 1 },
                    PreferredLabelSizeWH = new Size(GridDummyWidth, GridHeadDefaultHeight),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                });

                // 児童ごとの児童名部分
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_JIDO_NAME_" + jidoCd,
                    HeaderCaption = item.JIDO_NAME.ToString() ?? string.Empty,
                    OriginXY = new[] { GridX, GridY + 1 },
                    SpanXY = new[] { gakkiCount, 1 },
                    PreferredLabelSizeWH = new Size(GridDummyWidth, GridKantenNameHeight),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                });

                // 学期ごとの列
                foreach (var gakki in type3Gakki.ToList())
                {
                    // Each term takes one layout column inside the block: its header at y 2 and
                    // its value cell at y 3, below the number (y 0) and name (y 1) headers that
                    // span the whole block.
                    string gakkiCd = gakki.GAKKI_CD.ToString();

                    // 学期用のヘッダー作成
                    returnList.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_GAKKI_" + jidoCd + "_" + gakkiCd,
                        HeaderCaption = gakki.GAKKI_NAME ?? string.Empty,
                        OriginXY = new[] { GridX, GridY + 2 },
                        SpanXY = new[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(GridCellDefaultWidth, GridHeadDefaultHeight),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        HeaderFontSize = 8
                    });

                    // 値部分を作る
                    returnList.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HYOKA_" + jidoCd + "_" + gakkiCd,
                        HeaderCaption = string.Empty,
                        OriginXY = new[] { GridX, GridY + 3},
                        SpanXY = new[] { 1, 1 },
                        PreferredCellSizeWH = new Size(GridCellDefaultWidth, GridCellDefaultHeight),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        TextHAlign = InfragisticsHAlign.Center,
                        TextVAlign = InfragisticsVAlign.Middle,
                        CellFontSize = 11,
                        CellFontName = "ＭＳ ゴシック",
                        ImeMode = ImeMode.Off
                    });
                    // GridX advances only here, once per term, so the next child's block starts
                    // right after the last term column of this one.
                    GridX++;
                }
            }

            return returnList;
        }

        // 学習状況のデータを追加した列
        public DataTable GetItemsOfGakusyuJyokyoData(List<KyokaHasKantenData> kyokaHasKantenData
                                        , List<UserCustomKomokuData> kodoTypeData
                                        , List<SyukketuKomokuDataList> syukketuKomokuData
                                        , List<JidoData> jidoData
                                        , List<JidoTokutenData> jidoHyokaHanteiData
                                        , List<JidoSidoTuutiData> jidoKodoData
                                        , List<JidoSidoTuutiData> jidoSyukketuData
                                        , CurrentSettingValues setting)
        {
            // Builds the label side of the viewpoint grid; the two columns carry the same names as
            // the SYUSSEKI_BANGO and JIDO_NAME cell columns from AddDataColumnLeftOfKanten, with
            // the group caption in the first and the item caption in the second.
            var dataTable = new DataTable();

            // まず番号と児童名を作っていく
            dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(string));   //番号列
            dataTable.Columns.Add("JIDO_NAME", typeof(string));  //児童名

            // One row per viewpoint, subjects in list order and viewpoints in each subject's
            // KantenData order; CreateGakusyuJyokyoReportDataOfJido walks the same lists in the
            // same order, so the first rows of both tables line up by position. A subject with 3
            // viewpoints gives 3 rows.
            foreach (var kyoka in kyokaHasKantenData.ToList())
            {
                string kyokaCd = kyoka.KYOKA_CD.ToString("0");
                foreach (var kanten in kyoka.KantenData.ToList())
                {
                    DataRow row = dataTable.NewRow();

                    string kantenCd = kanten.KANTEN_CD.ToString("0");
                    // The subject name, passed through VerticalWrite, is repeated in every one of
                    // its viewpoint rows, while the viewpoint name fills JIDO_NAME.
                    row["SYUSSEKI_BANGO"] = kyoka.KYOKA_NAME.VerticalWrite();
                    row["JIDO_NAME"] = kanten.KANTEN_NAME;

                    dataTable.Rows.Add(row);
                }
            }

            // After the viewpoints come three fixed rows captioned A, B and C with an empty group
            // caption, the same letters GetTotalCountEachOfKanten counts.
            string[] items = new string[] { "A", "B", "C" };
            foreach (var item in items)
            {
                DataRow row = dataTable.NewRow();
                row["SYUSSEKI_BANGO"] = string.Empty;
                row["JIDO_NAME"] = item;
                dataTable.Rows.Add(row);
            }

            // 行動記録管理で設定した内容分の行を足す
            List<UserCustomKomokuData> usingKodoTypeData = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
            // Only behaviour types with IS_USE equal to 1 become rows, ordered by ORDERNO;
            // CreateGakusyuJyokyoReportData applies the same filter and order to its KODO_
            // columns.
            foreach (var itemA in usingKodoTypeData.ToList())
            {
                DataRow row = dataTable.NewRow();
                row["SYUSSEKI_BANGO"] = "行動の記録".VerticalWrite();
                row["JIDO_NAME"] = itemA.CUSTOM_TYPE_NAME;
                dataTable.Rows.Add(row);
            }

            // 出欠席記録管理で設定した内容分の行を足す
            foreach (var itemB in syukketuKomokuData.ToList())
            {
                // Attendance items are added in list order with no filter, one row each.
                DataRow row = dataTable.NewRow();
                row["SYUSSEKI_BANGO"] = "出欠の記録".VerticalWrite();
                row["JIDO_NAME"] = itemB.KOMOKU_NAME;
                dataTable.Rows.Add(row);
            }
            // The row count is viewpoints + 3 + used behaviour types + attendance items; for
            // example 10 viewpoints, 4 used types and 5 items give 22 rows.
            return dataTable;
        }

        // 学習状況のデータを追加した列
        public DataTable CreateGakusyuJyokyoReportDataOfJido(List<KyokaHasKantenData> kyokaHasKantenData
                                        , List<UserCustomKomokuData> kodoTypeData
                                        , List<SyukketuKomokuDataList> syukketuKomokuData
                                        , List<JidoData> jidoData
                                        , List<JidoTokutenData> jidoHyokaHanteiData
                                        , List<JidoSidoTuutiData> jidoKodoData
                                        , List<JidoSidoTuutiData> jidoSyukketuData
                                        , CurrentSettingValues setting)
        {
            // Builds the value side of the viewpoint grid: one HYOKA_{child}_{term} column for
            // each child and term, and one row per viewpoint in the order
            // GetItemsOfGakusyuJyokyoData uses.
            var dataTable = new DataTable();
            // 行動記録管理で設定した内容分の行を足す
            List<UserCustomKomokuData> usingKodoTypeData = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // Any failure, including the DuplicateNameException that Columns.Add throws when a
            // JIDO_CD and term code pair repeats, is logged and rethrown as an
            // ApplicationException with the original as its inner exception.
            try
            {
                // 学習状況取得用の学期リスト
                List<GakkiData> type3Gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // 児童ごとの学期ごとの評価のカラムが必要となるので作っていく
                foreach (var item in jidoData)
                {
                    // Columns go child by child with terms inner, so children 101 and 102 with
                    // terms 1, 2, 3 and 9 give HYOKA_101_1, HYOKA_101_2, HYOKA_101_3, HYOKA_101_9,
                    // HYOKA_102_1 and so on, eight columns in all.
                    string jidoCd = item.JIDO_CD.ToString();
                    foreach (var gakki in type3Gakki.ToList())
                    {
                        string gakkiCd = gakki.GAKKI_CD.ToString();

                        dataTable.Columns.Add("HYOKA_" + jidoCd + "_" + gakkiCd, typeof(string));   // 評価
                    }
                }

                // 観点ごとに1行とし、児童ごと学期ごとの評価を登録していく
                foreach (var kyoka in kyokaHasKantenData.ToList())
                {
                    string kyokaCd = kyoka.KYOKA_CD.ToString("0");
                    foreach (var kanten in kyoka.KantenData.ToList())
                    {
                        // Each viewpoint yields one row, and every child and term column of that
                        // row is set before the row is added.
                        DataRow row = dataTable.NewRow();

                        // The search in jidoHyokaHanteiData runs once per cell, so its cost grows
                        // with viewpoints × children × terms × records.
                        foreach (var jido in jidoData)
                        {
                            string jidoCd = jido.JIDO_CD.ToString();
                            foreach (var gakki in type3Gakki.ToList())
                            {
                                string gakkiCd = gakki.GAKKI_CD.ToString();

                                // 該当する観点の評価
                                string hyokaKantenKeyName = "HYOKA_" + jidoCd + "_" + gakkiCd;

                                // 学期、児童、教科、観点の条件に合致する観点の評価を登録されているデータの中から学期、児童、教科、観点で探す
                                JidoTokutenData hyokaKantenData = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                                                          q.GAKKI_CD == gakki.GAKKI_CD &&
                                                                                                          q.KYOKA_CD == kyoka.KYOKA_CD &&
                                                                                                          q.KANTEN_CD == kanten.KANTEN_CD);
                                // もしあったら
                                if (hyokaKantenData != null)
                                {
                                    // Only the first record matching child, term, subject and
                                    // viewpoint is used, and any later duplicate is ignored; a
                                    // missing record or an empty HYOKA leaves the cell null.
                                    if (!hyokaKantenData.HYOKA.IsNullValue())
                                    {
                                        // HYOKA is cast to int and converted by
                                        // GetDisplayHyokaMark, the same conversion
                                        // CreateGakusyuJyokyoReportData applies to its HYOKA_
                                        // cells, so both tables show the same text for one record.
                                        int convertHyokaReason = (int)hyokaKantenData.HYOKA;
                                        string convertText = GetDisplayHyokaMark(convertHyokaReason);

                                        row[hyokaKantenKeyName] = convertText;
                                    }
                                    else
                                    {
                                        row[hyokaKantenKeyName] = null;
                                    }
                                }
                                else
                                {
                                    row[hyokaKantenKeyName] = null;
                                }
                            }
                        }
                        dataTable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習状況の一覧データの取得処理に失敗しました。", ex);
            }
            // Every column name here starts with HYOKA_, so GetTotalCountEachOfKanten gives one
            // [A, B, C] triple per child and term column of this table.
            return dataTable;
        }

        // 学習状況のデータを追加した列
        public DataTable CreateGakusyuJyokyoReportData(List<KyokaHasKantenData> kyokaHasKantenData
                                        , List<UserCustomKomokuData> kodoTypeData
                                        , List<SyukketuKomokuDataList> syukketuKomokuData
                                        , List<JidoData> jidoData
                                        , List<JidoTokutenData> jidoHyokaHanteiData
                                        , List<JidoSidoTuutiData> jidoKodoData
                                        , List<JidoSidoTuutiData> jidoSyukketuData
                                        , CurrentSettingValues setting)
        {
            // Builds one row per child; the column names encode subject, viewpoint, behaviour
            // type, attendance item and term codes, and the fill step below rebuilds the same
            // strings as keys.
            var dataTable = new DataTable();
            // 行動記録管理で設定した内容分の行を足す
            List<UserCustomKomokuData> usingKodoTypeData = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            // Any failure, such as a duplicate column name from repeated codes or a key with no
            // column, is logged and rethrown as an ApplicationException wrapping the original.
            try
            {
                // 教科での評価の数の列名
                string[] hyokaCounts = new string[] { "A", "B", "C" };

                // JIDO_CD, SYUSSEKI_BANGO, NENDO and CLASS_CD are int-typed, so values placed in
                // them must convert to int; all other columns hold text.
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));
                dataTable.Columns.Add("NENDO", typeof(int));
                dataTable.Columns.Add("CLASS_CD", typeof(int));

                // 学習状況取得用の学期リスト
                List<GakkiData> type3Gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();


                // 児童ごとの学期ごとの評価のカラムが必要となるので作っていく
                // それとは別に出欠記録や行動記録用の学期ごとのカラムも作る
                foreach (var gakki in type3Gakki.ToList())
                {
                    // For each term in gakkiList order, columns are added in blocks: each
                    // subject's viewpoints and then its HYOTEI, three count pairs, used behaviour
                    // types and attendance items. Subject 1 with viewpoints 1 and 2 in term 3
                    // gives HYOKA_1_1_3, HYOKA_1_2_3, HYOTEI_1_3, then HYOKA_COUNT_A_3,
                    // HYOTEI_COUNT_A_3 and so on.
                    string gakkiCd = gakki.GAKKI_CD.ToString();

                    foreach (var kyoka in kyokaHasKantenData.ToList())
                    {
                        // Codes are formatted with ToString("0") both here and when rows are
                        // filled, so column names and row keys come out as identical strings.
                        string kyokaCd = kyoka.KYOKA_CD.ToString("0");
                        foreach (var kanten in kyoka.KantenData.ToList())
                        {
                            string kantenCd = kanten.KANTEN_CD.ToString("0");
                            dataTable.Columns.Add("HYOKA_" + kyokaCd + "_" + kantenCd + "_" + gakkiCd, typeof(string));   // 評価
                        }
                        dataTable.Columns.Add("HYOTEI_" + kyokaCd + "_" + gakkiCd, typeof(string));   // 評定
                    }

                    // Count columns exist for every letter and term even when nothing is tallied;
                    // the fill step always writes a number into them, 0 when nothing matched.
                    foreach (var item in hyokaCounts.ToList())
                    {
                        dataTable.Columns.Add("HYOKA_COUNT_" + item + "_" + gakkiCd, typeof(string));  // 評価
                        dataTable.Columns.Add("HYOTEI_COUNT_" + item + "_" + gakkiCd, typeof(string));  // 評定
                    }
                    foreach (var item in usingKodoTypeData.ToList())
                    {
                        string KodoType = item.CUSTOM_TYPE_CD.ToString();
                        dataTable.Columns.Add("KODO_" + KodoType + "_" + gakkiCd, typeof(string));  // 行動項目
                    }

                    foreach (var item in syukketuKomokuData.ToList())
                    {
                        string sskKomoku = item.KOMOKU_CD.ToString();
                        // Attendance columns have no prefix: an item code ABC in term 1 gives the
                        // column ABC_1, and the fill step builds the same key.
                        dataTable.Columns.Add(sskKomoku + "_" + gakkiCd, typeof(string));  // 出欠項目
                    }
                }

                // Rows follow jidoData order, one per child.
                foreach (var jidoY in jidoData.ToList())
                {
                    DataRow row = dataTable.NewRow();

                    row["CLASS_CD"] = jidoY.CLASS_CD;
                    row["JIDO_CD"] = jidoY.JIDO_CD;
                    row["JIDO_NAME"] = jidoY.JIDO_NAME;
                    row["SYUSSEKI_BANGO"] = jidoY.SYUSSEKI_BANGO;
                    // NENDO comes from the current setting rather than from the child record, so
                    // every row carries the same NENDO value.
                    row["NENDO"] = setting.Nendo;

                    foreach (var gakki in type3Gakki.ToList())
                    {
                        // 学期用の判定記録部分を登録していく
                        Func<JidoTokutenData, bool> childFuncHyotei = null;
                        // The six counters are declared inside the term loop, so they restart at
                        // zero for each term and total across all subjects of that term for this
                        // child.
                        int countHyokaA = 0;
                        int countHyokaB = 0;
                        int countHyokaC = 0;
                        int countHanteiA = 0;
                        int countHanteiB = 0;
                        int countHanteiC = 0;

                        string gakkiCd = gakki.GAKKI_CD.ToString();

                        //オブジェクトにセットしていく
                        //学期用の記録部分
                        foreach (var kyoka in kyokaHasKantenData.ToList())
                        {
                            string kyokaCd = kyoka.KYOKA_CD.ToString("0");

                            // Kanten code 9, the value of the HanteiCode constant, selects the
                            // subject-level judgement record, which is looked up separately from
                            // the viewpoint records below.
                            childFuncHyotei = (q => q.JidoData.JIDO_CD == jidoY.JIDO_CD &&
                                                    q.GAKKI_CD == gakki.GAKKI_CD &&
                                                    q.KYOKA_CD == kyoka.KYOKA_CD &&
                                                    q.KANTEN_CD == 9);

                            JidoTokutenData hanteiDataParState = jidoHyokaHanteiData.FirstOrDefault(childFuncHyotei);

                            string keyNameHanteiPartState = "HYOTEI_" + kyokaCd + "_" + gakkiCd;

                            if (hanteiDataParState != null)
                            {
                                if (!hanteiDataParState.HYOKA.IsNullValue())
                                {
                                    // 0以上は数値、不明判定（-1）とそれ以外の負の値は記号で表示する
                                    int convertText = (int)hanteiDataParState.HYOKA;
                                    // For example a stored 3 gives "3" and is counted below as A,
                                    // while -5 gives REPORT_INVALID_SIGN2 and is not counted.
                                    string convertIntoText = convertText > -1 ? convertText.ToString() :
                                                                convertText == -1 ? zaltaZo.Data.Constants.Constants.REPORT_INVALID_SIGN :
                                                                zaltaZo.Data.Constants.Constants.REPORT_INVALID_SIGN2;

                                    row[keyNameHanteiPartState] = convertIntoText;

                                    // Only the strings "3", "2" and "1" are tallied, into the A, B
                                    // and C judgement counters; 0, values above 3 and anything
                                    // else fall to default.
                                    switch (convertIntoText)
                                    {
                                        case "3":
                                            countHanteiA++;
                                            break;
                                        case "2":
                                            countHanteiB++;
                                            break;
                                        case "1":
                                            countHanteiC++;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // A found record with no value leaves the judgement cell null;
                                    // with no record at all the cell is never set and keeps its
                                    // DBNull default.
                                    row[keyNameHanteiPartState] = null;
                                }
                            }

                            foreach (var kanten in kyoka.KantenData.ToList())
                            {
                                string kantenCd = kanten.KANTEN_CD.ToString("0");

                                Func<JidoTokutenData, bool> childFunc = null;
                                childFunc = (q => q.JidoData.JIDO_CD == jidoY.JIDO_CD &&
                                                  q.GAKKI_CD == gakki.GAKKI_CD &&
                                                  q.KYOKA_CD == kyoka.KYOKA_CD &&
                                                  q.KANTEN_CD == kanten.KANTEN_CD);

                                // 学期、児童、教科、観点の条件に合致する観点の評価を登録されているデータの中から学期、児童、教科、観点で探す
                                JidoTokutenData hyokaDataState = jidoHyokaHanteiData.FirstOrDefault(childFunc);

                                // The key has to equal a column made earlier for this subject,
                                // viewpoint and term; otherwise the DataRow indexer throws and the
                                // whole build fails through the catch.
                                string keyNameHyokaPartState = "HYOKA_" + kyokaCd + "_" + kantenCd + "_" + gakkiCd;

                                // もしあったら
                                if (hyokaDataState != null)
                                {
                                    if (!hyokaDataState.HYOKA.IsNullValue())
                                    {
                                        int convertText = (int)hyokaDataState.HYOKA;
                                        // The text from GetDisplayHyokaMark is both stored and
                                        // tallied, and only the exact strings "A", "B" and "C" are
                                        // counted.
                                        string convertIntoText = GetDisplayHyokaMark(convertText);

                                        row[keyNameHyokaPartState] = convertIntoText;
                                        switch (convertIntoText)
                                        {
                                            case "A":
                                                countHyokaA++;
                                                break;
                                            case "B":
                                                countHyokaB++;
                                                break;
                                            case "C":
                                                countHyokaC++;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        row[keyNameHyokaPartState] = null;
                                    }
                                }
                            }
                        }

                        // 学期用の出欠記録部分
                        Func<JidoSidoTuutiData, bool> childFunc2 = null;
                        // Attendance uses the first record for this child and term; if there is
                        // none, every attendance cell of the term stays DBNull.
                        childFunc2 = (q => q.JIDO_CD == jidoY.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD);
                        JidoSidoTuutiData syukketuData = jidoSyukketuData.Where(childFunc2).FirstOrDefault();
                        if (syukketuData != null)
                        {
                            foreach (var item in syukketuKomokuData.ToList())
                            {
                                // Each item's value is read from the record by passing the item's
                                // KOMOKU_CD to GetPropertyValue and is written to the matching
                                // {code}_{term} column.
                                row[item.KOMOKU_CD + "_" + gakkiCd] = syukketuData.GetPropertyValue(item.KOMOKU_CD);
                            }
                        }

                        //学期用の行動記録部分の登録
                        foreach (var itemY in usingKodoTypeData.ToList())
                        {
                            Func<JidoSidoTuutiData, bool> childFunc3 = null;
                            childFunc3 = (q => q.JIDO_CD == jidoY.JIDO_CD &&
                                               q.GAKKI_CD == gakki.GAKKI_CD &&
                                               q.KODO_TYPE_CD == itemY.CUSTOM_TYPE_CD);
                            string strKodoTypeCd = itemY.CUSTOM_TYPE_CD.ToString();
                            // Each used behaviour type takes the first record matching child, term
                            // and KODO_TYPE_CD equal to its CUSTOM_TYPE_CD; a type with no record
                            // leaves its cell DBNull.
                            JidoSidoTuutiData kodoData = jidoKodoData.Where(childFunc3).FirstOrDefault();
                            if (kodoData != null)
                            {
                                // HYOKA is written as it is, without the mark conversion used for
                                // viewpoint cells.
                                row["KODO_" + strKodoTypeCd + "_" + gakkiCd] = kodoData.HYOKA;
                            }
                        }

                        // 学期用の評価の数を登録していく
                        row["HYOKA_COUNT_" + "A" + "_" + gakkiCd] = countHyokaA;
                        // The counts are ints placed in string columns, so the table stores them
                        // as text such as "2".
                        row["HYOKA_COUNT_" + "B" + "_" + gakkiCd] = countHyokaB;
                        row["HYOKA_COUNT_" + "C" + "_" + gakkiCd] = countHyokaC;

                        // 学期用の判定の数を登録していく
                        row["HYOTEI_COUNT_" + "A" + "_" + gakkiCd] = countHanteiA;
                        row["HYOTEI_COUNT_" + "B" + "_" + gakkiCd] = countHanteiB;
                        row["HYOTEI_COUNT_" + "C" + "_" + gakkiCd] = countHanteiC;
                    }
                    // The row is added only after every term is filled, so each child produces
                    // exactly one row.
                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習状況の一覧データの取得処理に失敗しました。", ex);
            }
            return dataTable;
        }

        // 値の合計値を出す
        public List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuDataTable)
        {
            // Returns one [A, B, C] triple per column whose name contains HYOKA_ or HANTEI_, in
            // column order; other columns add no entry, so list positions do not match column
            // indexes.
            List<int[]> table = new List<int[]>();
            try
            {
                foreach (DataColumn item in gaksyuDataTable.Columns)
                {
                    int countentA = 0; //A
                    int countentB = 0; //B
                    int countentC = 0; //C
                    // Matching is by substring, not prefix, so HYOKA_COUNT_ columns from
                    // CreateGakusyuJyokyoReportData match as well, while HYOTEI_ columns do not.
                    if (item.ColumnName.Contains("HYOKA_") || item.ColumnName.Contains("HANTEI_"))
                    {
                        foreach (DataRow row in gaksyuDataTable.Rows)
                        {
                            // A DBNull cell becomes an empty string here and falls to default, so
                            // empty cells add to no counter.
                            string hyokaReday = row[item.ColumnName].ToString();
                            // Letters and judgement digits share counters: "A" or "3" count as A,
                            // "B" or "2" as B, "C" or "1" as C. A column holding A, 3, B and an
                            // empty cell gives [2, 1, 0].
                            switch (hyokaReday)
                            {
                                case "A":
                                case "3":
                                    countentA = countentA + 1;
                                    break;
                                case "B":
                                case "2":
                                    countentB = countentB + 1;
                                    break;
                                case "C":
                                case "1":
                                    countentC = countentC + 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                        table.Add(new int[] { countentA, countentB, countentC });
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
            return table;
        }

        // Nullを考慮して加算する
        private int? ValuePlus(int? a, int? b)
        {
            // nullが入っている可能性があるのでnullは無視して計算
            if (a.HasValue && b.HasValue)
            {
                // With both values present the plain sum is returned; 2 and 5 give 7.
                return a + b;
            }
            else if (a.HasValue && !b.HasValue)
            {
                // A null second value is ignored, so 2 and null give 2.
                return a;
            }
            else if (!a.HasValue && b.HasValue)
            {
                return b;
            }
            // Only when both values are null is the result null rather than 0.
            return null;
        }

        // Nullを考慮して減算する
        private int? ValueMinus(int? a, int? b)
        {
            // nullが入っている可能性があるのでnullは無視して計算
            if (a.HasValue && b.HasValue)
            {
                // With both present the result is a − b; 7 and 2 give 5.
                return a - b;
            }
            else if (a.HasValue && !b.HasValue)
            {
                return a;
            }
            else if (!a.HasValue && b.HasValue)
            {
                // With a null first value the result is b negated, as if a were 0, so null and 4
                // give -4.
                return -b;
            }
            // Both null gives null.
            return null;
        }


        /// <summary>
        /// Preferred sizes handed to Size for labels and cells; GridDummyWidth is used only for
        /// header labels that span a block of columns.
        /// </summary>
        private const int GridDummyWidth = 1;             // 小項目の項目間の幅
        private const int GridSyussekiBangoWidth = 30;    // 出席番号の幅
        private const int GridJidoNameWidth = 120;        // 児童名の幅
        private const int GridHeadDefaultHeight = 25;     // 学期ヘッダーの高さ
        private const int GridKantenNameHeight = 120;     // 観点・行動の高さ
        /// <summary>
        /// Every term value cell asks for GridCellDefaultWidth, so a child block with 4 terms asks
        /// for 4 × 25 = 100 of width.
        /// </summary>
        private const int GridCellDefaultWidth = 25;      // 記号セルの幅
        private const int GridCellDefaultHeight = 21;     // 記号セルの高さ

        // 学期マスタデータは本来データを取りに行く
        private GakkiData[] gakkiList = new GakkiData[]
        {
            new GakkiData(){GAKKI_TYPE_CD=3,GAKKI_CD=1,GAKKI_NAME ="１"},
            new GakkiData(){GAKKI_TYPE_CD=3,GAKKI_CD=2,GAKKI_NAME="２"},
            new GakkiData(){GAKKI_TYPE_CD=3,GAKKI_CD=3,GAKKI_NAME="３"},
            new GakkiData(){GAKKI_TYPE_CD=3,GAKKI_CD=9,GAKKI_NAME="年"},
            new GakkiData(){GAKKI_TYPE_CD=2,GAKKI_CD=4,GAKKI_NAME="前"},
            new GakkiData(){GAKKI_TYPE_CD=2,GAKKI_CD=5,GAKKI_NAME="後"},
            new GakkiData(){GAKKI_TYPE_CD=2,GAKKI_CD=9,GAKKI_NAME="年" }
        };

        // 総合判定コード
        private const int HanteiCode = 9;
    }
}
