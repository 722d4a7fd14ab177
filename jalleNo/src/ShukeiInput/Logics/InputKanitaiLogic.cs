/*
 * Builds and saves a grid of attitude evaluations, with one row per child and columns for each
 * unit and evaluation item. SetScaleOfGrid fills gridScaleData, and AddDataColumnLeft and
 * AddDataColumnRight then read their widths and font sizes from it, so the scale is set before the
 * columns are built. Scores are loaded as JidoTokutenData, either from cached TOKUTEN_KANITAI_DAT
 * rows or through the data context. CreateTokutenForGridData turns those scores into a DataTable,
 * and SetTokutenData writes an edited table back by deleting and re-inserting rows. All of these
 * methods must use the same column names, such as KANITAI_HYOKA_{item}_{unit} and
 * KANITAI_HANTEI_{unit}, to line up.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HanamaruConstant = zaltaZo.Data.Constants;

namespace jalleNo.ShukeiInput.Logics
{
    /// <summary>
    /// 態度評価の台帳
    /// </summary>
    public class InputKanitaiLogic : BaseLogic, IInputKanitaiLogic
    {
        #region グリッドのスケール設定

        /// <summary>
        /// 台帳のスケール設定
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Large-font mode switches every width, height and font size to its larger value, for
            // example DEFAULT_WIDTH 68 instead of 48 and DEFAULT_HEIGHT 30 instead of 25.
            // DUMMY_WIDTH and NARROW_HEIGHT stay the same in both modes.
            gridScaleData = new GridScaleData
            {
                // DUMMY
                DUMMY_WIDTH = 1,
                // 出席番号
                SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30,
                // 児童名
                JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120,
                // デフォルト横幅
                DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 48,
                // デフォルト縦幅
                DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25,
                // 非表示行の高さ
                NARROW_HEIGHT = 21,
                FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f,
                FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f,
                FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f,
                FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 14f : 11f,
            };
        }

        #endregion

        #region グリッド表示時の列定義・列設定

        /// <summary>
        /// 態度評価台張の列定義（左）
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // 左の表示
            List<AddGridColumnSetting> left = new List<AddGridColumnSetting>();
            // 単元の開始位置
            int number = 0;

            // ダミーカラム
            left.Add(
               new AddGridColumnSetting
               {
                   ColumnName = "HEAD_HYOKA"
                 , HeaderCaption = ""
                 , OriginXY = new int[] { number, 0 }
                 , SpanXY = new int[] { 2, 1 }
                 , PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7)
                 , HeaderBackColor = Color.LightCyan
                 , LabelPosition = InfragisticsLabelPosition.Top
                 , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
               });


            // 出席番号
            left.Add(
               new AddGridColumnSetting
               {
                   ColumnName = "SYUSSEKI_BANGO"
                 , HeaderCaption = "番号"
                 , OriginXY = new int[] { number, 1 }
                 , SpanXY = new int[] { 1, 1 }
                 , PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                 , PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                 , IsReadOnly = true
                 , HeaderBackColor = Color.LightCyan
                 , BackColor = Color.LightYellow
                 , TextHAlign = InfragisticsHAlign.Center
                 , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                 , CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
               });


            // 児童名
            left.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME"
                  , HeaderCaption = "名前"
                  , OriginXY = new int[] { ++number, 1 }
                  , SpanXY = new int[] { 1, 1 }
                  , PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                  , PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                  , IsReadOnly = true
                  , HeaderBackColor = Color.LightCyan
                  , BackColor = Color.LightYellow
                  , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                  , CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });
            // The two names skipped here already have visible columns above, so adding them again
            // would list them twice.
            string[] except = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" }; // 独自表示した児童名、出席番号は不要
            Type t = typeof(JidoData);
            // Every public property of JidoData becomes its own column, so adding a property to
            // JidoData adds a hidden column here with no other change.
            PropertyInfo[] pInfos = t.GetProperties();
            foreach (PropertyInfo pInfo in pInfos)
            {
                // The check compares exact property names, so a renamed property would no longer
                // match and would come back as a hidden column.
                if (except.Contains(pInfo.Name) == false)
                {
                    // Inner columns have no origin, span or size, so they carry data without being
                    // laid out.
                    left.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = pInfo.Name
                          , HeaderCaption = String.Empty
                          , InnerFlg = true
                        });
                }
            }

            // The list keeps the order of insertion: the dummy header, then number, then name,
            // then the hidden JidoData columns.
            return left;
        }


        /// <summary>
        /// 態度評価台帳の列定義（右）
        /// </summary>
        /// <param name="hyokaData">態度得点の評価項目データ</param>
        /// <param name="tangenList">選択されている単元リスト</param>
        /// <param name="setting">設定情報</param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(
            List<KanitaiHyokaData> hyokaData
            , List<TangenData> tangenList
            , CurrentSettingValues setting)
        {
            // This holds the current item code as text, and each item's code is written into it
            // before it is used in a column name.
            string hyokaCd;

            // 右の表示
            List<AddGridColumnSetting> right = new List<AddGridColumnSetting>();
            // number is the running horizontal position of the right-hand columns. With two items
            // and two units, unit 1 gets its header at x=1, items at x=1 and 2 and the total at
            // x=3; unit 2 gets its header at x=4, items at x=4 and 5 and the total at x=6.
            int number = 0;

            // If tangenList is empty, no visible columns are added and the result holds only the
            // five fixed hidden columns.
            foreach (var tangen in tangenList)
            {
                // The unit header spans hyokaData.Count + 1 columns so that it covers every item
                // column plus the unit total column that follows.
                right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_TANGEN_" + tangen.TANGEN_CD
                      , HeaderCaption = tangen.TANGEN_NAME
                      , OriginXY = new int[] { number + 1, 0 }
                      , SpanXY = new int[] { hyokaData.Count + 1, 1 }
                      , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2)
                      , LabelPosition = InfragisticsLabelPosition.Top
                      , HeaderTextHAlign = InfragisticsHAlign.Center
                      , TextOrientation = InfragisticsTextOrientationInfo.Horizontal
                      , HeaderBackColor = Color.LightCyan
                      , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });
                
                // number is increased before each item is placed. That puts the first item at
                // number + 1, the same x at which the unit header above starts.
                foreach (var hyoka in hyokaData.ToList())
                {
                    // The code is turned into text so it can be joined into column names. Item
                    // code 2 in unit 15 gives HEAD_KANTEN_2_15 and KANITAI_HYOKA_2_15.
                    hyokaCd = hyoka.KANITAI_HYOKA_CD.ToString();
                    number++;
                    // The item heading is drawn rotated 90 degrees in a tall label (DEFAULT_HEIGHT
                    // * 6), so a long item name fits in a column DEFAULT_WIDTH wide.
                    right.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "HEAD_KANTEN_" + hyokaCd + "_" + tangen.TANGEN_CD
                          , HeaderCaption = "　" + hyoka.KANITAI_HYOKA_NAME.ToString() ?? string.Empty
                          , OriginXY = new int[] { number, 1 }
                          , SpanXY = new int[] { 1, 2 }
                          , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6)
                          , LabelPosition = InfragisticsLabelPosition.Top
                          , HeaderTextHAlign = InfragisticsHAlign.Center
                          , HeaderTextVAlign = InfragisticsVAlign.Top
                          , TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees
                          , HeaderBackColor = Color.LightCyan
                          , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });

                    // The editable score cell. An item with IS_USE 0 is grey and read-only.
                    // Otherwise the cell is read-only when no unit is selected in
                    // setting.TangenCd. When isDataLock is set, the cell is shown in the lock
                    // colour and flagged IsLockWriteCell.
                    right.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "KANITAI_HYOKA_" + hyokaCd + "_" + tangen.TANGEN_CD
                          , HeaderCaption = String.Empty
                          , OriginXY = new int[] { number, 2 }
                          , SpanXY = new int[] { 1, 1 }
                          , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                          , LabelPosition = InfragisticsLabelPosition.None
                          , TextHAlign = InfragisticsHAlign.Center
                          , TextVAlign = InfragisticsVAlign.Middle
                          , BackColor = (hyoka.IS_USE == 0) ? Color.LightGray : ((isDataLock) ? HanamaruConstant.Constants.DATALOCK_COLOR  : Color.White)
                          , IsReadOnly = (hyoka.IS_USE == 0 || setting.TangenCd == null) ? true : false
                          , IsLockWriteCell = isDataLock
                          , CellFontName = "ＭＳ ゴシック"
                          , ImeMode = ImeMode.Disable
                          , CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                }

                // The unit total takes the x position right after the last item, which is the last
                // column covered by the unit header's span.
                number++;
                // The total heading uses the same tall, rotated layout as the item headings, so
                // the header rows stay the same height.
                right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_SOUGO_"+tangen.TANGEN_CD
                      , HeaderCaption = "単元総合"
                      , OriginXY = new int[] { number, 1 }
                      , SpanXY = new int[] { 1, 2 }
                      , PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6)
                      , LabelPosition = InfragisticsLabelPosition.Top
                      , HeaderTextHAlign = InfragisticsHAlign.Center
                      , TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees
                      , HeaderBackColor = Color.LightCyan
                      , HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // The judgement cell is always grey. It is read-only when data is locked or no
                // unit is selected, so otherwise it can be edited despite its colour.
                right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "KANITAI_HANTEI_" + tangen.TANGEN_CD
                      , HeaderCaption = String.Empty
                      , OriginXY = new int[] { number, 2 }
                      , SpanXY = new int[] { 1, 1 }
                      , PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT)
                      , LabelPosition = InfragisticsLabelPosition.None
                      , HeaderTextHAlign = InfragisticsHAlign.Center
                      , TextHAlign = InfragisticsHAlign.Center
                      , TextVAlign = InfragisticsVAlign.Middle
                      , BackColor = Color.LightGray
                      , IsReadOnly = (isDataLock || setting.TangenCd == null) ? true : false
                      , CellFontName = "ＭＳ ゴシック"
                      , CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });

            }

            // 内部項目

            // 必要項目
            right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "SYUSSEKI_BANGO"
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

            // The hidden columns added here must have the same names as the DataTable columns
            // built in CreateTokutenForGridData so that the grid binds them.
            right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "JIDO_NAME"
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

            // JIDO_CD, CLASS_CD and KYOKA_CD are read back from each row by SetTokutenData when it
            // builds the records to insert.
            right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "JIDO_CD"
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

            // The class code is kept in each row because SetTokutenData reads the class for every
            // record from row["CLASS_CD"].
            right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "CLASS_CD"
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

            // The subject code is also read per row on save, so it has to stay in the table even
            // though it is never shown.
            right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "KYOKA_CD"
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

            // 存在する単元のみ
            foreach (var tangen in tangenList)
            {
                // The unit code and conformance code columns exist only for the units in
                // tangenList, matching the columns CreateTokutenForGridData adds for the same
                // list.
                right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "TANGEN_CD_" + tangen.TANGEN_CD
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });

                // TANGEN_JYUNKYO_CD_ holds the unit's conformance code on every row, copied from
                // the TangenData during the pivot.
                right.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "TANGEN_JYUNKYO_CD_" + tangen.TANGEN_CD
                      , HeaderCaption = String.Empty
                      , InnerFlg = true
                    });
            }

            // Visible header and cell columns come first for each unit, followed by the hidden
            // columns.
            return right;
        }



        #endregion

        #region データ取得処理

        #region 児童単元毎の主体的態度評価の取得処理

        /// <summary>
        /// 児童単元毎の主体的態度評価の取得処理
        /// </summary>
        /// <param name="cacheData">キャッシュしておいたデータ</param>
        /// <param name="jidoData">該当クラスの児童リスト</param>
        /// <param name="setting">設定情報</param>
        /// <returns>得点データの一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenKanitaiData(
            List<TOKUTEN_KANITAI_DAT> cacheData
            , List<JidoData> jidoData
            , CurrentSettingValues setting)
        {
            // 結果格納用変数
            List<JidoTokutenData> resultList = new List<JidoTokutenData>();
            // Any failure is logged and rethrown as an ApplicationException, with the original
            // exception as its inner exception.
            try
            {
                // This is an inner join on JIDO_CD. Cached scores for children not in jidoData are
                // dropped, children without scores produce nothing, and a child with several score
                // records produces one entry per record.
                var tempDataList =
                    from jido in jidoData.ToList()
                    join tokuten in cacheData
                        on jido.JIDO_CD equals tokuten.JIDO_CD
                    select new
                    {
                        // The class code is taken from the child (jido.CLASS_CD), while every
                        // other field is taken from the score record.
                        TANGEN_CD = tokuten.TANGEN_CD
                      , TANGEN_JYUNKYO_CD = tokuten.TANGEN_JYUNKYO_CD
                      , CLASS_CD = jido.CLASS_CD
                      , GAKKI_CD = tokuten.GAKKI_CD
                      , JIDO_CD = jido.JIDO_CD
                      , KYOKA_CD = tokuten.KYOKA_CD
                      , HYOKA = tokuten.HYOKA
                      , KANITAI_HYOKA_CD = tokuten.KANITAI_HYOKA_CD
                    };

                if (tempDataList != null)
                {
                    // ToList runs the join once, producing a flat list with one JidoTokutenData
                    // for each matched score record.
                    foreach (var data in tempDataList.ToList())
                    {
                        // オブジェクト（得点データ）
                        JidoTokutenData tempObj = new JidoTokutenData();
                        tempObj.TANGEN_CD = data.TANGEN_CD;
                        tempObj.TANGEN_JYUNKYO_CD = data.TANGEN_JYUNKYO_CD;
                        // Child fields are written into tempObj.JidoData, so the constructor of
                        // JidoTokutenData has to create that object.
                        tempObj.JidoData.CLASS_CD = data.CLASS_CD;
                        tempObj.JidoData.JIDO_CD = data.JIDO_CD;
                        tempObj.GAKKI_CD = data.GAKKI_CD;
                        tempObj.KYOKA_CD = data.KYOKA_CD;
                        tempObj.KANITAI_HYOKA_CD = data.KANITAI_HYOKA_CD;
                        tempObj.HYOKA = data.HYOKA;

                        // The order of results follows the order of the join, which is not sorted
                        // by unit or item.
                        resultList.Add(tempObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged before it is wrapped, so the stack trace is recorded even if
                // the caller only shows the message.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度得点の取得処理に失敗しました。", ex);
            }

            return resultList;
        }
        #endregion

        #region 児童単元毎の主体的態度評価の取得処理

        /// <summary>
        /// 児童単元毎の主体的態度評価の取得処理
        /// </summary>
        /// <param name="dc">SQLアクセス用オブジェクト</param>
        /// <param name="jidoData">該当クラスの児童リスト</param>
        /// <param name="setting">設定情報</param>
        /// <returns>得点データの一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenKanitaiData(
                                                    ShukeiDataContext dc
                                                    , List<JidoData> jidoData
                                                    , CurrentSettingValues setting)
        {
            // 結果格納用変数
            List<JidoTokutenData> resultList = new List<JidoTokutenData>();
            // Failures are logged and wrapped in the same way as in the cache-based overload, with
            // the same message.
            try
            {
                // The score rows are looked up through the data context for the given children.
                // Unlike the cache-based overload, the class code here comes from the score record
                // itself.
                List<TOKUTEN_KANITAI_DAT> dataList = dc.TOKUTEN_KANITAI_DAT.FindListByJido(jidoData);
                // Each record becomes one JidoTokutenData, including records whose
                // KANITAI_HYOKA_CD is 99, which CreateTokutenForGridData reads as the unit
                // judgement.
                foreach (var tokuten in dataList.ToList())
                {
                    // オブジェクト（得点データ）
                    JidoTokutenData tempObj = new JidoTokutenData();
                    tempObj.TANGEN_CD = tokuten.TANGEN_CD;
                    tempObj.TANGEN_JYUNKYO_CD = tokuten.TANGEN_JYUNKYO_CD;
                    tempObj.JidoData.CLASS_CD = tokuten.CLASS_CD;
                    tempObj.JidoData.JIDO_CD = tokuten.JIDO_CD;
                    tempObj.GAKKI_CD = tokuten.GAKKI_CD;
                    tempObj.KYOKA_CD = tokuten.KYOKA_CD;
                    tempObj.KANITAI_HYOKA_CD = tokuten.KANITAI_HYOKA_CD;
                    tempObj.HYOKA = tokuten.HYOKA;

                    resultList.Add(tempObj);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度得点の取得処理に失敗しました。", ex);
            }

            // Returns an empty list when no records are found.
            return resultList;
        }
        #endregion

        #region 単元データの取得処理

        /// <summary>
        /// 単元データの取得処理
        /// </summary>
        /// <param name="tangenData">絞り込み用の単元データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>単元準拠コード</returns>
        public string GetTangenJyunkyoCode(
            List<TangenData> tangenData
            , CurrentSettingValues setting)
        {
            // 結果格納用変数
            string tangenJyunkyoCd = null;

            // If tangenData is null, FirstOrDefault throws ArgumentNullException, which ends up
            // wrapped in ApplicationException below.
            try
            {
                // Picks the first unit whose code equals the selected unit code in
                // setting.TangenCd; if several units share the code, only the first is used.
                var tempData = tangenData.FirstOrDefault(q => q.TANGEN_CD == setting.TangenCd);
                // Returns null when the list is empty or no unit matches, so callers have to
                // handle a null code.
                tangenJyunkyoCd = (tempData != null) ? tempData.TANGEN_JYUNKYO_CD : null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度得点の取得処理に失敗しました。", ex);
            }

            return tangenJyunkyoCd;
        }

        #endregion

        #endregion
        #region グリッドのデータ取得と設定

        #region グリッドのデータを生成

        /// <summary>
        /// グリッドのデータを生成
        /// </summary>
        /// <param name="jidoTokutenKanitaiData">主体的態度評価一覧</param>
        /// <param name="hyokaData">態度得点の観点データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenData">単元一覧</param>
        /// <param name="setting">設定情報</param>
        public DataTable CreateTokutenForGridData(
            List<JidoTokutenData> jidoTokutenKanitaiData
            , List<KanitaiHyokaData> hyokaData
            , List<JidoData> jidoData
            , List<TangenData> tangenData
            , CurrentSettingValues setting)
        {
            // 作業用データテーブル
            DataTable targetTable = new DataTable();

            // The table has one row per child and a set of columns for each unit, which turns the
            // flat score list into a grid.
            try
            {
                // JIDO_CD, CLASS_CD and KYOKA_CD are Int32 because SetTokutenData reads them back
                // with (int) casts, which would fail on any other type.
                targetTable.Columns.Add("JIDO_CD", Type.GetType("System.Int32"));
                targetTable.Columns.Add("SYUSSEKI_BANGO", Type.GetType("System.Int32"));
                targetTable.Columns.Add("JIDO_NAME", Type.GetType("System.String"));
                targetTable.Columns.Add("CLASS_CD", Type.GetType("System.Int32"));
                targetTable.Columns.Add("KYOKA_CD", Type.GetType("System.Int32"));

                string hyokaCd;
                foreach (var tangen in tangenData)
                {
                    // The unit code and conformance code are stored in columns named by unit,
                    // which match the hidden columns of AddDataColumnRight.
                    targetTable.Columns.Add("TANGEN_CD_" + tangen.TANGEN_CD, Type.GetType("System.String"));
                    targetTable.Columns.Add("TANGEN_JYUNKYO_CD_" + tangen.TANGEN_CD, Type.GetType("System.String"));
                    foreach (var hyoka in hyokaData.ToList())
                    {
                        hyokaCd = hyoka.KANITAI_HYOKA_CD.ToString();
                        // One text column is added per item per unit. Items come in hyokaData
                        // order and units in tangenData order, matching the grid column names.
                        targetTable.Columns.Add("KANITAI_HYOKA_" + hyokaCd + "_" + tangen.TANGEN_CD, Type.GetType("System.String"));
                    }

                    // The judgement column comes after the unit's item columns and holds the value
                    // stored under KANITAI_HYOKA_CD 99.
                    targetTable.Columns.Add("KANITAI_HANTEI_" + tangen.TANGEN_CD, Type.GetType("System.String"));
                }
                // Every child in jidoData gets a row, even with no scores, so the grid always
                // lists the whole class.
                foreach (var jido in jidoData.ToList())
                {

                    DataRow tempRow = targetTable.NewRow();
                    tempRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    // Class and subject are taken from the current settings, not from the child,
                    // so every row carries the selection that SetTokutenData will save under.
                    tempRow["CLASS_CD"] = setting.ClassCd;
                    tempRow["KYOKA_CD"] = setting.KyokaCd;
                    tempRow["JIDO_CD"] = jido.JIDO_CD;
                    tempRow["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (var tangen in tangenData)
                    {
                        // Each row repeats the unit codes, so any row can be saved without looking
                        // up the unit list again.
                        tempRow["TANGEN_CD_" + tangen.TANGEN_CD] = tangen.TANGEN_CD;
                        tempRow["TANGEN_JYUNKYO_CD_" + tangen.TANGEN_CD] = tangen.TANGEN_JYUNKYO_CD;

                        foreach (var hyoka in hyokaData.ToList())
                        {
                            // For each child, unit and item, this looks for the first matching
                            // score. The whole list is scanned each time, so the work grows with
                            // children × units × items × scores.
                            var tempData = jidoTokutenKanitaiData.FirstOrDefault(
                                q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD && q.KANITAI_HYOKA_CD == hyoka.KANITAI_HYOKA_CD);
                            hyokaCd = hyoka.KANITAI_HYOKA_CD.ToString();
                            // When no score is found the cell is left as it came from NewRow,
                            // which is DBNull, and SetTokutenData then saves it with no value.
                            if (tempData != null)
                            {
                                tempRow["KANITAI_HYOKA_" + hyokaCd + "_" + tangen.TANGEN_CD] = tempData.HYOKA ?? (int?)null;
                            }
                        }

                        // The record with item code 99 for this child and unit feeds the
                        // KANITAI_HANTEI column.
                        var tempData2 = jidoTokutenKanitaiData.FirstOrDefault(
                            q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD && q.KANITAI_HYOKA_CD == 99);
                        if (tempData2 != null)
                        {
                            // A stored judgement is converted for display by _GetDisplayHyokaMark.
                            // A missing value leaves null, which SetTokutenData treats as no
                            // judgement.
                            tempRow["KANITAI_HANTEI_" + tangen.TANGEN_CD] = (tempData2.HYOKA != null) ? _GetDisplayHyokaMark(tempData2.HYOKA) : (string)null;
                        }
                    }

                    // The row is added only after all its units are filled, so a failure partway
                    // through a child leaves that child out before the exception is wrapped.
                    targetTable.Rows.Add(tempRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度得点の取得処理に失敗しました。", ex);
            }


            // The returned table is the one that is later passed back into SetTokutenData.
            return targetTable;
        }
        #endregion

        #endregion

        #region グリッドのデータを格納する処理

        /// <summary>
        /// グリッドのデータを格納する処理
        /// </summary>
        /// <param name="dc">SQLアクセス用オブジェクト</param>
        /// <param name="tokutenTable">格納データテーブル</param>
        /// <param name="setting">設定情報</param>
        /// <param name="tangenList">単元リスト</param>
        /// <param name="hyokaList">態度得点の評価項目データ</param>
        /// <returns></returns>
        public bool SetTokutenData(
            ShukeiDataContext dc
            , DataTable tokutenTable
            , CurrentSettingValues setting 
            , List<TangenData> tangenList
            , List<KanitaiHyokaData> hyokaList
            )
        {
            // 戻り値
            bool ret = true;

            try
            {
                // Before inserting, all existing records are deleted for the class and subject in
                // the settings and the listed units. The unit codes are joined with "','", so
                // units 3 and 5 are passed as 3','5.
                if (!(dc.TOKUTEN_KANITAI_DAT.Delete(setting.ClassCd, setting.KyokaCd, String.Join("','", tangenList.Select(x => x.TANGEN_CD.ToString()).ToArray()))))
                {
                    // If the delete fails, the method stops before preparing or inserting
                    // anything.
                    return false;
                }
                
                // バルクインサート用にパラメータ配列を初期化
                dc.TOKUTEN_KANITAI_DAT.SetPrepareOfInsert();

                TOKUTEN_KANITAI_DAT modelData;

                string columnName;
                // For every row and every unit, one record is inserted per item, plus one record
                // with code 99 for the judgement.
                foreach (DataRow row in tokutenTable.Rows)
                {
                    foreach (TangenData tangen in tangenList)
                    {
                        // A new record is made for each unit, so HYOKA starts out empty for that
                        // unit's first item.
                        modelData = new TOKUTEN_KANITAI_DAT();
                        // The term code comes from the settings, and the class, child and subject
                        // codes come from the row's Int32 columns. A DBNull in any of those makes
                        // the cast throw, which is caught below.
                        modelData.GAKKI_CD = setting.GakkiCd;
                        modelData.CLASS_CD = (int)row["CLASS_CD"];
                        modelData.JIDO_CD = (int)row["JIDO_CD"];
                        modelData.TANGEN_CD = tangen.TANGEN_CD;
                        modelData.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                        modelData.KYOKA_CD = (int)row["KYOKA_CD"];

                        // The same record object is reused for each item, with only the item code
                        // and HYOKA changing between inserts.
                        foreach (var hyoka in hyokaList)
                        {
                            modelData.KANITAI_HYOKA_CD = hyoka.KANITAI_HYOKA_CD;

                            // This rebuilds the cell name used by CreateTokutenForGridData, for
                            // example KANITAI_HYOKA_2_15 for item 2 in unit 15.
                            columnName = string.Format("KANITAI_HYOKA_{0}_{1}", hyoka.KANITAI_HYOKA_CD, tangen.TANGEN_CD);
                            // An empty cell skips the conversion and leaves HYOKA null, so the
                            // record is still inserted, but without a value.
                            if (row[columnName] != DBNull.Value)
                            {
                                // The cell text is turned into the stored value by GetValueOfIndex
                                // before the record is inserted.
                                modelData.HYOKA = GetValueOfIndex(row[columnName].ToString());
                            }

                            // Every item of every unit is inserted even when its cell is empty, so
                            // after a save each child has a full set of records for the units
                            // saved.
                            if (!(dc.TOKUTEN_KANITAI_DAT.ExecuteParametrerOfInsert(modelData)))
                            {
                                return false;
                            }

                            // HYOKA is cleared after each insert because the record is reused.
                            // Without this, an empty cell would be saved with the previous item's
                            // value.
                            modelData.HYOKA = null;
                        }

                        // The judgement is stored in the same table under item code 99, read from
                        // the KANITAI_HANTEI column of the unit.
                        modelData.KANITAI_HYOKA_CD = 99;
                        columnName = string.Format("KANITAI_HANTEI_{0}", tangen.TANGEN_CD);
                        // HYOKA was cleared after the last item, so an empty judgement cell is
                        // inserted with no value.
                        if (row[columnName] != DBNull.Value)
                        {
                            modelData.HYOKA = GetValueOfIndex(row[columnName].ToString());
                        }

                        // The judgement insert fails the whole save in the same way as an item
                        // insert does.
                        if (!(dc.TOKUTEN_KANITAI_DAT.ExecuteParametrerOfInsert(modelData)))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged as a warning and the method returns false, as with
                // a failed insert.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            // Returns true only when the delete and every insert succeeded and no exception was
            // thrown.
            return ret;
        }


        #endregion
    }
}
