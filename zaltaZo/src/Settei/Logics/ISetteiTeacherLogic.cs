using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 教師名簿画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiTeacherLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// パスワード登録があるか
        /// </summary>
        /// <param name="teacherData">配列値</param>
        /// <param name="teacherCd">チェックする教員コード</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool HasPassword(List<TeacherData> teacherData, int teacherCd);

        /// <summary>
        /// 秘匿問題データを取得
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<PassHimituSitumonData> GetHimituSitumonData();

        /// <summary>
        /// 教師情報の取得
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <remarks>作成：2010/05/26</remarks>
        TeacherData GetTeacherSetteingData(zaltaZo.Data.Models.TEACHER_DAT cacheData);

        /// <summary>
        /// データベースから学校基本情報を抽出ける
        /// </summary>
        /// <param name="dc">設定用データベースデータコンテキスト</param>
        /// <param name="settingValues">設定内容</param>
        /// <remarks>作成：2010/05/26</remarks>
        TeacherData GetTeacherSetteingData(zaltaZo.Data.Models.ConfigDataContext dc, CurrentSettingValues settingValues); // Modified 2013/12/24 差し込み印刷

        /// <summary>
        /// 教師基本情報の保存
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="teacherData">教師データ</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetTeacherData(zaltaZo.Data.Models.ConfigDataContext dc, TeacherData teacherData);

        /// <summary>
        /// Deletes a teacher's record from the configuration database, with isAllData widening the
        /// deletion beyond the single entry. The teacher code here is the same code that
        /// HasPassword checks and that SetTeacherData writes. Callers showing a password prompt
        /// should therefore resolve it before deleting, because once the record is gone HasPassword
        /// no longer finds it.
        /// </summary>
        bool DeleteTeacherData(zaltaZo.Data.Models.ConfigDataContext dc, int teacherCd, bool isAllData);
    }
}
