/*
 * Wraps the logged-in user's TEACHER_DAT record and exposes its fields through read-only
 * properties. While no record is set, each getter returns null, or false for IS_ADMIN, so callers
 * need no separate null check. Several properties read the same field under two names, such as
 * TeacherCode and TEACHER_CD. TeacherData must be assigned before SetTeacherData runs, because
 * that method writes into the held record.
 */
using System;

using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;


namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// ログイン情報クラス
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// ユーザー情報を取得、設定する 
        /// </summary>
        private TEACHER_DAT _teacherData;
        /// <summary>
        /// Stores and returns the same TEACHER_DAT reference with no copy, so changes made through
        /// either holder are shared.
        /// </summary>
        public TEACHER_DAT TeacherData
        {
            get
            {
                return this._teacherData;
            }
            set
            {
                this._teacherData = value;
            }
        }

        /// <summary>
        /// 担任コードを取得する 
        /// </summary>
        public int? TeacherCode
        {
            get
            {
                if (this.TeacherData != null)
                {
                    return TeacherData.TEACHER_CD;
                }
                return null;
            }
        }
        public int? TEACHER_CD
        {
            get
            {
                if (this.TeacherData != null)
                {
                    return TeacherData.TEACHER_CD;
                }
                return null;
            }
        }

        /// <summary>
        /// 担任者氏名を取得する 
        /// </summary>
        public String TeacherName 
        {
            get 
            {
                if (this.TeacherData != null)
                {
                    return TeacherData.TEACHER_NAME;
                }
                return null;
            }
        }
        public String TEACHER_NAME 
        {
            get 
            {
                if (this.TeacherData != null)
                {
                    return TeacherData.TEACHER_NAME;
                }
                return null;
            }
        }
        public String TEACHER_FUKU_NAME 
        {
            get 
            {
                if (this.TeacherData != null)
                {
                    return TeacherData.TEACHER_FUKU_NAME;
                }
                return null;
            }
        }

        /// <summary>
        /// パスワードを取得する
        /// </summary>
        public string Password
        {
            get
            {
                if (_teacherData != null)
                {
                    return _teacherData.PASSWORD;
                }
                return null;
            }
        }
        public String PASSWD
        {
            get
            {
                if (_teacherData != null)
                {
                    return this._teacherData.PASSWORD;
                }
                return null;
            }
        }

        /// <summary>
        /// 管理者
        /// </summary>
        public bool IS_ADMIN
        {
            get
            {
                // Returns true only when a record is loaded and its IS_ADMIN byte equals 1; 0, 2
                // or any other value counts as not admin.
                return this._teacherData == null ? false : this._teacherData.IS_ADMIN == 1;
            }
        }

        public void SetTeacherData(TeacherData teacherData)
        {
            // Copies each field into the object already held instead of replacing it. If
            // TeacherData is still null, this throws a NullReferenceException, and any other
            // holder of that object sees the new values.
            _teacherData.TEACHER_CD = teacherData.TEACHER_CD;
            _teacherData.TEACHER_NAME = teacherData.TEACHER_NAME;
            _teacherData.TEACHER_FUKU_NAME = teacherData.TEACHER_FUKU_NAME;
            _teacherData.PASSWORD = teacherData.PASSWORD;
            _teacherData.HIMITU_SITUMON_CD = teacherData.HIMITU_SITUMON_CD;
            _teacherData.HIMITU_KOTAE = teacherData.HIMITU_KOTAE;
            // The cast narrows the value to the byte that the IS_ADMIN getter compares with 1.
            _teacherData.IS_ADMIN = (byte)teacherData.IS_ADMIN;
            _teacherData.SAITEN_FOLDER_PATH = teacherData.SAITEN_FOLDER_PATH;
        }
    }
}
