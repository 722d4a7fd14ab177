/*
 * Reads and writes one teacher's settings for the settings screen. A teacher is copied into a
 * TeacherData either from a cached TEACHER_DAT or from the config database. The list of
 * secret-question choices is built from a constant array. Edits are saved with an
 * update-or-insert, and a teacher is deleted together with its class assignments. The read and
 * question-list methods log an error and rethrow as ApplicationException, while HasPassword,
 * SetTeacherData and DeleteTeacherData log a warning and report failure as false.
 */
namespace jalleNo.Settei.Logics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Models;
    using zaltaZo.Settei.Logics;

    /**
     * 先生情報設定出力ロジック
     */
    public class SetteiTeacherLogic : jalleNo.Common.Logics.BaseLogic, ISetteiTeacherLogic
    {
        /// <summary>
        /// パスワードの有無を取得する。
        /// </summary>
        /// <returns>true: パスワードあり, false: パスワードなし</returns>
        public bool HasPassword(List<TeacherData> teacherData, int teacherCd)
        {
            bool hasPassword = false;
            try
            {
                // FirstOrDefault takes the first teacher whose code matches, so duplicates beyond
                // it are ignored. If none match, it yields null and reading PASSWORD throws; the
                // catch turns that into a warning and a false result.
                string password = teacherData.FirstOrDefault(q => q.TEACHER_CD == teacherCd).PASSWORD;
                // A null password and an empty string both count as no password, which matches the
                // empty string SetTeacherData stores when passwords are switched off.
                if (password != null && password.Length > 0) { hasPassword = true; }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return hasPassword;
        }

        /// <summary>
        /// 秘密質問データを取得する。
        /// </summary>
        /// <returns>秘密質問データのリスト</returns>
        public List<PassHimituSitumonData> GetHimituSitumonData()
        {
            List<PassHimituSitumonData> result = new List<PassHimituSitumonData>();
            try
            {
                for (int i = 0; i < Constants.PASS_HIMITU_SITUMON.Length; i++)
                {
                    PassHimituSitumonData entityData = new PassHimituSitumonData();
                    // The code is the array index, so the first question gets code 0. A stored
                    // HIMITU_SITUMON_CD therefore points at a position in PASS_HIMITU_SITUMON, and
                    // reordering that array changes which text saved codes refer to.
                    entityData.HIMITU_SITUMON_CD = i;
                    entityData.HIMITU_SITUMON_TEXT = Constants.PASS_HIMITU_SITUMON[i];
                    result.Add(entityData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("先生情報の取得処理に失敗しました。", ex);
            }
            return result;
        }

        /// <summary>
        /// キャッシュから先生情報を取得する。
        /// </summary>
        /// <returns>先生情報</returns>
        public TeacherData GetTeacherSetteingData(TEACHER_DAT cacheData)
        {
            // When cacheData is null, the caller gets this empty TeacherData with default field
            // values rather than null.
            TeacherData teacherData = new TeacherData();
            try
            {
                TEACHER_DAT td = cacheData;
                if (td != null)
                {
                    // Only the stored columns are copied, so IS_USE_PASSWORD and
                    // IS_CHANGE_SAITEN_FOLDER_PATH, which SetTeacherData reads, stay at their
                    // defaults here.
                    teacherData = new TeacherData()
                    {
                        TEACHER_CD = td.TEACHER_CD,
                        TEACHER_NAME = td.TEACHER_NAME,
                        TEACHER_FUKU_NAME = td.TEACHER_FUKU_NAME,
                        PASSWORD = td.PASSWORD,
                        HIMITU_SITUMON_CD = td.HIMITU_SITUMON_CD,
                        HIMITU_KOTAE = td.HIMITU_KOTAE,
                        IS_ADMIN = td.IS_ADMIN,
                        SAITEN_FOLDER_PATH = td.SAITEN_FOLDER_PATH
                    };
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("先生情報の取得処理に失敗しました。", ex);
            }
            return teacherData;
        }

        /// <summary>
        /// DBから先生情報を取得する。
        /// </summary>
        /// <returns>先生情報</returns>
        public TeacherData GetTeacherSetteingData(ConfigDataContext dc, CurrentSettingValues settingValues)
        {
            TeacherData teacherData = new TeacherData();
            try
            {
                int teacherCd = settingValues.TeacherCd;
                // The teacher code comes from the current settings; if no row matches, the empty
                // TeacherData is returned, as in the cache overload.
                TEACHER_DAT td = dc.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
                if (td != null)
                {
                    teacherData = new TeacherData()
                    {
                        TEACHER_CD = td.TEACHER_CD,
                        TEACHER_NAME = td.TEACHER_NAME,
                        TEACHER_FUKU_NAME = td.TEACHER_FUKU_NAME,
                        PASSWORD = td.PASSWORD,
                        HIMITU_SITUMON_CD = td.HIMITU_SITUMON_CD,
                        HIMITU_KOTAE = td.HIMITU_KOTAE,
                        IS_ADMIN = td.IS_ADMIN,
                        SAITEN_FOLDER_PATH = td.SAITEN_FOLDER_PATH
                    };
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("先生情報の取得処理に失敗しました。", ex);
            }
            return teacherData;
        }

        /// <summary>
        /// 先生情報をDBに設定する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool SetTeacherData(ConfigDataContext dc, TeacherData teacherData)
        {
            bool result = true;
            try
            {
                // The update-or-insert is prepared on the same context before its parameters are
                // executed further down.
                dc.TEACHER_DAT.SetPrepareOfUpdateOrInsert();
                
                TEACHER_DAT saveData = new TEACHER_DAT();
                saveData.TEACHER_CD = teacherData.TEACHER_CD;
                saveData.TEACHER_NAME = teacherData.TEACHER_NAME;
                saveData.TEACHER_FUKU_NAME = teacherData.TEACHER_FUKU_NAME;
                
                // With passwords off, the password is saved as an empty string and the question
                // and answer as null, so HasPassword later reports false for this teacher.
                if (teacherData.IS_USE_PASSWORD)
                {
                    // パスワード利用時
                    saveData.PASSWORD = teacherData.PASSWORD;
                    saveData.HIMITU_SITUMON_CD = teacherData.HIMITU_SITUMON_CD;
                    saveData.HIMITU_KOTAE = teacherData.HIMITU_KOTAE;
                }
                else
                {
                    // パスワード利用なし時
                    saveData.PASSWORD = string.Empty;
                    saveData.HIMITU_SITUMON_CD = null;
                    saveData.HIMITU_KOTAE = null;
                }
                
                saveData.IS_ADMIN = (byte)teacherData.IS_ADMIN;
                
                // Unless the change flag is set, the folder path is saved as an empty string
                // rather than kept, so a save with the flag false clears any earlier path.
                if (teacherData.IS_CHANGE_SAITEN_FOLDER_PATH)
                {
                    saveData.SAITEN_FOLDER_PATH = teacherData.SAITEN_FOLDER_PATH;
                }
                else
                {
                    saveData.SAITEN_FOLDER_PATH = string.Empty;
                }
                
                // A false result from the execute returns false straight away, and an exception is
                // caught and also gives false.
                if (!dc.TEACHER_DAT.ExecuteParametrerOfUpdateOrInsert(saveData))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// DBから先生情報を削除する。
        /// </summary>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool DeleteTeacherData(ConfigDataContext dc, int teacherCd, bool isAllData)
        {
            bool result = false;
            try
            {
                bool isNoError = true;
                // The teacher row is deleted first, and class assignments are deleted only if that
                // succeeded. If the assignment delete fails, the method returns false even though
                // the teacher delete was already issued through dc.
                if (!dc.TEACHER_DAT.Delete(teacherCd))
                {
                    isNoError = false;
                }
                if (isNoError && !dc.CLASS_ASSIGN_DAT.DeleteByTeacherCd(teacherCd))
                {
                    isNoError = false;
                }
                result = isNoError;
            }
            catch (Exception ex)
            {
                // An exception leaves result at its initial false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
    }
}
