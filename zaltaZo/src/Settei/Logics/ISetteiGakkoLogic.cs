using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 学校画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/19</remarks>
    public interface ISetteiGakkoLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 学校データ取得
        /// </summary>
        /// <param name="gakkisei">学期制名格納</param>
        /// <remarks>作成：2010/05/19</remarks>
        DataTable GetGakkoSetteingData(ref int gakkisei);

        /// <summary>
        /// 学期別年度設定データを取得
        /// </summary>
        /// <param name="cacheData">システム設定のキャッシュデータ</param>
        /// <param name="nendo">年度</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<GakkiStartEndData> GetGakkiSettingList(List<zaltaZo.Data.Models.GAKKI_SETTING_DAT> cacheData,
            int nendo);

        /// <summary>
        /// 学期別年度設定データを取得
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="nendo">年度</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<GakkiStartEndData> GetGakkiSettingList(zaltaZo.Data.Models.ConfigDataContext dc, int nendo); // Modified 2013/12/24 差し込み印刷

        /// <summary>
        /// 学校名や学校所在地などの基本情報を保存する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="initAllData">学期制も含め初期化するか</param>
        /// <remarks>修正：2011/08/10、触媒なし</remarks>
        bool SetGakkoData(zaltaZo.Data.Models.ConfigDataContext dc, bool initAllData, System.Data.DataTable gakkoSetting);

        /// <summary>
        /// 学期別の年度設定を保存する（RevG新規学期制対応）
        /// </summary>
        /// <remarks>作成：2011/08/10、触媒なし</remarks>
        bool SetGakkiSettingData(zaltaZo.Data.Models.ConfigDataContext dc, List<GakkiStartEndData> gakkiStEdList);

        /// <summary>
        /// 評価判定基準リセットフラグの設定
        /// </summary>
        /// <remarks>作成：2011/08/12、触媒なし</remarks>
        bool SetResetHyoteikijyun(zaltaZo.Data.Models.TsuchihyoDataContext dcT);
    }
}
