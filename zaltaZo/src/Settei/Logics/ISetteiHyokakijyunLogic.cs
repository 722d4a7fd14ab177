using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// Settings-screen logic for the evaluation criteria of each viewpoint. Each read has two
    /// overloads, one reading the system settings cache and one reading the aggregate database, and
    /// both take the same default A and B thresholds. The save methods write through a
    /// ShukeiDataContext, so they act on the aggregate database rather than the configuration
    /// database. CollectiveSettingHyokaKijyunData applies one pair of A and B threshold values to
    /// every viewpoint passed in kantenData, overwriting the per-viewpoint values held in the grid.
    /// SetDisplayHyokakijyunData recalculates the attainment counts from the same two thresholds. A
    /// caller that changes the thresholds should therefore run both methods with the same kijyunA
    /// and kijyunB, or the stored criteria and the displayed counts will disagree.
    /// </summary>
    public interface ISetteiHyokakijyunLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// グリットに表示する観点列を追加
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenList, CurrentSettingValues settings);

        /// <summary>
        /// 収集テーブルのカラムを作成する
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnRight();

        /// <summary>
        /// 表示している教科から観点を引く
        /// </summary>
        /// <param name="kantenData">観点リスト</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<KantenData> GetKantenDataByKyoka(List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 観点ごとのデータ
        /// </summary>
        /// <param name="jidoTokuteData">IDJOのデータ</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<JidoTokutenData> GetTotatudoDataEachOfKanten(List<JidoTokutenData> jidoTokuteData);

        /// <summary>
        /// 評価基準取得
        /// ＜キャッシュから取得＞
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <param name="kantenData">教科に対応する観点リスト</param>
        /// <param name="jidoTotatudo">自動特徴文から取得した習得度データ</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="defaultHyokaKijyunA">デフォルト評価基準A</param>
        /// <param name="defaultHyokaKijyunB">デフォルト評価基準B</param>
        /// <remarks>作成：2010/05/30</remarks>
        DataTable GetHyokaKijyunData(List<zaltaZo.Data.Models.HYOKA_KIJYUN_DAT> cacheData,
            List<KantenData> kantenData, List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting,
            int defaultHyokaKijyunA, int defaultHyokaKijyunB);

        /// <summary>
        /// 評価基準取得
        /// ＜データベースから取得＞
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="kantenData">教科に対応する観点リスト</param>
        /// <param name="jidoTotatudo">自動特徴文から取得した習得度データ</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="defaultHyokaKijyunA">デフォルト評価基準A</param>
        /// <param name="defaultHyokaKijyunB">デフォルト評価基準B</param>
        /// <remarks>作成：2010/05/30</remarks>
        DataTable GetHyokaKijyunData(zaltaZo.Data.Models.ShukeiDataContext dc, List<KantenData> kantenData,
            List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting, int defaultHyokaKijyunA,
            int defaultHyokaKijyunB);

        /// <summary>
        /// 基準値の反映
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/05/30</remarks>
        List<int> GetInitReferenceValue(List<zaltaZo.Data.Models.HYOKA_KIJYUN_DAT> cacheData,
            CurrentSettingValues setting);

        /// <summary>
        /// 評価基準設定テーブルの保存
        /// </summary>
        /// <param name="dc">収集データコンテキスト</param>
        /// <param name="hyokaKijyun">グリッド情報</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/06/03</remarks>
        bool SetHyokaKijyunData(zaltaZo.Data.Models.ShukeiDataContext dc, System.Data.DataTable hyokaKijyun,
            CurrentSettingValues setting);

        /// <summary>
        /// 基準値による観点評価情報の一括登録
        /// SET_HYOKA_PATH_OBJ_DAT
        /// </summary>
        /// <param name="dc">収集データコンテキスト</param>
        /// <param name="hyokaKijyunDataTable">現在の評価基準</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="kijyunA">基準A値</param>
        /// <param name="kijyunB">基準B値</param>
        /// <remarks>作成：2010/5/26</remarks>
        bool CollectiveSettingHyokaKijyunData(zaltaZo.Data.Models.ShukeiDataContext dc,
            System.Data.DataTable hyokaKijyunDataTable, CurrentSettingValues setting,
            List<KantenData> kantenData, int kijyunA, int kijyunB);

        /// <summary>
        /// 各数種・合計の習得度を算出して、数量情報を算出する
        /// </summary>
        /// <param name="dc">収集データコンテキスト</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="kijyunA">基準A値</param>
        /// <param name="kijyunB">基準B値</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetDisplayHyokakijyunData(zaltaZo.Data.Models.ShukeiDataContext dc, CurrentSettingValues setting,
            int kijyunA, int kijyunB);
    }
}
