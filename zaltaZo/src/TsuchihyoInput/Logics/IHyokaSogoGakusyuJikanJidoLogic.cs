using System.Collections.Generic;
using zaltaZo.Data.Entities;
using System.Data;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合的な学習時間児童BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoGakusyuJikanJidoLogic : IHyokaSogoGakusyuJikanItiranLogic
    {
        /// <summary>
        /// 各学期のデータを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 総合的な学習時間データテーブルを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll">true:児童全員の場合</param>
        /// <returns></returns>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
