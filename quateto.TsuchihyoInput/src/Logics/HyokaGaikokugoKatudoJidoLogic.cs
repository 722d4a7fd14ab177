/*
 * Variant of the foreign-language activity list logic for the Jido screen. It reuses the BL object
 * created by the base constructor and reaches its extra operations through a second interface
 * field. It adds a term list, a lock list and a per-term lock check. It overloads grid data
 * creation with an isJidoAll flag and hides the base update method with new.
 */
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 外国語活動記録ロジック
    ///     児童ごと
    /// </summary>
    public class HyokaGaikokugoKatudoJidoLogic : HyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// 外国語活動記録画面（児童）のインターフェイス型のフィールド
        /// </summary>
        private IHyokaGaikokugoKatudoJidoLogic hyokaGaikokugoKatudoJidoLogicBl;

        /// <summary>
        /// インスタンス化
        /// </summary>
        /// <param name="logicId"></param>
        public HyokaGaikokugoKatudoJidoLogic(BLCLSID logicId)
            : base(logicId)
        {
            // Runs after the base constructor has filled hyokaGaikokugoKatudoItiranLogicBl, so
            // both fields point at the same object. The cast throws InvalidCastException if that
            // object lacks IHyokaGaikokugoKatudoJidoLogic.
            this.hyokaGaikokugoKatudoJidoLogicBl = (IHyokaGaikokugoKatudoJidoLogic)this.hyokaGaikokugoKatudoItiranLogicBl;
        }

        /// <summary>
        /// 通知表設定の学期を取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term table comes straight from the BL for the given settings.
            return this.hyokaGaikokugoKatudoJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 一覧のデータを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Overload of the inherited four-argument method. Only this one passes isJidoAll, and
            // it goes through the Jido interface rather than the base one.
            return this.hyokaGaikokugoKatudoJidoLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public new ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // Hides the base method. When called through a HyokaGaikokugoKatudoItiranLogic
            // reference, the base version runs and dispatches through the base interface instead.
            return this.hyokaGaikokugoKatudoJidoLogicBl.SetGaikokugoKatudoData(dc, customGridData, setting);
        }

        /// <summary>
        /// ロックのデータを取得
        /// </summary>
        /// <param name="dataLock"></param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL turns the given lock string into the list of lock entries.
            return this.hyokaGaikokugoKatudoJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 評価記録ロックのセットを学期ごとに判定
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="gakki"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Adds a term argument to the inherited single-argument check, which can still be
            // called.
            return this.hyokaGaikokugoKatudoJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
