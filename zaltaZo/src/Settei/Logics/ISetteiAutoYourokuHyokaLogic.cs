using System.Collections.Generic;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 指導補助画面のutilLogic
    /// </summary>
    /// <remarks>作成：2010/11/26</remarks>
    public interface ISetteiAutoYourokuHyokaLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 要録表評価、自動設定のデータテーブルにカラムを追加する
        /// </summary>
        /// <remarks>作成：2010/11/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// 要録表評価、自動設定のデータテーブルにカラムを追加する
        /// </summary>
        /// <remarks>作成：2010/11/26</remarks>
        List<AddGridColumnSetting> AddDataColumnRight();

        /// <summary>
        ///要録表評価自動処理の基準
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/11/26</remarks>
        List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData, // Modified 2013/12/24 差し込み印刷
            CurrentSettingValues setting); 

        /// <summary>
        ///要録表評価自動処理の基準
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/11/26</remarks>
        List<AutoYourokuHyokaData> GetAutoYourokuHyokaKijyunData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        ///kanten.XMLファイルから教科に所属する観点データを取得し、設定データに追加する(自動評価)
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">教科名</param>
        /// <remarks>作成：2011/11/26</remarks>
        List<KyokaHasKantenData> GetKyokaHasKantenData(List<KyokaData> kyokaData, // Modified 2013/12/24 差し込み印刷
            List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 要録評価処理の採用テーブルのデータを取得する
        /// ＜キャッシュから取得＞
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2011/07/15</remarks>
        System.Data.DataTable GetAutoYourokuHyoukaDataOfGakunen(List<YOUROKU_HYOKA_KIJYUN_DAT> cacheData,
            CurrentSettingValues setting);

        /// <summary>
        /// 要録評価処理の採用テーブルのデータを取得する
        /// ＜データベースから取得＞
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2011/07/20</remarks>
        System.Data.DataTable GetAutoYourokuHyoukaDataOfGakunen(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 標準自動処理のデータを取得する
        /// </summary>
        System.Data.DataTable GetInitAutoYourokuHyoukaData(CurrentSettingValues setting);

        /// <summary>
        /// 観点数による得点を求める
        /// </summary>
        /// <param name="sokei">合計</param>
        /// <param name="omomi">観点数</param>
        int GetSumHyoteiByKantenSokei(int sokei, int omomi);

        /// <summary>
        /// 評定、観点保存処理
        /// </summary>
        /// <param name="dc">教科成績データコンテキスト</param>
        /// <param name="autoHyoka">観点情報</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/11/26</remarks>
        bool SetAutoYourokuHyokaData(TsuchihyoDataContext dc, System.Data.DataTable autoHyoka, CurrentSettingValues setting);       

        /// <summary>
        /// 自動設定のシステム設定情報を保存する
        /// </summary>
        /// <returns>処理成功=true</returns>
        /// <remarks>作成：2010/11/26</remarks>
        bool SetAutoYourokuHyokaSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting);

        /// <summary>
        /// 自動設定表示をABCに設定する
        /// </summary>
        /// <returns>処理成功=true</returns>
        /// <remarks>作成：2010/11/26</remarks>
        bool SetModeYourokuHyokaSetting(ConfigDataContext dc, bool isABC, CurrentSettingValues setting);
    }
}
