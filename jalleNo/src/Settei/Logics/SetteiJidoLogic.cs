/*
 * Supplies the grid layout and row data for a class's JIDO_DAT settings screen, and saves those
 * rows back. SetScaleOfGrid fills gridScaleData with sizes that depend on the font mode.
 * AddDataColumnLeft then reads those sizes to build the column definitions, so SetScaleOfGrid has
 * to run before it. Both GetJidoData overloads always return one JidoData per SYUSSEKI_BANGO from
 * 1 to JidoMaxCount, and CreateJidoCode fills in a code for each empty slot. SetJidoData replaces
 * the class's JIDO_DAT rows and updates a config key, and RemoveAllDataOfJido deletes the matching
 * rows from fourteen other tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定(児童)機能ビジネスロジック
    /// </summary>
    public class SetteiJidoLogic : BaseLogic, ISetteiJidoLogic
    {
        /// <summary>
        /// 児童最大数
        /// </summary>
        private const int JidoMaxCount = 45;

        /// <summary>
        /// 設定域における配置AreaのScale値
        /// </summary>
        /// <param name="setting">現在の操作年度、クラスの情報</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new instance is made on each call, so no value from an earlier font mode survives.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // This width is chosen by IsInitLargeFontChange, while every other value below is
            // chosen by IsLargeFontMode. When that flag is set, the width reuses the JidoMaxCount
            // constant (45); otherwise it is 32.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsInitLargeFontChange
                ? JidoMaxCount
                : 32;
            // In large-font mode most widths grow by half: 150 becomes 225, 120 becomes 180 and 60
            // becomes 90. The height goes from 25 to 35, which is not an exact half step.
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 225 : 150;
            gridScaleData.CUSTOM_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 90 : 60;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 25;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12 : 8;
        }

        /// <summary>
        /// Gridに表示しているBind済みのDataSourceに列を拡張し取得する
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // Columns come back in the order they are added here: the seven visible columns first,
            // then the hidden key columns.
            var addSettings = new List<AddGridColumnSetting>();

            // The number column is read-only in every case and is tinted like the name and code
            // columns.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                IsReadOnly = true,
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                BackColor = Color.LightYellow,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // The code and the two name columns turn the IME on for input; the number, SEIBETU and
            // TENSYUTU columns do not set ImeMode.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_KANRI_CD",
                HeaderCaption = "児童管理コード",
                PreferredLabelSizeWH = new Size(gridScaleData.CUSTOM_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.CUSTOM_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                BackColor = Color.LightYellow,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                ImeMode = System.Windows.Forms.ImeMode.On,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前",
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                BackColor = Color.LightYellow,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                ImeMode = System.Windows.Forms.ImeMode.On,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME_KANA",
                HeaderCaption = "ふりがな",
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                ImeMode = System.Windows.Forms.ImeMode.On,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // The date column is twice DEFAULT_WIDTH, so it is 120 in normal mode and 180 in
            // large-font mode.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "BIRTHDAY",
                HeaderCaption = "生年月日",
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                ImeMode = System.Windows.Forms.ImeMode.On,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // SEIBETU is shown as a value list, and its choices are not set in this method.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "SEIBETU",
                HeaderCaption = "性別",
                IsValueList = true,
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // TENSYUTU is drawn as a check box; GetJidoData sets it to BOOL_YES_NO.NO for empty
            // slots.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "TENSYUTU",
                HeaderCaption = "転出",
                CheckBoxDispFlg = true,
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            //要素管理設定の値でReadOnlyの設定を行う
            var cache = AppCache.GetInstance();

            // When IS_JIDO_MASK is set, every column added so far is locked and recolored with
            // DATALOCK_COLOR.
            if (cache.AppConfigInfo.IS_JIDO_MASK)
            {
                // Only the seven visible columns are in the list at this point, because the
                // InnerFlg columns are appended after this block.
                foreach (var group in addSettings)
                {
                    group.IsReadOnly = true;
                    group.BackColor = Constants.DATALOCK_COLOR;
                    group.ForeColor = Color.Black;
                }
            }

            // These InnerFlg columns have empty captions and carry the keys each row needs.
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_ID",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKUNEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });
            addSettings.Add(new AddGridColumnSetting
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true,
            });

            return addSettings;
        }

        /// <summary>
        /// 児童情報データの取得
        /// </summary>
        /// <param name="cacheData">児童データキャッシュ</param>
        /// <param name="setting">現在の操作年度、クラスの情報</param>
        /// <returns>List(児童情報データ)</returns>
        public List<JidoData> GetJidoData(List<JIDO_DAT> cacheData, CurrentSettingValues setting)
        {
            // The returned list always has exactly JidoMaxCount entries, indexed by slot and not
            // by the cache order. Cached rows whose SYUSSEKI_BANGO falls outside 1..45 never
            // appear.
            var result = new List<JidoData>();

            try
            {
                for (int i = 1; i <= JidoMaxCount; ++i)
                {
                    var jidoData = new JidoData();
                    // If two cached rows share a number, FirstOrDefault keeps only the first one.
                    var jidoDat = cacheData.FirstOrDefault(q => q.SYUSSEKI_BANGO == i);
                    if (jidoDat != null)
                    {
                        jidoData.JIDO_CD = jidoDat.JIDO_CD;
                        jidoData.CLASS_CD = jidoDat.CLASS_CD;
                        jidoData.JIDO_NAME = jidoDat.JIDO_NAME;
                        jidoData.JIDO_NAME_KANA = jidoDat.JIDO_NAME_KANA;
                        jidoData.BIRTHDAY = jidoDat.BIRTHDAY;
                        jidoData.SYUSSEKI_BANGO = jidoDat.SYUSSEKI_BANGO;
                        jidoData.SEIBETU = jidoDat.SEIBETU;
                        jidoData.TENSYUTU = jidoDat.TENSYUTU;
                        jidoData.JIDO_KANRI_CD = jidoDat.JIDO_KANRI_CD;
                    }
                    else
                    {
                        // Passing result, the rows built so far in this call, keeps two empty
                        // slots from getting the same code. For example, slots 3 and 4 both empty
                        // get successive free codes, not the same one.
                        jidoData.JIDO_CD = CreateJidoCode(cacheData, result, setting);
                        jidoData.CLASS_CD = setting.ClassCd;
                        // An empty slot has no name. SetJidoData skips nameless rows, so
                        // placeholder slots are never written to the database.
                        jidoData.SYUSSEKI_BANGO = i;
                        jidoData.TENSYUTU = (byte)BOOL_YES_NO.NO;
                    }

                    result.Add(jidoData);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown as ApplicationException, so callers must catch
                // them. The save and remove methods below return false instead.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// 児童情報データの取得
        /// </summary>
        /// <param name="dc">DBアクセスIF</param>
        /// <param name="setting">現在の操作年度、クラスの情報</param>
        /// <returns>List(児童情報データ)</returns>
        public List<JidoData> GetJidoData(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // Loads the class's rows by setting.ClassCd and builds the same fixed list of
            // JidoMaxCount slots as the cache overload.
            var result = new List<JidoData>();

            try
            {
                // The whole query result is held in memory, and each slot then searches it with
                // FirstOrDefault.
                var jidoDatData = dc.JIDO_DAT.FindLlstByClassCd(setting.ClassCd);

                for (int i = 1; i <= JidoMaxCount; ++i)
                {
                    var jidoData = new JidoData();
                    var jidoDat = jidoDatData.FirstOrDefault(q => q.SYUSSEKI_BANGO == i);
                    if (jidoDat != null)
                    {
                        jidoData.JIDO_CD = jidoDat.JIDO_CD;
                        jidoData.CLASS_CD = jidoDat.CLASS_CD;
                        jidoData.JIDO_NAME = jidoDat.JIDO_NAME;
                        jidoData.JIDO_NAME_KANA = jidoDat.JIDO_NAME_KANA;
                        jidoData.BIRTHDAY = jidoDat.BIRTHDAY;
                        jidoData.SYUSSEKI_BANGO = jidoDat.SYUSSEKI_BANGO;
                        jidoData.SEIBETU = jidoDat.SEIBETU;
                        jidoData.TENSYUTU = jidoDat.TENSYUTU;
                        jidoData.JIDO_KANRI_CD = jidoDat.JIDO_KANRI_CD;
                    }
                    else
                    {
                        // The loaded rows and the slots built so far are both checked, so a
                        // generated code never matches a stored or a just-assigned one.
                        jidoData.JIDO_CD = CreateJidoCode(jidoDatData, result, setting);
                        jidoData.CLASS_CD = setting.ClassCd;
                        jidoData.SYUSSEKI_BANGO = i;
                        jidoData.TENSYUTU = (byte)BOOL_YES_NO.NO;
                    }

                    result.Add(jidoData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// 児童情報データの格納
        /// </summary>
        /// <param name="dc">DBアクセスIF</param>
        /// <param name="jidoData">児童情報データ</param>
        /// <param name="isWizardFrom">ウイザードからの呼び出しフラグ</param>
        /// <param name="setting">現在の操作年度、クラスの情報</param>
        public bool SetJidoData(ConfigDataContext dc, List<JidoData> jidoData, bool isWizardFrom, CurrentSettingValues setting)
        {
            // Returns false on the first failing step; nothing in this method restores rows
            // already deleted or inserted.
            var result = true;

            try
            {
                // Every JIDO_DAT row of the class is deleted before the insert, so the list passed
                // in is the complete new content; a student left out of it is gone after the save.
                if (!dc.JIDO_DAT.Delete(setting.ClassCd))
                {
                    return false;
                }

                // SetPrepareOfInsert is called once before the loop, and then each row goes
                // through ExecuteParametrerOfInsert.
                dc.JIDO_DAT.SetPrepareOfInsert();

                // A row is saved only if its name still has text after trailing whitespace is
                // trimmed. Null, empty or all-space names are dropped, so empty slots from
                // GetJidoData are not stored.
                foreach (var jData in jidoData.ToList())
                {
                    if (jData.JIDO_NAME != null && jData.JIDO_NAME.TrimEnd().Length > 0)
                    {
                        var cmdData = new JIDO_DAT();
                        // CLASS_CD is taken from setting, not from the row, so every saved row
                        // belongs to the class being edited.
                        cmdData.CLASS_CD = setting.ClassCd;
                        cmdData.JIDO_CD = jData.JIDO_CD;
                        cmdData.JIDO_NAME = jData.JIDO_NAME;
                        cmdData.JIDO_NAME_KANA = jData.JIDO_NAME_KANA;
                        // If SYUSSEKI_BANGO is null, Value throws InvalidOperationException, and
                        // the catch below turns that into false.
                        cmdData.SYUSSEKI_BANGO = jData.SYUSSEKI_BANGO.Value;
                        cmdData.SEIBETU = jData.SEIBETU;
                        cmdData.TENSYUTU = jData.TENSYUTU;
                        cmdData.BIRTHDAY = jData.BIRTHDAY;
                        // When DispJidoKanriCd is not YES, JIDO_KANRI_CD is saved as null. Because
                        // the rows are deleted and reinserted, earlier codes are cleared too.
                        cmdData.JIDO_KANRI_CD = setting.DispJidoKanriCd == BOOL_YES_NO.YES 
                            ? jData.JIDO_KANRI_CD 
                            : null;

                        if (!dc.JIDO_DAT.ExecuteParametrerOfInsert(cmdData))
                        {
                            return false;
                        }
                    }
                }

                // When called from the wizard, only the JIDO_DAT rows are written and the
                // IS_DISP_JIDO_KANRI_CD config row is left as it was.
                if (!isWizardFrom)
                {
                    var configData = new CONFIG_INFO_DAT();
                    configData.TYPE_CD = (int)CONFIG_INFO_TYPE.DEFAULT;
                    configData.GAKUNEN_CD = -1;
                    configData.CLASS_CD = -1;
                    configData.TEACHER_CD = -1;
                    configData.KEY_NAME = "IS_DISP_JIDO_KANRI_CD";
                    // The flag is stored as the string "1" for YES and "0" for anything else.
                    configData.KEY_VALUE = setting.DispJidoKanriCd == BOOL_YES_NO.YES 
                        ? "1" 
                        : "0";

                    if (!dc.CONFIG_INFO_DAT.Update(configData))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and reported through the false return value;
                // they are not rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 児童設定で行われた変更を元に、児童個人のデータを削除する
        /// </summary>
        public bool RemoveAllDataOfJido(ShukeiDataContext dc, TsuchihyoDataContext dcT, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Runs fourteen deletes in a fixed order: six through dc, then eight through dcT. It
            // stops at the first one that returns false. Which rows each Delete removes is decided
            // by the Delete call from the class code and jidoData. Tables processed before a
            // failure stay changed, since nothing here reverts them.
            var result = true;

            try
            {
                if (!dc.TOKUTEN_DAT.Delete<TOKUTEN_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dc.TOKUTEN_SYOSETUMON_DAT.Delete<TOKUTEN_SYOSETUMON_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dc.TOKUTEN_KANITAI_DAT.Delete<TOKUTEN_KANITAI_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dc.SINDANBUN_KANTEN_DAT.Delete<SINDANBUN_KANTEN_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dc.SINTAI_DAT.Delete<SINTAI_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dc.SPORTS_TEST_DAT.Delete<SPORTS_TEST_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                // From here the deletes use the second context, dcT, so a failure here leaves the
                // six deletes through dc already done.
                if (!dcT.GAKUSYU_DAT.Delete<GAKUSYU_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.GAIKOKUGO_KATUDO_DAT.Delete<GAIKOKUGO_KATUDO_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.SOGO_GAKUSYU_JIKAN_DAT.Delete<SOGO_GAKUSYU_JIKAN_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.TOKUBETU_KATUDO_DAT.Delete<TOKUBETU_KATUDO_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.KODO_DAT.Delete<KODO_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.SOGO_SYOKEN_DAT.Delete<SOGO_SYOKEN_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.SYUKKETU_DAT.Delete<SYUKKETU_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }

                if (!dcT.CUSTOM_TUUTI_KOMOKU_DAT.Delete<CUSTOM_TUUTI_KOMOKU_DAT>(setting.ClassCd, jidoData))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // As in SetJidoData, an exception becomes a logged warning and a false result.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 児童コードの作成
        /// </summary>
        /// <param name="jidoData">児童情報</param>
        /// <param name="jidoNew">新規追加の児童情報</param>
        /// <param name="setting">現在の操作年度、クラスの情報</param>
        /// <returns>整数値(児童コード)</returns>
        public int CreateJidoCode(List<JIDO_DAT> jidoData, List<JidoData> jidoNew, CurrentSettingValues setting)
        {
            // jidoCd stays -1 only if an exception is thrown before the first candidate is
            // assigned.
            var jidoCd = -1;

            try
            {
                // The code is built as a decimal string of Nendo, then the first three characters
                // of ClassCd, then a two-digit slot. For example, Nendo 30 and ClassCd 10205 give
                // "30" + "102" + "01", which is 3010201 on the first pass.
                var nendo = setting.Nendo.ToString();
                var classCd = setting.ClassCd.ToString().Left(3);

                for (int i = 1; i <= JidoMaxCount; ++i)
                {
                    // The "00" format pads 1 to 9 as "01" to "09", so the last part always has two
                    // digits for 1..45.
                    var targetNo = i.ToString("00");

                    // If the joined digits are too large for an int, Convert.ToInt32 throws
                    // OverflowException on the first pass. The catch then logs it and -1 is
                    // returned.
                    jidoCd = Convert.ToInt32(nendo + classCd + targetNo);

                    // A candidate is free only if neither the existing rows nor the rows built so
                    // far in this pass use it. The lowest free slot number wins, so a gap left by
                    // a removed student is reused first.
                    var besideKodoData = jidoData.FirstOrDefault(q => q.JIDO_CD == jidoCd);
                    var besideKodoDataAtNew = jidoNew.FirstOrDefault(q => q.JIDO_CD == jidoCd);
                    if (besideKodoData == null && besideKodoDataAtNew == null)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, so callers get a code back in every case and never
                // an exception from this method.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return jidoCd;
        }
    }
}
