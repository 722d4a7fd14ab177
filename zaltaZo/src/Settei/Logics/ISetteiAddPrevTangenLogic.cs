/*
 * Declares lookups: a name for a gakunenCd, TangenData by gakunenCd and gakkiseiCd, and
 * TANGEN_SYOSETUMON_DAT by classCd, plus grid column setup.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;

namespace zaltaZo.Settei.Logics
{
	public interface ISetteiAddPrevTangenLogic : IBaseLogic, IBLLogic
	{
		string GetGakunenName(int gakunenCd);

		/// <summary>
		/// Both list queries take the ShukeiDataContext from the caller as their first argument.
		/// </summary>
		List<TangenData> GetTangenDataByGakunen(ShukeiDataContext dc, int gakunenCd, int gakkiseiCd);

		List<TANGEN_SYOSETUMON_DAT> GetTangenSyosetumonByClass(ShukeiDataContext dc, int classCd);

		List<AddGridColumnSetting> AddDataColumnLeft();
	}
}
