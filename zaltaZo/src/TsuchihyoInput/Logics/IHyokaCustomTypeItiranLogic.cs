using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表個別評価入力画面(個別型)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/15 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaCustomTypeItiranLogic : IBaseLogic
    {
        /// <summary>
        /// デフォルト設定のデータを返す
        /// </summary>
        /// <returns></returns>
        DefaultCustomSettingData GetDefaultSettingData();

        /// <summary>
        /// キー名に対応するバリデーションデータを返す。
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        ValidateData GetValidateValue(List<ValidateData> validateData, string keyName);

        /// <summary>
        /// キー名config値のパース(入力時グリッド小入力欄のみ、length、byte)
        /// </summary>
        /// <param name="xparams"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType);

        /// <summary>
        /// 左グリッド見出しリスト取得処理
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize);
        /// <summary>
        /// 右グリッド見出しリスト取得処理
        /// </summary>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size headerSize);
        /// <summary>
        /// 自動・その他通知データ取得を行う。データコンテキストを使って取得。
        /// </summary>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);
        /// <summary>
        /// 自動・その他通知データ取得（個別型用）
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<CUSTOM_TUUTI_KOMOKU_DAT> cacheData, CurrentSettingValues setting);
        /// <summary>
        /// 自動・その他通知DBデータListからGridに渡すformat化されたDataTableを作成する。
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <returns></returns>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// 個別型伝達事項の登録処理
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        ResultEnumStatus SetCustomKomokuData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting);
    }
}
