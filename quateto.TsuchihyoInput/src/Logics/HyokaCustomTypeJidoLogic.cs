/*
 * Adds term listing, an all-pupils grid build, lock lookup by term and its own save to the custom
 * evaluation list logic. Each call goes to the business-layer object that the base constructor
 * created, now seen through IHyokaCustomTypeJidoLogic.
 */
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaCustomTypeJidoLogic : HyokaCustomTypeItiranLogic
    {
        private IHyokaCustomTypeJidoLogic hyokaCustomTypeJidoLogicBl;

        public HyokaCustomTypeJidoLogic(BLCLSID logicId)
            : base(logicId)
        {
            // Reuses the base class's object rather than creating a second one. That object must
            // also implement IHyokaCustomTypeJidoLogic, or this cast throws InvalidCastException.
            this.hyokaCustomTypeJidoLogicBl = (IHyokaCustomTypeJidoLogic)this.hyokaCustomTypeItiranLogicBl;
        }


        /// <summary>
        /// 学期の一覧を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <returns>学期のDataTable</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return hyokaCustomTypeJidoLogicBl.GetGakkiListData(setting);
        }


        /// <summary>
        /// 児童全体用
        /// </summary>
        /// <param name="jidoSidoTuutiData">カスタム評価情報データ</param>
        /// <param name="customTypeData">カスタム評価一覧データ</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">ログイン情報</param>
        /// <param name="isJidoAll">児童全体の連絡予定かどうか</param>
        /// <returns>摘要一覧を埋める前のDataTable</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(
            List<JidoSidoTuutiData> jidoSidoTuutiData
            , List<UserCustomKomokuData> customTypeData
            , List<JidoData> jidoData
            , CurrentSettingValues setting
            , bool isJidoAll)
        {
            // Overload that adds isJidoAll. The four-argument base version stays callable and goes
            // through the narrower interface.
            return hyokaCustomTypeJidoLogicBl.CreateCustomTuutiKomokuForGridData(
                jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// カスタム評価一覧データを登録・更新する
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="customGridData">カスタム評価一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public new ResultEnumStatus SetCustomKomokuData(
            TsuchihyoDataContext dc,
            DataTable customGridData,
            CurrentSettingValues setting)
        {
            // Hides rather than overrides the base method. A call through a
            // HyokaCustomTypeItiranLogic reference runs the base version, though both reach the
            // same object.
            return hyokaCustomTypeJidoLogicBl.SetCustomKomokuData(dc, customGridData, setting);
        }

        /// <summary>
        /// DataLock情報のリストを取得する
        /// </summary>
        /// <param name="dataLock">DataLock情報</param>
        /// <returns>DataLock情報のリスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return this.hyokaCustomTypeJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 指定した学期のDataLock情報を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <param name="gakki">学期</param>
        /// <returns>DataLock情報のリスト</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Takes the term explicitly, unlike the base check, which reads only the login
            // settings.
            return this.hyokaCustomTypeJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
