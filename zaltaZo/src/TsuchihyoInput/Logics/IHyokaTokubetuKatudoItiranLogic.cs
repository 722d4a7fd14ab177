using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using System.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// IHyokaTokubetuKatudoItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface IHyokaTokubetuKatudoItiranLogic : IBaseLogic
    {
        #region メソッド

        /// <summary>
        /// 選択しているタイプの入力項目の取得
        /// </summary>
        DefaultCustomSettingData GetDefaultSettingData();

        /// <summary>
        /// 特別活動欄入力項目の取得
        /// </summary>
        List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType);

        /// <summary>
        /// 情報項目の取得
        /// </summary>
        ValidateData GetValidateValue(List<ValidateData> validateData, string keyName);

        /// <summary>
        /// 左側のデータ列追加
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize);

        /// <summary>
        /// 右側のデータ列追加
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size customSize);

        /// <summary>
        /// 児童票通知表から所見データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<TOKUBETU_KATUDO_DAT> cacheData, CurrentSettingValues setting);

        /// <summary>
        /// 児童票通知表から所見データ取得
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// テーブル作成
        /// </summary>
        DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 特別活動欄データをデータベースに設定
        /// </summary>
        ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, DataTable tokubetuKatudoGridData, CurrentSettingValues setting);
        #endregion

    }
}
