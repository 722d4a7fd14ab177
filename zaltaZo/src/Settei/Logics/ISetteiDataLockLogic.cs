/*
 * Declares one operation that persists lock settings through a config data context and the current
 * settings, returning a bool.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// Implementers must also satisfy the shared IBaseLogic and IBLLogic contracts.
    /// </summary>
    public interface ISetteiDataLockLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 年組データロック情報を保存する
        /// </summary>
        /// <remarks>作成：2011/07/12</remarks>
        bool SetDataLockData(zaltaZo.Data.Models.ConfigDataContext dc, zaltaZo.Data.Entities.CurrentSettingValues setting);
    }
}
