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
    /// 通知表特別の教科外活動等の指導事項入力画面(一覧)のビジネスロジckIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaDoutokuItiranLogic : IBaseLogic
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
        /// <returns></returns>
        List<ValidateData> GetValidateInputLength(XElement xparams);


        /// <summary>
        /// Both headings come back with a Size through an out parameter, so callers get the header
        /// area size together with the column list.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, out Size customSize);
        List<AddGridColumnSetting> AddDataColumnRight(XElement xelm, out Size customSize);

        /// <summary>
        /// One overload reads from an already loaded DOUTOKU_DAT list, the other from the data
        /// context, so one screen can work from cached rows or from a fresh query.
        /// </summary>
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<DOUTOKU_DAT> dataCache, CurrentSettingValues setting);
        List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting);
        /// <summary>
        /// 保護者名、教科外活動等の指導事項のDataTableを作成する
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// Builds the same grid as the overload above from the data context in place of cached
        /// rows. Callers choose whichever data source they already hold.
        /// </summary>
        DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// 教科外活動等の指導事項登録
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="doutoku"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        ResultEnumStatus SetDoutokuData(TsuchihyoDataContext dc, DataTable doutoku, CurrentSettingValues setting);

    }
}
