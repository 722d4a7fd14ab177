/*
 * Narrows the custom-type wrapper for gaikokugo katudo. It reuses the BL object made by the base
 * constructor and recasts it to ISetteiGaikokugoKatudoTypeLogic. The default-item list and a
 * yoroku path lookup go through that interface, while every other call still goes through the base
 * class field.
 */
using System.Collections.Generic;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;

namespace quateto.Settei.Logics
{
    public class SetteiGaikokugoKatudoTypeLogic : SetteiCustomTypeLogic
    {
        /// <summary>
        /// 外国語活動ロジッククラス
        /// </summary>
        private ISetteiGaikokugoKatudoTypeLogic setteiGaikokugoKatudoTypeLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジッククラスID</param>
        public SetteiGaikokugoKatudoTypeLogic(BLCLSID logicId): base(logicId)
        {
            // This runs after the base constructor has filled setteiCustomTypeLogicBl, so both
            // fields refer to the same object. An InvalidCastException here means the class for
            // logicId lacks this interface.
            this.setteiGaikokugoKatudoTypeLogicBl = (ISetteiGaikokugoKatudoTypeLogic)this.setteiCustomTypeLogicBl;
        }

        /// <summary>
        /// デフォルトのユーザカスタム項目を取得
        /// </summary>
        /// <returns>デフォルトのユーザカスタム項目</returns>
        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // Because this overrides the virtual base method, callers holding a
            // SetteiCustomTypeLogic reference reach this interface call too.
            return this.setteiGaikokugoKatudoTypeLogicBl.GetDefaultCustomTypeDataTypeList();
        }

        /// <summary>
        /// XMLのファイル名から総合的な学習の時間の設定ファイルパスを取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>総合的な学習の時間の設定ファイルパス</returns>
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            return this.setteiGaikokugoKatudoTypeLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }
    }
}
