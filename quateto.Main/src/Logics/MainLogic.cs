/*
 * Builds a business-logic object from a logic id through the BL factory, then forwards main-screen
 * requests, such as the teacher list, to it.
 */
using System.Collections.Generic;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using quateto.Common.Logics;
using zaltaZo.Main.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Main.Logics
{
    /// <summary>
    /// メイン画面で利用されるロジッククラスの全てのインターフェースクラスになる(Presenter->ロジック)
    /// </summary>
    class MainLogic
    {
        IMainLogic mainLogicBl = null;

        public MainLogic(BLCLSID logicId)
        {
            // An object that does not implement IMainLogic makes this cast throw
            // InvalidCastException, so construction fails.
            mainLogicBl = (IMainLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 教師リスト取得する
        /// </summary>
        /// <returns>教師リスト</returns>
        public List<TeacherData> GetTeacherListData(ConfigDataContext config)
        {
            return mainLogicBl.GetTeacherListData(config);
        }
    }
}
