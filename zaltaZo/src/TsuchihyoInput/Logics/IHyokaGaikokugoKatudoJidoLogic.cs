using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表特別の外国語活動入力画面(自動)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaGaikokugoKatudoJidoLogic : IHyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// Configデータを通知用に取得
        /// </summary>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 個別の伝達事項テーブルのDataTableを作成する
        /// </summary>
        /// <param name="customTypeData"></param>
        /// <returns></returns>
        /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
