/*
 * Loads every teacher record through the given ConfigDataContext and copies each one into a
 * TeacherData for callers, with start and end performance log entries around the work.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using NPOI.POIFS.FileSystem; // NPOI使用宣言
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data;
using zaltaZo.Main.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;

namespace jalleNo.Main.Logics
{
    public class MainLogic : IMainLogic
    {
        /// <summary>
        /// 教師リストデータの取得
        /// </summary>
        /// <returns></returns>
        public List<TeacherData> GetTeacherListData(ConfigDataContext configDataContext)
        {
            // This start entry pairs with the _E entry below, so the two log lines bracket the
            // load time.
            LoggerWrap.Analyze(PerformanceEnum.Load, "GetTeacherListData_S");
            List<TeacherData> entityList = new List<TeacherData>();
            List<TEACHER_DAT> teacherDatWrapList = configDataContext.TEACHER_DAT.FindLlst();
            TeacherData entity;

            // 基本テーブルリストから、教師データを外部IFに沿うよう変換する
            foreach (TEACHER_DAT teacherDat in teacherDatWrapList)
            {
                entity = new TeacherData();
                entity.TEACHER_CD = teacherDat.TEACHER_CD;
                entity.TEACHER_NAME = teacherDat.TEACHER_NAME;
                entity.TEACHER_FUKU_NAME = teacherDat.TEACHER_FUKU_NAME;
                entity.PASSWORD = teacherDat.PASSWORD;
                entity.HIMITU_SITUMON_CD = teacherDat.HIMITU_SITUMON_CD;
                entity.HIMITU_KOTAE = teacherDat.HIMITU_KOTAE;
                // IS_ADMIN is cast because TeacherData holds it as an int.
                entity.IS_ADMIN = (int)teacherDat.IS_ADMIN;
                entity.SAITEN_FOLDER_PATH = teacherDat.SAITEN_FOLDER_PATH;
                // Each teacher gets one log entry, holding only the code and not the name,
                // password or secret answer.
                LoggerWrap.Analyze(PerformanceEnum.Load, "LIST_TEACHER_CD=" + entity.TEACHER_CD);
                entityList.Add(entity);
            }
            LoggerWrap.Analyze(PerformanceEnum.Load, "GetTeacherListData_E");
            // An empty teacher table gives an empty list.
            return entityList;
        }
    }
}
