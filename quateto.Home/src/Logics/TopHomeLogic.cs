/*
 * Delegates every operation to a business-logic object chosen at construction: the constructor has
 * the factory returned by BLLogicLoader.GetBLFactory create the object for logicId, and each
 * public method passes its arguments unchanged to that object and returns its result.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Home.Logics;
using NPOI.SS.UserModel;
using System.Collections.Generic;

namespace quateto.Home.Logics
{
    public class TopHomeLogic
    {
        /// <summary>
        /// Set only by the constructor, and every method below calls through it.
        /// </summary>
        private ITopHomeLogic topHomeLogicBl = null;

        public TopHomeLogic(BLCLSID logicId)
        {
            // A created object that does not implement ITopHomeLogic makes this cast throw
            // InvalidCastException here; a null result passes the cast and fails later on the
            // first method call.
            topHomeLogicBl = (ITopHomeLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 採点ファイル名データを作成
        /// </summary>
        /// <returns></returns>
        public List<SaitenFileNameData> CreateSaitenFileName()
        {
            return topHomeLogicBl.CreateSaitenFileName();
        }


        /// <summary>
        /// 採点データの読み取りエリアを取得
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public MatrixRangeData GetReadRange(ISheet sheet)
        {
            return topHomeLogicBl.GetReadRange(sheet);
        }


        /// <summary>
        /// 採点データを保存する
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="setting"></param>
        /// <param name="range"></param>
        /// <param name="saitenFile"></param>
        public void SaveReadTokutenDataFromFile(ISheet sheet, CurrentSettingValues setting, MatrixRangeData range, SaitenFileNameData saitenFile)
        {
            // This wrapper adds no argument checks, so any validation of sheet, range or
            // saitenFile rests with the delegate.
            topHomeLogicBl.SaveReadTokutenDataFromFile(sheet, setting, range, saitenFile);
        }






    }
}
