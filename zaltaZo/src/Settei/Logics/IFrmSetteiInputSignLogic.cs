/*
 * Declares grid column setup and three operations keyed by an xmlFilePath: load a DataTable, write
 * one back with a bool result, and read an int-to-string Dictionary.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using System.Collections.Generic;
using System.Data;

namespace zaltaZo.Settei.Logics
{
	public interface IFrmSetteiInputSignLogic : IBaseLogic, IBLLogic
	{
		List<AddGridColumnSetting> AddDataColumnLeft();

		DataTable CreateInputSignForGridData(string xmlFilePath);

		bool WriteInputSignForGridData(string xmlFilePath, DataTable dtInputSignData);

		Dictionary<int, string> GetInputSignTableData(string xmlFilePath);
	}
}
