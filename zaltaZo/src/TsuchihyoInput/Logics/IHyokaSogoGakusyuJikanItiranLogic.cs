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
    /// 評価総合的な学習時間一覧BL のインターフェースです。
    /// </summary>
    public interface IHyokaSogoGakusyuJikanItiranLogic : IBaseLogic
    {
        /// <summary>
        /// デフォルトのXMLパラメータを取得
        /// </summary>
        /// <returns></returns>
        DefaultCustomSettingData GetDefaultSettingData();

        /// <summary>
        /// 通知表項目情報を取得
        /// </summary>
        /// <param name="xparams"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType);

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
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size headerSize);

        /// <summary>
        /// 総合的な学習時間データの取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SOGO_GAKUSYU_JIKAN_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 総合的な学習時間データの取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 総合的な学習時間データテーブルを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 総合的な学習時間データの設定
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting);
    }
}
