/*
 * Wraps the business-logic object that the BL factory creates for a given class ID, and exposes it
 * to subclasses through a protected field typed as IHyokaBaseLogic.
 */
using System.Transactions;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価入力で使用するBaseLogic
    /// </summary>
    public class HyokaBaseLogic
    {
        /// <summary>
        /// 評価入力ロジック
        /// </summary>
        protected IHyokaBaseLogic hyokaBaseLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaBaseLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the created object does not
            // implement IHyokaBaseLogic.
            this.hyokaBaseLogicBl = (IHyokaBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }
    }
}
