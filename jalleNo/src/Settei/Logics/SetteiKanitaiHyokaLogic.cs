/*
 * Builds the grid layout for editing a list of evaluation items for one class and subject, and
 * loads and saves those rows. SetScaleOfGrid fills the shared gridScaleData from the large-font
 * setting, and AddDataColumnLeft reads those sizes, so SetScaleOfGrid has to run first. Both
 * GetKanitaiHyokaDataByKyoka overloads return either the saved rows for the subject or, when none
 * exist or a reset is asked for, fresh rows seeded from the master list. SetKanitaiHyokaData
 * replaces the saved rows for the class and subject, then clears related TOKUTEN_KANITAI_DAT rows,
 * and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using Ent = zaltaZo.Data.Entities;
using System.Drawing;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Settei.Logics;
using jalleNo.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Base.Extensions;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 主体的態度の評価ロジッククラス
    /// </summary>
    public class SetteiKanitaiHyokaLogic : BaseLogic ,ISetteiKanitaiHyokaLogic
    {
        #region 非公開メンバ
        /// <summary>
        /// Base column widths for normal font mode; SetScaleOfGrid widens each one when large-font
        /// mode is on.
        /// </summary>
        private const int GridBangoWidth = 40;      // 番号
        private const int GridIsUseWidth = 40;      //利用
        private const int GridHyokaNameWidth = 220; // 評価項目名

        /// <summary>グリッドのヘッダ行に有効なデフォルト高さ</summary>
        private const int GridHeadDefHeight = 25;
        /// <summary>グリッドの行に有効なデフォルト高さ</summary>
        private const int GridCellDefHeight = 30;
        #endregion

        /// <summary>
        /// 共有オブジェクトのスケールを設定 
        /// </summary>
        /// <param name="setting">設定情報</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new GridScaleData replaces any earlier one on every call, so column settings built
            // before a font-mode change keep the old sizes until AddDataColumnLeft is called
            // again.
            this.gridScaleData = new GridScaleData();
            this.gridScaleData.DUMMY_WIDTH = 1;         //ダミー
            // 番号
            this.gridScaleData.BANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? (GridBangoWidth + 10) : GridBangoWidth;
            // In large-font mode the number and use columns grow by 10, from 40 to 50, and the
            // item-name column grows by 30, from 220 to 250.
            this.gridScaleData.IS_USE_WIDTH = setting.AppRecodeData.IsLargeFontMode ? (GridIsUseWidth + 10) : GridIsUseWidth;
            this.gridScaleData.HYOKA_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? (GridHyokaNameWidth + 30) : GridHyokaNameWidth;
            // DEFAULT_HEIGHT is taken from the data-row height (30, or 40 in large-font mode) and
            // NARROW_HEIGHT from the header height (25, or 35), and AddDataColumnLeft sizes header
            // labels and cells from these.
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? GridCellDefHeight + 10 : GridCellDefHeight;
            this.gridScaleData.NARROW_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? GridHeadDefHeight + 10 : GridHeadDefHeight;
            //フォントサイズを設定する
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode == true ? 14 : 9;
        }

        /// <summary>
        /// 検証値を取得する
        /// </summary>
        /// <param name="keyName">キー</param>
        /// <returns></returns>
        public ValidateData GetValidateValue(string keyName)
        {
            // Stays null when the key is not in the table below or an exception occurs, so callers
            // must handle a null result.
            ValidateData result = null; // 戻り値

            // 標準では以下
            ValidateData[] valDatas = {
                new ValidateData(){ KEY="KANITAI_HYOKA_NAME",     CAPTION="項目名",   VALUE="16"},
            };
            // The table holds one entry, so only the key "KANITAI_HYOKA_NAME" gives a result;
            // VALUE is handed back as the string "16" and the caller has to parse it.
            try
            {
                // 渡されたキーと同じものを返す
                var val = valDatas.Where(q => q.KEY == keyName).FirstOrDefault();
                // FirstOrDefault gives null for an unknown key, and then result is left null.
                if (val != null)
                {
                    // The caller gets a new object with KEY, VALUE and CAPTION copied field by
                    // field, rather than the table entry itself.
                    result = new ValidateData();
                    result.KEY = val.KEY;
                    result.VALUE = val.VALUE;
                    result.CAPTION = val.CAPTION;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged only as a warning and the method still returns, with null
                // unless result was already set.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// グリッドの列設定を作成する
        /// </summary>
        /// <param name="setting">設定情報</param>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            // Each visible column is added as a pair: a header entry with a top label, then a data
            // entry with a left label, both placed at the same origin.
            List<AddGridColumnSetting> retlist = new List<AddGridColumnSetting>();

            // dispX is the column position and goes up by one after each pair; dispY stays 0, so
            // every entry is placed at row 1 (dispY + 1).
            int dispX = 0;
            int dispY = 0;

            // Header entries set PreferredLabelSizeWH with NARROW_HEIGHT, while data entries set
            // PreferredCellSizeWH with DEFAULT_HEIGHT, which gives each column a short header over
            // a taller cell.
            retlist.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_BANGO",
                HeaderCaption = "番号" ,
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // The order number column is editable (IsReadOnly false), and the loaders sort rows by
            // this same ORDERNO value.
            retlist.Add(new AddGridColumnSetting             // 番号
            {
                ColumnName = "ORDERNO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = false,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            // Moves to position 1 for the use column; after the next increment the item-name
            // column sits at position 2.
            dispX = dispX + 1;

            retlist.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_IS_USE",
                HeaderCaption = "利用",
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.IS_USE_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // IS_USE is shown as a checkbox; the loaders seed it as 1 for master rows and
            // otherwise copy the saved value.
            retlist.Add(new AddGridColumnSetting             // 利用
            {
                ColumnName = "IS_USE",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.IS_USE_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                CheckBoxDispFlg = true,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.LightYellow,
                IsReadOnly = false,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });


            dispX = dispX + 1;

            retlist.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANITAI_HYOKA",
                HeaderCaption = "主体的態度の評価項目",
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // The item-name cell turns the IME on and is editable; GetValidateValue holds the
            // validation entry keyed to this column name.
            retlist.Add(new AddGridColumnSetting        // 評価項目名
            {
                ColumnName = "KANITAI_HYOKA_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { dispX, dispY + 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.White,
                IsReadOnly = false,
                ImeMode = System.Windows.Forms.ImeMode.On,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            
            // 以下隠蔽カラム
            retlist.Add(new AddGridColumnSetting        // 組コード
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            // Entries with InnerFlg carry the class code, subject code, item code and delete flag,
            // which the grid does not show as visible cells; they match the remaining fields of
            // KanitaiHyokaData.
            retlist.Add(new AddGridColumnSetting        // 科目コード
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            retlist.Add(new AddGridColumnSetting        // 主体的態度の評価コード
            {
                ColumnName = "KANITAI_HYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            retlist.Add(new AddGridColumnSetting        // 削除フラグ
            {
                ColumnName = "IS_DEL",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
                        
            // The list holds the three visible pairs in left-to-right order, followed by the four
            // hidden columns.
            return retlist;
        }

        /// <summary>
        /// 主体的態度の評価データを渡されたデータから取得する(科目単位)
        /// </summary>
        /// <param name="kanitaihyokaData">主体的態度の評価データ</param>
        /// <param name="setting">取得条件が設定されている条件設定情報</param>
        /// <param name="initFlag">初期化フラグ</param>
        /// <returns>主体的態度の評価データ</returns>
        public List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(List<KANITAI_HYOKA_DAT> kanitaihyokaData, CurrentSettingValues setting, bool initFlag)
        {
            // This overload filters the passed list by KYOKA_CD only and does not look at
            // CLASS_CD, unlike the database overload, which filters by both class and subject.
            var retList = new List<KanitaiHyokaData>();
            try
            {
                // Master rows are used when no passed row matches the subject or when initFlag is
                // true. For example, with initFlag true and three saved rows for the subject, the
                // saved rows are ignored and the master rows are returned.
                if (!kanitaihyokaData.Where(q => q.KYOKA_CD == setting.KyokaCd).Count().Positive() || initFlag)
                {
                    // Each master row, in ORDERNO order, becomes an entry with the class and
                    // subject codes from setting, IS_DEL 0 and IS_USE 1, so a reset marks every
                    // item as in use.
                    var defaultData = GetKanitaiHyokaMaster().OrderBy(o => o.ORDERNO);
                    foreach (KANITAI_HYOKA_MST hyokaMst in defaultData.ToList())
                    {
                        KanitaiHyokaData entity = new KanitaiHyokaData();
                        entity.CLASS_CD = setting.ClassCd;
                        entity.KYOKA_CD = setting.KyokaCd;
                        entity.KANITAI_HYOKA_CD = hyokaMst.KANITAI_HYOKA_CD;
                        entity.KANITAI_HYOKA_NAME = hyokaMst.KANITAI_HYOKA_NAME;
                        entity.IS_DEL = 0;
                        entity.IS_USE = 1;
                        entity.ORDERNO = hyokaMst.ORDERNO;

                        retList.Add(entity);
                    }
                }
                else
                {
                    // Otherwise the matching saved rows are copied field by field in ORDERNO
                    // order, so their own class code and flags are kept.
                    var data = kanitaihyokaData.Where(q => q.KYOKA_CD == setting.KyokaCd).OrderBy(o => o.ORDERNO);
                    foreach (KANITAI_HYOKA_DAT hyokaDat in data.ToList())
                    {
                        KanitaiHyokaData entity = new KanitaiHyokaData();
                        entity.CLASS_CD = hyokaDat.CLASS_CD;
                        entity.KYOKA_CD = hyokaDat.KYOKA_CD;
                        entity.KANITAI_HYOKA_CD = hyokaDat.KANITAI_HYOKA_CD;
                        entity.KANITAI_HYOKA_NAME = hyokaDat.KANITAI_HYOKA_NAME;
                        entity.IS_DEL = hyokaDat.IS_DEL;
                        entity.IS_USE = hyokaDat.IS_USE;
                        entity.ORDERNO = hyokaDat.ORDERNO;

                        retList.Add(entity);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike GetValidateValue, failures are logged as errors and rethrown wrapped in
                // an ApplicationException with the original exception inside, so callers must
                // catch it.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度の評価データの取得に失敗しました。", ex);
            }
            return retList;
        }

        /// <summary>
        /// 主体的態度の評価データをDBから取得する(科目単位)
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">取得条件が設定されている条件設定情報</param>
        /// <param name="initFlag">初期化フラグ</param>
        /// <returns>主体的態度の評価データ</returns>
        public List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(ShukeiDataContext dc, CurrentSettingValues setting, bool initFlag)
        {
            var retList = new List<KanitaiHyokaData>();

            try
            {
                // FindLlst is called with the class and subject codes, here to test whether any
                // saved rows exist and again below to read them.
                if (!dc.KANITAI_HYOKA_DAT.FindLlst(setting.ClassCd, setting.KyokaCd).Count().Positive() || initFlag)
                {
                    // Seeding is the same as in the in-memory overload: master rows in ORDERNO
                    // order with IS_DEL 0 and IS_USE 1, tagged with the class and subject from
                    // setting.
                    var defaultData = GetKanitaiHyokaMaster().OrderBy(o => o.ORDERNO);
                    foreach (KANITAI_HYOKA_MST hyokaMst in defaultData.ToList())
                    {
                        KanitaiHyokaData entity = new KanitaiHyokaData();
                        entity.CLASS_CD = setting.ClassCd;
                        entity.KYOKA_CD = setting.KyokaCd;
                        entity.KANITAI_HYOKA_CD = hyokaMst.KANITAI_HYOKA_CD;
                        entity.KANITAI_HYOKA_NAME = hyokaMst.KANITAI_HYOKA_NAME;
                        entity.IS_DEL = 0;
                        entity.IS_USE = 1;
                        entity.ORDERNO = hyokaMst.ORDERNO;

                        retList.Add(entity);
                    }
                }
                else
                {
                    // Saved rows for this class and subject are read again and copied field by
                    // field, in ORDERNO order.
                    var data = dc.KANITAI_HYOKA_DAT.FindLlst(setting.ClassCd, setting.KyokaCd).OrderBy(o => o.ORDERNO);
                    foreach (KANITAI_HYOKA_DAT hyokaDat in data.ToList())
                    {
                        KanitaiHyokaData entity = new KanitaiHyokaData();
                        entity.CLASS_CD = hyokaDat.CLASS_CD;
                        entity.KYOKA_CD = hyokaDat.KYOKA_CD;
                        entity.KANITAI_HYOKA_CD = hyokaDat.KANITAI_HYOKA_CD;
                        entity.KANITAI_HYOKA_NAME = hyokaDat.KANITAI_HYOKA_NAME;
                        entity.IS_DEL = hyokaDat.IS_DEL;
                        entity.IS_USE = hyokaDat.IS_USE;
                        entity.ORDERNO = hyokaDat.ORDERNO;

                        retList.Add(entity);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown as an ApplicationException, the same way as in
                // the in-memory overload.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度の評価データの取得に失敗しました。", ex);
            }
            return retList;
        }

        /// <summary>
        /// 主体的態度の評価データをDBに登録する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="kanitaiHyokaData">登録する主体的態度の評価データ</param>
        /// <param name="setting">組、科目コードが設定されている条件設定情報(メンバ変数)</param>
        /// <returns></returns>
        public bool SetKanitaiHyokaData(ShukeiDataContext dc, List<KanitaiHyokaData> kanitaiHyokaData, CurrentSettingValues setting)
        {
            // Stays true only if the delete, every insert and the related delete all succeed; each
            // failure returns false at once, and steps already done are not undone inside this
            // method.
            bool result = true;
            try
            {
                // Every saved row for the class and subject from setting is deleted first, so the
                // passed list fully replaces them; an empty list leaves no rows for that class and
                // subject.
                if (!dc.KANITAI_HYOKA_DAT.Delete(setting.ClassCd, setting.KyokaCd))
                {
                    return false;
                }

                // Prepare
                dc.KANITAI_HYOKA_DAT.SetPrepareOfInsert();
                // The insert prepared just above has to come before this loop, because each
                // ExecuteParametrerOfInsert call below relies on it.
                foreach (KanitaiHyokaData data in kanitaiHyokaData.ToList())
                {
                    // Class and subject codes come from each row rather than from setting, while
                    // the delete above used the codes in setting.
                    KANITAI_HYOKA_DAT entity = new KANITAI_HYOKA_DAT();
                    entity.CLASS_CD = data.CLASS_CD;
                    entity.KYOKA_CD = data.KYOKA_CD;
                    entity.KANITAI_HYOKA_CD = data.KANITAI_HYOKA_CD;
                    entity.KANITAI_HYOKA_NAME = data.KANITAI_HYOKA_NAME;
                    entity.IS_DEL = data.IS_DEL;
                    entity.IS_USE = data.IS_USE;
                    entity.ORDERNO = data.ORDERNO;
                    // Insert
                    if (!dc.KANITAI_HYOKA_DAT.ExecuteParametrerOfInsert(entity))
                    {
                        // The first failed insert stops the loop. Later rows are not inserted and
                        // the related TOKUTEN_KANITAI_DAT rows are left in place.
                        return false;
                    }
                }

                //特典・加算点・マイナス点登録で選択された値を削除
                if (!dc.TOKUTEN_KANITAI_DAT.DeleteOfRelatedByKanitaiHyoka(setting.ClassCd, setting.KyokaCd))
                {
                    // Runs only after every row has been inserted. It removes TOKUTEN_KANITAI_DAT
                    // rows for this class and subject that are tied to the evaluation items, so
                    // earlier choices do not point at replaced items.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged only as a warning and turned into a false result instead
                // of being rethrown, unlike the loaders.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }
    }
}
