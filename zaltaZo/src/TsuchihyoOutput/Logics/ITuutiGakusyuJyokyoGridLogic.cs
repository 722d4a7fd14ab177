using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// ITuutiGakusyuJyokyoGridLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiGakusyuJyokyoGridLogic : IBLLogic
    {
        /// <summary>
        /// 表の見出しの追加_観点
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeftOfKanten();

        /// <summary>
        /// 表のデータ列の追加_観点
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRightOfKanten(List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 表の値作成_観点
        /// </summary>
        DataTable GetItemsOfGakusyuJyokyoData(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting);

        /// <summary>
        /// 学習状況_観点表
        /// </summary>
        DataTable CreateGakusyuJyokyoReportDataOfJido(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting);

        /// <summary>
        /// 学習状況_観点表
        /// </summary>
        DataTable CreateGakusyuJyokyoReportData(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting);

        /// <summary>
        /// 観点ごとの合計を取得
        /// </summary>
        List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuData);
    }
}
