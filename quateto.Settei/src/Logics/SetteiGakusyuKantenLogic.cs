/*
 * Narrows the custom-type wrapper for gakusyu kanten settings. It recasts the base class's BL
 * object to ISetteiGakusyuKantenLogic and sends kanten-based XML reading, XML writing and a yoroku
 * path lookup through that interface. The constructor also sets a caption on its own
 * SetteiProperty instance. All other calls still reach the BL object through the base class.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Settei.Logics;


namespace quateto.Settei.Logics
{
    /// <summary>
    /// 学習観点設定ロジッククラス
    /// </summary>
    public class SetteiGakusyuKantenLogic : SetteiCustomTypeLogic
    {
        /// <summary>
        /// 学習観点設定ロジッククラス
        /// </summary>
        private ISetteiGakusyuKantenLogic setteiGakusyuKantenLogicBL;

        /// <summary>
        /// 内部で持っている項目名称
        /// </summary>
        private SetteiProperty setteiProperty = new SetteiProperty();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">学習観点設定のロジッククラスID</param>
        public SetteiGakusyuKantenLogic(BLCLSID logicId)
            : base(logicId)
        {
            // setteiProperty already exists at this point, because field initializers run before
            // the base constructor. Only CaptionName is set here.
            this.setteiProperty.CaptionName = "観点名";

            // This runs after the base constructor assigned setteiCustomTypeLogicBl, so both
            // fields hold one object. The class for logicId has to implement
            // ISetteiGakusyuKantenLogic, or this line throws InvalidCastException.
            this.setteiGakusyuKantenLogicBL = (ISetteiGakusyuKantenLogic)this.setteiCustomTypeLogicBl;
        }

        /// <summary>
        /// XMLからユーザカスタムのリストを取得
        /// </summary>
        /// <param name="xelm">受け取ったXML</param>
        /// <param name="kantenData">観点一覧情報</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="initFlag">初期表示かどうか</param>
        /// <returns>ユーザカスタム情報</returns>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<KantenData> kantenData, CurrentSettingValues setting, bool initFlag)
        {
            // This is an overload, not an override: it takes List<KantenData> where the base
            // method takes List<UserCustomKomokuData>. A call through a SetteiCustomTypeLogic
            // reference therefore never reaches this method.
            return this.setteiGakusyuKantenLogicBL.GetCustomTypeDataXML(xelm, kantenData, setting, initFlag);
        }

        /// <summary>
        /// 学習観点名称の読み込み
        /// </summary>
        /// <param name="xelm">XML</param>
        /// <param name="customTypeData">学習観点設定情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns>処理の成否</returns>
        public override bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            // This overrides the virtual base method, so callers holding the base type also write
            // through ISetteiGakusyuKantenLogic.
            return this.setteiGakusyuKantenLogicBL.SetCustomTypeDataXML(xelm, customTypeData, setting);
        }

        /// <summary>
        /// XMLのファイル名から総合的な学習の時間の設定ファイルパスを取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>総合的な学習の時間の設定ファイルパス</returns>
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            return this.setteiGakusyuKantenLogicBL.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }
    }
}
