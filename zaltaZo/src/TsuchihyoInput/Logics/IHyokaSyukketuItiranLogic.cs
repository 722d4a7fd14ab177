using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System;
using System.Data;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価出欠一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaSyukketuItiranLogic : IBaseLogic
    {
        /// <summary>
        /// 出欠庫目一覧読込（出席簿）
        /// </summary>
        /// <returns></returns>
        List<SyukketuKomokuDataList> GetSyukketuKomokuDataListBase();

        /// <summary>
        /// 出欠庫目一覧読込（DBの定型文データ有無）
        /// </summary>
        /// <returns></returns>
        List<SyukketuKomokuDataList> GetSyukketuKomokuDataList();

        /// <summary>
        /// 出欠日数追加処理左部月別対応
        /// </summary>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <param name="komokuDiffHeight"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeftTuki(List<GakkiData> gakkiData, CurrentSettingValues setting, out int komokuDiffHeight);

        /// <summary>
        /// 出欠データの取得⇒一覧
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 出欠データの取得⇒一覧
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 出欠データテーブルを作成⇒一覧
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="jidoData"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <param name="isExist"></param>
        /// <returns></returns>
        DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist);

        /// <summary>
        ///  出欠備考欄データの取得⇒一覧
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoNaiyoData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 出欠備考欄データの取得⇒一覧
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoNaiyoData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 出欠データの設定⇒一覧
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="syukketuGridData"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridData, List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        /// 一覧上での列見出し情報取得
        /// </summary>
        /// <param name="isFirst"></param>
        /// <param name="colKey"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<string> GetColumnKeyOfGridRange(Boolean isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        ///  出欠庫目一覧読込（DBの定型文データ有り）年間の場合有効
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<SyukketuKomokuDataList> GetKomokuDataListWithNenkan(CurrentSettingValues setting);
    }
}
