/*
 * Extends IHyokaGaikokugoKatudoItiranLogic for the Youroku list screen. It adds column builders
 * that take the current settings and return extra layout values, plus GetGakkiListData,
 * GetJidoData and a CreateCustomTuutiKomokuForGridData overload with an isJidoAll flag.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知表特別の外国語活動入力画面(一覧)のビジネスロジックIF
    /// </summary>
    /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
    public interface IHyokaGaikokugoKatudoYourokuItiranLogic : IHyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// Beyond the base overload, this one takes the settings and also returns gakkiCount as an
        /// out value with customSize.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft(XElement xelm, CurrentSettingValues setting, out Size customSize, out int gakkiCount);
        /// <summary>
        /// Besides headerSize, this overload hands back a GakkiData list through an out parameter,
        /// so every normal return sets both.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnRight(List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting, out List<GakkiData> gakkiData, out Size headerSize);

        DataTable GetGakkiListData(CurrentSettingValues setting);
        /// <summary>
        /// 養護型の左端固定列取得を行う。
        /// </summary>
        /// <returns></returns>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// 個別の伝達事項テーブルのDataTableを作成する
        /// </summary>
        /// <param name="customTypeData"></param>
        /// <returns></returns>
        /// <remarks>2017/03/31 add 通知表業務パッケージ開発</remarks>
        DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll);
    }
}
