/*
 * Builds the layout, input limits and data for a per-child free-text grid. Its entry columns come
 * from the custom item master rows with IS_USE equal to 1, ordered by ORDERNO and keyed by
 * CUSTOM_TYPE_CD. SetScaleOfGrid fills the shared gridScaleData, which the two column builders
 * then read for widths, heights and font sizes. GetJidoSidoTuutiData loads records,
 * CreateCustomTuutiKomokuForGridData pivots them into one DataTable row per child with a
 * NAIYO_CUSTOM_{code} column per item, and SetSogoGakusyuJikanData writes those columns back after
 * deleting the class and term's existing records. The validation methods map layout XML entries to
 * keys of the form NAIYO_KANTEN_{code}, each with a maximum length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using zaltaZo.TsuchihyoInput.Logics;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;

using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;

using jalleNo.Common.Logics;
using zaltaZo.Data.Enums;
using System.Drawing;
using System.Xml.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 児童の外国語活動の時間の記録入力基本ロジッククラス
    /// 
    /// 業務用付加機能
    /// </summary>
    public class HyokaSogoGakusyuJikanItiranLogic : BaseLogic, IHyokaSogoGakusyuJikanItiranLogic
    {
        /// <summary>
        /// ページタイプ
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        /// <summary>
        /// デフォルトのフォントサイズ
        /// </summary>
        protected float defaultFontSize = 8f;
        /// <summary>
        /// ヘッダ行高さ
        /// </summary>
        protected float defaultFontHeight = 16f;

        /// <summary>
        /// 入力欄を生成するフォント
        /// </summary>
        protected Font defaultFont = new Font("ＭＳ ゴシック", 12f, FontStyle.Regular);
        /// <summary>
        /// 自由記述欄の1セルあたりの高さ
        /// </summary>
        private int defaultLineCols = 8;

        /// <summary>
        /// Fallback lines per cell (4) and grid column width (34), which GetDefaultSettingData
        /// hands to the column builders when the layout XML has no DEFAULT element.
        /// </summary>
        private int defaultLineRows = 4;
        private int defaultCols = 34;

        /// <summary>
        /// 入力エリアの最大文字数
        /// </summary>
        private int defaultValidMaxLength = 1024;


        /// <summary>
        /// Chooses grid sizes from the large-font flag. In large-font mode the name column is 180
        /// wide and the score font is 16; otherwise they are 120 and 12. NARROW_HEIGHT stays 21 in
        /// both modes. AddDataColumnLeft and AddDataColumnRight read these values, so this must be
        /// called before them for their sizes to match the current mode.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting) {

            // A fresh object is made on each call, so switching modes replaces every size rather
            // than mixing old and new values.
            this.gridScaleData = new GridScaleData();
            // ダミー列の横幅
            this.gridScaleData.DUMMY_WIDTH = 1;
            // 出欠番号列の横幅
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            // 児童名列の横幅
            this.gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            // 学期列の横幅
            this.gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;
            // デフォルトの列の横幅
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            // デフォルトの行の高さ
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // ネロータイプの行の高さ
            this.gridScaleData.NARROW_HEIGHT = 21;
            // 児童名のフォントサイズ
            this.gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            // 出欠番のフォントサイズ
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            // ヘッダのフォントサイズ
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            // ラベルのフォントサイズ
            this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 12f;

        }


        /// <summary>
        /// 自動生成時における各列のセルの行数と
        /// グリッド全体の列数を保持しているクラスを返します
        /// </summary>
        public DefaultCustomSettingData GetDefaultSettingData() {

            // A new instance is made per call, so callers may change it without affecting the
            // fields.
            return new DefaultCustomSettingData() {
                DefaultLineRows = defaultLineRows,
                DefaultCols = defaultCols
            };

        }

        
        /// <summary>
        /// 入力文字数制限における各項目のキーと初期値を
        /// List＜＞（データ型を列挙）の形にして返します
        /// </summary>
        /// <param name="xparams"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType) {

            //列挙型を返すための器 － － － － － － － － － － － － － － －
            List<ValidateData> validateProps = new List<ValidateData>();

            // Any exception lands in the catch below and is logged as a warning, and the list
            // built up to that point is returned. Examples are an element lacking a Name, Caption,
            // LineLength or MaxLength attribute, or a null customType.
            try {

                //XMLから入力文字数制限における観点の上限を取得する --------- （デフォルト値以外）
                if (xparams != null) {

                    // Adds to the caller's xparams. Each element named exactly NAIYO_KATUDO,
                    // NAIYO_KANTEN or NAIYO_HYOKA gains a copy named NAIYO_KANTEN_1, _2 or _3, so
                    // the fixed XML names line up with custom item codes 1 to 3. Any other name
                    // leaves atrru null and adds nothing.
                    foreach (XElement xelm in xparams.Elements().AsEnumerable()) {

                        string atrru = null;

                        if (xelm.Attribute("Name").Value == "NAIYO_KATUDO") {
                            atrru = "1";
                        } else if (xelm.Attribute("Name").Value == "NAIYO_KANTEN") {
                            atrru = "2";
                        } else if (xelm.Attribute("Name").Value == "NAIYO_HYOKA") {
                            atrru = "3";
                        }

                        if (atrru != null) {

                            var cell = new XElement("Properity");
                            cell.SetAttributeValue("Type", "Grid.Field");
                            cell.SetAttributeValue("Name", "NAIYO_KANTEN_" + atrru);
                            cell.SetAttributeValue("Caption", xelm.Attribute("Caption").Value);
                            cell.SetAttributeValue("LineLength", xelm.Attribute("LineLength").Value);
                            cell.SetAttributeValue("MaxLength", xelm.Attribute("MaxLength").Value);
                            // The copy is appended to xparams itself, so the final loop below sees
                            // it alongside the original elements.
                            xparams.Add(cell);
                        }
                    }
                }

                // 列挙されたカスタムマスタにおける情報を取得
                List<UserCustomKomokuData> dataList = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                // Every used item starts at defaultValidMaxLength, "1024", with the master name as
                // its caption; only items matched by an XML entry get another limit.
                foreach (var dat in dataList.ToList()) {

                    var validProdata = new ValidateData();

                    string n = dat.CUSTOM_TYPE_CD.ToString();

                    validProdata.KEY = "NAIYO_KANTEN_" + n;
                    validProdata.VALUE = defaultValidMaxLength.ToString();
                    validProdata.CAPTION = dat.CUSTOM_TYPE_NAME;

                    validateProps.Add(validProdata);
                }

                //以下の処理で項目ごとに適する文字数を設定する －－－－－－－－－－－－－－－－－－－－
                if (xparams != null) {
                    // Overrides limits by name. For example, an XML NAIYO_KANTEN with MaxLength
                    // 250 was copied as NAIYO_KANTEN_2, so the entry for custom code 2 becomes
                    // "250" with the XML caption. When several elements share one name, the last
                    // one wins. Elements whose names match no used item are ignored.
                    foreach (var xelm in xparams.Elements().Where(q => (string)q.Attribute("Name") != "DEFAULT").AsEnumerable()) {

                        var validProp = validateProps.Where(q => q.KEY == xelm.Attribute("Name").Value).FirstOrDefault();

                        if (validProp != null) {
                            validProp.VALUE = xelm.Attribute("MaxLength").Value;
                            validProp.CAPTION = xelm.Attribute("Caption").Value;
                        }
                    }
                }

            } catch (Exception e) {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            // Entries follow the ORDERNO order of the used items.
            return validateProps;
        }


        /// <summary>
        /// 入力文字数制限における各項目のキーと初期値を
        /// List＜＞（データ型を列挙）の形にして返します
        /// </summary>
        /// <param name="xparams"></param>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams) {

            List<ValidateData> validateProps = new List<ValidateData>();

            try {

                // A non-null xparams yields one entry per element other than DEFAULT, keyed by its
                // raw Name. So an xparams with no children gives an empty list, not the defaults
                // below.
                if (xparams != null) {
                    foreach (var xelm in xparams.Elements().Where(q => (string)q.Attribute("Name") != "DEFAULT").AsEnumerable()) {

                        var validProp = new ValidateData();
                        validProp.KEY = xelm.Attribute("Name").Value;
                        validProp.VALUE = xelm.Attribute("MaxLength").Value;
                        validProp.CAPTION = xelm.Attribute("Caption").Value;
                        validateProps.Add(validProp);
                    }
                } else {
                    // x4ファイルに記載がない場合
                    ValidateData[] valdatas = {
                                                  new ValidateData() { KEY = "NAIYO_KATUDO", CAPTION = "学習活動",VALUE = "250"},
                                                  new ValidateData() { KEY = "NAIYO_KANTEN", CAPTION = "観　　点",VALUE = "250"},
                                                  new ValidateData() { KEY = "NAIYO_HYOKA",  CAPTION = "評　　価",VALUE = "250"}
                                              };
                    // Used only when no XML is given: three fixed keys, each limited to "250".
                    validateProps = valdatas.ToList();
                }

            } catch (Exception e) {
                // A missing Name, MaxLength or Caption attribute ends the loop here, and the
                // entries made before it are still returned.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return validateProps;
        }

        /// <summary>
        /// 入力文字数制限のリストの中から指定したキー値の値を検索して返します
        /// リスト内に情報が存在しない場合、nullを返します
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName) {

            ValidateData validation = null;

            try {

                // Takes the first entry with the key. A null list throws inside the try and also
                // yields null.
                var validProp = validateData.Where(q => q.KEY == keyName).FirstOrDefault();

                if (validProp != null) {
                    // Returns a copy, so changes the caller makes do not reach the entry held in
                    // validateData.
                    validation = new ValidateData {
                        KEY = validProp.KEY,
                        VALUE = validProp.VALUE,
                        CAPTION = validProp.CAPTION
                    };
                }

            } catch (Exception e) {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return validation;
        }

        /// <summary>
        /// グリッド左側にデータカラムを追加して返します
        /// </summary>
        /// <param name="xelm"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize) {

            // Overwrites the shared measuring font at the score size from gridScaleData, so the
            // measured cell sizes follow the last SetScaleOfGrid call.
            defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            string[][] namesOfName = {
                new string[] { "JIDO_NAME", "名　前" },
                new string[] { "GAKKI_NAME", "学　期" }
            };

            // デザインドキュメント情報（デフォルト情報）
            DefaultCustomSettingData defaults = GetDefaultSettingData();

            // ページタイプにより名前列のキャプションを決める
            string[] names = pageType == PAGE_INPUT_TYPE.ITIRAN ? namesOfName[0] : namesOfName[1];

            // グリッドのデータカラム。			
            List<AddGridColumnSetting> gridColumns = new List<AddGridColumnSetting>();

            //（グリッド自動生成用の行・列数取得）
            XElement xelmLineRowCol = GetValueOfCustomReportSetting(xelm, "DEFAULT");			// 自動生成用の行数・列数・高さ・幅
            // The lines per cell here and the column count below both come from the DEFAULT
            // element's LineCols attribute when it exists, else 4 and 34. A non-numeric value
            // makes int.Parse throw, and nothing in this method catches it. The cell is measured
            // for that line count at width 1, and its height sets the height of the number and
            // name cells.
            int nLineRows = xelmLineRowCol != null ? int.Parse(xelmLineRowCol.Attribute("LineCols").Value) : defaults.DefaultLineRows;  // 1セルあたりの行数

            //  １セルの大きさ
            customSize = GetCellWidthAndHeightOfWinGrid(nLineRows, 1, defaultFont);

            //（グリッド全体の列数取得）
            int nCols = (xelmLineRowCol != null ? int.Parse(xelmLineRowCol.Attribute("LineCols").Value) : defaults.DefaultCols); // 全体の列数

            // Running column index: the number sits at column 0, and the name at column 1 through
            // the iCol += 1 below.
            int iCol = 0;

            //　（重要）以下、出欠、児童名の生成 --------------------------------------------------------
            gridColumns.Add(new AddGridColumnSetting() {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { iCol, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });

            gridColumns.Add(new AddGridColumnSetting() {
                ColumnName = "JIDO_NAME",
                HeaderCaption = names[1],
                OriginXY = new[] { iCol += 1, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, customSize.Height),
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME,

            });

            // Adds one column per other public property of JidoData, each with InnerFlg set and no
            // caption. The two names listed already have visible columns above.
            string[] exceptedColumns = { "JIDO_NAME", "SYUSSEKI_BANGO" };
            Type type = typeof(JidoData);
            System.Reflection.PropertyInfo[] proParams1 = type.GetProperties();

            foreach (System.Reflection.PropertyInfo p in proParams1) {
                if (!exceptedColumns.Contains(p.Name)) {
                    gridColumns.Add(new AddGridColumnSetting() {
                        ColumnName = p.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true
                    });
                }
            }

            // Only the number and name columns carry sizes and positions; the reflected ones have
            // InnerFlg only.
            return gridColumns;
        }

        /// <summary>
        /// グリッド右側にデータカラムを追加して返します
        /// </summary>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size headerSize) {
			
            //列挙型を返すための器
            defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
            List<AddGridColumnSetting> gridColumns = new List<AddGridColumnSetting>();

            // デザインドキュメント情報（デフォルト情報）		
            DefaultCustomSettingData defaults = GetDefaultSettingData();

            //　（重要）グリッド自動生成用の行・列数取得
            //カスタム形式内にDEFAULT行が存在しない場合　デフォルトの行数・列数が使われる。
            //カスタム形式内にDEFAULT行が存在する場合　　「DEFAULT行」の値が使われる。

            XElement xelmLineRowCol = GetValueOfCustomReportSetting(xelm, "DEFAULT");			// 自動生成用の行数・列数・高さ・幅
            // As in AddDataColumnLeft, both numbers come from the DEFAULT element's LineCols when
            // present, else 4 lines and 34 columns.
            int nLineRows = xelmLineRowCol != null ? int.Parse(xelmLineRowCol.Attribute("LineCols").Value) : defaults.DefaultLineRows;  // 1セルあたりの行数
            int nCols = xelmLineRowCol != null ? int.Parse(xelmLineRowCol.Attribute("LineCols").Value) : defaults.DefaultCols;  // 全体の列数

            // The height measured here is used by every input cell below, so all items share one
            // row height.
            headerSize = GetCellWidthAndHeightOfWinGrid(nLineRows, nCols, defaultFont);  //１セルの大きさ

            int iCol = 0;

            //カスタムマスタを基にグリッドのデータカラムを生成
            List<UserCustomKomokuData> dataList = customType.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
            // Each used item, in ORDERNO order, takes one grid column iCol, with its caption at
            // row 0 and its input cell at row 1. The width comes from the LineLength of the
            // NAIYO_KANTEN_{code} element, the key GetValidateInputLength also uses, or 34 if that
            // element is absent. For example, code 3 with LineLength 20 gives a cell measured for
            // 20 columns and the DEFAULT line count.
            foreach (var dat in dataList.ToList()) {

                string atrru = dat.CUSTOM_TYPE_CD.ToString();

                xelmLineRowCol = GetValueOfCustomReportSetting(xelm, "NAIYO_KANTEN_" + atrru);

                nCols = xelmLineRowCol != null ? int.Parse(xelmLineRowCol.Attribute("LineLength").Value) : defaults.DefaultCols;
                // A measured width of zero or less sets InnerFlg on both the caption and input
                // columns, as the internal columns at the end have it. When data is locked on the
                // ITIRAN page, the input cell is read-only with DATALOCK_COLOR; otherwise it is
                // white and editable.
                Size customGridFieldSize = GetCellWidthAndHeightOfWinGrid(nLineRows, nCols, defaultFont);

                // 名前を表示するセルのヘッダー
                gridColumns.Add(new AddGridColumnSetting() {
                    InnerFlg = customGridFieldSize.Width <= 0 ? true : false,
                    ColumnName = "HEAD_CUSTOM_" + atrru,
                    HeaderCaption = dat.CUSTOM_TYPE_NAME,
                    OriginXY = new int[] { iCol, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(customGridFieldSize.Width, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                // 実際の入力
                gridColumns.Add(new AddGridColumnSetting() {
                    InnerFlg = customGridFieldSize.Width <= 0 ? true : false,
                    ColumnName = "NAIYO_CUSTOM_" + atrru,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { iCol, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(customGridFieldSize.Width,  //データ列　文字の大きさ
                                                   headerSize.Height),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    CellTrimText = InfragisticsTextTrimming.EllipsisPath,
                    LabelPosition = InfragisticsLabelPosition.Left,		// ヘッダセルのキャプションを左寄せ
                    // データ確定したら子ウィンドウの列入力は受け付けないようにする Start 20110518 ---
                    BackColor = (this.isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN) ? zaltaZo.Data.Constants.Constants.DATALOCK_COLOR : Color.White,
                    IsReadOnly = this.isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN ? true : false,
                    // データ確定したら子ウィンドウの列入力は受け付けないようにする End 20110518 ---
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    CellFontName = "ＭＳ ゴシック",
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    ImeMode = System.Windows.Forms.ImeMode.On
                });

                // The index advances only after both columns are added, so a caption and its input
                // share one column index.
                iCol++;
            }//------------------------------ ここまで　--------------------------------------------

            // 内部で保持する列
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            // These internal column names include key columns of the table from
            // CreateCustomTuutiKomokuForGridData, among them JIDO_CD, CLASS_CD, GAKKI_CD and
            // NENDO.
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            gridColumns.Add(new AddGridColumnSetting() { ColumnName = "CUSTOM_TYPE_CD ", HeaderCaption = string.Empty, InnerFlg = true });

            // The input columns are named NAIYO_CUSTOM_{code}, matching the DataTable columns that
            // SetSogoGakusyuJikanData parses back into item codes.
            return gridColumns;
        }


        /// <summary>
        /// 渡されたレコードリストから、児童の外国語活動の時間の記録リストに変換して返します
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SOGO_GAKUSYU_JIKAN_DAT> cacheData, CurrentSettingValues setting) {

            List<JidoSidoTuutiData> jidoSidoData = new List<JidoSidoTuutiData>();

            try {

                // Copies each record field by field, renaming SOGO_GAKUSYU_JIKAN_TYPE_CD to
                // CUSTOM_TYPE_CD and NAIYO to NAIYO_CUSTOM. Records from every term are kept;
                // CreateCustomTuutiKomokuForGridData later picks the current term.
                foreach (SOGO_GAKUSYU_JIKAN_DAT cach in cacheData.ToList()) {

                    var jsd = new JidoSidoTuutiData();
                    jsd.CLASS_CD = cach.CLASS_CD;
                    jsd.JIDO_CD = cach.JIDO_CD;
                    jsd.GAKKI_CD = cach.GAKKI_CD;
                    jsd.CUSTOM_TYPE_CD = cach.SOGO_GAKUSYU_JIKAN_TYPE_CD;
                    jsd.NAIYO_CUSTOM = cach.NAIYO;

                    jidoSidoData.Add(jsd);
                }

            } catch (Exception e) {
                // Unlike the validation methods, this logs failures as errors and rethrows them
                // wrapped in an ApplicationException with the original as inner exception, so the
                // caller gets no partial list.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("児童の外国語活動の時間の記録のデータ取得に失敗しました。", e);
            }

            return jidoSidoData;
        }

        /// <summary>
        /// 渡されたレコードリストから、外国語活動の記録にデータを変換して返します
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting) {

            List<JidoSidoTuutiData> jidoSidoData = new List<JidoSidoTuutiData>();

            try {
                // Loads the class's records for all terms by setting.ClassCd; the mapping below
                // matches the other overload.
                var un = dc.SOGO_GAKUSYU_JIKAN_DAT.FindLlstByClassCd(setting.ClassCd);

                foreach (SOGO_GAKUSYU_JIKAN_DAT cach in un.ToList()) {

                    var jsd = new JidoSidoTuutiData();
                    jsd.CLASS_CD = cach.CLASS_CD;
                    jsd.JIDO_CD = cach.JIDO_CD;
                    jsd.GAKKI_CD = cach.GAKKI_CD;
                    jsd.CUSTOM_TYPE_CD = cach.SOGO_GAKUSYU_JIKAN_TYPE_CD;
                    jsd.NAIYO_CUSTOM = cach.NAIYO;
                    jidoSidoData.Add(jsd);
                }

            } catch (Exception e) {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("児童の外国語活動の時間の記録のデータ取得に失敗しました。", e);
            }

            return jidoSidoData;
        }

        /// <summary>
        /// 児童の外国語活動の時間の記録　項目を利用して
        /// グリッド表示用のDataTableを作成し、返します。
        /// </summary>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting) {

            //　返すためのテーブル内容の器 ----
            DataTable table = new DataTable();

            try {

                // The first six columns hold per-child keys and display values. The
                // NAIYO_CUSTOM_{code} columns added next hold the text, and
                // SetSogoGakusyuJikanData later reads them back by that name.
                table.Columns.Add("NENDO", typeof(int));  // TBL：NENDO        PK
                table.Columns.Add("CLASS_CD", typeof(int));     // TBL：CLASS_CD         PK
                table.Columns.Add("JIDO_CD", typeof(int));  // TBL：JIDO_CD          PK
                table.Columns.Add("SYUSSEKI_BANGO", typeof(int));    // TBL : SYUSSEKI_BANGO
                table.Columns.Add("JIDO_NAME", typeof(string));           // TBL : JIDO_NAME
                table.Columns.Add("GAKKI_CD", typeof(int));   // TBL：GAKKI_CD          PK

                // 外国語活動の時間記録項目 使用する項目の数だけカラムを追加する ----
                List<UserCustomKomokuData> dataList = customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                // Adds one text column per used item in ORDERNO order; for example, used codes 1
                // and 3 give NAIYO_CUSTOM_1 and NAIYO_CUSTOM_3.
                foreach (var dat in dataList.ToList()) {
                    string n = dat.CUSTOM_TYPE_CD.ToString();
                    table.Columns.Add("NAIYO_CUSTOM_" + n, typeof(string));
                }

                // Makes one row per child in jidoData, in its order, even for a child with no
                // records. NENDO, CLASS_CD and GAKKI_CD come from setting, not from the records.
                foreach (var jido in jidoData) {

                    var dr = table.NewRow();
                    dr["NENDO"] = setting.Nendo;
                    dr["CLASS_CD"] = setting.ClassCd;
                    dr["JIDO_CD"] = jido.JIDO_CD;
                    dr["JIDO_NAME"] = jido.JIDO_NAME;
                    dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    dr["GAKKI_CD"] = setting.GakkiCd;

                    //　学期・児童・項目が一致する記録だけを table　に格納する
                    foreach (var custom in dataList.ToList()) {

                        string n = custom.CUSTOM_TYPE_CD.ToString();

                        // Takes the first record for this term, child and item; with no match, the
                        // cell stays DBNull. For example, with GakkiCd 2, a child whose only
                        // term-2 record is for code 3 gets text in NAIYO_CUSTOM_3 while
                        // NAIYO_CUSTOM_1 stays DBNull.
                        var jido_sido = jidoSidoTuutiData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD).FirstOrDefault();
						if(jido_sido != null)
	                        dr["NAIYO_CUSTOM_" + n] = jido_sido.NAIYO_CUSTOM; //本来の文字
                    }
                    table.Rows.Add(dr);
                }

            } catch (Exception e) {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("外国語活動の記録の項目データの取得に失敗しました。", e);
            }
            // With an empty jidoData, the table still has all its columns but no rows.
            return table;
        }

        /// <summary>
        /// 記録のデータをセットして返します
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting) {

            // Any failure, whether of the delete, of an insert, or an exception, returns
            // ExceedColumnWordCount; otherwise the result is ProcessingSuccess.
            ResultEnumStatus status = ResultEnumStatus.ProcessingSuccess;

            // Deletes every record of the class and term first, so items missing from the table
            // leave no rows behind. If the delete reports false, nothing is inserted.
            try {

                //　クラス・学期の既存データを削除する
                if (!dc.SOGO_GAKUSYU_JIKAN_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd)) {
                    status = ResultEnumStatus.ExceedColumnWordCount;
                    return status;
                }

                // Insert preparation runs once, ahead of all ExecuteParametrerOfInsert calls.
                dc.SOGO_GAKUSYU_JIKAN_DAT.SetPrepareOfInsert();
                foreach (DataRow dr in customGridDataTable.Rows) {

                    foreach (DataColumn c in customGridDataTable.Columns) {

                        // カラム名 NAIYO_CUSTOM_n
                        if (c.ColumnName.StartsWith("NAIYO_")) {

                            // 名称から項目番号を割り出す
                            string[] atri = c.ColumnName.Split('_');
                            // A column name such as "NAIYO_CUSTOM_3" splits into NAIYO, CUSTOM and
                            // 3, so element 2 is the item code, and the value is then read back
                            // from NAIYO_CUSTOM_3. Only the NAIYO_ prefix is checked, so any such
                            // column needs this three-part form or int.Parse throws into the
                            // catch.
                            int atri_r = int.Parse(atri[2]);         //外国語記録項目列．CUSTOM_TYPE_CD

                            // 記録データを作る
                            var param = new SOGO_GAKUSYU_JIKAN_DAT();
                            param.GAKUNEN_CD = setting.GakunenCd;
                            param.CLASS_CD = setting.ClassCd;
                            param.GAKKI_CD = setting.GakkiCd;
                            // The cast needs an int JIDO_CD in every row, as
                            // CreateCustomTuutiKomokuForGridData sets it; DBNull there throws and
                            // is caught below.
                            param.JIDO_CD = (int)dr["JIDO_CD"];
                            param.SOGO_GAKUSYU_JIKAN_TYPE_CD = atri_r;

                            // DBNull becomes null, so each child still gets one record per item
                            // column, with a null NAIYO where no text was entered.
                            param.NAIYO = ((!object.Equals(dr["NAIYO_CUSTOM_" + atri[2]], DBNull.Value)) ? dr["NAIYO_CUSTOM_" + atri[2]].ToString() : null);

                            // The first failed insert stops both loops and returns. Nothing here
                            // undoes the earlier delete or the inserts already made.
                            if (!dc.SOGO_GAKUSYU_JIKAN_DAT.ExecuteParametrerOfInsert(param)) {
                                status = ResultEnumStatus.ExceedColumnWordCount;
                                return status;
                            }
                        }
                    }
                }

            } catch (Exception e) {
                // The exception is only logged as a warning; the caller sees just the status.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                status = ResultEnumStatus.ExceedColumnWordCount;
                return status;

            }
            return status;
        }
    }
}
