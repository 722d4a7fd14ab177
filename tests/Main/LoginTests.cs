using System;
using System.Collections.Generic;
using System.Linq;
using quateto.Common.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Main
{
    /// <summary>
    /// The login job: the login program sends a teacher code over the pipe and FrmMain's
    /// PreCacheDataLoadData loads that teacher's data into AppCache through its wrappers
    /// (quateto.Main's MainLogic, quateto.Common's BaseLogic). FrmMain itself holds WPF fields and
    /// can't be loaded under Mono, so its steps are taken here in its order, through the same
    /// wrappers and data contexts.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly TestDb db = new TestDb();
        private readonly AppCache cache = AppCache.GetInstance();

        public LoginTests()
        {
            db.Execute("ConfigData2023", "INSERT INTO TEACHER_DAT (TEACHER_NAME, IS_ADMIN) VALUES ('山田', 1)");
            db.Execute("ConfigData2023", "INSERT INTO TEACHER_DAT (TEACHER_NAME, IS_ADMIN) VALUES ('川田', 0)");
            db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (401, '1組', 1, 4, 1, 0)");
            db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (302, '2組', 1, 3, 2, 0)");
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO) VALUES (1, 302, '青木', 1)");
            db.Execute("ConfigData2023", "INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO) VALUES (2, 999, '他組', 1)");
            db.Execute("ConfigData2023", "INSERT INTO KYOKA_LOCK_DAT (TEACHER_CD, CLASS_CD, KYOKA_CD, GAKKI_CD, LOCK) VALUES (1, 302, 3, 1, 1)");
            db.Execute("ConfigData2023", "INSERT INTO KYOKA_LOCK_DAT (TEACHER_CD, CLASS_CD, KYOKA_CD, GAKKI_CD, LOCK) VALUES (2, 0, 1, 1, 1)");
        }

        public void Dispose()
        {
            cache.LoginInfo.TeacherData = null;
            db.Dispose();
        }

        /// <summary>
        /// FrmMain.PreCacheDataLoadData for the teacher code of the login message: returns the
        /// teacher list and the teacher's own classes (the list SetClassWiz checks).
        /// </summary>
        private Tuple<List<TeacherData>, List<ClassAssignData>> Login(int teacherCd)
        {
            var baseLogic = new BaseLogic(BLCLSID.BaseLogic);
            // quateto.Main's wrapper is internal to it, as FrmMain's field uses it.
            Type mainLogicType = Type.GetType("quateto.Main.Logics.MainLogic, quateto.Main", true);
            object mainLogic = Activator.CreateInstance(mainLogicType, BLCLSID.MainLogic);

            ConfigDataContext dataCtx = ConfigDataContext.GetSharedConfigDataContext();
            var sDataCtx = new ShukeiDataContext();
            try
            {
                cache.AppRecodeData.KyokaData = baseLogic.GetKyokaData();
                dataCtx.Connect(false);
                var teachers = (List<TeacherData>)mainLogicType.GetMethod("GetTeacherListData").Invoke(mainLogic, new object[] { dataCtx });
                cache.AppConfigInfo.SetDataSource(dataCtx.CONFIG_INFO_DAT.FindLlst<CONFIG_INFO_DAT>());
                if (dataCtx.KYOKA_LOCK_DAT.IsConfirmTable("KYOKA_LOCK_DAT", "TABLE"))
                {
                    cache.AppConfigInfo.SetKyokaLockSource(dataCtx.KYOKA_LOCK_DAT.FindLlstBySql<KYOKA_LOCK_DAT>(String.Format("KYOKA_LOCK_DAT.TEACHER_CD={0}", teacherCd)));
                }
                cache.AppRecodeData.ClassAssignData = baseLogic.GetCaheDataOfClassAssign(dataCtx);
                cache.LoginInfo.TeacherData = dataCtx.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
                List<ClassAssignData> classes = baseLogic.GetClassAssignDataByTeacher(dataCtx, teacherCd);
                sDataCtx.Connect(false);
                cache.AppRecodeData.UpdataInChargeData(dataCtx.JIDO_DAT.FindLlst<JIDO_DAT>(), sDataCtx.TANGEN_DAT.FindLlst<TANGEN_DAT>(), sDataCtx.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(), cache.LoginInfo.TEACHER_CD);
                return Tuple.Create(teachers, classes);
            }
            finally
            {
                sDataCtx.DisConnect();
                dataCtx.DisConnect();
            }
        }

        [Fact]
        public void Login_LoadsTheSentTeachersOwnData_AndAnUnknownCodeFindsNoTeacher()
        {
            var yamada = Login(1);
            // Every teacher is listed, whoever logs in.
            Assert.Equal(new[] { 1, 2 }, yamada.Item1.Select(t => t.TEACHER_CD));
            Assert.Equal(new[] { "山田", "川田" }, yamada.Item1.Select(t => t.TEACHER_NAME));
            Assert.Equal(new[] { 1, 0 }, yamada.Item1.Select(t => t.IS_ADMIN));
            Assert.Equal("山田", cache.LoginInfo.TEACHER_NAME);
            // The teacher's classes by grade, then class number; the subject locks and pupils are the teacher's own.
            Assert.Equal(new[] { 302, 401 }, yamada.Item2.Select(c => c.CLASS_CD));
            Assert.Equal(2, cache.AppRecodeData.ClassAssignData.Count);
            Assert.Equal(new[] { 302 }, cache.AppConfigInfo.IsKyokaLockList.Select(l => l.CLASS_CD));
            Assert.Equal(new[] { "青木" }, cache.AppRecodeData.InChargeJidoData.Select(j => j.JIDO_NAME));

            // A teacher with no class: FrmMain's SetClassWiz then offers the class wizard.
            var kawada = Login(2);
            Assert.Equal("川田", cache.LoginInfo.TEACHER_NAME);
            Assert.Empty(kawada.Item2);
            Assert.Equal(new[] { 2 }, cache.AppConfigInfo.IsKyokaLockList.Select(l => l.TEACHER_CD));
            Assert.Empty(cache.AppRecodeData.InChargeJidoData);

            // A code that names no teacher leaves the login without a teacher, class or lock.
            var unknown = Login(99);
            Assert.Equal(2, unknown.Item1.Count);
            Assert.Null(cache.LoginInfo.TeacherData);
            Assert.Null(cache.LoginInfo.TEACHER_NAME);
            Assert.Empty(unknown.Item2);
            Assert.Empty(cache.AppConfigInfo.IsKyokaLockList);
            Assert.Empty(cache.AppRecodeData.InChargeJidoData);
        }
    }
}
