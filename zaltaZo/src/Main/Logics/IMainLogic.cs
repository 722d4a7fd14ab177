/*
 * Declares one query, on top of IBLLogic, that returns TeacherData rows read through a
 * ConfigDataContext the caller passes in.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;

namespace zaltaZo.Main.Logics
{
	public interface IMainLogic : IBLLogic
	{
		List<TeacherData> GetTeacherListData(ConfigDataContext config);
	}
}
