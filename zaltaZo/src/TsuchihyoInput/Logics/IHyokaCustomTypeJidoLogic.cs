using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表個別評価入力画面(個別型)のビジネスロジックIF
    /// </summary>
    /// <remarks>2017/03/15 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaCustomTypeJidoLogic : IHyokaCustomTypeItiranLogic
    {
        /// <summary>
        /// Configデータを通知用に取得
        /// </summary>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 自動・その他通知DBデータListからGridに渡すformat化されたDataTableを作成する。
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
