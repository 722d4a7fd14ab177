using System.Collections.Generic;

using zaltaZo.Data.Models;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
//使用しているbl
using zaltaZo.Settei.Logics;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 先生情報の設定を行うロジッククラス
    /// </summary>
    public class SetteiTeacherLogic
    {
        /// <summary>
        /// 先生情報設定Blロジッククラス
        /// </summary>
        private ISetteiTeacherLogic setteiTeacherLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">先生情報設定Blロジックのコード</param>
        public SetteiTeacherLogic(BLCLSID logicId)
        {
            // The teacher BL is created by the shared factory; an id that does not map to
            // ISetteiTeacherLogic fails with an InvalidCastException at construction.
            setteiTeacherLogicBl = (ISetteiTeacherLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// （新規入力以外）の場合、秘密質問ありフラグを元にパスワードの有無を判定する
        /// </summary>
        /// <param name="teacherData"></param>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public bool HasPassword(List<TeacherData> teacherData, int teacherCd)
        {
            // For a teacher that is not being newly entered, whether a password exists is judged
            // from the secret-question flag, not from the password itself.
            return setteiTeacherLogicBl.HasPassword(teacherData, teacherCd);
        }

        /// <summary>
        /// ロックモード起動時の秘密質問データを取得する
        /// </summary>
        /// <returns></returns>
        public List<PassHimituSitumonData> GetHimituSitumonData()
        {
            return setteiTeacherLogicBl.GetHimituSitumonData();
        }

        /// <summary>
        /// 先生情報の設定(キャッシュから取得)
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public TeacherData GetTeacherSetteingData(TEACHER_DAT cacheData)
        {
            return setteiTeacherLogicBl.GetTeacherSetteingData(cacheData);
        }

        /// <summary>
        /// 先生情報の設定(登録データから取得)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="settingValues"></param>
        /// <returns></returns>
        public TeacherData GetTeacherSetteingData(ConfigDataContext dc, CurrentSettingValues settingValues)
        {
            return setteiTeacherLogicBl.GetTeacherSetteingData(dc, settingValues);
        }

        /// <summary>
        /// 先生情報の登録
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="teacherData"></param>
        /// <returns></returns>
        public bool SetTeacherData(ConfigDataContext dc, TeacherData teacherData)
        {
            // The caller's data context receives the write; the bool result reports whether the
            // registration succeeded.
            return setteiTeacherLogicBl.SetTeacherData(dc, teacherData);
        }

        /// <summary>
        /// 先生情報の削除
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public bool DeleteTeacherData(ConfigDataContext dc, int teacherCd, bool isAllData)
        {
            // isAllData is passed unchanged to the BL, which decides how far the delete reaches
            // beyond the single teacher.
            return setteiTeacherLogicBl.DeleteTeacherData(dc, teacherCd, isAllData);
        }

        /// <summary>
        /// 先生情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public TEACHER_DAT GetCaheDataOfTeacher(ConfigDataContext dc, int teacherCd)
        {
            return setteiTeacherLogicBl.GetCaheDataOfTeacher(dc, teacherCd);
        }
    }
}
