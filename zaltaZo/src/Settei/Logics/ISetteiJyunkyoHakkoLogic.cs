using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 順序発光画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiJyunkyoHakkoLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// グリットに表示する列を追加
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// テスト設定データを統括し、配列に格納して返却する
        /// </summary>
        /// <param name="testSettingData">テスト設定データ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        DataTable CreateTestSettinForGridData(List<TestSettingData> testSettingData, List<KyokaData> kyokaData,
            CurrentSettingValues setting);

        /// <summary>
        /// 順序発行設定テーブルの保存
        /// </summary>
        /// <param name="dc">設定テーブルデータコンテキスト</param>
        /// <param name="testSettingData">グリット</param>
        /// <param name="setting">設定</param>
        /// <remarks>作成：2010/6/3</remarks>
        bool SetJyunkyoHakkoSettingData(zaltaZo.Data.Models.ConfigDataContext dc, System.Data.DataTable testSettingData,
            CurrentSettingValues setting);
    }
}
