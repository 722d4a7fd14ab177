/*
 * Builds the settings screen for a per-grade list of custom items: it sizes and lays out the grid
 * columns, supplies default items, and reads and writes the item list as "setting" elements under
 * an XML node. SetScaleOfGrid fills gridScaleData, which AddDataColumnLeft then reads for every
 * width, height and font size. The two SetIsUse methods decide whether the rename and text columns
 * appear, so both belong before the column list is built. GetCustomTypeDataXML either copies the
 * default list the caller passes in (such as the one from GetDefaultCustomTypeDataTypeList) or
 * parses the stored elements for the current grade, and SetCustomTypeDataXML replaces that grade's
 * elements with the edited list. CustomHeaderName feeds both the name column's header and the
 * validation caption, so a subclass that changes it relabels both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;

using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

using jalleNo.Common.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// トピック・観点設定画面設定のビジネスロジック層です
    /// </summary>
    public class SetteiCustomTypeLogic : BaseLogic , ISetteiCustomTypeLogic
    {
        #region [fields]
        /// <summary>
        /// Base caption for the name column; a subclass constructor runs after this class's
        /// constructor and may overwrite CustomHeaderName with its own text.
        /// </summary>
        private const string DefaultCustomHeaderName = "その他の項目";
        /// <summary>
        /// Normal-font pixel sizes; in large-font mode SetScaleOfGrid swaps in larger literals or
        /// reuses another of these constants, so changing one here can also change a large-font
        /// size.
        /// </summary>
        private const int GridBangoWidth = 60;
        private const int GridIsUseWidth = 40;
        private const int GridHyokaNameWidth = 200;
        private const int GridHyokaNameWidth2 = 100;
        private const int GridHyokaRenameWidth = 150;
        private const int GridCustomTextWidth = 400;
        private const int GridHeadDefHeight = 25;
        private const int GridCellDefHeight = 30;
        /// <summary>
        /// Read only by AddDataColumnLeft: when true the 観点文 column is shown, otherwise
        /// CUSTOM_TYPE_TEXT is added as a hidden column.
        /// </summary>
        protected bool isUseColumnText;
        /// <summary>
        /// When true, AddDataColumnLeft adds the rename column and narrows the name column to
        /// HYOKA_NAME_WIDTH2 (100 instead of 200 at normal font).
        /// </summary>
        protected bool isUseRenameCustomType;

private SetteiProperty setteiProperty = new SetteiProperty();

        /// <summary>
        /// 項目名列の見出し
        /// </summary>
        public string CustomHeaderName { get; set; }
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// ロジッククラスのデフォルトコンストラクタ
        /// </summary>
        public SetteiCustomTypeLogic()
        {
            // Both caption holders start at the default; CustomHeaderName is read later by
            // AddDataColumnLeft and GetValidateValue.
            this.setteiProperty.CaptionName = DefaultCustomHeaderName;
            this.CustomHeaderName = DefaultCustomHeaderName;
        }
        #endregion

        #region [プロパティ]
        /// <summary>
        /// 拡張項目の「観点文」の使用設定
        /// </summary>
        /// <param name="isUse"></param>
        public void SetIsUseColumnText(bool isUse)
        {
            // Takes effect at the next AddDataColumnLeft call; a column list already built keeps
            // its layout.
            this.isUseColumnText = isUse;
        }
        /// <summary>
        /// 拡張項目の「観点名の差し替え」の使用設定
        /// </summary>
        /// <param name="isUse"></param>
        public void SetIsUseRenameCustomType(bool isUse)
        {
            this.isUseRenameCustomType = isUse;
        }
        #endregion

        #region [メソッド]
        /// <summary>
        /// グリッド表示のサイズを初期化
        /// 大きい文字表示に対応
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new GridScaleData is created on each call, so calling again after a font-mode
            // change replaces every size rather than mixing old and new values.
            this.gridScaleData = new GridScaleData();
            this.gridScaleData.DUMMY_WIDTH = 1;
            this.gridScaleData.BANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 80 : GridBangoWidth;
            // In large mode the use column takes GridBangoWidth, giving 60 instead of 40.
            this.gridScaleData.IS_USE_WIDTH = setting.AppRecodeData.IsLargeFontMode ? GridBangoWidth : GridIsUseWidth;
            this.gridScaleData.HYOKA_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 300 : GridHyokaNameWidth;
            // The narrow name width used beside the rename column becomes 150 in large mode by
            // reusing GridHyokaRenameWidth.
            this.gridScaleData.HYOKA_NAME_WIDTH2 = setting.AppRecodeData.IsLargeFontMode ? GridHyokaRenameWidth : GridHyokaNameWidth2;
            this.gridScaleData.HYOKA_RENAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 220 : GridHyokaRenameWidth;
            this.gridScaleData.CUSTOM_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 600: GridCustomTextWidth;
            // Large-mode cell height borrows GridIsUseWidth, giving 40 instead of 30; the header
            // height below goes from 25 to 35.
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? GridIsUseWidth : GridCellDefHeight;
            this.gridScaleData.NARROW_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : GridHeadDefHeight;
            // Header and cell font size moves from 9 to 14 points.
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
        }

        /// <summary>
        /// 入力チェック用の固定値を取得
        /// </summary>
        /// <returns></returns>
        public ValidateData GetValidateValue(string keyName)
        {
            // Stays null when no entry matches keyName or when the lookup throws.
            ValidateData val = null;
            // The table is rebuilt on every call, so CAPTION picks up the current
            // CustomHeaderName; only "CUSTOM_TYPE_NAME" is defined, so any other key yields null.
            ValidateData[] setteiValidateDatas = {
            new ValidateData() {
                        KEY = "CUSTOM_TYPE_NAME", 
                        CAPTION = CustomHeaderName, 
                        VALUE = "64", 
                    },                                  
            };
            try
            {
                // FirstOrDefault gives null for an unknown key; if keys were duplicated the first
                // entry would win.
                ValidateData vd = setteiValidateDatas.Where(q => q.KEY == keyName).FirstOrDefault();
                if (vd != null)
                {
                    // The caller receives a copy of the matching entry, not the table element
                    // itself.
                    val = new ValidateData();
                    val.KEY = vd.KEY;
                    val.VALUE = vd.VALUE;
                    val.CAPTION = vd.CAPTION;
                }
            }
            //環境不備などのExceptionが発生した場合
            catch (Exception ex)
            {
                // Failures are logged as warnings and not rethrown; the caller gets null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            
            return val;
        }

        /// <summary>
        /// 設定画面用グリッドに列を追加します
        /// 左右分割線位置より左列の列設定
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            // Entries come in pairs: a header label (LabelPosition Top, light cyan) and a data
            // cell, both placed at the same grid column intX.
            List<AddGridColumnSetting> retList = new List<AddGridColumnSetting>();
            //呼び出し元から書かれている仕様順

            int intX = 0;
            // intY stays 0, so every label and cell has origin row 1; intX grows by one for each
            // column that is actually shown.
            int intY = 0;

            #region [表示順,＃]

            // Column 0 label; its width matches the order-number cell below so the two line up.
            retList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_BANGO",
                HeaderCaption = "表示順",
                OriginXY = new int[] { intX, intY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.BANGO_WIDTH, this.gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });
            // Read-only order number cell; the order is shown but not edited in this grid.
            retList.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "ORDERNO",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(this.gridScaleData.BANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.LightYellow,
                    IsReadOnly = true,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
            #endregion

            // Column 1: the item code, also read-only.
            intX++;

            #region [項目CD,使用,指標名]
            retList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_CUSTOM_NO",
                HeaderCaption = "項目NO",
                OriginXY = new int[] { intX, intY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.BANGO_WIDTH, this.gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });
            retList.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "CUSTOM_TYPE_CD",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(this.gridScaleData.BANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.LightYellow,
                    IsReadOnly = true,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
            #endregion

            intX++;

            #region [項目CD,使用,指標名]
            retList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_IS_USE",
                HeaderCaption = "使用",
                OriginXY = new int[] { intX, intY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.IS_USE_WIDTH, this.gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });
            // The only checkbox column, and editable.
            retList.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "IS_USE",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(this.gridScaleData.IS_USE_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    CheckBoxDispFlg = true,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Left,
                    BackColor = Color.LightYellow,
                    IsReadOnly = false,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
            #endregion

            // Column 3: the item name.
            intX++;

            #region [項目CD,使用,指標名]
            // Caption comes from CustomHeaderName; the width is HYOKA_NAME_WIDTH2 when renaming is
            // on (100 normal, 150 large), else HYOKA_NAME_WIDTH (200 or 300), and the cell below
            // uses the same choice.
            retList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_CUSTOM_TYPE",
                HeaderCaption = CustomHeaderName,
                OriginXY = new int[] { intX, intY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((isUseRenameCustomType? this.gridScaleData.HYOKA_NAME_WIDTH2 : this.gridScaleData.HYOKA_NAME_WIDTH), this.gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });
            // Editable name with the IME switched on; its column name matches the
            // "CUSTOM_TYPE_NAME" key in GetValidateValue.
            retList.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "CUSTOM_TYPE_NAME",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((isUseRenameCustomType? this.gridScaleData.HYOKA_NAME_WIDTH2 : this.gridScaleData.HYOKA_NAME_WIDTH), this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Left,
                    BackColor = Color.White,
                    IsReadOnly = false,
                    ImeMode = System.Windows.Forms.ImeMode.On,
                    CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
            #endregion

            // With renaming on, the rename column takes x = 4.
            if (isUseRenameCustomType)
            {
                intX++;

                #region [ヘッダCD]
                retList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_CUSTOM_TYPE_RENAME",
                    HeaderCaption = "C4th用観点名",
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.HYOKA_RENAME_WIDTH, this.gridScaleData.NARROW_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                });
                retList.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "CUSTOM_TYPE_RENAME",
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { intX, intY + 1 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(this.gridScaleData.HYOKA_RENAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Left,
                        BackColor = Color.White,
                        IsReadOnly = false,
                        ImeMode = System.Windows.Forms.ImeMode.On,
                        CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                #endregion
            }

            // The text column lands at x = 5 when renaming is on and at x = 4 when it is off,
            // because intX is only advanced for columns that are shown.
            if (isUseColumnText)
            {
                
                intX++;

                retList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_CUSTOM_TYPE_TEXT",
                    HeaderCaption = "観点文",
                    OriginXY = new int[] { intX, intY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.NARROW_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                });
                retList.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "CUSTOM_TYPE_TEXT",
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { intX, intY + 1 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Left,
                        BackColor = Color.White,
                        IsReadOnly = false,
                        ImeMode = System.Windows.Forms.ImeMode.On,
                        CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
            }

            // Properties with a visible layout above; every other property of UserCustomKomokuData
            // becomes a hidden column in the loop below.
            string[] dispColmunList = {
                "CUSTOM_TYPE_CD", 
                "CUSTOM_TYPE_NAME",
                "CUSTOM_TYPE_RENAME",
                "IS_USE",
                "ORDERNO", 
                "CUSTOM_TYPE_TEXT",
            };
            #region [グリッドに表示していない列]
            // Reflection over the public properties of UserCustomKomokuData: each one not listed
            // above is added with InnerFlg and no caption, so values such as GAKUNEN_CD travel
            // with the grid rows without being shown.
            Type type = typeof(UserCustomKomokuData);
            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (!dispColmunList.Contains(property.Name))
                {
                    retList.Add(new AddGridColumnSetting()
                    {
                        ColumnName = property.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true,
                    });
                }
            }
            
            // CUSTOM_TYPE_TEXT is in dispColmunList, so the loop skipped it; when the text column
            // is off it is added here as hidden, so the grid still holds that value.
            if (!isUseColumnText)
            {
                retList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "CUSTOM_TYPE_TEXT",
                    HeaderCaption = string.Empty,
                    InnerFlg = true,
                });
            }

            #endregion
            return retList;
        }

        /// <summary>
        /// 基本プログラムに含まれるデフォルトデータ
        /// </summary>
        /// <returns></returns>
        public virtual List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            List<UserCustomKomokuData> retList = new List<UserCustomKomokuData>();

            // Ten placeholder items: codes 1 to 10, names 項目1 to 項目10, each with ORDERNO equal to
            // its code.
            for (int i = 1; i <= 10; i++)
            {
                UserCustomKomokuData data = new UserCustomKomokuData();
                data.CUSTOM_TYPE_CD = i;
                data.CUSTOM_TYPE_NAME = "項目" + i.ToString();
                data.ORDERNO = i;

                retList.Add(data);

            }
            // ToList returns a new list built from retList.
            return retList.ToList();
        }
        
        /// <summary>
        /// 設定ファイルから取得した指標データ
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="defaultTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="initFlag"></param>
        /// <returns></returns>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> defaultTypeData, CurrentSettingValues setting, bool initFlag)
        {
            List<UserCustomKomokuData> retList = new List<UserCustomKomokuData>();            
            try
            {
                //検索
                bool content = false;
                // A null xelm counts as having no stored data, so the defaults are used.
                if (xelm != null)
                {
                    // True when at least one element's gakunencd text equals GakunenCd as a
                    // string, so grade 3 matches "3" but not "03"; an element with no gakunencd
                    // attribute makes .Value throw, ending in the ApplicationException below.
                    content = (xelm.Elements("setting")
                        .Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).Count() > 0);
                }

                //xmlが存在しないまたは初期化指定されているか場合＝＝基本プログラムのデフォルトデータ取得
                if (!content || initFlag)
                {
                    // Sorted by ORDERNO so the copies are added in display order.
                    List<UserCustomKomokuData> allData = defaultTypeData.OrderBy(o => o.ORDERNO).ToList();
                    //基本プログラムのデフォルトデータをユーザーデータ側に複写する
                    foreach (UserCustomKomokuData data in allData.ToList())
                    {
                        // Each copy takes the current grade and IS_USE = 1, so every default item
                        // starts enabled; only code, name and order are taken from the default.
                        UserCustomKomokuData userKomoku = new UserCustomKomokuData();
                        userKomoku.GAKUNEN_CD = setting.GakunenCd;
                        userKomoku.CUSTOM_TYPE_CD = data.CUSTOM_TYPE_CD;
                        userKomoku.CUSTOM_TYPE_NAME = data.CUSTOM_TYPE_NAME;
                        userKomoku.IS_USE = 1;
                        userKomoku.ORDERNO = data.ORDERNO;
                        retList.Add(userKomoku);
                    }

                }
                else
                {
                    //ユーザーが使用した設定情報があるので、指標順を取得する
                    var contentResult = xelm.Elements("setting")
                            .Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString())
                            .OrderBy(o => o.Attribute("orderno").Value);

                    //指標順にxmlから取得してgridへ列作成
                    foreach (var node in contentResult)
                    {
                        // Elements are ordered by the orderno text; SetCustomTypeDataXML pads it
                        // to two digits, so "02" sorts before "10" as in numeric order.
                        UserCustomKomokuData data = new UserCustomKomokuData();
                        // int.Parse throws on a missing or non-numeric attribute; the catch below
                        // turns that into an ApplicationException.
                        data.GAKUNEN_CD = int.Parse(node.Attribute("gakunencd").Value);
                        data.CUSTOM_TYPE_CD = int.Parse(node.Attribute("id").Value);
                        data.CUSTOM_TYPE_NAME = node.Attribute("value").Value;
                        // Only the exact text "true" enables the item; "True" or any other text
                        // gives 0.
                        data.IS_USE = (byte)(node.Attribute("enable").Value == "true" ? 1 : 0);
                        data.ORDERNO = int.Parse(node.Attribute("orderno").Value);
                        retList.Add(data);
                    }

                }
            }
            catch (Exception ex)
            {
                //ここでのException系統はログのみ。利用者の判断で行わない。
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Logged as an error and rethrown wrapped, so callers see the failure rather than
                // an empty list.
                throw new ApplicationException("外国語活動の記録項目の取得に失敗しました。", ex);
            }
            return retList;
        }

        /// <summary>
        /// 学年ごとの項目設定を設定ファイルへ書き込みます
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="customTypeData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public virtual bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            
            bool retVal = false;
            
            // Elements for setting.GakunenCd are removed first, so saving replaces that grade's
            // list instead of appending duplicates; other grades' elements stay as they are.
            try
            {
                //一度削除
                xelm.Elements("setting")
                    .Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString())
                    .Remove();

                //学年設定を元に再登録
                foreach (UserCustomKomokuData data in customTypeData.ToList())
                {
                    // Attributes mirror what GetCustomTypeDataXML reads: enable as "true" or
                    // "false", orderno padded with "00" (3 becomes "03"); gakunencd is taken from
                    // each item's GAKUNEN_CD, not from setting.
                    XElement newElm = new XElement("setting",
                                        new XAttribute("gakunencd", data.GAKUNEN_CD.ToString()),
                                        new XAttribute("id", data.CUSTOM_TYPE_CD.ToString()),
                                        new XAttribute("value", data.CUSTOM_TYPE_NAME),
                                        new XAttribute("enable", (data.IS_USE == 1? "true" : "false")),
                                        new XAttribute("orderno", data.ORDERNO.ToString("00")));
                    // Appended at the end of xelm; placement does not matter when reading because
                    // the reader sorts by orderno.
                    xelm.Add(newElm);
                }
            }
            //環境不備などのExceptionが発生した場合
            catch (Exception ex)
            {
                // Failures, including a null xelm, are logged as a warning and not rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retVal;
        }
        #endregion

    }
}
