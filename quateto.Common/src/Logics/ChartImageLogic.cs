/*
 * Renders score data into chart images by reconfiguring a C1Chart control. Each drawing method
 * sets chart types on two chart groups, binds a DataTable or list as the data source, maps series
 * fields, sets fonts and anti-aliasing, then captures either a raster image for finished reports
 * or a larger metafile otherwise. The overloads without a chart parameter, and
 * GetBarAndLineChartImage, all draw on the public Chart field. Every call therefore leaves series,
 * margins and fonts behind for the next one, and only GetChartImage and GetBarAndLineChartImage
 * save and restore the Y-axis tick marks. The line graph method wraps and rethrows failures, while
 * the other drawing methods log a warning and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using C1.Win.C1Chart;

using zaltaZo.Data.Constants;


namespace quateto.Common.Logics
{
    /// <summary>
    /// グラフイメージを作成するロジッククラス
    /// <para>※このロジックのインスタンスに対するGetter/Setterは用意していない</para> 
    /// <para>※ビジネスロジック内でメソッドの呼出し、インスタンスの生成を行うと不整合を起こす可能性あり</para> 
    /// </summary>
    public class ChartImageLogic : IChartImageLogic
    {
        /// <summary>
        /// Shared control behind the overloads that take no chart; when it is null those calls
        /// throw a NullReferenceException inside their try blocks, log it and return null.
        /// </summary>
        public C1.Win.C1Chart.C1Chart Chart;

        /// <summary>
        /// 棒グラフを作成する
        /// </summary>
        /// <param name="data">作成に必要な値（得点）</param>
        /// <param name="isGrid">完成済み帳票の際はTrue</param>
        /// <returns></returns>
        public Image GetBarChartImage(BarChartImageData data, Boolean isGrid)
        {
            // Resolves through the three-argument overload to the full one with isLarge true and
            // isWide false, so a non-grid call yields a 600x200 image.
            return this.GetBarChartImage(data, this.Chart, isGrid);
        }

        public Image GetBarChartImageWide(BarChartImageData data, Boolean isGrid)
        {
            // Same path with isWide true, which changes only the non-grid result: a 600x65
            // metafile with a 9-point Y-axis font.
            return this.GetBarChartImageWide(data, this.Chart, isGrid);
        }

        public Image GetChartImage(List<RaderChartImageData> dataList, bool isGrid, bool isLarge, bool isAverage)
        {
            return this.GetChartImage(dataList, this.Chart, isGrid, isLarge, isAverage);
        }

        /// <summary>
        /// 偏差値推移のフランソワグラフを作成する
        /// </summary>
        /// <param name="dataList">作成に必要な値</param>
        /// <param name="chartCtl">チャートコントロール</param>
        /// <param name="isGrid">完成済み帳票の際はTrue</param>
        /// <returns></returns>
        public Image GetBarPlotChartImage(List<RaderChartImageData> dataList, C1.Win.C1Chart.C1Chart chartCtl,
                                                Boolean isGrid, bool isLarge, bool isAvg)
        {
            Image returnImage = null;
            try
            {
                //一つ目のデータグループ
                ChartGroup cg = chartCtl.ChartGroups.Group0;
                // Both groups must already hold a series, because index 0 is read below rather
                // than added; if either is missing the access throws and null is returned. Group1
                // draws the bars, and Group0 plots the averages and is shown or hidden as a whole
                // by isAvg.
                ChartDataSeriesCollection seriesCollection = cg.ChartData.SeriesList;

                //二つ目のデータグループ
                ChartGroup cg2 = chartCtl.ChartGroups.Group1;
                ChartDataSeriesCollection seriesCollection2 = cg2.ChartData.SeriesList;

                //クラス平均表示
                cg.Visible = isAvg;

                //クラス平均グラフの種類
                cg.ChartType = Chart2DTypeEnum.XYPlot;

                //成績推移
                cg2.ChartType = Chart2DTypeEnum.Bar;
                cg2.Bar.ClusterWidth = 50;

                //DBから取得した値を入れるTableを作成
                Type type = System.Type.GetType("System.Int32");
                var labels = chartCtl.ChartArea.AxisX.ValueLabels;
                // Only the value labels the axis already has are renamed, each from dataList at
                // the same index. A dataList shorter than the label count throws (logged, null
                // returned), and items past the label count get no label.
                for (int labelindex = 0; labelindex < chartCtl.ChartArea.AxisX.ValueLabels.Count; labelindex++)
                {
                    chartCtl.ChartArea.AxisX.ValueLabels[labelindex].Text = dataList[labelindex].KANTEN_NAME;
                }

                DataTable DT = new DataTable();
                DT.Columns.Add("ITEM", type);
                DT.Columns.Add("TOUTATU", type);
                DT.Columns.Add("TOUTATU_AVG", type);

                // X positions start at 100 and step by 200, so three items sit at 100, 300 and
                // 500; the existing value labels line up with the bars only if they use the same
                // spacing.
                int templateItemX = 100;

                foreach (var by in dataList.ToList())
                {
                    DataRow NewRow1 = DT.NewRow();
                    NewRow1["ITEM"] = templateItemX;
                    NewRow1["TOUTATU"] = by.TOUTATU;
                    NewRow1["TOUTATU_AVG"] = by.TOUTATU_AVG;
                    DT.Rows.Add(NewRow1);
                    templateItemX += 200;
                }


                //データベースから取得した値を入れる
                chartCtl.DataSource = DT;
                // Bars read TOUTATU and the plotted averages read TOUTATU_AVG, both against ITEM
                // on X.
                ChartDataSeries chartDataSeries = seriesCollection2[0];
                chartDataSeries.LineStyle.Color = Color.DeepSkyBlue;
                chartDataSeries.X.DataField = "ITEM";
                chartDataSeries.Y.DataField = "TOUTATU";

                ChartDataSeries chartDataSeries2 = seriesCollection[0];
                chartDataSeries2.X.DataField = "ITEM";
                chartDataSeries2.Y.DataField = "TOUTATU_AVG";

                // isLarge chooses 280x280 with 11-point fonts or 240x240 with 9-point fonts, and
                // this applies only to the grid branch; the other branch renders a 600x600 WMF
                // with 21-point fonts.
                Size gSize = isLarge ? new Size(280, 280) : new Size(240, 240);
                float fontSize = isLarge ? 11 : 9;
                if (isGrid)
                {
                    chartCtl.UseAntiAliasedGraphics = true;
                    chartCtl.UseAntiAliasedText = true;
                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", fontSize);
                    chartCtl.ChartArea.AxisX.Font = new Font("MS UI Gothic", fontSize);

                    returnImage = chartCtl.GetImage(gSize);
                }
                else
                {
                    chartCtl.UseAntiAliasedGraphics = false;
                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", 21);
                    chartCtl.ChartArea.AxisX.Font = new Font("MS UI Gothic", 21);

                    returnImage = chartCtl.GetImage(ImageFormat.Wmf, new Size(600, 600));
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace); 
            }
            // Null unless the final GetImage succeeded, because any earlier exception is caught
            // and only logged.
            return returnImage;
        }

        public Image GetBarPlotChartImage(List<RaderChartImageData> dataList, C1.Win.C1Chart.C1Chart chartCtl,
                                                Boolean isGrid, bool isAvg)
        {
            // Fixes isLarge to true.
            return this.GetBarPlotChartImage(dataList, chartCtl, isGrid, true, isAvg);
        }

        /// <summary>
        /// フランソワグラフを作成する
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid">完成済帳票の際はtrue</param>
        /// <returns></returns>
        public Image GetChartImage(List<RaderChartImageData> dataList, C1.Win.C1Chart.C1Chart chartCtl, bool isGrid, bool isLarge, bool isAverage)
        {
            Image returnImage = null;
            // These defaults are restored in finally only when chartCtl is null; otherwise they
            // are replaced by the control's current values before anything changes.
            TickMarksEnum backupTickMajor = TickMarksEnum.None;
            TickMarksEnum backupTickMinor = TickMarksEnum.None;
            try
            {
                // A null chartCtl skips the backup but then throws at the group access below; the
                // catch logs it, finally skips the restore, and null is returned.
                if (chartCtl != null)
                {
                    // 目盛りの線をとる
                    backupTickMajor = chartCtl.ChartArea.AxisY.TickMajor;
                    backupTickMinor = chartCtl.ChartArea.AxisY.TickMinor;
                    chartCtl.ChartArea.AxisY.TickMajor = TickMarksEnum.None;
                    chartCtl.ChartArea.AxisY.TickMinor = TickMarksEnum.None;
                }

                // 折れ線グラフ
                ChartGroup cg = chartCtl.ChartGroups.Group1;
                ChartDataSeriesCollection seriesCollection = cg.ChartData.SeriesList;
                // Unlike GetBarPlotChartImage, this clears and rebuilds the series of both groups,
                // so it needs no prior series on the control.
                cg.ChartType = Chart2DTypeEnum.Bar;

                // クラス平均値グラフ
                ChartGroup cg2 = chartCtl.ChartGroups.Group0;
                ChartDataSeriesCollection seriesCollection2 = cg2.ChartData.SeriesList;
                cg2.ChartType = Chart2DTypeEnum.XYPlot;

                // グラフ内のデータをクリア
                seriesCollection.Clear();
                seriesCollection2.Clear();

                // データを紐付ける準備
                seriesCollection.AddNewSeries();
                seriesCollection[0].LineStyle.Color = Color.Pink;

                chartCtl.ChartGroups[1].Bar.ClusterWidth = 70;

                // Zeroed margins are not restored, so later calls on the same control inherit
                // them.
                chartCtl.ChartArea.Margins.Bottom = 0;
                chartCtl.ChartArea.Margins.Top = 0;
                chartCtl.ChartArea.Margins.Left = 0;
                chartCtl.ChartArea.Margins.Right = 0;

                // 得点がなければ件数平均値を5に満たせるまで空データを作る
                // 見えなくなってはいけないので1万
                List<RaderChartImageData> conList = new List<RaderChartImageData>();
                // Any count other than five is interleaved with placeholders at odd positions. For
                // items d0 and d1 the list becomes blank, d0, blank, d1, blank. Only dataList[0]
                // and [1] are read, so fewer than two items throws (logged, null returned), and
                // any item after the second is dropped.
                if (dataList.Count() != 5)
                {
                    var index = 0;
                    for (var i = 1; i <= 5; i++)
                    {
                        if (i % 2 == 0)
                        {
                            conList.Add(dataList[index]);
                            index++;
                        }
                        else
                        {
                            RaderChartImageData temp = new RaderChartImageData();
                            temp.KANTEN_NAME = "";
                            // Each placeholder has an empty name and TOUTATU_AVG 10000; its other
                            // fields keep whatever RaderChartImageData initializes.
                            temp.TOUTATU_AVG = 10000;
                            conList.Add(temp);
                        }
                    }
                }
                else
                {
                    // Exactly five items are bound as given, without copying.
                    conList = dataList;
                }

                // データベースから取得した値を入れる
                chartCtl.DataSource = conList;
                // The list is bound directly, so the field names are RaderChartImageData
                // properties, and the bar series uses the category name on X.
                seriesCollection[0].X.DataField = "KANTEN_NAME";
                seriesCollection[0].Y.DataField = "TOUTATU";
                seriesCollection2.AddNewSeries();
                seriesCollection2[0].X.DataField = "KANTEN_NAME";
                seriesCollection2[0].Y.DataField = "TOUTATU_AVG";
                // With isAverage false the diamonds are drawn transparent rather than removed, so
                // the series is still bound. Its connecting line is transparent in every case, so
                // only symbols can show.
                seriesCollection2[0].SymbolStyle.Color = isAverage ? Color.Red : Color.Transparent;
                seriesCollection2[0].SymbolStyle.Shape = SymbolShapeEnum.HollowDiamond;
                seriesCollection2[0].SymbolStyle.Size = 15;
                seriesCollection2[0].LineStyle.Color = Color.Transparent;

                // Applies the new bindings and styles before the capture below.
                chartCtl.Update();

                // Size and grid font size are fixed here, so isLarge has no effect in this method.
                Size gSize = new Size(280, 280);
                float fontSize = 20;
                if (isGrid)
                {
                    chartCtl.UseAntiAliasedGraphics = true;
                    chartCtl.UseAntiAliasedText = true;
                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", fontSize);
                    chartCtl.ChartArea.AxisX.Font = new Font("MS UI Gothic", fontSize);

                    returnImage = chartCtl.GetImage(gSize);
                }
                else
                {
                    chartCtl.UseAntiAliasedGraphics = false;
                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", 21);
                    chartCtl.ChartArea.AxisX.Font = new Font("MS UI Gothic", 21);

                    returnImage = chartCtl.GetImage(ImageFormat.Wmf, new Size(600, 600));
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                // Because this is in finally, the Y-axis tick marks return to their prior values
                // after success or failure whenever a control was given.
                if (chartCtl != null)
                {
                    // 目盛りを戻す
                    chartCtl.ChartArea.AxisY.TickMajor = backupTickMajor;
                    chartCtl.ChartArea.AxisY.TickMinor = backupTickMinor;
                }
            }
            return returnImage;
        }


        /// <summary>
        /// 折れ線グラフを作成する
        /// </summary>
        /// <param name="kyokaData">科目情報</param>
        /// <param name="data">作成に必要な値</param>
        /// <param name="chartCtl">グラフ作成コントロール</param>
        /// <param name="isGrid">完成済み帳票出力の場合はTrue、印刷プレビュー、登録用イメージの場合はfalse</param>
        /// <returns>グラフイメージ</returns>
        public Image GetLineGraphImage(List<KyokaData> kyokaData, List<LineChartImageData> dataList, List<ValueLabel> labelList, 
                                    CurrentSettingValues setting, C1.Win.C1Chart.C1Chart chartCtl, Boolean isGrid)
        {
            Image returnImage = null;
            try
            {
                ChartGroup cg = chartCtl.ChartGroups.Group0;
                ChartDataSeriesCollection seriesCollection = cg.ChartData.SeriesList;

                // Each series reads GAKKI_CD on X and, on Y, a field named TOTATUDO_ followed by
                // the subject code; code 2, for example, gives TOTATUDO_2.
                chartCtl.DataSource = dataList;

                string legend = string.Empty;
                string curveLineType = string.Empty;

                int kyokaCount = 0;
                int serisCount = 0;
                ChartDataSeries con = null;
                foreach (KyokaData kyoka in kyokaData)
                {
                    // Existing series are reused in order, and a new one is appended once the
                    // collection runs out. kyokaCount and serisCount advance together, so both
                    // point at the same slot.
                    if (serisCount < seriesCollection.Count)
                    {
                        con = seriesCollection[kyokaCount];
                    }
                    else
                    {
                        seriesCollection.AddNewSeries();
                        con = seriesCollection[seriesCollection.Count - 1];
                    }
                    con.Label = kyoka.KYOKA_NAME;
                    con.X.DataField = "GAKKI_CD";
                    con.Y.DataField = "TOTATUDO_" + kyoka.KYOKA_CD.ToString();
                    serisCount += 1;
                    kyokaCount += 1;                                        
                }

                // Series left over from an earlier call are removed. With five series and three
                // subjects, gakkiNum is 2 and RemoveAt(3) runs twice, each time shifting the next
                // surplus series into slot 3.
                int gakkiNum = seriesCollection.Count - serisCount;
                if (gakkiNum > 0)
                {
                    for (; gakkiNum > 0; gakkiNum--)
                    {
                        seriesCollection.RemoveAt(serisCount);
                    }
                }

                Area chartArea = chartCtl.ChartArea;
                int min = 0;
                chartCtl.ChartArea.AxisX.Min = min;
                // The X range is 0 to 4 when GakkiseiCd is 3 and 0 to 3 otherwise; Y is fixed at 0
                // to 100.
                chartCtl.ChartArea.AxisX.Max = (setting.GakkiseiCd == 3 ? 4 : 3);
                chartCtl.ChartArea.AxisY.Max = 100;
                chartCtl.ChartArea.AxisY.Min = 0;
                if (chartArea.AxisX.ValueLabels.Count > 0)
                {
                    // Axis labels are replaced, not merged, with labelList in its given order; a
                    // null labelList throws in the loop and is rethrown wrapped.
                    chartArea.AxisX.ValueLabels.Clear();
                }

                foreach (var list in labelList)
                {
                    chartArea.AxisX.ValueLabels.Add(list);
                }

                // isGrid gives a 500x160 anti-aliased image with 9-point fonts; otherwise the
                // image is 600x300 with 12-point fonts and no anti-aliasing.
                if (isGrid)
                {
                    chartCtl.UseAntiAliasedGraphics = true;
                    chartCtl.UseAntiAliasedText = true;
                    chartCtl.ChartArea.AxisY.Font = new System.Drawing.Font("MS UI Gothic", 9);
                    chartCtl.ChartArea.AxisX.Font = new System.Drawing.Font("MS UI Gothic", 9);

                    returnImage = chartCtl.GetImage(new Size(500, 160));
                }
                else
                {
                    chartCtl.UseAntiAliasedGraphics = false;
                    chartCtl.ChartArea.AxisY.Font = new System.Drawing.Font("MS UI Gothic", 12);
                    chartCtl.ChartArea.AxisX.Font = new System.Drawing.Font("MS UI Gothic", 12);                 
                    returnImage = chartCtl.GetImage(new Size(600, 300));
                }
                // This last call only supplies an image at the control's own size when neither
                // branch produced one.
                returnImage = returnImage ?? chartCtl.GetImage();
            }
            catch (Exception e)
            {
                // Unlike the other drawing methods, failures here are logged as errors and
                // rethrown as ApplicationException with the original exception as inner, so a
                // caught exception never turns into a null result.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new System.ApplicationException("折れ線グラフイメージの作成に失敗しました。", e);
            }           

            return returnImage;
        }

        #region プライベート

        /// <summary>
        /// 棒グラフを作成する
        /// </summary>
        /// <param name="data"></param>
        /// <param name="chartCtl"></param>
        /// <param name="isGrid">完成済帳票はtrue</param>
        /// <returns></returns>
        public Image GetBarChartImage(BarChartImageData data, C1.Win.C1Chart.C1Chart chartCtl, Boolean isGrid)
        {
            return GetBarChartImage(data, chartCtl, isGrid, true, false);
        }

        public Image GetBarChartImageWide(BarChartImageData data, C1.Win.C1Chart.C1Chart chartCtl, Boolean isGrid)
        {
            return GetBarChartImage(data, chartCtl, isGrid, true, true);
        }

        /// <summary>
        /// Draws one bar for data.TOUTATU in Group1 and a red diamond for the class average in
        /// Group0, both at X equal to ORDER_NO. isLarge changes only the grid font size (14 versus
        /// 9), because both size choices are 300x100.
        /// </summary>
        public Image GetBarChartImage(BarChartImageData data, C1.Win.C1Chart.C1Chart chartCtl, Boolean isGrid, bool isLarge, bool isWide)
        {
            Image returnImage = null;

            try
            {
                ChartGroup cg = chartCtl.ChartGroups.Group0;
                ChartGroup cg2 = chartCtl.ChartGroups.Group1;

                // Group0's series are rebuilt on each call, but Group1 reuses its first series.
                // The control must therefore already have one there, or the access below throws
                // and null is returned.
                cg.ChartData.SeriesList.RemoveAll();

                cg2.ChartType = Chart2DTypeEnum.Bar;
                cg.ChartType = Chart2DTypeEnum.XYPlot;

                cg2.Bar.ClusterWidth = 100;
                cg2.ChartData.SeriesList[0].LineStyle.Color = Color.Pink;

                // 得点を取得
                Type type1 = System.Type.GetType("System.String");
                Type type2 = System.Type.GetType("System.Int32");
                DataTable DT = new DataTable();
                DT.Columns.Add("ORDER_NO", type2);
                DT.Columns.Add("TOUTATU", type2);
                DT.Columns.Add("TOUTATU_CLASS_AVG", type2);

                DataRow NewRow1 = DT.NewRow();
                NewRow1["ORDER_NO"] = data.ORDER_NO;
                NewRow1["TOUTATU"] = data.TOUTATU;
                // A missing class average is stored as 0. The average group is then hidden and
                // left out of the legend through isClassAverage.
                NewRow1["TOUTATU_CLASS_AVG"] = data.TOUTATU_CLASS_AVG.HasValue ? data.TOUTATU_CLASS_AVG : 0;

                DT.Rows.Add(NewRow1);

                //データベースから取得した値を入れる
                chartCtl.DataSource = DT;

                cg2.ChartData.SeriesList[0].X.DataField = "ORDER_NO";
                cg2.ChartData.SeriesList[0].Y.DataField = "TOUTATU";


                // Visibility and the legend entry follow whether an average value exists, while
                // the diamond shape follows IS_CLASS_AVG separately. With a value present but
                // IS_CLASS_AVG false, the group is visible but draws no symbol.
                bool isClassAverage = data.TOUTATU_CLASS_AVG.HasValue;
                // Labels(位置の調整用、ダイヤ文字)
                cg.ChartData.SeriesList.AddNewSeries();
                cg.ChartData.SeriesList[0].X.DataField = "ORDER_NO";
                cg.ChartData.SeriesList[0].Y.DataField = "TOUTATU_CLASS_AVG";
                cg.ChartData.SeriesList[0].SymbolStyle.Color = Color.Red;
                cg.ChartData.SeriesList[0].SymbolStyle.Shape = data.IS_CLASS_AVG ? SymbolShapeEnum.HollowDiamond : SymbolShapeEnum.None;
                cg.ChartData.SeriesList[0].SymbolStyle.Size = 20;
                cg.ChartData.SeriesList[0].Label = "クラス平均";
                cg.ChartData.SeriesList[0].LegendEntry = isClassAverage;
                cg.ChartData.SeriesList[0].LineStyle.Color = Color.Transparent;
                cg.Visible = isClassAverage;

                chartCtl.Update();

                Size gSize = isLarge ? new Size(300, 100) : new Size(300, 100);

                float fontSize = isLarge ? 14 : 9;
                if (isGrid)
                {
                    chartCtl.UseAntiAliasedGraphics = true;
                    chartCtl.UseAntiAliasedText = true;

                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", fontSize);

                    returnImage = chartCtl.GetImage(gSize);
                }
                else
                {
                    chartCtl.UseAntiAliasedGraphics = false;
                    chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", 18);
                    // The wide variant overrides the 18-point font with 9 points and returns a
                    // 600x65 metafile from GetMetafile; otherwise the image is 600x200.
                    if (isWide)
                    {
                        chartCtl.ChartArea.AxisY.Font = new Font("MS UI Gothic", 9);
                        returnImage = chartCtl.GetMetafile(new Size(600, 65));
                    }
                    else
                    {
                        returnImage = chartCtl.GetImage(new Size(600, 200));
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return returnImage;
        }

        /// <summary>
        /// 態度グラフを作る
        /// </summary>
        /// <param name="graphDataList">データ</param>
        /// <param name="kantenList">観点リスト</param>
        /// <param name="labelList">軸ラベルリスト</param>
        /// <param name="setting">学年・学期設定クラス</param>
        /// <returns>イメージ</returns>
        public Image GetBarAndLineChartImage(List<BarAndLineImageData> graphDataList, List<KantenData> kantenList, CurrentSettingValues setting)
        {
            Image ImageConv = null;
            // Draws on the shared Chart field, not on a parameter, so a null field fails inside
            // the try block and null is returned.
            C1.Win.C1Chart.C1Chart Chart1 = this.Chart;
            TickMarksEnum backupTickMajor = TickMarksEnum.None;
            TickMarksEnum backupTickMinor = TickMarksEnum.None;
            try
            {
                if (Chart1 != null)
                {
                    // 目盛りの線をとる
                    backupTickMajor = Chart1.ChartArea.AxisY.TickMajor;
                    backupTickMinor = Chart1.ChartArea.AxisY.TickMinor;
                    Chart1.ChartArea.AxisY.TickMajor = TickMarksEnum.None;
                    Chart1.ChartArea.AxisY.TickMinor = TickMarksEnum.None;
                }

                // 棒グラフ
                ChartGroup cgFirst = Chart1.ChartGroups.Group1;
                ChartDataSeriesCollection chartDataFirst = cgFirst.ChartData.SeriesList;
                cgFirst.ChartType = Chart2DTypeEnum.Bar;

                // 折れ線グラフ
                ChartGroup cgSecond = Chart1.ChartGroups.Group0;
                ChartDataSeriesCollection chartDataSecond = cgSecond.ChartData.SeriesList;
                cgSecond.ChartType = Chart2DTypeEnum.XYPlot;

                chartDataFirst.Clear();
                chartDataSecond.Clear();

                // The cluster width, the rotated X annotations, the visible Y2 major grid and the
                // zero margins all stay set after the call.
                Chart1.ChartGroups[1].Bar.ClusterWidth = 80;

                Chart1.ChartArea.AxisX.AnnotationRotation = -40;

                Chart1.ChartArea.AxisY2.GridMajor.Visible = true;
                // 余白を減らす
                Chart1.ChartArea.Margins.Bottom = 0;
                Chart1.ChartArea.Margins.Top = 0;
                Chart1.ChartArea.Margins.Left = 0;
                Chart1.ChartArea.Margins.Right = 0;

                // データベースから取得した値を入れる
                Chart1.DataSource = ConvertAttitudeAverage(graphDataList);
                // The bound data is a copy whose negative attitude averages are raised to 0, while
                // graphDataList keeps its values for CreateLabels.
                chartDataFirst.AddNewSeries();
                chartDataFirst[0].LineStyle.Color = Color.FromArgb(50, 97, 171);
                // Series names are looked up in kantenList by fixed codes. A missing code makes
                // FirstOrDefault return null, the KANTEN_NAME access throws, and the method logs
                // it and returns null, with the tick marks still restored.
                chartDataFirst[0].Label = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill).KANTEN_NAME;
                chartDataFirst.AddNewSeries();
                chartDataFirst[1].LineStyle.Color = Color.FromArgb(213, 224, 241);
                chartDataFirst[1].Label = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdThinking).KANTEN_NAME;

                chartDataFirst[0].X.DataField = "LabelName";
                chartDataFirst[0].Y.DataField = "KnowledgeTotatudo";

                chartDataFirst[1].X.DataField = "LabelName";
                chartDataFirst[1].Y.DataField = "ThinkingTotatudo";


                chartDataSecond.AddNewSeries();
                chartDataSecond[0].X.DataField = "LabelName";
                chartDataSecond[0].Y.DataField = "AttitudeAverage";
                chartDataSecond[0].Label = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdAttitude).KANTEN_NAME;
                chartDataSecond[0].SymbolStyle.Color = Color.FromArgb(199, 36, 58);
                chartDataSecond[0].SymbolStyle.Shape = SymbolShapeEnum.HollowCircle;
                chartDataSecond[0].SymbolStyle.Size = 10;
                chartDataSecond[0].LineStyle.Color = Color.FromArgb(213, 83, 100);
                chartDataSecond[0].LineStyle.Thickness = 4;

                Chart1.Update();

                //ラベル
                Chart1.ChartLabels.LabelsCollection.Clear();
                // Labels are cleared and recreated after Update. CreateLabels attaches them by
                // point index to Group1 series 0 and 1, which depends on the two bar series having
                // been added in that order above.
                CreateLabels(Chart1, graphDataList, setting);

                Size gSize = new Size(Constants.AttitudeGraphSizeX, Constants.AttitudeGraphSizeY);

                float fontSize = 12;
                // Normal mode renders a raster image at the AttitudeGraphSize constants with
                // 12-point fonts. Large-font mode renders a WMF at the AttitudeLargeGraphSize
                // constants with 21-point fonts and no anti-aliasing.
                if (setting.AppRecodeData.IsLargeFontMode == false)
                {
                    //チャートイメージに変換
                    Chart1.UseAntiAliasedGraphics = true;
                    Chart1.UseAntiAliasedText = true;
                    Chart1.ChartArea.AxisY.Font = new Font("MS UI Gothic", fontSize);
                    Chart1.ChartArea.AxisX.Font = new Font("MS UI Gothic", fontSize);

                    ImageConv = Chart1.GetImage(gSize);
                }
                else
                {
                    Chart1.UseAntiAliasedGraphics = false;
                    Chart1.ChartArea.AxisY.Font = new Font("MS UI Gothic", 21);
                    Chart1.ChartArea.AxisX.Font = new Font("MS UI Gothic", 21);
                    ImageConv = Chart1.GetImage(ImageFormat.Wmf, new Size(Constants.AttitudeLargeGraphSizeX, Constants.AttitudeLargeGraphSizeY));
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                if (Chart1 != null)
                {
                    // 目盛りを戻す
                    Chart1.ChartArea.AxisY.TickMajor = backupTickMajor;
                    Chart1.ChartArea.AxisY.TickMinor = backupTickMinor;
                }
            }
            return ImageConv;
        }

        /// <summary>
        /// Builds a new list of new items copying the six listed properties, so the caller's list
        /// is left unchanged. Only AttitudeAverage differs, with negatives clamped to 0: -1 becomes
        /// 0 and 3 stays 3. A null list throws in the loop.
        /// </summary>
        private List<BarAndLineImageData> ConvertAttitudeAverage(List<BarAndLineImageData> imageDataList)
        {
            List<BarAndLineImageData> retValue = new List<BarAndLineImageData>();
            BarAndLineImageData aImageData ;
            foreach (BarAndLineImageData imageData in imageDataList)
            {
                aImageData = new BarAndLineImageData
                {
                    AttitudeAverage = imageData.AttitudeAverage < 0 ? 0 : imageData.AttitudeAverage,
                    KnowledgeTotatudo = imageData.KnowledgeTotatudo,
                    KnowledgeTotatudoAverage = imageData.KnowledgeTotatudoAverage,
                    LabelName = imageData.LabelName,
                    ThinkingTotatudo = imageData.ThinkingTotatudo,
                    ThinkingTotatudoAverage = imageData.ThinkingTotatudoAverage
                };

                retValue.Add(aImageData);
            }

            return retValue;
        }


        /// <summary>
        /// 最大・最小の取得
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        private void GetLabelMinMax(ref double min, ref double max, List<ValueLabel> labelList)
        {
            // Writes the smallest and largest NumericValue through the ref parameters. Values 3, 1
            // and 4 give min 1 and max 4, and an empty list leaves both at 0. A null list throws
            // ArgumentNullException, which is logged and rethrown.
            try
            {
                if (object.Equals(labelList, null))
                {
                    throw new ArgumentNullException("ラベルリストが指定されていません。");
                }

                min = 0;
                max = 0;
                if (labelList.Count > 0)
                {
                    // Seeding from the first label rather than from 0 keeps an all-positive list
                    // from reporting a minimum of 0.
                    min = max = labelList[0].NumericValue;
                }

                foreach (ValueLabel label in labelList)
                {
                    if (label.NumericValue < min)
                    {
                        min = label.NumericValue;
                    }
                    if (max < label.NumericValue)
                    {
                        max = label.NumericValue;
                    }
                }
            }

            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// テーブル内のMAXまたはMINの値を返す
        /// </summary>
        /// <param name="isMax"></param>
        /// <param name="Table"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private int GetMaxOrMinValue(bool isMax, DataTable table, string fieldName)
        {
            // -1 is the result when the table is null, no row matches, the value is DBNull or not
            // an int, or any exception is caught.
            int retValue = -1;
            try
            {
                if (object.Equals(table, null))
                {
                    throw new ArgumentException("テーブルが不正です。");
                }

                string operant = "Max";
                if (!isMax)
                {
                    operant = "Min";
                }

                // The filter, for example Max(TOUTATU) = TOUTATU, selects the rows whose value
                // equals the column aggregate. For values 40, 70 and 70 with isMax true, two rows
                // match and the first gives 70.
                DataRow[] rows = table.Select(operant + "(" + fieldName + ") = " + fieldName);
                if (rows.Length > 0)
                {
                    object temp = rows[0][fieldName];
                    // Only a boxed int is accepted, so a column of any other numeric type also
                    // yields -1.
                    if (!object.Equals(temp, DBNull.Value) && temp is int)
                    {
                        retValue = (int)temp;
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return retValue;
        }


        /// <summary>
        /// 観点ラベル作成
        /// <para>リンクを貼る要素は表示しないため、ラベリング作業を行う
        /// (legend設定を使ってしまうとリンク作用してしまうため)</para> 
        /// </summary>
        /// <param name="chart1"></param>
        /// <param name="graphDataList"></param>
        /// <param name="setting"></param>
        private void CreateLabels(C1Chart chartCtl, List<BarAndLineImageData> graphDataList, CurrentSettingValues setting)
        {
            // labelIndex counts rows, so each label's PointIndex matches the bar for the same row.
            // ConvertAttitudeAverage keeps the rows in the same order, which makes this line up.
            int labelIndex = 0;

            foreach (var graphData in graphDataList)
            {
                Label objLabelKanten = chartCtl.ChartLabels.LabelsCollection.AddNewLabel();
                // DataIndexY ties the label to that data point while AttachMethodData.Y sets its
                // height. An average of 60 anchors the marker at 55, and the North compass places
                // it above that anchor.
                objLabelKanten.AttachMethod = AttachMethodEnum.DataIndexY;
                objLabelKanten.AttachMethodData.GroupIndex = 1;
                objLabelKanten.AttachMethodData.SeriesIndex = 0;
                objLabelKanten.AttachMethodData.PointIndex = labelIndex;
                objLabelKanten.Compass = LabelCompassEnum.North;
                objLabelKanten.AttachMethodData.Y = graphData.KnowledgeTotatudoAverage - 5;
                objLabelKanten.Text = "●";
                objLabelKanten.Style.Font = new Font("MS UI Gothic", 10);
                objLabelKanten.Style.ForeColor = Color.FromArgb(153, 207, 229);
                // The marker shows only when the average is not -1 and DispClassAvg is not NO; the
                // ternary and negation reduce to exactly that.
                objLabelKanten.Visible = !((graphData.KnowledgeTotatudoAverage == -1 || setting.DispClassAvg == BOOL_YES_NO.NO) ? true : false);

                Label objLabelkantenThinking = chartCtl.ChartLabels.LabelsCollection.AddNewLabel();
                objLabelkantenThinking.AttachMethod = AttachMethodEnum.DataIndexY;
                objLabelkantenThinking.AttachMethodData.GroupIndex = 1;
                objLabelkantenThinking.AttachMethodData.SeriesIndex = 1;
                objLabelkantenThinking.AttachMethodData.PointIndex = labelIndex;
                objLabelkantenThinking.Compass = LabelCompassEnum.North;
                objLabelkantenThinking.AttachMethodData.Y = graphData.ThinkingTotatudoAverage - 5;
                objLabelkantenThinking.Text = "●";
                objLabelkantenThinking.Style.Font = new Font("MS UI Gothic", 10);
                objLabelkantenThinking.Style.ForeColor = Color.FromArgb(68, 165, 203);
                // Same rule for the thinking average, attached to series 1.
                objLabelkantenThinking.Visible = !((graphData.ThinkingTotatudoAverage == -1 || setting.DispClassAvg == BOOL_YES_NO.NO) ? true : false);

                labelIndex += 1;
            }

            return;

        }

        #endregion
    }
}
