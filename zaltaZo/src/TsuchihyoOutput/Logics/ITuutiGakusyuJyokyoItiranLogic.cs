using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// ITuutiGakusyuJyokyoItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiGakusyuJyokyoItiranLogic : IBLLogic
    {
        /// <summary>
        /// 選択したクラスから合計人数を算出
        /// </summary>
        List<JidoData> GetJidoDataWithSumCount(List<JidoData> jidoData, CurrentSettingValues setting);


        /// <summary>
        /// 児童票通知表から行動データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoKodoData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData
                                                                         , List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 児童票通知表から行動データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoKodoData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData
                                                                       , List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 児童票通知表から出欠席データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSyukketuData(List<SYUKKETU_DAT> cacehData, CurrentSettingValues setting);


        /// <summary>
        /// 児童票通知表から出欠席データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSyukketuData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 学習状況表データ取得
        /// </summary>
        DataTable CreateGakusyuJyokyoReportData(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting);


        /// <summary>
        /// 学習状況_観点表：児童毎
        /// </summary>
        DataTable CreateGakusyuJyokyoReportDataByJido(List<KyokaHasKantenData> kyokaHasKantenData, List<UserCustomKomokuData> kodoTypeData, List<SyukketuKomokuDataList> syukketuKomokuData, List<JidoData> jidoData, List<JidoTokutenData> jidoHyokaHanteiData, List<JidoSidoTuutiData> jidoKodoData, List<JidoSidoTuutiData> jidoSyukketuData, CurrentSettingValues setting);

    }
}
