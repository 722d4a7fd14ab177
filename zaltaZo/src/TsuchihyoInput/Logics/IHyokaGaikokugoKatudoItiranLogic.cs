/*
 * Declares the load, validate, lay out, display and save steps for GAIKOKUGO_KATUDO_DAT entry.
 * GetValidateInputLength parses XML config and the customType items into ValidateData entries, and
 * GetValidateValue then picks one by key name. GetJidoSidoTuutiData reads records, and
 * CreateCustomTuutiKomokuForGridData turns them, with the custom items and JidoData, into the
 * grid's DataTable. SetGaikokugoKatudoData writes an edited DataTable through a
 * TsuchihyoDataContext and reports a ResultEnumStatus.
 */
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
    /// 通知表特別の外国語活動入力画面(一覧)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaGaikokugoKatudoItiranLogic : IBaseLogic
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
        /// Because customSize is an out parameter, every normal return also hands back a Size along
        /// with the left grid's column settings.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize);
        /// <summary>
        /// The right grid's headers are built from the customType items as well as the XML element,
        /// and headerSize comes back the same way.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, out Size headerSize);

        /// <summary>
        /// Both overloads produce the same JidoSidoTuutiData list, from a cached
        /// GAIKOKUGO_KATUDO_DAT list or from a TsuchihyoDataContext. What follows is the same
        /// either way.
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<GAIKOKUGO_KATUDO_DAT> cacheData, CurrentSettingValues setting);
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);

        /// <summary>
        /// 個別の伝達事項テーブルのDataTableを作成する
        /// </summary>
        /// <param name="customTypeData"></param>
        /// <returns></returns>
        /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// 外国語活動テーブルに対して登録
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <returns></returns>
        ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting);
    }
}
