/*
 * Base wrapper for custom-type settings. Its constructor creates a business-logic object from a
 * BLCLSID and stores it in a protected field, so derived wrappers can recast it to a narrower
 * interface. Flag setting, grid scale, validation lookup, default items and settings-XML reads and
 * writes are forwarded to that object. Two methods are virtual so subclasses can route them
 * through their own interface. AddDataColumnLeft adds the object's columns to an UltraGrid band
 * and then applies the fixed height GridCellDefHeight.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Settei.Logics;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.Settei.Logics
{
    public class SetteiCustomTypeLogic
    {
        /// <summary>
        /// グリッドの高さ
        /// </summary>
        private const int GridCellDefHeight = 30;

        /// <summary>
        /// ロジッククラス
        /// </summary>
        protected ISetteiCustomTypeLogic setteiCustomTypeLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジッククラスID</param>
        public SetteiCustomTypeLogic(BLCLSID logicId)
        {
            // SetteiGaikokugoKatudoTypeLogic and SetteiGakusyuKantenLogic recast this stored
            // object right after this constructor returns. When one of them is built, the BL class
            // behind logicId therefore has to implement their interface as well.
            this.setteiCustomTypeLogicBl = (ISetteiCustomTypeLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetIsUseColumnText(bool isUse)
        {
            // Every call in this wrapper, including those inherited by subclasses, goes to the one
            // BL instance. Whatever this flag changes there is therefore seen by later calls
            // through the same wrapper.
            this.setteiCustomTypeLogicBl.SetIsUseColumnText(isUse);
        }

        public void SetIsUseRenameCustomType(bool isUse)
        {
            // Like SetIsUseColumnText, this only passes the flag to the shared BL instance and
            // returns nothing.
            this.setteiCustomTypeLogicBl.SetIsUseRenameCustomType(isUse);
        }

        /// <summary>
        /// グリッドのスケール値を設定
        /// </summary>
        /// <param name="setting">会計年度、クラスコード、職員コード、帳票、ステップ</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.setteiCustomTypeLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// バリデーション情報の取得
        /// </summary>
        /// <param name="keyName">キー文字列</param>
        /// <returns>バリデーション情報</returns>
        public ValidateData GetValidateValue(string keyName)
        {
            return this.setteiCustomTypeLogicBl.GetValidateValue(keyName);
        }

        /// <summary>
        /// グリッドに項目を追加
        /// </summary>
        /// <param name="band">グリッドのバンド</param>
        /// <param name="rightAdjust">右位置調整用の枠</param>
        /// <param name="isTotal">合計欄か</param>
        /// <param name="light">ライトか</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // グリッドに項目を追加
            List<zaltaZo.Common.Misc.AddGridColumnSetting> setList = this.setteiCustomTypeLogicBl.AddDataColumnLeft(setting);
            // Columns go in before the height. setting is handed to the BL object for the column
            // list only; the height is GridCellDefHeight (30) for every band, whatever setting
            // holds.
            FormCommonLogic.AddUnboundGridColumn(setList, band, rightAdjust, !light, isTotal, light);

            // デフォルトの高さを変更
            band.Override.DefaultRowHeight = GridCellDefHeight;
        }

        /// <summary>
        /// デフォルトのユーザカスタム項目を取得
        /// </summary>
        /// <returns>デフォルトのユーザカスタム項目</returns>
        public virtual List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // This method is virtual, and SetteiGaikokugoKatudoTypeLogic overrides it. Virtual
            // dispatch sends calls made through a SetteiCustomTypeLogic reference to that override
            // as well.
            return this.setteiCustomTypeLogicBl.GetDefaultCustomTypeDataTypeList();
        }

        /// <summary>
        /// XMLからユーザカスタムのリストを取得
        /// </summary>
        /// <param name="xelm">受け取ったXML</param>
        /// <param name="defaultTypeData">デフォルトのユーザカスタム項目</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="initFlag">初期表示かどうか</param>
        /// <returns>ユーザカスタム情報</returns>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> defaultTypeData, CurrentSettingValues setting, bool initFlag)
        {
            // This method is not virtual. SetteiGakusyuKantenLogic adds an overload taking
            // List<KantenData>, so which version runs depends on the static type of the second
            // argument.
            return this.setteiCustomTypeLogicBl.GetCustomTypeDataXML(xelm, defaultTypeData, setting, initFlag);
        }

        /// <summary>
        /// XMLをファイルに書き込み
        /// </summary>
        /// <param name="xelm">保存するデータのXML</param>
        /// <param name="customTypeData">登録データ</param>
        /// <param name="setting">現在の設定</param>
        /// <returns>処理の成否</returns>
        public virtual bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            // This method is virtual and SetteiGakusyuKantenLogic overrides it; the bool it
            // returns is the BL object's success flag, passed on unchanged.
            return this.setteiCustomTypeLogicBl.SetCustomTypeDataXML(xelm, customTypeData, setting);
        }

        /// <summary>
        /// XMLファイル情報取得処理
        /// </summary>
        /// <param name="fileName">評価項目設定のファイル名</param>
        /// <returns>評価項目設定のファイルパス</returns>
        public string GetXMLPathOfHyokaItemSetting(string fileName)
        {
            return this.setteiCustomTypeLogicBl.GetXMLPathOfHyokaItemSetting(fileName);
        }

        /// <summary>
        /// タグ生成処理
        /// </summary>
        /// <param name="path">データ入力設定のxmlパス</param>
        /// <returns>データ入力設定を取得したXML</returns>
        public XElement GetSettingXML(string path)
        {
            return this.setteiCustomTypeLogicBl.GetSettingXML(path);
        }
    }
}
