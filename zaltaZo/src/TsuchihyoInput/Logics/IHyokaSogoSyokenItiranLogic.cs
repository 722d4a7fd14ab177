using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;
using System.Xml.Linq;
using zaltaZo.Data.Models;
using System.Drawing;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合所見一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoSyokenItiranLogic : IBaseLogic
    {
        /// <summary>
        /// デフォルトのXMLパラメータを取得
        /// </summary>
        /// <returns></returns>
        DefaultCustomSettingData GetDefaultSettingData();

        /// <summary>
        /// 所見情報の取得
        /// </summary>
        /// <param name="xparams"></param>
        /// <returns></returns>
        List<ValidateData> GetValidateInputLength(XElement xparams);

        /// <summary>
        /// 所見情報の取得
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        ValidateData GetValidateValue(List<ValidateData> validateData, string keyName);

        /// <summary>
        /// 項目左部列情報編集
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize);

        /// <summary>
        /// 項目右部列情報編集
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, out Size customSize);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="dataCache"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SOGO_SYOKEN_DAT> dataCache, CurrentSettingValues setting);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 総合所見データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 総合所見データの設定
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sogoSyoken"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyoken, CurrentSettingValues setting);
    }
}
