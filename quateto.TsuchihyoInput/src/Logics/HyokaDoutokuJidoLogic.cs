/*
 * Adds term listing, grid builds that take isJidoAll, lock lookup by term and a separate save to
 * the moral education list logic. Each call goes to the base constructor's business-layer object,
 * seen through IHyokaDoutokuJidoLogic.
 */
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using System.Collections.Generic;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaDoutokuJidoLogic : HyokaDoutokuItiranLogic
    {
        private IHyokaDoutokuJidoLogic hyokaDoutokuJidoLogicBl;

        public HyokaDoutokuJidoLogic(BLCLSID logicId)
            : base(logicId)
        {
            // Casts the base class's instance, so the object built for this logic id must also
            // implement IHyokaDoutokuJidoLogic, or construction throws InvalidCastException.
            this.hyokaDoutokuJidoLogicBl = (IHyokaDoutokuJidoLogic)this.hyokaDoutokuItiranLogicBl;
        }


        /// <summary>
        /// 制限がある場合に表示対象の学期を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <returns>表示対象の学期情報</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return hyokaDoutokuJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 児童ひとり用
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">ログイン情報</param>
        /// <param name="isJidoAll">true:選択している児童全員を表示する false:選択している児童のみ</param>
        /// <returns>作成したDataTable</returns>
        public DataTable CreateDoutokuForGridData(
            List<DOUTOKU_DAT> cacheData,
            List<JidoData> jidoData,
            CurrentSettingValues setting, bool isJidoAll)
        {
            // Takes rows already loaded; the next overload uses a data context. Both pass
            // isJidoAll through unchanged.
            return this.hyokaDoutokuJidoLogicBl.CreateDoutokuForGridData(cacheData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 児童ひとり用
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="setting">ログイン情報</param>
        /// <param name="isJidoAll">true:選択している児童全員を表示する false:選択している児童のみ</param>
        /// <returns>作成したDataTable</returns>
        public DataTable CreateDoutokuForGridData(
            TsuchihyoDataContext dc,
            List<JidoData> jidoData,
            CurrentSettingValues setting,
            bool isJidoAll)
        {
            return this.hyokaDoutokuJidoLogicBl.CreateDoutokuForGridData(dc, jidoData, setting, isJidoAll);
        }
        /// <summary>
        /// 児童一人用
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="doutoku">道徳一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public new ResultEnumStatus SetDoutokuData(
            TsuchihyoDataContext dc,
            DataTable doutoku,
            CurrentSettingValues setting)
        {
            // Hides the base SetDoutokuData. Only a call through a HyokaDoutokuJidoLogic reference
            // reaches this version.
            return this.hyokaDoutokuJidoLogicBl.SetDoutokuData(dc, doutoku, setting);
        }

        /// <summary>
        /// DataLock情報のリストを取得する
        /// </summary>
        /// <param name="dataLock">DataLock情報</param>
        /// <returns>DataLock情報のリスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The business layer decides how the lock string is turned into the list.
            return this.hyokaDoutokuJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 指定した学期のDataLock情報を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <param name="gakki">学期</param>
        /// <returns>DataLock情報のリスト</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Takes the term explicitly, beside the base overload that reads only the login
            // settings.
            return this.hyokaDoutokuJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
