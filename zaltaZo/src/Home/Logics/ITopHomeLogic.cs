/*
 * Declares a sheet import: GetReadRange returns the MatrixRangeData that
 * SaveReadTokutenDataFromFile accepts, together with an NPOI ISheet, settings and one
 * SaitenFileNameData from CreateSaitenFileName.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using NPOI.SS.UserModel;
using System.Collections.Generic;

namespace zaltaZo.Home.Logics
{
	public interface ITopHomeLogic : IBaseLogic, IBLLogic
	{
		List<SaitenFileNameData> CreateSaitenFileName();

		MatrixRangeData GetReadRange(ISheet sheet);

		void SaveReadTokutenDataFromFile(ISheet sheet, CurrentSettingValues setting, MatrixRangeData range, SaitenFileNameData saitenFile);
	}
}
