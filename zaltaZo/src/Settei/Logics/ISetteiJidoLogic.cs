using System.Collections.Generic;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using tTokutenData = zaltaZo.Data.Models.TOKUTEN_DAT;
using zaltaZo.Data.Models;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 指導補助画面のutilLogic
    /// </summary>
    /// <remarks>作成：2010年3月8日</remarks>
    public interface ISetteiJidoLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 自動特記データのグリットに必要な部分を追加
        /// </summary>
        /// <remarks>作成日 2010/11/25</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 自動特記データを取得する
        /// </summary>
        /// <param name="cacheData">キャッシュデータ</param>
        /// <remarks>作成：2010/11/25 キャッシュから取得</remarks>
        List<JidoData> GetJidoData(List<JIDO_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 自動特記データを取得する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <remarks>作成：2010/11/25 DBから取得</remarks>
        List<JidoData> GetJidoData(ConfigDataContext dc, CurrentSettingValues setting); // Modified 2013/12/24 差し込み印刷

        /// <summary>
        /// 設定画面の自動特記データを保存
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="jidoData">グリッドの設定データ</param>
        /// <param name="isWizardFrom">ウイザードからの処理か</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetJidoData(ConfigDataContext dc, List<JidoData> jidoData, bool isWizardFrom, CurrentSettingValues setting); // Modified 2013/12/24 差し込み印刷

        /// <summary>
        /// 自動特記設定登録処理
        /// </summary>
        /// <param name="dc">収集データベースデータコンテキスト</param>
        /// <param name="dcT">通知表データベースデータコンテキスト</param>
        /// <param name="jidoData">一覧データ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <remarks>作成：2010/05/26</remarks>
        bool RemoveAllDataOfJido(zaltaZo.Data.Models.ShukeiDataContext dc, zaltaZo.Data.Models.TsuchihyoDataContext dcT, List<JidoData> jidoData,
            CurrentSettingValues setting); // Modified 2014/01/08 データテーブル名の変更
        
        /// <summary>
        /// Returns an int code for a new automatic note entry, taking both the stored JIDO_DAT rows
        /// and the entries added on screen but not yet saved. Any code it returns should therefore
        /// not match a code in either list. RemoveAllDataOfJido needs both the aggregate and the
        /// report-card data contexts, because note data it removes is held in both databases.
        /// </summary>
        int CreateJidoCode(List<JIDO_DAT> jidoData, List<JidoData> jidoNew, CurrentSettingValues setting);
    }
}
