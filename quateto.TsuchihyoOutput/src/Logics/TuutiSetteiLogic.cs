/*
 * Forwards reading, writing and path lookup of a report card's settings XML to a business-logic
 * object chosen by BLCLSID when the wrapper is built.
 */
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    public class TuutiSetteiLogic
    {
        private ITuutiSetteiLogic tuutiSetteiLogicBl;

        public TuutiSetteiLogic(BLCLSID logicId)
        {
            // Throws InvalidCastException here if the factory's object for logicId does not
            // implement ITuutiSetteiLogic.
            this.tuutiSetteiLogicBl = (ITuutiSetteiLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 表示している通知表ごとの設定値XMLファイルをその通知表の設定値データグループに読みだす
        /// </summary>
        /// <param name="fileName">通知表の行開のファイル名</param>
        /// <returns>設定読み出し後の TuutiSetteiData</returns>
        public TuutiSetteiData readTuutiProperty(string fileName)
        {
           return tuutiSetteiLogicBl.ReadTuutiProperty(fileName);
        }

        /// <summary>
        /// 表示している通知表ごとの設定値XMLファイルを書き出す
        /// </summary>
        /// <param name="fileName">通知表の行開のファイル名</param>
        /// <param name="tuutiSetteiDat">設定がされた状態の TuutiSetteiData</param>
        public void writeTuutiProperty(string fileName, TuutiSetteiData tuutiSetteiDat)
        {
            tuutiSetteiLogicBl.WriteTuutiProperty(fileName, tuutiSetteiDat);
        }

        /// <summary>
        /// The file name goes through unchanged, and the path comes back exactly as the
        /// business-logic object builds it.
        /// </summary>
        public string GetTuutiConfigFilePath(string fileName)
        {
            return tuutiSetteiLogicBl.GetTuutiConfigFilePath(fileName);
        }

    }
}
