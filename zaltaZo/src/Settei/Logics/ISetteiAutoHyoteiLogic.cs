using System.Collections.Generic;
using System.Xml.Linq;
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
    public interface ISetteiAutoHyoteiLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 評定、自動設定のデータテーブルにカラムを追加する
        /// </summary>
        /// <remarks>作成：2010/11/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// 評定、自動設定のデータテーブルにカラムを追加する
        /// </summary>
        /// <remarks>作成：2010/05/11</remarks>
        List<AddGridColumnSetting> AddDataColumnRight();

        /// <summary>
        ///kanten.XMLファイルから教科に所属する観点データを取得し、設定データに追加する(自動評定)
        /// </summary>
        /// <param name="xelm">評価・評定観点データ</param>
        /// <param name="kyokaData">教科DB（教科データ）</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">教科名</param>
        /// <param name="isGengoMode">元号モード＝TRUE</param>
        /// <remarks>作成：2011/11/26</remarks>
        List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, // Modified 2013/12/24 差し込み印刷
            List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode);

        /// <summary>
        /// 自動評定関連データを取得する。
        /// </summary>
        /// <param name="cacheData">キャッシュデータ</param>
        /// <param name="kyokaData">教科に所属する観点データ​</param>
        /// <param name="setting">デフォルト値の設定</param>
        /// <remarks>作成：2010/11/26</remarks>
        List<HyoteikijyunData> GetAutoHyoteiKijyunData(List<HYOTEI_KIJYUN_DAT> cacheData, // Modified 2013/12/24 差し込み印刷
            List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting);

        /// <summary>
        /// 自動評定値を取得する
        /// </summary>
        /// <param name="hyoteiKijyunData">自動評定データ</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="hyokaCount">評価別の数</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/11/26</remarks>
        string GetValueHyoteiByAutoCalc(List<HyoteikijyunData> hyoteiKijyunData, int kyokaCd, int hyokaCount,
            CurrentSettingValues setting);

        /// <summary>
        /// 自動評定データ取得
        /// </summary>
        /// <param name="cacheData">キャッシュデータ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="setting">現在の設定</param>
        /// <returns>抽出データ</returns>
        /// <remarks>作成：2012/06/18</remarks>
        System.Data.DataTable GetAutoHyoteiDataEachOfGakunen(List<HYOTEI_KIJYUN_DAT> cacheData,
            List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting);

        /// <summary>
        /// 評定自動計算処理の既定値を取得する（５段階）
        /// </summary>
        /// <remarks>作成：2012/06/22</remarks>
        int[] GetDefaultHyoteiKijyunByStage(CurrentSettingValues setting);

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
        /// <param name="autoHyotei">観点情報</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/11/26</remarks>
        bool SetAutoHyoteiData(TsuchihyoDataContext dc, System.Data.DataTable autoHyotei,
            CurrentSettingValues setting);

        /// <summary>
        /// 評定、自動設定のシステム設定情報を保存する
        /// </summary>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/11/26</remarks>
        bool SetAutoHyoteiSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting); 
    }
}
