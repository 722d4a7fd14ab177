/*
 * Builds and fills the grid for a custom-item list screen, with one row per student and one
 * free-text column per enabled custom item. SetScaleOfGrid must run first, since both column
 * builders read the scale data it creates. AddDataColumnLeft lays out the fixed number and name
 * columns and AddDataColumnRight lays out the custom columns; both take their sizes from optional
 * XML settings, where a DEFAULT element and one element per item hold line counts and lengths.
 * GetJidoSidoTuutiData reads stored records from the database or from a cache, and
 * CreateCustomTuutiKomokuForGridData pivots them into a DataTable. SetCustomKomokuData writes the
 * edited table back by replacing the class's records for the current term. Column names of the
 * form NAIYO_CUSTOM_<code> link the grid layout, the table, the length limits from
 * GetValidateInputLength and the save step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// カスタム項目入力画面ロジック
    /// </summary>
    public class HyokaCustomTypeItiranLogic : BaseLogic, IHyokaCustomTypeItiranLogic
    {
        /// <summary>
        /// Replaces the inherited scale data with fixed pixel and point sizes, taking the larger
        /// value of each pair in large font mode; for example, the name column is 180 wide in that
        /// mode and 120 otherwise. AddDataColumnLeft and AddDataColumnRight read these values, so
        /// this must run before either of them.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            gridScaleData = new GridScaleData();
            this.gridScaleData.DUMMY_WIDTH = 1;
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            this.gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            this.gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 32;
            this.gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 30 : 25;
            // The only size here that stays the same in large font mode.
            this.gridScaleData.NARROW_HEIGHT = 21;
            this.gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            this.gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            this.gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16 : 12;
        }

        /// <summary>
        /// Nothing shown here changes this value, so AddDataColumnLeft always picks the name header
        /// and the data lock always applies to the content cells.
        /// </summary>
        PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;
        /// <summary>
        /// Fallback layout used when the XML settings have no DEFAULT element: 4 lines per cell and
        /// a line length of 24.
        /// </summary>
        int defaultLineRows = 4;
        int defaultCols = 24;
        /// <summary>
        /// Both column builders replace this font with one sized to FONT_SIZE_SCORE, so cells are
        /// measured with the same font size that the content cells display.
        /// </summary>
        Font defaultFont = new Font("ＭＳ ゴシック", 12f, FontStyle.Regular);
        /// <summary>
        /// デフォルトのデータを戻す
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // Builds a new object on every call, so a caller can change it without affecting the
            // defaults.
            var retValue = new DefaultCustomSettingData();
            retValue.DefaultLineRows = this.defaultLineRows;
            retValue.DefaultCols = this.defaultCols;
            return retValue;
        }
        /// <summary>
        /// カスタム項目の文字数制限情報を戻す
        /// </summary>
        /// <param name="xparams"></param>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            var retValue = new List<ValidateData>();

            try
            {
                // Only items whose IS_USE is 1 get a limit, in ORDERNO order, matching the custom
                // columns built by AddDataColumnRight.
                var useLists = customType.Where(q => q.IS_USE == 1).ToList();
                var orderBy = useLists.OrderBy(o => o.ORDERNO).ToList(); ;
                foreach (var item in orderBy.ToList())
                {
                    var vali = new ValidateData();
                    var nums = item.CUSTOM_TYPE_CD.ToString();
                    vali.KEY = "NAIYO_CUSTOM_" + nums;
                    // Default limit of 4000, kept as a string; it is overwritten below when the
                    // settings hold a MaxLength for this key.
                    vali.VALUE = "4000";
                    vali.CAPTION = item.CUSTOM_TYPE_NAME;
                    retValue.Add(vali);

                }

                if (xparams != null)
                {
                    // Every element except DEFAULT is matched by its Name attribute against the
                    // keys, and a name with no used item is ignored. For example,
                    // Name="NAIYO_CUSTOM_3" MaxLength="200" lowers the limit for code 3 from 4000
                    // to 200 and replaces its caption.
                    foreach (var xelm in xparams.Elements().Where(q => ((string)q.Attribute("Name")) != "DEFAULT").AsEnumerable())
                    {
                        var validate = retValue.Where(q => q.KEY == xelm.Attribute("Name").Value).FirstOrDefault();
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
                // Any exception, such as a null item list or a missing attribute, is logged as a
                // warning. The entries built so far are still returned, and any not yet overridden
                // keep 4000.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retValue;
        }
        /// <summary>
        /// 指定したカスタム項目の上限値をバリデートする
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            ValidateData retValue = null;
            try
            {
                // Returns a copy of the first entry with the key, so the caller can change it
                // without touching the shared list. The result is null when the key is absent or
                // an exception occurs.
                var val = validateData.Where(q => q.KEY == keyName).FirstOrDefault();
                if (val != null)
                {
                    retValue = new ValidateData();
                    retValue.KEY = val.KEY;
                    retValue.VALUE=val.VALUE;
                    retValue.CAPTION = val.CAPTION;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retValue;
        }
        /// <summary>
        /// グリッドの列左側の列情報を設定する
        /// </summary>
        /// <param name="xelm"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(System.Xml.Linq.XElement xelm,out Size customSize)
        {
            // Takes its size from the scale data, which fails if SetScaleOfGrid has not run.
            this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            string[][] columName = new string[][] {
                    new string[] { "JIDO_NAME", "名　前" },
                    new string[] { "GAKKI_NAME", "学　期" }
                };
            var defaultSetting = this.GetDefaultSettingData();
            // ITIRAN pages use the name caption; any other page type would use the term caption.
            var headers = (this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? columName[0] : columName[1];
            var retValue = new List<AddGridColumnSetting>();
            var xParam = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The line count comes from the LineCols attribute of the DEFAULT element, as in
            // AddDataColumnRight, so both sides use the same count. There is no try block here, so
            // a missing or non-numeric attribute throws to the caller.
            var lineRow = (xParam != null) ? int.Parse(xParam.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            // Uses the same line count and font as AddDataColumnRight and a column count of 1.
            // Only the Height is used, for the cells of the two fixed columns, and the size is
            // also handed back to the caller.
            customSize = this.GetCellWidthAndHeightOfWinGrid(lineRow, 1, this.defaultFont);
            var orderNo = 0;
            // The number column sits at position 0 and the name column at position 1, through
            // ++orderNo. Both are read-only on a yellow background, and their labels use
            // DEFAULT_HEIGHT while their cells use the computed height.
            retValue.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { orderNo, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = System.Drawing.Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            retValue.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = headers[1],
                OriginXY = new int[] { ++orderNo, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = System.Drawing.Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // These two properties were added above. Every other public property of JidoData gets
            // a column with InnerFlg set and no position, size or caption.
            var skipColums = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };
            var type = typeof(JidoData);
            var pros = type.GetProperties();

            foreach (var p in pros)
            {
                if (!skipColums.Contains(p.Name))
                {
                    retValue.Add(
                        new AddGridColumnSetting()
                        {
                            ColumnName = p.Name,
                            HeaderCaption = string.Empty,
                            InnerFlg = true,
                        });
                }
            }

            return retValue;
        }//AddDataColumnLeft

        /// <summary>
        /// グリッドの列右側の列情報を設定する
        /// </summary>
        /// <param name="xelm"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, System.Xml.Linq.XElement xelm, out Size headerSize)
        {
            // Same font sizing as AddDataColumnLeft, so both sides measure cells alike.
            this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            var retValue = new List<AddGridColumnSetting>();
            var defaultSetting = this.GetDefaultSettingData();
            Size customSize;
            var xParam = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // When DEFAULT is present, both the line count and the line length come from its
            // LineCols attribute. For example, LineCols="6" gives 6 lines of 6, and with no
            // DEFAULT element the size is 4 lines of 24.
            var lineRow = (xParam != null) ? int.Parse(xParam.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
            var lineCols = (xParam != null) ? int.Parse(xParam.Attribute("LineCols").Value) : defaultSetting.DefaultCols;
            // Returned to the caller; its Height is used for every content cell, so all rows keep
            // one height whatever each item's line length is.
            headerSize = GetCellWidthAndHeightOfWinGrid(lineRow, lineCols, this.defaultFont);
            var orderNo = 0;

            var useLists = customType.Where(q => q.IS_USE == 1).ToList();
            var orderBy = useLists.OrderBy(o => o.ORDERNO).ToList(); ;
            foreach (var item in orderBy.ToList())
            {
                var nums = item.CUSTOM_TYPE_CD.ToString();
                // An item's own element sets only its line length, through LineLength. The line
                // count stays at the DEFAULT value, and a missing element falls back to 24.
                xParam = this.GetValueOfCustomReportSetting(xelm, "NAIYO_CUSTOM_" + nums);
                lineCols = (xParam != null) ? int.Parse(xParam.Attribute("LineLength").Value) : defaultSetting.DefaultCols;
                customSize = this.GetCellWidthAndHeightOfWinGrid(lineRow, lineCols, this.defaultFont);
                // The header label goes on row 0 and the content cell on row 1 of the same grid
                // position orderNo, both with the item's width. A width of zero or less sets
                // InnerFlg on both columns.
                retValue.Add(new AddGridColumnSetting()
                {
                    InnerFlg = (customSize.Width > 0)?false:true,
                    ColumnName = "HEAD_CUSTOM_" + nums,
                    HeaderCaption = item.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { orderNo, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(customSize.Width, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    ,
                });
                // This name matches the DataTable column made by
                // CreateCustomTuutiKomokuForGridData and the validation key from
                // GetValidateInputLength. When isDataLock is set on an ITIRAN page, the cell
                // becomes read-only in the lock color. The IME is switched on for text entry.
                retValue.Add(new AddGridColumnSetting()
                {
                    InnerFlg = (customSize.Width > 0) ? false : true,
                    ColumnName = "NAIYO_CUSTOM_" + nums,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { orderNo, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(customSize.Width, headerSize.Height),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.Character,
                    LabelPosition = InfragisticsLabelPosition.Left,
                    BackColor = ((this.isDataLock && this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White),
                    IsReadOnly = (this.isDataLock && this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? true : false,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    ImeMode = System.Windows.Forms.ImeMode.On
                });
                // Advances once per item, because the header and content columns share one
                // position.
                orderNo += 1;
            }

            // Identity and key fields are added after the custom columns, each with InnerFlg set
            // and no layout.
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true,
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "JIDO_SYUSSEKI_BANGO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true,
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "JIDO_NAME",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "JIDO_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "CLASS_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "GAKKI_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "GAKKI_NAME",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "NENDO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            retValue.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "CUSTOM_TYPE_CD ",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            return retValue;
        }//AddDataColumnRight

        /// <summary>
        /// カスタム項目データを戻す
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<CUSTOM_TUUTI_KOMOKU_DAT> cacheData, CurrentSettingValues setting)
        {
            var retValue = new List<JidoSidoTuutiData>();

            try
            {
                
                // Copies every cached record without filtering by class or term.
                // CreateCustomTuutiKomokuForGridData later picks out the current term.
                var memoData = cacheData.ToList();
                foreach (var item in memoData.ToList())
                {
                    var memo = new JidoSidoTuutiData();
                    memo.CLASS_CD = item.CLASS_CD;
                    memo.JIDO_CD = item.JIDO_CD;
                    memo.GAKKI_CD = item.GAKKI_CD;
                    memo.CUSTOM_TYPE_CD = item.CUSTOM_TYPE_CD;
                    memo.NAIYO_CUSTOM = item.NAIYO_CUSTOM;
                    retValue.Add(memo);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and then rethrown wrapped with a fixed message, so the
                // caller sees an ApplicationException whose inner exception is the original.
                throw new ApplicationException("児童のカスタム項目のデータ取得に失敗しました。", ex);
            }
            return retValue;
        }
        /// <summary>
        /// カスタム項目データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            var retValue = new List<JidoSidoTuutiData>();

            try
            {
                // Loads every record of the current class across all terms. Term filtering happens
                // when the grid table is built.
                var memoData = dc.CUSTOM_TUUTI_KOMOKU_DAT.FindLlstByClassCd(setting.ClassCd);
                foreach (var item in memoData.ToList())
                {
                    var memo = new JidoSidoTuutiData();
                    memo.CLASS_CD = item.CLASS_CD;
                    memo.JIDO_CD = item.JIDO_CD;
                    memo.GAKKI_CD = item.GAKKI_CD;
                    memo.CUSTOM_TYPE_CD = item.CUSTOM_TYPE_CD;
                    memo.NAIYO_CUSTOM = item.NAIYO_CUSTOM;
                    retValue.Add(memo);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童のカスタム項目のデータ取得に失敗しました。", ex);
            }
            return retValue;
        }
        /// <summary>
        /// カスタム項目のデータテーブルを作成する
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var retValue = new DataTable();

            try
            {
                // The fixed key columns come first, then one string column per used item in
                // ORDERNO order.
                retValue.Columns.Add("NENDO", typeof(int));
                retValue.Columns.Add("CLASS_CD", typeof(int));
                retValue.Columns.Add("JIDO_CD", typeof(int));
                retValue.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                retValue.Columns.Add("JIDO_NAME", typeof(string));
                retValue.Columns.Add("GAKKI_CD", typeof(int));
                var useLists = customTypeData.Where(q => q.IS_USE == 1).ToList();
                var orderBy = useLists.OrderBy(o => o.ORDERNO).ToList(); ;
                foreach (var item in orderBy.ToList())
                {
                    var nums = item.CUSTOM_TYPE_CD.ToString();
                    retValue.Columns.Add("NAIYO_CUSTOM_" + nums, typeof(string));
                }

                // Makes one row per student in the order of jidoData. Year, class and term come
                // from the settings, so the table always describes the current term.
                foreach (var jido in jidoData)
                {
                    var newRow = retValue.NewRow();
                    newRow["NENDO"] = setting.Nendo;
                    newRow["CLASS_CD"] = setting.ClassCd;
                    newRow["JIDO_CD"] = jido.JIDO_CD;
                    newRow["JIDO_NAME"] = jido.JIDO_NAME;
                    newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    newRow["GAKKI_CD"] = setting.GakkiCd;
                    foreach (var custom in useLists.ToList())
                    {
                        var nums = custom.CUSTOM_TYPE_CD.ToString();
                        // Takes the first record for the current term, this student and this item,
                        // so any later duplicates are ignored. With no match the cell stays
                        // DBNull. The loop walks the unsorted list, which is fine because cells
                        // are addressed by column name.
                        var tuuti = jidoSidoTuutiData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD).FirstOrDefault();
                        if (tuuti != null)
                        {
                            newRow["NAIYO_CUSTOM_" + nums] = tuuti.NAIYO_CUSTOM;
                        }
                    }
                    retValue.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure in building the table is logged and rethrown wrapped, so no partly
                // filled table is returned.
                throw new ApplicationException("カスタム項目データの取得に失敗しました。", ex);
            }
            return retValue;
        }

        /// <summary>
        /// カスタム項目コメントを保存する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ResultEnumStatus SetCustomKomokuData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting)
        {
            var retValue = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // Deletes all of the class's records for the term before inserting, so a save
                // replaces the stored data rather than merging with it. A failed delete returns
                // the same status as a failed insert, so callers cannot tell the two apart.
                if (false == dc.CUSTOM_TUUTI_KOMOKU_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                {
                    return ResultEnumStatus.ExceedColumnWordCount;
                }
                dc.CUSTOM_TUUTI_KOMOKU_DAT.SetPrepareOfInsert();
                foreach (DataRow dr in customGridDataTable.Rows)
                {
                    foreach (DataColumn col in customGridDataTable.Columns)
                    {
                        // Columns are chosen by substring, so the key and name columns are skipped
                        // and only content columns are written.
                        if (col.ColumnName.Contains("NAIYO_") || col.ColumnName.Contains("HANTEI_"))
                        {
                            // The code is the third part of the name; for example,
                            // "NAIYO_CUSTOM_12" splits into NAIYO, CUSTOM and 12, giving 12. The
                            // text is always read from NAIYO_CUSTOM_<code>, so a HANTEI_ column
                            // without a matching NAIYO column throws and ends in the catch below.
                            var nameValues = col.ColumnName.Split('_');
                            int CUSTOM_NO = int.Parse(nameValues[2]);
                            var nums = nameValues[2];
                            // An empty cell (DBNull) is still inserted, with null content, so each
                            // student gets one record per content column.
                            var record = new CUSTOM_TUUTI_KOMOKU_DAT
                            {
                                CLASS_CD = setting.ClassCd,
                                GAKKI_CD = setting.GakkiCd,
                                JIDO_CD = (int)dr["JIDO_CD"],
                                CUSTOM_TYPE_CD = CUSTOM_NO,
                                NAIYO_CUSTOM = !object.Equals(dr["NAIYO_CUSTOM_" + nums], System.DBNull.Value) ? dr["NAIYO_CUSTOM_" + nums].ToString() : null
                            };
                            // The first rejected record ends the save at once, and the remaining
                            // records are not inserted.
                            if (false == dc.CUSTOM_TUUTI_KOMOKU_DAT.ExecuteParametrerOfInsert(record))
                            {
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the read methods, this one does not rethrow. Any exception is logged as a
                // warning and reported as ExceedColumnWordCount.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }
            // ProcessingSuccess is returned only when the delete and every insert succeed.
            return retValue;
        }

    }
}//namespace jalleNo.TsuchihyoInput.Logics
