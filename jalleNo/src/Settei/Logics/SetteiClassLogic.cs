/*
 * Edits which classes of a grade a teacher is assigned to, either as homeroom teacher or as a
 * subject teacher with one IS_KYOKA_1 to IS_KYOKA_11 flag per subject.
 * CreateClassSettingForGridData turns stored assignments into one grid row per class, with "○"
 * marking the homeroom and each assigned subject. SetClassAssignData reads those marks back
 * through GetValueOfIndex and replaces the teacher's rows for the grade, while
 * SetWizClassAssignData replaces them with a single assignment. Subject codes above 11 have no
 * flag and never appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定_クラスの設定 BLロジック
    /// 先生ごとに、学年の組の学級担任(CLASS_TYPE_CD 1)か、教科の担任(CLASS_TYPE_CD 0 と教科ごとのフラグ)かを扱います。
    /// </summary>
    public class SetteiClassLogic : BaseLogic, ISetteiClassLogic
    {
        /// <summary>グリッドで担当を表す記号</summary>
        private const string MarkOfAssign = "○";

        /// <summary>教科の担当フラグ列の数 (IS_KYOKA_1〜11)</summary>
        private const int KyokaFlagCount = 11;

        /// <summary>
        /// グリッド表示寸法を取得
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // AddDataColumnLeft and CreateColumn size every column from these values, so this must
            // run before them.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.KUMI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 90 : 60;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 30;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// 動的列の追加（左）：組・学級担任・学年の教科ごとの担当
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(List<KyokaData> kyokaData)
        {
            var listColumn = new List<AddGridColumnSetting>();
            int col = 0;
            listColumn.Add(CreateColumn("CLASS_NAME", "組", col++, gridScaleData.KUMI_WIDTH, true));
            listColumn.Add(CreateColumn("IS_TANNIN", "学級担任", col++, gridScaleData.DEFAULT_WIDTH * 2, false));
            // Codes above 11 have no flag property and get no column; for example codes 1, 2, 3
            // and 5 give visible IS_KYOKA_1, 2, 3 and 5 in ORDERNO order.
            var usedKyoka = kyokaData.Where(q => q.KYOKA_CD <= KyokaFlagCount).Select(q => q.KYOKA_CD).ToList();
            foreach (var kyoka in kyokaData.Where(q => q.KYOKA_CD <= KyokaFlagCount).OrderBy(o => o.ORDERNO))
            {
                listColumn.Add(CreateColumn("IS_KYOKA_" + kyoka.KYOKA_CD, kyoka.KYOKA_NAME, col++, gridScaleData.DEFAULT_WIDTH, false));
            }
            // The grid binds SetteiClassGridData, so every other property is an inner column.
            var innerColumns = new List<string> { "NENDO", "TEACHER_CD", "CLASS_CD", "CLASS_ID", "GAKUNEN_CD", "IS_CHECKED_TANNIN", "IS_CHECKED_SENKA_TANNIN" };
            // Flags for codes this grade does not use are added as hidden columns; in the example
            // above these are IS_KYOKA_4 and 6 to 11.
            innerColumns.AddRange(Enumerable.Range(1, KyokaFlagCount).Where(cd => !usedKyoka.Contains(cd)).Select(cd => "IS_KYOKA_" + cd));
            foreach (var name in innerColumns)
            {
                listColumn.Add(new AddGridColumnSetting { ColumnName = name, HeaderCaption = string.Empty, InnerFlg = true });
            }
            return listColumn;
        }

        /// <summary>
        /// Builds one visible column in row 0; the header label is twice the row height, and only
        /// read-only columns get the LemonChiffon background.
        /// </summary>
        private AddGridColumnSetting CreateColumn(string name, string caption, int col, int width, bool isReadOnly)
        {
            return new AddGridColumnSetting
            {
                ColumnName = name,
                HeaderCaption = caption,
                OriginXY = new int[] { col, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(width, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(width, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = isReadOnly ? Color.LemonChiffon : Color.White,
                IsReadOnly = isReadOnly,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            };
        }

        /// <summary>
        /// 先生のクラス設定
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return GetClassAssignDataByTeacher(dc, setting.TeacherCd);
        }

        /// <summary>
        /// 学年のクラス設定 (全先生)
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return GetClassAssignDataByAll(dc.CLASS_ASSIGN_DAT.FindLlstByGakunenCd(setting.GakunenCd));
        }

        /// <summary>
        /// 選択中の学年・組のクラス設定 (全先生)
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByClassId(List<ClassAssignData> allClassSetting, CurrentSettingValues setting)
        {
            // Filters an already loaded list in memory, while the overload below queries the
            // database for the same grade and class.
            return allClassSetting.Where(q => q.GAKUNEN_CD == setting.GakunenCd && q.CLASS_ID == setting.ClassId).ToList();
        }

        /// <summary>
        /// 選択中の学年・組のクラス設定を、データベースから取得します (全先生)。
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByClassId(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return GetClassAssignDataByAll(dc.CLASS_ASSIGN_DAT.FindLlstByGakunenCdAndClassId(setting.GakunenCd, setting.ClassId));
        }

        /// <summary>
        /// 先生にクラスが１つ以上設定されているか
        /// </summary>
        public bool IsRegistClassAssignByTeacher(List<ClassAssignData> classSettingData, CurrentSettingValues setting)
        {
            // An empty list gives false, as does a list holding only other teachers' rows.
            return classSettingData.Any(q => q.TEACHER_CD == setting.TeacherCd);
        }

        /// <summary>
        /// 選択中の学年で使う教科 (表示順)
        /// </summary>
        public List<KyokaData> GetKyokaDataByGakunen(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            return kyokaData.Where(q => q.GAKUNEN_CD == setting.GakunenCd).OrderBy(o => o.ORDERNO).ToList();
        }

        /// <summary>
        /// 学年の組ごとに、先生の担当(学級担任・教科担任)をグリッド行にします。
        /// </summary>
        public List<SetteiClassGridData> CreateClassSettingForGridData(List<ClassAssignData> classAssignData,
            List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            var ret = new List<SetteiClassGridData>();
            // One row is made for each class from GetKumiDataList, whether or not the teacher has
            // an assignment there.
            foreach (var kumi in GetKumiDataList())
            {
                // Only this teacher's assignment in the current grade and class is used, and the
                // first match wins.
                var assign = classAssignData.FirstOrDefault(q => q.TEACHER_CD == setting.TeacherCd
                                                               && q.GAKUNEN_CD == setting.GakunenCd
                                                               && q.CLASS_ID == kumi.CLASS_ID);
                bool isTannin = assign != null && assign.CLASS_TYPE_CD == (byte)ClassType.ClassTeacher;
                // Without an assignment the class code comes from CreateClassCd and the name from
                // the class list; IS_CHECKED_TANNIN and IS_CHECKED_SENKA_TANNIN are never both
                // true, and no assignment sets neither.
                var row = new SetteiClassGridData
                {
                    NENDO = zaltaZo.Properties.Settings.Default.Nendo,
                    TEACHER_CD = setting.TeacherCd,
                    GAKUNEN_CD = setting.GakunenCd,
                    CLASS_ID = kumi.CLASS_ID,
                    CLASS_CD = assign != null ? assign.CLASS_CD : CreateClassCd(setting.GakunenCd, kumi.CLASS_ID),
                    CLASS_NAME = assign != null ? assign.CLASS_NAME : kumi.CLASS_NAME,
                    IS_CHECKED_TANNIN = isTannin,
                    IS_TANNIN = isTannin ? MarkOfAssign : string.Empty,
                    IS_CHECKED_SENKA_TANNIN = assign != null && !isTannin
                };
                // Subject marks appear only on non-homeroom rows whose flag is exactly 1; a
                // homeroom row shows no subject mark even if a flag is stored.
                for (int kyokaCd = 1; kyokaCd <= KyokaFlagCount; kyokaCd++)
                {
                    byte? flag = assign == null ? null : (byte?)assign.GetPropertyValue("IS_KYOKA_" + kyokaCd);
                    row.SetPropertyValue("IS_KYOKA_" + kyokaCd, !isTannin && flag == 1 ? MarkOfAssign : string.Empty);
                }
                ret.Add(row);
            }
            return ret;
        }

        /// <summary>
        /// クラスコード：学年 + 組(２桁) + 0 (例：３年２組は 3020)
        /// </summary>
        private int CreateClassCd(int gakunenCd, int classId)
        {
            // Example: grade 3, class 2 gives "3" + "02" + "0" = 3020, and grade 1, class 12 gives
            // 1120; "00" pads to at least two digits, so class 100 in grade 3 gives 31000.
            return Convert.ToInt32(gakunenCd.ToString() + classId.ToString("00") + "0");
        }

        /// <summary>
        /// 学級担任がすでに決まっているか
        /// </summary>
        public bool IsUsedClassTannin(List<ClassAssignData> classSettingData)
        {
            // Any row in the given list counts, whichever teacher it belongs to; an empty list
            // gives false.
            return classSettingData.Any(q => q.CLASS_TYPE_CD == (byte)ClassType.ClassTeacher);
        }

        /// <summary>
        /// 教科の担任がすでに決まっているか
        /// </summary>
        public bool IsUsedKyoka(List<ClassAssignData> classSettingData, int kyokaCd)
        {
            // A flag counts only when it is exactly 1.
            return classSettingData.Any(q => (byte?)q.GetPropertyValue("IS_KYOKA_" + kyokaCd) == 1);
        }

        /// <summary>
        /// グリッドの担当を、先生の学年のクラス設定として保存します (学年の設定を入れ替えます)。
        /// </summary>
        public bool SetClassAssignData(ConfigDataContext dc, List<SetteiClassGridData> settingGridData, CurrentSettingValues setting)
        {
            try
            {
                // The teacher's rows for the whole grade are deleted first, so classes missing
                // from settingGridData or left unmarked end up unassigned; a failed delete stops
                // before any insert.
                if (!dc.CLASS_ASSIGN_DAT.Delete(setting.TeacherCd, setting.GakunenCd))
                {
                    return false;
                }
                // Insert preparation runs once, before the loop.
                dc.CLASS_ASSIGN_DAT.SetPrepareOfInsert();
                foreach (var row in settingGridData)
                {
                    // isUpdate starts false for each row and GetValueOfIndex only sets it to true,
                    // so after the loop it tells whether any subject cell held the mark.
                    bool isUpdate = false;
                    // Only the exact mark counts as homeroom; any other value means subject
                    // teaching.
                    bool isTannin = row.IS_TANNIN == MarkOfAssign;
                    var data = new CLASS_ASSIGN_DAT
                    {
                        CLASS_CD = row.CLASS_CD,
                        CLASS_NAME = row.CLASS_NAME,
                        TEACHER_CD = setting.TeacherCd,
                        GAKUNEN_CD = setting.GakunenCd,
                        CLASS_ID = row.CLASS_ID,
                        CLASS_TYPE_CD = (byte)(isTannin ? ClassType.ClassTeacher : ClassType.SpecialTeacher)
                    };
                    for (int kyokaCd = 1; kyokaCd <= KyokaFlagCount; kyokaCd++)
                    {
                        byte? flag = GetValueOfIndex(row.GetPropertyValue("IS_KYOKA_" + kyokaCd).ToNullOrString(true), ref isUpdate);
                        // A homeroom row stores every subject flag as null even if subject cells
                        // were marked; a subject row stores 1 for each mark and null elsewhere.
                        data.SetPropertyValue("IS_KYOKA_" + kyokaCd, isTannin ? null : flag);
                    }
                    if (!isTannin && !isUpdate)
                    {
                        // A class with neither the homeroom mark nor any subject mark is not assigned.
                        continue;
                    }
                    // A failed insert returns false at once and later rows are not attempted.
                    if (!dc.CLASS_ASSIGN_DAT.ExecuteParametrerOfInsert(data))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// ウィザードで選んだ１つのクラスを、先生のその学年のクラス設定として保存します。
        /// </summary>
        public bool SetWizClassAssignData(ConfigDataContext dc, ClassAssignData classSetting, CurrentSettingValues setting)
        {
            try
            {
                // Deleting by the teacher and grade taken from classSetting leaves this one class
                // as the teacher's only assignment in that grade once the insert succeeds.
                if (!dc.CLASS_ASSIGN_DAT.Delete(classSetting.TEACHER_CD, classSetting.GAKUNEN_CD))
                {
                    return false;
                }
                dc.CLASS_ASSIGN_DAT.SetPrepareOfInsert();
                var data = new CLASS_ASSIGN_DAT();
                data.CopyFromObject(classSetting, null);
                return dc.CLASS_ASSIGN_DAT.ExecuteParametrerOfInsert(data);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// グリッドの記号を担当フラグにします。「○」は 1 で isUpdate を立て、それ以外は null。
        /// </summary>
        public byte? GetValueOfIndex(string value, ref bool isUpdate)
        {
            // Only the exact mark yields 1, and isUpdate is never reset here, so over the eleven
            // calls for a row it stays true once any cell is marked; marks on subjects 2 and 5
            // give 1 at 2 and 5, null elsewhere, and isUpdate true.
            if (value == MarkOfAssign)
            {
                isUpdate = true;
                return 1;
            }
            return null;
        }
    }
}
