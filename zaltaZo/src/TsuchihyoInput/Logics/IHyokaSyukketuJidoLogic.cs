using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価出欠（児童UI）BL のインターフェースです。
    /// </summary>
    public interface IHyokaSyukketuJidoLogic : IBaseLogic
    {
        /// <summary>
        /// 出欠日数追加⇒月別
        /// </summary>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeftTuki(List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        /// 一覧 在籍列生成
        /// </summary>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        /// 出欠データの取得⇒個別
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 個別 月別出欠データの読込
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<MonthlyShusekiData> GetJidoSidoTuutiDataByShussekibo(List<MONTHLY_JIDO_SHUSEKI_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 出欠データテーブルを作成⇒個別
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="jidoData"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <param name="isExist"></param>
        /// <returns></returns>
        DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist);

        /// <summary>
        /// 出欠データテーブルを作成⇒個別
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="jidoData"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <param name="syussekiboData"></param>
        /// <param name="monthlySyussekiData"></param>
        /// <returns></returns>
        DataTable CreateSyukketuForGridDataBySyussekibo(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, DataTable syussekiboData, List<MonthlyShusekiData> monthlySyussekiData);

        /// <summary>
        /// 出欠データの設定⇒個別
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="syukketuGridData"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridData, List<GakkiData> gakkiData, CurrentSettingValues setting);

        /// <summary>
        /// 個別部見出しキー値の取得
        /// </summary>
        /// <param name="isFirst"></param>
        /// <param name="colKey"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<string> GetColumnKeyOfGridRange(bool isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting);
    }
}
