using System;
using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// クラス設定画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/19</remarks>
    public interface ISetteiClassLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// グリッドに表示するデータを作成
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <remarks>作成：2010/11/4</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(List<KyokaData> kyokaData);

        /// <summary>
        /// 教科教諭の情報を取得して、出力Entityを作成
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting);

        /// <summary>
        /// 学年教諭の情報を取得して、出力Entityを作成
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<ClassAssignData> GetClassAssignDataByGakunen(ConfigDataContext dc, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting);

        /// <summary>
        /// グリットのクラス指定に渡すデータを取得する
        /// </summary>
        /// <param name="allClassSetting">クラスの設定内容</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<ClassAssignData> GetClassAssignDataByClassId(List<ClassAssignData> allClassSetting, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting);

        /// <summary>
        /// 教科任担が登録されているか判定
        /// </summary>
        /// <param name="classSettingData">保存条件の判定情報</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool IsRegistClassAssignByTeacher(List<ClassAssignData> classSettingData, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting); 

        /// <summary>
        /// 教科教諭の情報を取得して、出力Entityを作成
        /// </summary>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<KyokaData> GetKyokaDataByGakunen(List<KyokaData> kyokaData, CurrentSettingValues setting);

        /// <summary>
        /// クラスの教科情報の作成
        /// </summary>
        /// <param name="classAssignData">学級の設定内容</param>
        /// <param name="kyokaData">教科データ</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<SetteiClassGridData> CreateClassSettingForGridData(List<ClassAssignData> classAssignData,
            List<KyokaData> kyokaData, CurrentSettingValues setting);

        /// <summary>
        /// グリットのクラス指定に渡すデータを取得する
        /// </summary>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        List<ClassAssignData> GetClassAssignDataByClassId(ConfigDataContext dc, CurrentSettingValues setting); // Modified 2013/12/24 差し込み印刷  

        /// <summary>
        /// 教科任担が使われているか判定
        /// </summary>
        /// <param name="classSettingData">保存条件の判定情報</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool IsUsedClassTannin(List<ClassAssignData> classSettingData); 

        /// <summary>
        /// 任担が使われているか判定
        /// </summary>
        /// <param name="classSettingData">保存条件の判定情報</param>
        /// <param name="kyokaCd">判定する教科のコード</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool IsUsedKyoka(List<ClassAssignData> classSettingData, int kyokaCd);

        /// <summary>
        /// 設定した担任指定情報を保存する
        /// </summary>
        /// <param name="settingGridData">グリットに表示されているデータ</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool SetClassAssignData(ConfigDataContext dc, List<SetteiClassGridData> settingGridData, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting);

        /// <summary>
        /// クラス指定情報を保存する（ウィザード用）
        /// </summary>
        /// <param name="classSetting">クラス情報</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool SetWizClassAssignData(ConfigDataContext dc, ClassAssignData classSetting, CurrentSettingValues setting); // Modified 2013/12/24 差し込み印刷

        /// <summary>
        /// 西暦和暦コードの取得
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="isUpdate">アップデート</param>
        /// <remarks>作成：2010/5/26</remarks>
        Nullable<Byte> GetValueOfIndex(string value, ref bool isUpdate);
    }
}
