/*
 * Specialises the custom-type settings logic for the special-activities remarks type. It reuses
 * the Bl object the base class holds and views it through a narrower interface. Both the
 * overridden default item-type list and the added XML path lookup are answered by that same
 * object.
 */
using System.Collections.Generic;

using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
//使用しているbl
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Models;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// Inherits the base class's setteiCustomTypeLogicBl field. This class only adds a typed
    /// reference to it.
    /// </summary>
    public class SetteiTokubetuKatudoTypeLogic : SetteiCustomTypeLogic
    {
        /// <summary>
        /// 特別活動所見型Blロジッククラス
        /// </summary>
        private ISetteiTokubetuKatudoTypeLogic setteiTokubetuKatudoTypeLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId"></param>
        public SetteiTokubetuKatudoTypeLogic(BLCLSID logicId)
            : base(logicId)
        {
            // Runs after base(logicId), so it sees whatever the base stored. The cast throws
            // InvalidCastException if that object does not implement
            // ISetteiTokubetuKatudoTypeLogic.
            this.setteiTokubetuKatudoTypeLogicBl = (ISetteiTokubetuKatudoTypeLogic)this.setteiCustomTypeLogicBl;
        }

        /// <summary>
        /// 特別活動所見型の初期の汎用項目型データリストを取得する
        /// </summary>
        /// <returns></returns>
        override public List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // Replaces the base version by asking the typed Bl object for the list.
            return setteiTokubetuKatudoTypeLogicBl.GetDefaultCustomTypeDataTypeList();
        }

        /// <summary>
        /// XMLファイルのパス(Output名称設定)名取得
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns name="result">作成したパスファイル名</returns>
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            // Only fileName is passed on, and the path is built by the Bl object.
            return setteiTokubetuKatudoTypeLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }
    }
}
