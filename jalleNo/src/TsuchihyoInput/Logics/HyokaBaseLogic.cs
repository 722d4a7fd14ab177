/*
 * Declares a logic class that joins the shared BaseLogic base with the IHyokaBaseLogic interface
 * and adds no members of its own.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Common.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    public class HyokaBaseLogic : BaseLogic, IHyokaBaseLogic
    {
        public HyokaBaseLogic()
        {
        }
    }
}
