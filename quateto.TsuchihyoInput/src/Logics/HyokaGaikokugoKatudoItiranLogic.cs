/*
 * Screen-side facade for the foreign-language activity list. The constructor asks the BL factory
 * for an object by class ID, and every method forwards to that object through one protected
 * interface field. Most calls are plain pass-throughs that return the BL result unchanged. The two
 * column-building methods also apply the BL's column definitions to an Infragistics grid band and
 * set its default row height from the size the BL reports. Subclasses reuse the same created
 * object by casting this field to their own interfaces, so the ID given must produce an object
 * implementing each interface involved.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Transactions;
using System.Xml.Linq;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 外国語活動一覧画面ロジック
    /// </summary>
    public class HyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// 外国語活動一覧画面のインターフェイス型のフィールド
        /// </summary>
        protected IHyokaGaikokugoKatudoItiranLogic hyokaGaikokugoKatudoItiranLogicBl;

        /// <summary>
        /// 参照先のロジックをインスタンス化
        /// </summary>
        /// <param name="logicId"></param>
        public HyokaGaikokugoKatudoItiranLogic(BLCLSID logicId)
        {
            // Set once here and shared with subclasses. The cast throws InvalidCastException if
            // the created object does not implement IHyokaGaikokugoKatudoItiranLogic.
            this.hyokaGaikokugoKatudoItiranLogicBl = (IHyokaGaikokugoKatudoItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドのラインを設定
        /// </summary>
        /// <param name="setting">設定クラスのプロパティ</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Forwards the current settings to the BL object, which does the grid line setup.
            // Nothing is returned.
            this.hyokaGaikokugoKatudoItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 読み込んだデフォルト設定ファイルのUserSettingのデータを戻す
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // The data is returned as the BL object provides it.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// 入力制限のためのバリデートデータを作成
        /// </summary>
        /// <param name="xparams"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            // The BL builds the length limits from the XML parameters and the custom item list.
            // Callers then look entries up by key with GetValidateValue.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetValidateInputLength(xparams, customType);
        }

        /// <summary>
        /// バリデートの値を取得
        /// </summary>
        /// <param name="validateData"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // The BL does the whole lookup by key name. This wrapper adds no handling for a
            // missing key.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetValidateValue(validateData, keyName);
        }

        /// <summary>
        /// データ列の作成-左に表示する見出し項目の分
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="xelm"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            // Filled by the BL call below as an out parameter. Only its Height is used.
            Size totalSize;

            // The BL derives the left-side heading columns from the XML element and reports the
            // size they need.
            var columns = this.hyokaGaikokugoKatudoItiranLogicBl.AddDataColumnLeft(xelm, out totalSize);

            // The light flag is passed inverted as the light argument and unchanged as
            // enableDispFlg, so the two arguments always hold opposite values.
            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, light: light != true, isTotal: isTotal, enableDispFlg: light);

            // フッターのオートフィットに影響するため、明示的にデフォルトの高さを指定する
            band.Override.DefaultRowHeight = totalSize.Height;
        }

        /// <summary>
        /// データ列の作成-右に表示する見出し項目の分
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="customType"></param>
        /// <param name="xelm"></param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm)
        {
            Size totalSize;

            var columns = this.hyokaGaikokugoKatudoItiranLogicBl.AddDataColumnRight(customType, xelm, out totalSize);

            FormCommonLogic.AddUnboundGridColumn(columns, band, rightAdjust, light: light != true, isTotal: isTotal, enableDispFlg: light);

            // フッターのオートフィットに影響するため、明示的にデフォルトの高さを指定する
            band.Override.DefaultRowHeight = totalSize.Height;
        }

        /// <summary>
        /// 時数を取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<GAIKOKUGO_KATUDO_DAT> cacheData, CurrentSettingValues setting)
        {
            // Builds the data from an already loaded cache list, not from the data context used by
            // the other overload.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// 時数を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Returns the same result type as the overload above, but the BL reads through the
            // given data context.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// 一覧のデータを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The BL combines the three input lists and the settings into one DataTable.
            return this.hyokaGaikokugoKatudoItiranLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting);
        }

        /// <summary>
        /// キャッシュの時数データを更新
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // Subclasses hide this method with new rather than override it. Which BL interface
            // handles the write therefore depends on the static type of the reference used to call
            // it.
            return this.hyokaGaikokugoKatudoItiranLogicBl.SetGaikokugoKatudoData(dc, customGridData, setting);
        }

        /// <summary>
        /// 国語レポート表示設定ファイル参照データを取得
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // The page code and settings select the XML, and the element is returned as the BL
            // produces it.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }

        /// <summary>
        /// 評価記録ロックのセットを学期ごとに判定
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // This is the single-argument form. Subclasses add an overload that also takes a term
            // value.
            return this.hyokaGaikokugoKatudoItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// IsDataLockプロパティをセットする
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // The flag is kept by the BL object, not by this wrapper.
            this.hyokaGaikokugoKatudoItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// キャッシュデータ（学期と分類に紐づくもの）を読み込む
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<GAIKOKUGO_KATUDO_DAT> GetCaheDataByClassOfGaikokugoKatudo(TsuchihyoDataContext dc, int classCd)
        {
            // The class code selects which cached records the BL reads from the data context.
            return this.hyokaGaikokugoKatudoItiranLogicBl.GetCaheDataByClassOfGaikokugoKatudo(dc, classCd);
        }
    }
}
