/*
 * Builds the layout, input-length limits and data for an editable grid of per-student text
 * records, and saves edited grid rows back to GAIKOKUGO_KATUDO_DAT. SetScaleOfGrid must run before
 * AddDataColumnLeft or AddDataColumnRight, because both read the gridScaleData it fills and both
 * replace the shared defaultFont. Every method that takes custom types keeps only those with
 * IS_USE equal to YES and sorts them by ORDERNO. That way the NAIYO_KANTEN_<code> limit keys, the
 * HEAD_CUSTOM_/NAIYO_CUSTOM_ grid columns and the DataTable columns follow the same codes in the
 * same order. GetJidoSidoTuutiData loads records, CreateCustomTuutiKomokuForGridData turns them
 * into one row per student, and SetGaikokugoKatudoData reads those NAIYO_ columns back into
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml.Linq;
using System.Transactions;

using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using System.Drawing;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// Holds grid layout settings for the list page; gridScaleData and isDataLock are read here but
    /// not declared in this class.
    /// </summary>
    public class HyokaGaikokugoKatudoItiranLogic : BaseLogic, IHyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// Chooses both the caption for the name column in AddDataColumnLeft and whether data lock
        /// makes the content cells read-only in AddDataColumnRight.
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        protected float defaultFontSize = 8F;
        protected float defaultFontHeight = 16F;

        /// <summary>
        /// Initial font only; AddDataColumnLeft and AddDataColumnRight each replace it with a font
        /// of size FONT_SIZE_SCORE before measuring cells.
        /// </summary>
        protected Font defaultFont = new Font("ＭＳ ゴシック", 12, FontStyle.Regular);

        /// <summary>
        /// Default text box shape: 5 lines of 68 characters, returned by GetDefaultSettingData when
        /// the settings XML gives no value.
        /// </summary>
        private int defaultLineRows = 5;
        private int defaultCols = 68;        
        /// <summary>
        /// Maximum input length given to every custom type that has no matching element in the
        /// limits XML.
        /// </summary>
        private int defaultValidMaxLength = 1024;

        #region 表示関連のメソッド
        /// <summary>
        /// Picks every width, height and font size from the large-font flag, for example a name
        /// column of 180 in large mode and 120 otherwise. NARROW_HEIGHT stays 21 in both modes.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            gridScaleData = new GridScaleData();

            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            gridScaleData.NARROW_HEIGHT = 21;

            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14F : 9F;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14F : 9F;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14F : 9F;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16F : 12F;
        }

        /// <summary>
        /// Returns a fresh object holding the 5-row, 68-column defaults, so callers can change it
        /// without touching the fields.
        /// </summary>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            DefaultCustomSettingData defaultCustom = new DefaultCustomSettingData();
            defaultCustom.DefaultLineRows = defaultLineRows;
            defaultCustom.DefaultCols = defaultCols;
            return defaultCustom;
        }


        /// <summary>
        /// 文字数制限を行うデータを取得する。
        /// </summary>
        /// <param name="xparams"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            // One entry per used custom type, in ORDERNO order; on any exception the entries built
            // so far are returned instead of an error.
            List<ValidateData> validateData = new List<ValidateData>();

            try
            {
                var customTypeOrdered = customType.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES).OrderBy(o=>o.ORDERNO).ToList();

                foreach (var validate in customTypeOrdered.ToList())
                {
                    var dummyValue = new ValidateData();
                    var customCode = validate.CUSTOM_TYPE_CD.ToString();

                    // For a type whose CUSTOM_TYPE_CD is 3 the key is NAIYO_KANTEN_3, which is
                    // what a Name attribute in xparams has to match.
                    dummyValue.KEY = "NAIYO_KANTEN_" + customCode;
                    dummyValue.VALUE = defaultValidMaxLength.ToString();
                    dummyValue.CAPTION = validate.CUSTOM_TYPE_NAME;
                    validateData.Add(dummyValue);
                }

                // With no XML, every type keeps the 1024-character limit and its own type name as
                // caption.
                if (xparams != null)
                {
                    // Skips the DEFAULT element; every other child's MaxLength and Caption replace
                    // the values of the entry with the same key. XML elements whose key matches no
                    // used type are ignored.
                    foreach (XElement xelm in xparams.Elements().Where(q => (string)q.Attribute("Name") != "DEFAULT").AsEnumerable())
                    {
                        ValidateData validate = validateData.Where(q => q.KEY == xelm.Attribute("Name").Value).FirstOrDefault();
                        if (validate != null)
                        {
                            validate.VALUE = xelm.Attribute("MaxLength").Value;
                            validate.CAPTION = xelm.Attribute("Caption").Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reading a missing attribute's Value ends up here, and the method still returns
                // the partly overridden list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return validateData;
        }

        /// <summary>
        /// 文字数制限用XMlから値を取得する。
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // Stays null when no entry has the key or the lookup throws, so callers must check for
            // null.
            ValidateData dummyValue = null;

            try
            {
                var validate = validateData.Where(q => q.KEY == keyName).FirstOrDefault();
                if (validate != null)
                {
                    // Returns a new object with copied fields, so changes by the caller do not
                    // alter the entry held in validateData.
                    dummyValue = new ValidateData();
                    dummyValue.KEY = validate.KEY;
                    dummyValue.VALUE = validate.VALUE;
                    dummyValue.CAPTION = validate.CAPTION;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return dummyValue;
        }

        /// <summary>
        /// 一覧表左列を取得するメソッド
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize)
        {
            // Rebuilt at score size so the height measured below matches the font used in the
            // content cells.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            string[][] columnCaption = new string[][] { 
                new string[]{ "JIDO_NAME", "名　前" } ,new string[]{ "GAKKI_NAME", "学　期" } 
            };

            //デフォルトのフォント行数、行の桁数を取得する。
            DefaultCustomSettingData defaultCustom = GetDefaultSettingData();

            // ITIRAN uses the student-name caption; any other page type uses the term caption
            // under the same JIDO_NAME column.
            var columnList = pageType == PAGE_INPUT_TYPE.ITIRAN ? columnCaption[0] : columnCaption[1];

            //見出し部有効記録文字列
            List<AddGridColumnSetting> headerLeAsterisk = new List<AddGridColumnSetting>();

            XElement lineElm = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The DEFAULT element's LineCols attribute sets the number of text lines. Without it 5
            // is used, and a value that is not an integer makes int.Parse throw.
            int defaultLineRows = lineElm != null ? int.Parse(lineElm.Attribute("LineCols").Value) : defaultCustom.DefaultLineRows;
            // Measures a box of that many lines by one character, and only its height is used, so
            // these columns match the height of the multi-line content cells.
            customSize = GetCellWidthAndHeightOfWinGrid(defaultLineRows, 1, defaultFont);

            var colNumber = 0;

            // Number and name sit at grid positions (0,0) and (1,0). Both are read-only with a
            // light yellow background.
            headerLeAsterisk.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
            
                HeaderCaption = "番号",
                OriginXY = new int[2] { colNumber ,0},
                SpanXY = new int[2] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            //見出し部有効記録文字列
            headerLeAsterisk.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = columnList[1],
                
                OriginXY = new int[2] { ++colNumber, 0 },
                SpanXY = new int[2] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });

            // Every other JidoData property gets its own column flagged InnerFlg with an empty
            // caption. These two are skipped because they were added above with full settings.
            var customFields = new string[]{ "JIDO_NAME", "SYUSSEKI_BANGO" };
            var type = typeof(JidoData);
            var pps = type.GetProperties();
            foreach (var pp in pps)
            {
                if (!customFields.Contains(pp.Name))
                {
                    headerLeAsterisk.Add(new AddGridColumnSetting()
                    {
                        ColumnName = pp.Name,
                        HeaderCaption = string.Empty,
                        
                        InnerFlg = true
                    });
                }
            }

            return headerLeAsterisk;
        }

        /// <summary>
        /// 一覧表右列を取得するメソッド
        /// </summary>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size headerSize)
        {
            // Same score-size font as the left side, so both halves measure with matching line
            // heights.
            defaultFont = new Font("ＭＳ ゴシック", gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);

            List<AddGridColumnSetting> headerNaiyoCustom = new List<AddGridColumnSetting>();

            //デフォルトのフォント行数、行の桁数を取得する。
            DefaultCustomSettingData defaultCustom = GetDefaultSettingData();

            Size customSize;
            XElement eachElm = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // LineCols from the DEFAULT element sets both the row count and the default width
            // below; without it 5 rows and 68 columns are used.
            int defaultLineRows = eachElm != null ? int.Parse(eachElm.Attribute("LineCols").Value) : defaultCustom.DefaultLineRows;
            int defaultCols = eachElm != null ? int.Parse(eachElm.Attribute("LineCols").Value) : defaultCustom.DefaultCols;
            // headerSize gives the height for every content cell and is returned to the caller as
            // the overall cell size.
            headerSize = GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);
            var colNumber = 0;

            // Each used type, in ORDERNO order, takes the next column index, starting at 0.
            var jidoData = customType.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES).OrderBy(o => o.ORDERNO).ToList();
            foreach (var score in jidoData.ToList())
            {
                var customCode = score.CUSTOM_TYPE_CD.ToString();

                // A per-type NAIYO_KANTEN_<code> element can set that column's width through
                // LineLength. Without one the width falls back to 68, not to the DEFAULT element's
                // value.
                eachElm = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + customCode);
                defaultCols = eachElm != null ? int.Parse(eachElm.Attribute("LineLength").Value) : defaultCustom.DefaultCols;
                // Width comes from that type's character count, while the row count stays the
                // default for all types.
                customSize = GetCellWidthAndHeightOfWinGrid(defaultLineRows, defaultCols, defaultFont);

                headerNaiyoCustom.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width > 0 ? false : true,
                    ColumnName = "HEAD_CUSTOM_" + customCode,
                    HeaderCaption = score.CUSTOM_TYPE_NAME,
                    OriginXY = new int[2] { colNumber, 0 },
                    SpanXY = new int[2] { 1, 1 },

                    PreferredLabelSizeWH = new Size(customSize.Width, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });

                // The content cell sits in row 1 under its caption in row 0, at the same column
                // index. Its NAIYO_CUSTOM_<code> name matches the DataTable column built by
                // CreateCustomTuutiKomokuForGridData.
                headerNaiyoCustom.Add(new AddGridColumnSetting()
                {
                    InnerFlg = customSize.Width > 0 ? false : true,
                    ColumnName = "NAIYO_CUSTOM_" + customCode,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[2] { colNumber, 1 },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredCellSizeWH = new Size(customSize.Width, headerSize.Height),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.EllipsisWord,
                    LabelPosition = InfragisticsLabelPosition.Left,
                    BackColor = (isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White,
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? true : false,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    ImeMode = ImeMode.On
                });

                // Moves to the next column position only after both the caption and the content
                // cell for this type have been added.
                colNumber++;
            }

            // The trailing columns carry keys and student fields with an empty caption and
            // InnerFlg set. Their names match DataTable columns, so those values travel with each
            // row.
            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            headerNaiyoCustom.Add(new AddGridColumnSetting()
            {
                ColumnName = "CUSTOM_TYPE_CD ",
                HeaderCaption = string.Empty,
                
                InnerFlg = true
            });

            return headerNaiyoCustom;
        }

        #endregion


        #region GAIKOKUGO_KATUDO以降

        /// <summary>
        /// Copies each cached record into a JidoSidoTuutiData, renaming the type code to
        /// CUSTOM_TYPE_CD and NAIYO to NAIYO_CUSTOM. The setting argument is not read.
        /// </summary>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<GAIKOKUGO_KATUDO_DAT> cacheData, CurrentSettingValues setting)
        {

            var ret = new List<JidoSidoTuutiData>();

            try
            {
                foreach (var data in cacheData.ToList())
                {
                    var jidoSidoTuutiData = new JidoSidoTuutiData();
                    jidoSidoTuutiData.CLASS_CD = data.CLASS_CD;
                    jidoSidoTuutiData.JIDO_CD = data.JIDO_CD;
                    jidoSidoTuutiData.GAKKI_CD = data.GAKKI_CD; ;
                    jidoSidoTuutiData.CUSTOM_TYPE_CD = data.GAIKOKUGO_KATUDO_TYPE_CD;
                    jidoSidoTuutiData.NAIYO_CUSTOM = data.NAIYO;

                    ret.Add(jidoSidoTuutiData);
                }
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it wrapped in an ApplicationException, so unlike the
                // validation helpers a failure here reaches the caller.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の外国語活動の時間の記録のデータ取得に失敗しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// Loads the records of the current class from the data context and maps them the same way
        /// as the cache overload. Records of every term come back, and
        /// CreateCustomTuutiKomokuForGridData later filters by GakkiCd.
        /// </summary>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {

            var ret = new List<JidoSidoTuutiData>();

            try
            {
                var dat = dc.GAIKOKUGO_KATUDO_DAT.FindLlstByClassCd(setting.ClassCd);

                foreach (var data in dat.ToList())
                {
                    var jidoSidoTuutiData = new JidoSidoTuutiData();
                    jidoSidoTuutiData.CLASS_CD = data.CLASS_CD;
                    jidoSidoTuutiData.JIDO_CD = data.JIDO_CD;
                    jidoSidoTuutiData.GAKKI_CD = data.GAKKI_CD; ;
                    jidoSidoTuutiData.CUSTOM_TYPE_CD = data.GAIKOKUGO_KATUDO_TYPE_CD;
                    jidoSidoTuutiData.NAIYO_CUSTOM = data.NAIYO;

                    ret.Add(jidoSidoTuutiData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の外国語活動の時間の記録のデータ取得に失敗しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 記録データの一覧からDataTableにセットする
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData,
            List<UserCustomKomokuData> customTypeData,
            List<zaltaZo.Data.Entities.JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Builds one row per student: fixed key columns followed by one NAIYO_CUSTOM_<code>
            // text column per used type.
            var ret = new DataTable();

            try
            {
                // NENDO is declared but never filled here, so it stays DBNull in every row.
                ret.Columns.Add("NENDO", typeof(int));
                ret.Columns.Add("CLASS_CD", typeof(int));
                ret.Columns.Add("JIDO_CD", typeof(int));
                ret.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                ret.Columns.Add("JIDO_NAME", typeof(string));
                ret.Columns.Add("GAKKI_CD", typeof(int));
                
                var customTypeOrdered = customTypeData.Where(q => q.IS_USE == (int)BOOL_YES_NO.YES).OrderBy(o => o.ORDERNO).ToList();

                foreach (var custom in customTypeOrdered.ToList())
                {
                    var customCode = custom.CUSTOM_TYPE_CD.ToString();
                    ret.Columns.Add("NAIYO_CUSTOM_" + customCode, typeof(string));
                }

                // Rows follow the order of jidoData, and CLASS_CD and GAKKI_CD come from the
                // current settings, not from the records.
                foreach (var jido in jidoData)
                {
                    var dr = ret.NewRow();
                    dr["CLASS_CD"] = setting.ClassCd;
                    dr["JIDO_CD"] = jido.JIDO_CD;
                    dr["JIDO_NAME"] = jido.JIDO_NAME;
                    dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    dr["GAKKI_CD"] = setting.GakkiCd;

                    foreach (var custom in customTypeOrdered.ToList())
                    {
                        var customCode = custom.CUSTOM_TYPE_CD.ToString();
                        // Matches the current term, the student and the type. When several records
                        // match only the first is used, and with no match the cell stays DBNull.
                        var jtuutiData = jidoSidoTuutiData.Where(q => q.GAKKI_CD == setting.GakkiCd &&
                                                                           q.JIDO_CD == jido.JIDO_CD &&
                                                                           q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD).FirstOrDefault();
                        if (jtuutiData != null)
                        {
                            dr["NAIYO_CUSTOM_" + customCode] = jtuutiData.NAIYO_CUSTOM;
                        }
                    }

                    ret.Rows.Add(dr);
                }


            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it wrapped, so an incomplete table is never
                // returned.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("外国語活動の記録の項目データの取得に失敗しました。", ex);
            }

            return ret;
        }


        #endregion

        #region GAIKOKUGO_KATUDO_DAT

        /// <summary>
        /// Replaces all records of the current class and term with the grid's contents. Every
        /// failure, including an exception, returns ExceedColumnWordCount, and ProcessingSuccess is
        /// returned only when every insert succeeds.
        /// </summary>
        public ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting)
        {
            var ret = ResultEnumStatus.ProcessingSuccess;

            // The delete for the class and term runs first, so the inserts below do not duplicate
            // records. Any later failure leaves that delete and the earlier inserts as they are,
            // because this method does not undo them.
            try
            {
                // データを削除する
                if (!dc.GAIKOKUGO_KATUDO_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                    return ResultEnumStatus.ExceedColumnWordCount;

                // Called once, before any ExecuteParametrerOfInsert call in the loop.
                dc.GAIKOKUGO_KATUDO_DAT.SetPrepareOfInsert();
                foreach (DataRow dr in customGridDataTable.Rows)
                {
                    foreach (DataColumn dc1 in customGridDataTable.Columns)
                    {
                        // Each NAIYO_ column gives one record per row, so a student gets one
                        // record for every used type, even when the cell is empty.
                        if (dc1.ColumnName.StartsWith("NAIYO_"))
                        {
                            // For NAIYO_CUSTOM_3 the split gives NAIYO, CUSTOM and 3, and the
                            // third part, 3, is the type code. A column name without a numeric
                            // third part throws and is caught below.
                            var parameters = dc1.ColumnName.Split('_');
                            int customCode = int.Parse(parameters[2]);
                            var customCd = parameters[2];

                            // パラメータを設定する
                            var dat = new GAIKOKUGO_KATUDO_DAT(); ;
                            dat.GAKUNEN_CD = setting.GakunenCd;
                            dat.CLASS_CD = setting.ClassCd;
                            dat.GAKKI_CD = setting.GakkiCd;
                            // The cast expects the boxed int that
                            // CreateCustomTuutiKomokuForGridData stores in JIDO_CD. A DBNull value
                            // throws here.
                            dat.JIDO_CD = (int)dr["JIDO_CD"];
                            dat.GAIKOKUGO_KATUDO_TYPE_CD = customCode;
                            // An empty cell, which is DBNull, is stored as null rather than as an
                            // empty string.
                            dat.NAIYO = dr["NAIYO_CUSTOM_" + customCd].Equals(DBNull.Value) ? null : dr["NAIYO_CUSTOM_" + customCd].ToString();

                            // The first failed insert stops the whole save at once, and the
                            // remaining rows and columns are not written.
                            if (!dc.GAIKOKUGO_KATUDO_DAT.ExecuteParametrerOfInsert(dat))
                                return ResultEnumStatus.ExceedColumnWordCount;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged as warnings and then reported with the same status as
                // a failed insert.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }
            return ret;
        }
        #endregion
    }
}
