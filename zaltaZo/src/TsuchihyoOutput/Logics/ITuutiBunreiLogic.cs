/*
 * Interface extending IBLLogic for Bunrei data: GetBunreiUseTypeData takes no input, two members
 * read from the current settings, and GetBunreiKeyList and GetInitOmomiValue work only on lists
 * that are already loaded.
 */
using System.Collections.Generic;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;


namespace zaltaZo.TsuchihyoOutput.Logics
{
    public interface ITuutiBunreiLogic : IBLLogic
    {


		#region メソッド

        List<BunreiUseTypeData> GetBunreiUseTypeData();

        string GetBunreiUseTypeName(CurrentSettingValues setting);

		/// <summary>
		/// Its result is the list that GetBunreiKeyList takes.
		/// </summary>
		List<TuutiBunreiData> GetTuutiBunreiData(CurrentSettingValues setting);

        /// <summary>
        /// 分励データのキー一覧を返す
        /// </summary>
        List<TuutiBunreiData> GetBunreiKeyList(List<TuutiBunreiData> tuutiBunreiData);

        /// <summary>
        /// 分励記録からデフォルト値取得
        /// </summary>
        int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd);

        #endregion


    }
}
