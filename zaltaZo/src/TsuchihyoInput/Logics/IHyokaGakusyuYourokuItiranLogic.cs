using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価学習要録一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaGakusyuYourokuItiranLogic : IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// 項目・学期数追加処理左部（固定部）
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="gakkiCount"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting, out int gakkiCount);

        /// <summary>
        /// 項目・学期数追加処理右部（可変部）
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData);

        /// <summary>
        /// 一覧用列情報右部出力
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="setting"></param>
        /// <param name="gakkiData"></param>
        /// <param name="gakushudata"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRightB(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData, DataTable gakushudata);

        /// <summary>
        /// 編集値の保持している場合の再設定
        /// </summary>
        /// <param name="gakushudata"></param>
        /// <returns></returns>
        DataTable UpdateGridData(DataTable gakushudata);

        /// <summary>
        /// Excel出力項目・学期数追加処理右部
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="setting"></param>
        /// <param name="xlsType"></param>
        /// <param name="gakkiData"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnExcel(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, EXCELOUTEPUT_TYPE xlsType, out List<GakkiData> gakkiData);

        /// <summary>
        /// 各学期のデータを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetGakkiListData(CurrentSettingValues setting);

        /// <summary>
        /// 児童データの取得
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 評価データの作成
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="jidoTotatudoData"></param>
        /// <param name="jidoKanitaiData"></param>
        /// <param name="jidoHyokaHanteiData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isTotalCount"></param>
        /// <returns></returns>
        DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isTotalCount);
    }
}
