/*
 * Builds the grid layout for a class list of general findings (総合所見), fills it with one row per
 * child, and writes edited findings back to SOGO_SYOKEN_DAT. SetScaleOfGrid fills the shared
 * gridScaleData first. AddDataColumnLeft and AddDataColumnRight then combine those sizes with
 * custom settings from an XML element and the fallbacks in GetDefaultSettingData. The left part
 * holds the number and name, the right part holds the editable findings text, and both add hidden
 * columns. CreateSogoSyokenForGridData joins the child list with findings for the selected term
 * into a DataTable, and SetSogoSyokenData replaces the stored rows for that class and term with
 * the table's contents. GetValidateInputLength reads the input length limits, and GetValidateValue
 * looks one up by key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using jalleNo.Common.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    public class HyokaSogoSyokenItiranLogic : BaseLogic, IHyokaSogoSyokenItiranLogic
    {
        /// <summary>
        /// Fixed to ITIRAN here. It picks the name header in AddDataColumnLeft and, together with
        /// isDataLock, decides whether the findings column is locked in AddDataColumnRight.
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;
        protected float defaultFontHeight = 16.0f;
        /// <summary>
        /// Both AddDataColumn methods replace this with the same face at
        /// gridScaleData.FONT_SIZE_SCORE, so the 12pt size only holds until one of them runs.
        /// </summary>
        protected Font defaultFont = new Font("ＭＳ ゴシック", 12.0f, FontStyle.Regular);
        /// <summary>
        /// Fallback line length for the findings cell, used when no NAIYO element with a LineLength
        /// attribute is found.
        /// </summary>
        protected int defaultCols = 68;
        /// <summary>
        /// Fallback line count for the cell height, used when no DEFAULT element with a LineCols
        /// attribute is found.
        /// </summary>
        int defaultLineRows = 5;
        /// <summary>
        /// Maximum length given to NAIYO, but only when GetValidateInputLength receives no settings
        /// element.
        /// </summary>
        int defaultValidMaxLength = 1024;

        #region "HyokaSogoSyokenItiranLogic.SetScaleOfGrid(CurrentSettingValues setting)"
        /// <summary>
        /// グリッドのサイズをスケール
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new GridScaleData is built on each call, so every size follows the current
            // IsLargeFontMode. For example, the name column is 120 wide with 12pt findings text in
            // normal mode, and 180 wide with 16pt text in large-font mode.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // Row height 21 and dummy width 1 are the only sizes that don't depend on font mode.
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16.0f : 12.0f;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.GetDefaultSettingData()"
        /// <summary>
        /// 既定のカスタム設定値取得
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // Returns the field values, so with no custom settings a findings cell is 5 lines of
            // 68.
            return new DefaultCustomSettingData
            {
                DefaultLineRows = defaultLineRows
                ,
                DefaultCols = defaultCols
            };
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.GetValidateInputLength(XElement xparams)"
        /// <summary>
        /// 入力文字数カスタム設定値取得
        /// </summary>
        /// <param name="xparams">入力文字数カスタム設定</param>
        /// <returns>入力文字数カスタム設定設定</returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams)
        {
            var validateData = new List<ValidateData>();
            try
            {
                // With settings, each child element except the one named DEFAULT becomes one
                // entry. The DEFAULT element carries layout values rather than a length limit.
                if (xparams != null)
                {
                    // 入力文字数カスタム設定取得
                    var validateDataElements = xparams.Elements().Where(
                        (q) => (string)q.Attribute("Name") != "DEFAULT").AsEnumerable();
                    // An element without a Name, MaxLength or Caption attribute throws inside this
                    // loop. The catch logs a warning and returns the entries read before it.
                    foreach (var element in validateDataElements)
                    {
                        var q = new ValidateData();
                        q.KEY = element.Attribute("Name").Value;
                        q.VALUE = element.Attribute("MaxLength").Value;
                        q.CAPTION = element.Attribute("Caption").Value;
                        validateData.Add(q);
                    }

                }
                else
                {
                    // Without settings there is only one limit: NAIYO, captioned 総合所見, at 1024
                    // characters.
                    validateData = new[] {
                        new ValidateData()
                        {
                            KEY = "NAIYO"
                            , CAPTION = "総合所見"
                            , VALUE = defaultValidMaxLength.ToString()
                        } 
                    }.ToList();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller always gets a list, which may be empty
                // or partial.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return validateData;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.GetValidateValue(List<ValidateData> validateData, string keyName)"
        /// <summary>
        /// 情報コメントのカスタム設定値取得
        /// </summary>
        /// <param name="validateData">入力文字数データ</param>
        /// <param name="keyName">キー名</param>
        /// <returns>入力文字数情報</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // Stays null when keyName isn't present. It also stays null when validateData is null,
            // because the catch swallows the exception thrown by Where.
            ValidateData result = null;

            try
            {
                // With duplicate keys the first matching entry wins.
                var q = validateData.Where((m) => m.KEY == keyName).FirstOrDefault();
                if (q != null)
                {
                    // A new object is returned, so changes made by the caller don't reach the
                    // entry stored in validateData.
                    result = new ValidateData();
                    result.KEY = q.KEY;
                    result.VALUE = q.VALUE;
                    result.CAPTION = q.CAPTION;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.AddDataColumnLeft(XElement xelm, out Size customSize)"
        /// <summary>
        /// 左側のCSV表示項目を取得する
        /// </summary>
        /// <returns>CSV表示項目</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize)
        {
            // The font size follows the grid scale: 12pt normally, 16pt in large-font mode.
            // SetScaleOfGrid fills gridScaleData, so it has to run before this.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var headerCaptionData = new string[][]{ 
                new string[] { "JIDO_NAME", "名　前" },
                new string[] { "GAKKI_NAME", "学　期" } 
            };
            var defaultSetting = GetDefaultSettingData();
            var headers = (pageType == PAGE_INPUT_TYPE.ITIRAN) ? headerCaptionData[0] : headerCaptionData[1];

            var dataContentColumns = new List<AddGridColumnSetting>();

            var customSetting = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The row count comes from the DEFAULT element's LineCols attribute when that element
            // exists, otherwise it is 5. int.Parse throws on a non-numeric value, and nothing in
            // this method catches it. This local hides the field of the same name.
            int defaultLineRows = (customSetting != null) ? int.Parse(customSetting.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            // Only one column is requested because only the height is used. The fixed columns
            // therefore match the height of the findings cell on the right, and the rows line up.
            customSize = GetCellWidthAndHeightOfWinGrid(defaultLineRows, 1, defaultFont);
            // layedNum sets each visible column's horizontal origin. It is 0 for the number column
            // and is pre-incremented to 1 for the name column.
            int layedNum = 0;   //グリッド用データテーブルにデータ格納する先頭行

            // Attendance number column: read-only, centred and pale yellow, 30 or 45 wide
            // depending on font mode.
            dataContentColumns.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = "番号",
                    OriginXY = new int[] { layedNum, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    BackColor = System.Drawing.Color.LightYellow,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
                }
            );

            // Name column at origin 1, read-only, with its caption chosen by pageType above.
            dataContentColumns.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME",
                    HeaderCaption = headers[1],
                    OriginXY = new int[] { ++layedNum, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, customSize.Height),
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    BackColor = System.Drawing.Color.LightYellow,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                }
            );

            // 非表示項目             
            var ignoreColNames = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };
            // 基の型を取得
            var t = typeof(JidoData);
            // プロパティを取得
            var props = t.GetProperties();
            // Each public property of JidoData except the two visible ones becomes a hidden
            // (InnerFlg) column without a caption. This carries every child field through the grid
            // without showing it.
            foreach (var pi in props)
            {
                // 除外項目かどうか判定
                if (!ignoreColNames.Contains(pi.Name))
                {
                    dataContentColumns.Add(new AddGridColumnSetting { ColumnName = pi.Name, HeaderCaption = string.Empty, InnerFlg = true });
                }
            }

            return dataContentColumns;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.AddDataColumnRight(XElement xelm, out Size customSize)"
        /// <summary>
        /// 右側のCSV表示項目を取得する
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, out Size customSize)
        {
            // Same font reset as in AddDataColumnLeft, so the size measured below matches the cell
            // font set on the column.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            var dataContentColumns = new List<AddGridColumnSetting>();

            var defaultSetting = GetDefaultSettingData();

            // グリッド用データテーブルにデータ格納する先頭行
            int layedNum = 0;

            // 行数・列数を取得
            var defaultLineSetting = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // Uses the same line-count rule as the left side, read from the DEFAULT element, so
            // both halves get the same height.
            int defaultLineRows = (defaultLineSetting != null) ? int.Parse(defaultLineSetting.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            var setting = GetValueOfCustomReportSetting(xelm, "NAIYO");
            // Line length comes from the NAIYO element's LineLength attribute, else 68. With no
            // settings at all, the call below measures 5 lines of 68 at the score font size.
            int defaultCols = (setting != null) ? int.Parse(setting.Attribute("LineLength").Value) : defaultSetting.DefaultCols;

            //ここからCSV表示項目のレイアウトを設定する
            // 入力エリアのサイズを取得
            customSize = GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);

            // The findings column is hidden (InnerFlg true) when the computed width is 0 or less,
            // and shown otherwise. When isDataLock is set on the ITIRAN page, the column is
            // read-only and drawn in DATALOCK_COLOR. Otherwise it is editable on white,
            // multi-line, top-left aligned, with IME on.
            dataContentColumns.Add(
                new AddGridColumnSetting
                {
                    InnerFlg = (customSize.Width > 0) ? false : true,
                    ColumnName = "NAIYO",
                    HeaderCaption = "総合所見",
                    OriginXY = new int[] { ++layedNum, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                    PreferredLabelSizeWH = new Size(customSize.Width, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.Word,
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? zaltaZo.Data.Constants.Constants.DATALOCK_COLOR : System.Drawing.Color.White,
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN,
                    ImeMode = ImeMode.On
                }
            );

            // Hidden columns without captions that carry the number, child code, name and term
            // fields alongside the findings text.
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            dataContentColumns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });

            return dataContentColumns;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.GetJidoSidoTuutiData(List<SOGO_SYOKEN_DAT> dataCache, CurrentSettingValues setting)"
        /// <summary>
        /// 総合所見取得
        /// </summary>
        /// <param name="dataCache"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SOGO_SYOKEN_DAT> dataCache, CurrentSettingValues setting)
        {
            var jidoSidoTuutis = new List<JidoSidoTuutiData>();

            try
            {
                // Copies the class, child, term code and text of each cached record into a new
                // JidoSidoTuutiData. Records aren't filtered here, so the result has the same
                // count and order as dataCache.
                var muJidoInfos = dataCache.ToList();
                foreach (var jk in muJidoInfos.ToList())
                {
                    var q = new JidoSidoTuutiData();
                    q.CLASS_CD = jk.CLASS_CD;
                    q.JIDO_CD = jk.JIDO_CD;
                    q.GAKKI_CD = jk.GAKKI_CD;
                    q.NAIYO = jk.NAIYO;

                    jidoSidoTuutis.Add(q);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null dataCache, is logged as an error and rethrown
                // wrapped in ApplicationException, with the original kept as the inner exception.
                // The validation helpers above swallow their errors instead.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の総合所見のデータ取得に失敗しました。", ex);
            }

            return jidoSidoTuutis;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)"
        /// <summary>
        /// 総合所見取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            var jidoSidoTuutis = new List<JidoSidoTuutiData>();

            try
            {
                // Loads the selected class's findings for every term, then copies each record
                // exactly as the cache overload does.
                var muJidoInfos = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(setting.ClassCd);
                foreach (var jk in muJidoInfos.ToList())
                {
                    var q = new JidoSidoTuutiData();
                    q.CLASS_CD = jk.CLASS_CD;
                    q.JIDO_CD = jk.JIDO_CD;
                    q.GAKKI_CD = jk.GAKKI_CD;
                    q.NAIYO = jk.NAIYO;

                    jidoSidoTuutis.Add(q);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の総合所見のデータ取得に失敗しました。", ex);
            }

            return jidoSidoTuutis;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)"
        /// <summary>
        /// 総合所見取得
        /// </summary>
        /// <param name="cacheData">総合所見データ</param>
        /// <param name="jidoData">児童一覧照会</param>
        /// <param name="setting">現在の値</param>
        /// <returns>総合所見一覧表示用データ</returns>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Four columns are set up. JIDO_CD is typed int because SetSogoSyokenData casts it
            // back with (int).
            var sogoSyokenForGridData = new DataTable();

            try
            {
                //一覧表示用の列の初期化
                sogoSyokenForGridData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                sogoSyokenForGridData.Columns.Add("JIDO_CD", typeof(int));
                sogoSyokenForGridData.Columns.Add("JIDO_NAME", typeof(string));
                sogoSyokenForGridData.Columns.Add("NAIYO", typeof(string));

                // Keeps only the cached findings for the selected term. This is a deferred query,
                // so it is evaluated again for each child below.
                var muSogoSyokenInfos = cacheData.Where((q) => q.GAKKI_CD == setting.GakkiCd);  // 所見情報一覧

                //一覧表示データの探索
                foreach (var jido in jidoData.ToList())
                {
                    // One row is added per child, in jidoData's order, so children with no
                    // findings still appear.
                    var sogoSyokenForGridDataRow = sogoSyokenForGridData.NewRow();

                    sogoSyokenForGridDataRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    sogoSyokenForGridDataRow["JIDO_CD"] = jido.JIDO_CD;
                    sogoSyokenForGridDataRow["JIDO_NAME"] = jido.JIDO_NAME;

                    // 総合所見
                    var q = muSogoSyokenInfos.Where((jk) => jk.JIDO_CD == jido.JIDO_CD).FirstOrDefault();
                    // When a child has no findings for the term, NAIYO stays DBNull. When a child
                    // has several, only the first is shown.
                    if (q != null)
                    {
                        sogoSyokenForGridDataRow["NAIYO"] = q.NAIYO;
                    }

                    sogoSyokenForGridData.Rows.Add(sogoSyokenForGridDataRow);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown wrapped, so the caller never receives a partly
                // filled table.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }

            return sogoSyokenForGridData;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)"
        /// <summary>
        /// 総合所見取得
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="jidoData">児童一覧照会</param>
        /// <param name="setting">現在の値</param>
        /// <returns>総合所見一覧表示用データ</returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var sogoSyokenForGridData = new DataTable();

            try
            {
                //一覧表示用の列の初期化
                sogoSyokenForGridData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                sogoSyokenForGridData.Columns.Add("JIDO_CD", typeof(int));
                sogoSyokenForGridData.Columns.Add("JIDO_NAME", typeof(string));
                sogoSyokenForGridData.Columns.Add("NAIYO", typeof(string));

                // Unlike the cache overload, class and term filtering happens in the data-access
                // call. The loop below matches children to findings the same way.
                var muSogoSyokenInfos = dc.SOGO_SYOKEN_DAT
                    .FindLlstByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd);  // 所見情報一覧

                //一覧表示データの探索
                foreach (var jido in jidoData.ToList())
                {
                    var sogoSyokenForGridDataRow = sogoSyokenForGridData.NewRow();

                    sogoSyokenForGridDataRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    sogoSyokenForGridDataRow["JIDO_CD"] = jido.JIDO_CD;
                    sogoSyokenForGridDataRow["JIDO_NAME"] = jido.JIDO_NAME;

                    // 総合所見
                    var q = muSogoSyokenInfos.Where((jk) => jk.JIDO_CD == jido.JIDO_CD).FirstOrDefault();
                    // Same rule as the cache overload: no match leaves NAIYO as DBNull, and with
                    // duplicates the first one is used.
                    if (q != null)
                    {
                        sogoSyokenForGridDataRow["NAIYO"] = q.NAIYO;
                    }

                    sogoSyokenForGridData.Rows.Add(sogoSyokenForGridDataRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }

            return sogoSyokenForGridData;
        }
        #endregion

        #region "HyokaSogoSyokenItiranLogic.SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyokenDataTable, CurrentSettingValues setting)"
        /// <summary>
        /// 総合所見登録
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="sogoSyokenDataTable">総合所見一覧表示用データ</param>
        /// <param name="setting">現在の画面設定情報</param>
        /// <returns>登録結果</returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyokenDataTable, CurrentSettingValues setting)
        {
            // Stays at success unless a step reports false or throws.
            var stat = ResultEnumStatus.ProcessingSuccess;

            // Saving replaces rather than updates. Every row for the class and term is deleted
            // first, then each grid row is inserted.
            try
            {
                //総合所見テーブルからClassCDが一致するゴミのデータを削除する
                if (!dc.SOGO_SYOKEN_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd)) { 
                    // A failed delete ends the save before any insert is attempted.
                    return ResultEnumStatus.ExceedColumnWordCount; 
                }

                //総合所見テーブルに一覧から受け取った総合所見情報を入れる
                dc.SOGO_SYOKEN_DAT.SetPrepareOfInsert();
                // Each grid row becomes one insert, all following the single SetPrepareOfInsert
                // call. Grade, class and term come from setting; child code and text come from the
                // row.
                foreach (DataRow sogoSyoken in sogoSyokenDataTable.Rows)
                {
                    var injectionData = new SOGO_SYOKEN_DAT();
                    injectionData.GAKUNEN_CD = setting.GakunenCd;
                    injectionData.CLASS_CD = setting.ClassCd;
                    injectionData.GAKKI_CD = setting.GakkiCd;
                    // Rows.IndexOf(sogoSyoken) finds the row currently being visited, so this
                    // reads that row's own JIDO_CD. The (int) cast throws if the cell is DBNull,
                    // and the catch below turns that into a failed result.
                    injectionData.JIDO_CD = (int)sogoSyokenDataTable.Rows[sogoSyokenDataTable.Rows.IndexOf(sogoSyoken)]["JIDO_CD"];
                    // ToString on a DBNull NAIYO gives an empty string. A child without findings
                    // is therefore saved with empty text rather than skipped.
                    injectionData.NAIYO = sogoSyokenDataTable.Rows[sogoSyokenDataTable.Rows.IndexOf(sogoSyoken)]["NAIYO"].ToString();

                    // The loop stops at the first insert that reports false. Rows inserted before
                    // it are not removed by this method.
                    if (!dc.SOGO_SYOKEN_DAT.ExecuteParametrerOfInsert(injectionData))
                    { 
                        return ResultEnumStatus.ExceedColumnWordCount; 
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure here returns ExceedColumnWordCount, whether it comes from the
                // delete, an insert or an exception. Exceptions are logged as warnings and not
                // rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return stat;
        }
        #endregion
    }
}
