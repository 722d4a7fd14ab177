/*
 * Builds the grid layout, input-length limits and data tables for a class's moral education
 * remarks, and saves edited remarks back to the DOUTOKU_DAT records. SetScaleOfGrid fills the
 * inherited gridScaleData from the large-font setting, and it has to run before AddDataColumnLeft
 * and AddDataColumnRight, because both read widths and font sizes from it. Remarks can be read
 * from a cached DOUTOKU_DAT list or through a TsuchihyoDataContext, and either way they become one
 * grid row per child with the columns SYUSSEKI_BANGO, JIDO_CD, JIDO_NAME and NAIYO. SetDoutokuData
 * then replaces the stored records for the current class and term with the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 道徳の評価一覧ロジッククラス
    /// </summary>
    public class HyokaDoutokuItiranLogic : BaseLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaDoutokuItiranLogic
    {
        // 親ページ選択タイプ
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        #region プローパティ定義

        /// <summary>
        /// フォント高さ初期値
        /// </summary>
        protected float defaultFontHeight = 16f;

        /// <summary>
        /// フォント初期値
        /// </summary>
        protected Font defaultFont = new Font("ＭＳ ゴシック", 12, FontStyle.Regular);

        /// <summary>
        /// 所見欄列数初期値
        /// </summary>
        protected int defaultCols = 68;

        /// <summary>
        /// 所見欄行数初期値
        /// </summary>
        private int defaultLineRows = 5;

        /// <summary>
        /// 所見欄文字数初期値
        /// </summary>
        private int defaultValidMaxLength = 1024;

        #endregion

        #region メソッド定義

        /// <summary>
        /// データグリッドの表示スケールを取得します。
        /// </summary>
        /// <param name="setting"></param>
        /// <remarks>
        /// </remarks>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new GridScaleData is created on each call, so no size from an earlier font mode
            // carries over. The column builders dereference gridScaleData, so it must not be null
            // when they run.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            // Each width, height and font size has two values, chosen by IsLargeFontMode. For
            // example, the name column is 180 wide in large-font mode and 120 otherwise.
            // NARROW_HEIGHT and DUMMY_WIDTH are the same in both modes.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode == true ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode == true ? 180 : 120;
            gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode == true ? 68 : 45;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode == true ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode == true ? 30 : 25;
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode == true ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode == true ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode == true ? 14f : 9f;
            // FONT_SIZE_SCORE (16 or 12) also sets the measuring font that both column builders
            // pass to GetCellWidthAndHeightOfWinGrid, so it drives the computed cell sizes.
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode == true ? 16f : 12f;
        }

        /// <summary>
        /// デフォルト行数、文字数を取得
        /// </summary>
        /// <returns>検証用デフォルト値(DefaultValidateData 行数、文字数)</returns>
        /// <remarks>
        /// </remarks>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // These fallbacks are used when the XML settings have no DEFAULT or NAIYO entry: 5
            // text rows and 68 characters per row.
            return new DefaultCustomSettingData()
            {
                DefaultLineRows = this.defaultLineRows
                ,
                DefaultCols = this.defaultCols
            };
        }

        /// <summary>
        /// 文言の文字数検証用
        /// </summary>
        /// <returns>検証用文言リスト</returns>
        /// <remarks>
        /// </remarks>
        public List<ValidateData> GetValidateInputLength(XElement xparams)
        {
            List<ValidateData> validateData = new List<ValidateData>();
            try
            {
                // With XML, the limits come only from the child elements. Without XML, a single
                // built-in NAIYO limit is used.
                if (xparams != null)
                {
                    //ドキュメント指定から取得
                    foreach (XElement xitem in xparams.Elements().Where(q => ((string)q.Attribute("Name")) != "DEFAULT").AsEnumerable())
                    {
                        ValidateData val = new ValidateData();
                        // The Name, MaxLength and Caption attributes are read through .Value, so
                        // an element without one of them throws. The catch below logs it and
                        // returns the entries added before that element.
                        val.KEY = xitem.Attribute("Name").Value;
                        val.VALUE = xitem.Attribute("MaxLength").Value;
                        val.CAPTION = xitem.Attribute("Caption").Value;
                        validateData.Add(val);

                    }
                }
                else
                {
                    // The fallback limit for NAIYO is the 1024-character default, with the full
                    // section title as its caption.
                    ValidateData[] valids = {
                                         new ValidateData() { KEY = "NAIYO", CAPTION = "学習状況及び道徳性に係る成長の様子", VALUE = this.defaultValidMaxLength.ToString() }
                                     };
                    validateData = valids.ToList();
                }

            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and not rethrown, so callers get a partial or
                // empty list instead of an exception.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // This list is what GetValidateValue searches by KEY.
            return validateData;
        }

        /// <summary>
        /// 文字数検証値取得メソッド
        /// </summary>
        /// <returns>指定keyの検証データ (ValidateData)</returns>
        /// <remarks>
        /// </remarks>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            ValidateData valret = null;
            ValidateData valid = null;
            try
            {
                // If several entries share the key, the first one wins. A null list throws here,
                // and the catch turns that into a null return.
                valid = validateData.Where(q => q.KEY == keyName).FirstOrDefault();
                if (valid != null)
                {
                    // The caller gets a new ValidateData holding the same KEY, VALUE and CAPTION,
                    // so changing the returned object's fields leaves the list entry unchanged.
                    valret = new ValidateData();
                    valret.KEY = valid.KEY;
                    valret.VALUE = valid.VALUE;
                    valret.CAPTION = valid.CAPTION;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // The result is null both when no entry has the key and when the lookup failed, so
            // callers must check for null.
            return valret;
        }

        /// <summary>
        /// 左側表示列の列設定 (WinGridで利用)
        /// </summary>
        /// <param name="xelm">項目設定 (XML)</param>
        /// <param name="customSize">描画エリアの列数に対する文字単価座標</param>
        /// <returns>番号、名前の列設定リスト</returns>
        /// <remarks>
        /// 左側のメッセージ列は、通知表入力ページ親の指定内容 [PAGE_INPUT_TYPE] で変わる
        /// </remarks>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize)
        {
            // The measuring font is rebuilt from the current FONT_SIZE_SCORE on each call, which
            // means it follows the latest SetScaleOfGrid.
            this.defaultFont = new System.Drawing.Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, System.Drawing.FontStyle.Regular);
            // Only the captions are used from these pairs. The inner name column is always
            // JIDO_NAME; its header reads 名前 on the ITIRAN page and 学期 on any other page type.
            string[][] jidoOrGakkihedder = { new string[] { "JIDO_NAME", "名　前" }, new string[] { "GAKKI_NAME", "学　期" } };
            var defaultValue = GetDefaultSettingData();

            // タイプによって表示メッセージ
            var hedder = (this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? jidoOrGakkihedder[0] : jidoOrGakkihedder[1];
            List<AddGridColumnSetting> setting = new List<AddGridColumnSetting>();

            XElement elmDefault = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // The row count comes from the DEFAULT element's LineCols attribute, or from 5 when
            // there is no such element. int.Parse is outside any try block, so a missing or
            // non-numeric attribute throws to the caller.
            int ldefault = (elmDefault != null) ? int.Parse(elmDefault.Attribute("LineCols").Value) : defaultValue.DefaultLineRows;

            //描画エリアから列の文字単価座標を取得し、描けるためのデータを返す
            customSize = GetCellWidthAndHeightOfWinGrid(ldefault, 1, this.defaultFont);

            // i is the running column position, so the number column sits at x=0 and the name
            // column at x=1.
            int i = 0;

            // a-2 出席番号
            setting.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { i, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // a-3 児童名
            setting.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = hedder[1],
                OriginXY = new int[] { ++i, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // Both visible left columns are listed here so that the reflection loop below does not
            // add them a second time.
            var innerColumns = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };

            System.Type hedderType = typeof(zaltaZo.Data.Entities.JidoData);
            // Every public property of JidoData except the two visible ones is added as a hidden
            // (InnerFlg) column. This keeps the other fields of the bound row in the grid without
            // showing them.
            var hedderProps = hedderType.GetProperties();
            foreach (System.Reflection.PropertyInfo obj in hedderProps)
            {
                if (!innerColumns.Contains(obj.Name))
                {
                    setting.Add(new AddGridColumnSetting
                    {
                        ColumnName = obj.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }

            // The two visible columns come first, followed by the hidden JidoData columns in the
            // order reflection returns them.
            return setting;
        }

        /// <summary>
        /// 右側表示列の列設定 (WinGridで利用)
        /// </summary>
        /// <param name="xelm">項目設定 (XML)</param>
        /// <param name="customSize">描画エリアの列数に対する文字単価座標</param>
        /// <returns>道徳の内容の列設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, out Size customSize)
        {
            // The font is reset to the score size here as well, so both sides are measured with
            // the same font even if only this method is called.
            this.defaultFont = new System.Drawing.Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, System.Drawing.FontStyle.Regular);

            // DefaultValueから取得した文字数、行数を渡す
            List<AddGridColumnSetting> setting = new List<AddGridColumnSetting>();

            // デフォルト値取得
            var defaultValue = GetDefaultSettingData();
            // The counter is pre-incremented when the NAIYO column is added, so that column is
            // placed at x=1 and not x=0.
            int i = 0;

            XElement elmDefault = GetValueOfCustomReportSetting(xelm, "DEFAULT");
            // Lines per cell and characters per line are read separately: LineCols from DEFAULT
            // and LineLength from NAIYO. With neither present, the cell is sized for 5 lines of 68
            // characters.
            int ldefault = (elmDefault != null) ? int.Parse(elmDefault.Attribute("LineCols").Value) : defaultValue.DefaultLineRows;

            XElement elmDefaultXelment = GetValueOfCustomReportSetting(xelm, "NAIYO");
            int rdefault = (elmDefaultXelment != null) ? int.Parse(elmDefaultXelment.Attribute("LineLength").Value) : defaultValue.DefaultCols;
            // The returned width and height are used for both the cell and its header, so the
            // remark cell has room for about the configured number of lines and characters at the
            // score font.
            customSize = GetCellWidthAndHeightOfWinGrid(ldefault, rdefault, this.defaultFont);

            // b-1 道徳の内容
            setting.Add(new AddGridColumnSetting
            {
                InnerFlg = (customSize.Width > 0) ? false : true,
                ColumnName = "NAIYO",
                HeaderCaption = "学習状況及び道徳性に係る成長の様子",
                OriginXY = new int[] { ++i, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(customSize.Width, customSize.Height),
                PreferredLabelSizeWH = new Size(customSize.Width, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                CellFontName = "ＭＳ ゴシック",
                CellMultiLine = InfragisticsDefaultableBoolean.True,
                CellTrimText = InfragisticsTextTrimming.Word,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Top,
                BackColor = (this.isDataLock && this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? Constants.DATALOCK_COLOR : Color.White,
                IsReadOnly = (this.isDataLock && this.pageType == PAGE_INPUT_TYPE.ITIRAN) ? true : false,
                ImeMode = System.Windows.Forms.ImeMode.On
            });
            // The key and name columns are listed again as hidden columns on this side, so the
            // right-hand grid's rows also carry them.
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // JIDO_SYUSSEKI_BANGO is declared as a hidden column even though neither data-table
            // builder in this class creates a column with that name.
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // The term name and code are kept as hidden columns alongside the child columns.
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            setting.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // The list holds the single visible NAIYO column followed by six hidden columns. NAIYO
            // is hidden too when the computed width is zero or negative.
            return setting;
        }

        /// <summary>
        /// 児童の道徳のデータ(キャッシュ情報による取得)
        /// </summary>
        /// <param name="cacheData">静的キャッシュデータリスト</param>
        /// <param name="setting">利用クラスの表示、処理モード</param>
        /// <returns>学期、児童の道徳のデータ (JidoSidoTuutiData)</returns>
        /// <remarks>
        /// モデルクラス（DOUTOKU_DAT)を元にデータを取得する
        /// </remarks>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<DOUTOKU_DAT> cacheData, CurrentSettingValues setting)
        {
            var sidoList = new List<JidoSidoTuutiData>();
            try
            {
                // The loop runs over a separate list, so it is not walking the caller's list
                // directly.
                var cloneStaticData = cacheData.ToList();
                foreach (var dou in cloneStaticData.ToList())
                {
                    var sido = new JidoSidoTuutiData();
                    // Only class, child, term and remark text are copied. GAKUNEN_CD is left at
                    // its default value on each result.
                    sido.CLASS_CD = dou.CLASS_CD;
                    sido.JIDO_CD = dou.JIDO_CD;
                    sido.GAKKI_CD = dou.GAKKI_CD;
                    sido.NAIYO = dou.NAIYO;
                    sidoList.Add(sido);
                }
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the validation helpers, read failures are logged and then rethrown as
                // ApplicationException with the original as the inner exception. A null cacheData
                // ends up here.
                throw new ApplicationException("児童の道徳のデータ取得に失敗しました。", ex);
            }
            return sidoList;
        }

        /// <summary>
        /// 児童の道徳のデータ
        /// </summary>
        /// <param name="dc">DB操作オブジェクト</param>
        /// <param name="setting">利用クラスの表示、処理モード</param>
        /// <returns>学期、児童の道徳のデータ (JidoSidoTuutiData)</returns>
        /// <remarks>
        /// テーブルの道徳のデータ [DOUTOKU_DAT] よりクラス単位でデータを取得する
        /// </remarks>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            var sidoList = new List<JidoSidoTuutiData>();
            try
            {
                // Records are filtered by ClassCd only, so the result holds every term for the
                // class, unlike the grid builders, which also filter by term.
                var staticData = dc.DOUTOKU_DAT.FindLlstByClassCd(setting.ClassCd);
                foreach (var dou in staticData.ToList())
                {
                    var sido = new JidoSidoTuutiData();
                    sido.CLASS_CD = dou.CLASS_CD;
                    sido.JIDO_CD = dou.JIDO_CD;
                    sido.GAKKI_CD = dou.GAKKI_CD;
                    sido.NAIYO = dou.NAIYO;
                    sidoList.Add(sido);
                }
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Database read failures are wrapped in the same message as the cache overload, so
                // callers handle both overloads the same way.
                throw new ApplicationException("児童の道徳のデータ取得に失敗しました。", ex);
            }

            return sidoList;
        }

        /// <summary>
        /// 児童所見一覧データ取得
        /// </summary>
        /// <param name="cacheData">静的キャッシュデータリスト</param>
        /// <param name="jidoData">児童ベースデータリスト</param>
        /// <param name="setting">利用クラスの表示、処理モード</param>
        /// <returns>所見一覧画面で利用するデータテーブル (DataTable)</returns>
        /// <remarks>
        /// 所見一覧入力などで利用する [WinGrid] で利用される
        /// </remarks>
        public System.Data.DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                // The column names match the ColumnName values in the layouts, which lets the grid
                // bind them. JIDO_CD is an int column, and SetDoutokuData later casts it back with
                // (int).
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("NAIYO", typeof(string));
                // Only the term is filtered here, not the class, so the cache list must already be
                // limited to the current class. This is a deferred query that is rescanned for
                // every child.
                var douDsh = cacheData.Where(q => q.GAKKI_CD == setting.GakkiCd);
                // Rows follow the order of jidoData, one per child, whether or not the child has a
                // stored remark.
                foreach (var jido in jidoData.ToList())
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    dr["JIDO_CD"] = jido.JIDO_CD;
                    dr["JIDO_NAME"] = jido.JIDO_NAME;
                    // If there are duplicate records for the same child and term, only the first
                    // one's text is shown.
                    var dou = douDsh.FirstOrDefault(q => q.JIDO_CD == jido.JIDO_CD);
                    if (dou != null)
                    {
                        // A child with no record keeps DBNull in NAIYO. SetDoutokuData later turns
                        // that into an empty string.
                        dr["NAIYO"] = dou.NAIYO;
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
            }
            return dt;
        }

        /// <summary>
        /// 児童所見一覧データ取得
        /// </summary>
        /// <param name="dc">DB操作インターフェース</param>
        /// <param name="jidoData">児童ベースデータリスト</param>
        /// <param name="setting">利用クラスの表示、処理モード</param>
        /// <returns>所見一覧画面で利用するデータテーブル (DataTable)</returns>
        /// <remarks>
        /// 所見一覧入力などで利用する [WinGrid] で利用される
        /// 所見はテーブルの道徳のデータ [DOUTOKU_DAT] より取得する（クラス、学期絞り込みを含む）
        /// </remarks>
        public System.Data.DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("NAIYO", typeof(string));
                // The database query narrows by class and term together, so this overload does not
                // depend on the caller filtering first.
                var douDsh = dc.DOUTOKU_DAT.FindLlstByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd);
                foreach (var jido in jidoData.ToList())
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    dr["JIDO_CD"] = jido.JIDO_CD;
                    dr["JIDO_NAME"] = jido.JIDO_NAME;
                    // The match is made per child on JIDO_CD, just like the cache overload, so
                    // both overloads produce the same table for the same data.
                    var dou = douDsh.FirstOrDefault(q => q.JIDO_CD == jido.JIDO_CD);
                    if (dou != null)
                    {
                        dr["NAIYO"] = dou.NAIYO;
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
            }
            return dt;
        }

        /// <summary>
        /// 学級での道徳のデータ登録
        /// </summary>
        /// <param name="dc">DB操作インターフェース(TsuchihyoDataContext)</param>
        /// <param name="doutokuDataTable">道徳のデータ登録データテーブル</param>
        /// <param name="setting">利用クラスの表示、処理モード</param>
        /// <remarks>
        /// 道徳のデータ [DOUTOKU_DAT] に学級コード、学期コード単位でデータレコードを登録する
        /// </remarks>
        public ResultEnumStatus SetDoutokuData(TsuchihyoDataContext dc, DataTable doutokuDataTable, CurrentSettingValues setting)
        {
            var sts = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // The table is created on first save when it does not exist yet, so a save into an
                // empty database still works.
                if (!dc.DOUTOKU_DAT.IsConfirmTable("DOUTOKU_DAT", "TABLE"))
                {
                    dc.DOUTOKU_DAT.CreateTable();
                }

                // Saving replaces the data instead of merging it: every record for this class and
                // term is deleted first, and then every grid row is inserted. A failed delete
                // stops the save before anything is inserted.
                if (!dc.DOUTOKU_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd))
                {
                    // Every failure path returns ExceedColumnWordCount, whatever the actual cause,
                    // so callers cannot tell a delete failure from an insert failure or an
                    // exception.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }
                // The insert is prepared once before the loop, and every row then goes through
                // ExecuteParametrerOfInsert.
                dc.DOUTOKU_DAT.SetPrepareOfInsert();
                foreach (System.Data.DataRow row in doutokuDataTable.Rows)
                {
                    var item = new DOUTOKU_DAT();
                    // Grade, class and term come from the current settings, not from the grid row,
                    // so each inserted record belongs to the selected class and term.
                    item.GAKUNEN_CD = setting.GakunenCd;
                    item.CLASS_CD = setting.ClassCd;
                    item.GAKKI_CD = setting.GakkiCd;
                    // A JIDO_CD that is DBNull or not an int fails this cast. The exception is
                    // caught below and the save reports failure.
                    item.JIDO_CD = (int)row["JIDO_CD"];
                    // A DBNull remark becomes an empty string, so a child with no text is still
                    // stored as a record.
                    item.NAIYO = row["NAIYO"].ToString();
                    if (!dc.DOUTOKU_DAT.ExecuteParametrerOfInsert(item))
                    {
                        // This method stops at the first failed insert. It does not undo the
                        // earlier delete or the rows already inserted.
                        return ResultEnumStatus.ExceedColumnWordCount;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged as warnings here, and the save is reported as failed
                // instead of being rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }
            // ProcessingSuccess is returned only when the delete and every row's insert have
            // succeeded.
            return sts;
        }

        #endregion
    }
}
