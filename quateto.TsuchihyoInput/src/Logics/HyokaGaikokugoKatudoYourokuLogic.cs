/*
 * Logic for the foreign-language activity Youroku input screen. It shares the BL object created by
 * the base list logic and reaches it through a Youroku interface field. Every method forwards
 * directly to that field. The update method hides the base one with new, and the term lock check
 * and grid data creation are overloads with an extra argument.
 */
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Xml.Linq;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 外国語活動記録ロジック
    ///     要録用
    /// </summary>
    public class HyokaGaikokugoKatudoYourokuLogic : HyokaGaikokugoKatudoItiranLogic
    {
        /// <summary>
        /// 外国語活動記録画面（要録）のインターフェイス型のフィールド
        /// </summary>
        private IHyokaGaikokugoKatudoYourokuLogic hyokaGaikokugoKatudoYourokuLogicBl;

        /// <summary>
        /// インスタンス化
        /// </summary>
        /// <param name="logicId"></param>
        public HyokaGaikokugoKatudoYourokuLogic(BLCLSID logicId)
            : base(logicId)
        {
            // The base constructor has already filled hyokaGaikokugoKatudoItiranLogicBl, so this
            // cast reuses that object. It throws InvalidCastException if the object lacks
            // IHyokaGaikokugoKatudoYourokuLogic.
            this.hyokaGaikokugoKatudoYourokuLogicBl = (IHyokaGaikokugoKatudoYourokuLogic)this.hyokaGaikokugoKatudoItiranLogicBl;
        }

        /// <summary>
        /// データソース作成の準備　外国語活動記録（要録）画面用　学期のtable
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Term table from the BL for the current settings.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 一覧のデータを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData"></param>
        /// <param name="customTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Overload adding isJidoAll. The inherited four-argument version still goes through
            // the base interface.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="customGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public new ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // Because this hides rather than overrides, a call through a base-typed reference
            // reaches the base method instead.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.SetGaikokugoKatudoData(dc, customGridData, setting);
        }

        /// <summary>
        /// ロックのデータを取得
        /// </summary>
        /// <param name="dataLock"></param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL parses the lock string into lock entries.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 評価記録ロックのセットを学期ごとに判定
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="gakki"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Overload of the inherited single-argument check that adds the term value.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.IsDataLockOfGakki(setting, gakki);
        }
        /// <summary>
        /// 国語要録レポート表示設定ファイル参照データを取得
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // The page code and settings select the Youroku report setting XML, which is returned
            // as the BL builds it.
            return this.hyokaGaikokugoKatudoYourokuLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }
    }
}
