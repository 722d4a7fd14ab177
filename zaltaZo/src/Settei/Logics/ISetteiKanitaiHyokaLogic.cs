using System.Collections.Generic;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// Settings-screen logic for the simple evaluation entries of each subject.
    /// GetKanitaiHyokaDataByKyoka reads either from cached KANITAI_HYOKA_DAT rows or directly
    /// through a ShukeiDataContext. When initFlag is true it performs the initial layout of the
    /// entries instead of only returning the stored ones. SetKanitaiHyokaData saves the grid
    /// through the aggregate database context.
    /// </summary>
    public interface ISetteiKanitaiHyokaLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 入力値判定
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <remarks>作成：2010/9/14</remarks>
        ValidateData GetValidateValue(string keyName);

        /// <summary>
        /// グリットに表示するデータを作成
        /// </summary>
        /// <remarks>作成：2010/05/26</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// テーブルに表示した教科からデータを検索する
        /// KANITAI_HYOKA_DATからデータを取得する
        /// </summary>
        /// <param name="kanitaihyokaData">KANITAI_HYOKA_DATテーブルから取得したデータ</param>
        /// <param name="setting">表示している教科名</param>
        /// <param name="initFlag">初期配置を行うか</param>
        /// <remarks>修正：2011/07/13、一求115485</remarks>
        List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(List<KANITAI_HYOKA_DAT> kanitaihyokaData, CurrentSettingValues setting, bool initFlag);

        /// <summary>
        /// テーブルに表示した教科からデータを検索する
        /// データベースから取得する
        /// </summary>
        /// <param name="dc">通知表データベースデータコンテキスト</param>
        /// <param name="setting">現在のグリットの状態を取得</param>
        /// <param name="initFlag">初期配置を行うか</param>
        /// <remarks>修正：2011/07/13、一求115485</remarks>
        List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(zaltaZo.Data.Models.ShukeiDataContext dc, CurrentSettingValues setting, bool initFlag);

        /// <summary>
        /// 設定画面の特別活動情報
        /// </summary>
        /// <param name="dc">収集データベースデータコンテキスト</param>
        /// <param name="kanitaiHyokaData">グリッドのデータ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetKanitaiHyokaData(zaltaZo.Data.Models.ShukeiDataContext dc, List<KanitaiHyokaData> kanitaiHyokaData, CurrentSettingValues setting);
    }
}
