using System.Collections.Generic;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面―短冊ロジック
    /// </summary>
    public interface ISetteiTestLogic : IBaseLogic, IBLLogic
    {
        #region 基本設定

        /// <summary>
        /// 発行データ取得
        /// </summary>
        List<HakkoData> GetHakkoListData();

        #endregion

        #region 短冊設定

        /// <summary>
        /// 短冊設定画面左側のヘッダー項目
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 短冊設定画面Excel出力のヘッダー項目
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnExcel(List<KantenData> kantenData);

        /// <summary>
        /// 短冊設定画面で表示するグリッド用のデータを作成する
        /// </summary>
        /// <param name="tangenDataTable">短冊データ</param>
        /// <param name="syosetumonData">問データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isSkillBunkatsu">技能別入力か</param>
        /// <param name="isThinkBunkatsu">思別入力か</param>
        /// <returns>グリッドに表示するデータ</returns>
        List<SetteiTestGridData> CreateTangenDataForGrid(List<TangenData> tangenDataTable, List<TANGEN_SYOSETUMON_DAT> syosetumonData, CurrentSettingValues setting, bool isSkillBunkatsu, bool isThinkBunkatsu);

        /// <summary>
        /// 短冊設定画面で表示するExcel用データを作成する
        /// </summary>
        /// <param name="tangenDataTable">短冊データ</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns></returns>
        List<SetteiTestGridDataForExcel> CreateTangenDataForExcel(List<TangenData> tangenDataTable, List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        /// 共通短冊で、コードを(0000:0000...)にして更新した共通短冊に、
        /// 着目している科目、校時の解答結果が存在するかどうか
        /// </summary>
        bool IsExistTokutenDataByTangen(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 短冊データ取得
        /// </summary>
        /// <param name="cacheData">短冊キャッシュデータ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>短冊データ</returns>
        List<TangenData> GetTangenData(List<TangenData> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 短冊データ取得
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="setting">設定情報</param>
        /// <returns>短冊データ</returns>
        List<TangenData> GetTangenData(ShukeiDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 短冊データ格納
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tangenGridData">短冊データ</param>
        /// <param name="isDataIni">データ初期化の有無</param>
        /// <param name="setting">設定値</param>
        /// <returns>OKの場合は成功</returns>
        bool SetTangenData(ShukeiDataContext dc, List<SetteiTestGridData> tangenGridData, bool isDataIni, CurrentSettingValues setting);

        /// <summary>
        /// 自作時に、選択されている短冊設定したコードの短冊に置き換える
        /// </summary>
        string GetJisakuTangenCode(List<TestSettingData> testSettingData, string orderNo, CurrentSettingValues setting);

        /// <summary>
        /// 学期名取得
        /// </summary>
        string GetGakkiName(List<GakkiData> gakkiData, int gakkiCd, CurrentSettingValues setting);

        /// <summary>
        /// 短冊情報エクスポートデータ作成
        /// </summary>
        string GetExportTangenData(List<TANGEN_SYOSETUMON_DAT> cacheData, List<TangenData> tangenData, CurrentSettingValues setting);

        /// <summary>
        /// 短冊情報インポートデータ取得
        /// </summary>
        ResultEnumStatus SetImportTangenData(ShukeiDataContext dc, string sourceName, List<TangenData> tangenData, List<TestSettingData> testSettingData , CurrentSettingValues setting);

        /// <summary>
        /// 自作の短冊かどうか
        /// </summary>
        bool IsJisakuTangenData(List<TangenData> tangenData);

        /// <summary>
        /// 指定の科目・学年区分は、画面上で扱っているのかどうかを判別する
        /// </summary>
        /// <param name="gakunenCd">学年</param>
        /// <param name="kyokaCd">科目</param>
        /// <returns>画面上で扱う場合、trueを返す。それ以外の場合はfalseを返す</returns>
        bool IsHandleKyoka(int gakunenCd, int kyokaCd);
        #endregion
    }
}
