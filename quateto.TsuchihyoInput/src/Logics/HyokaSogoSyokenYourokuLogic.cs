/*
 * Forwards data loading, saving, lock lookup, report-setting lookup and a per-term lock check to
 * an IHyokaSogoSyokenYourokuLogic object. The constructor gets that object by casting the
 * business-logic object held by the base class. Every public method returns that object's result
 * unchanged and does no grid or data work itself. Unlike the list logic class, it has no column or
 * copy methods, but it adds IsDataLockOfGakki. The cast must succeed at construction, or no method
 * can be reached.
 */
namespace quateto.TsuchihyoInput.Logics
{
    using zaltaZo.Base;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Models;
    using zaltaZo.TsuchihyoInput.Logics;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml.Linq;

    /// <summary>
    /// 所見要録のBLクラスです。
    /// </summary>
    public class HyokaSogoSyokenYourokuLogic : HyokaSogoSyokenItiranLogic
    {
        /// <summary>所見要録のインターフェース</summary>
        private IHyokaSogoSyokenYourokuLogic hyokaSogoSyokenYourokuLogicBl;

        #region 初期処理

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="logicId">論理ID</param>
        public HyokaSogoSyokenYourokuLogic(BLCLSID logicId)
            : base(logicId)
        {
            // The base constructor runs before this line, so the inherited field can be cast here.
            // An object that does not implement IHyokaSogoSyokenYourokuLogic makes construction
            // throw InvalidCastException.
            this.hyokaSogoSyokenYourokuLogicBl = (IHyokaSogoSyokenYourokuLogic)this.hyokaSogoSyokenItiranLogicBl;
        }

        #endregion

        #region データ処理

        /// <summary>コンボボックス用の学期情報を取得します。</summary>
        /// <param name="setting">現在設定</param>
        /// <returns>取得した情報</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenYourokuLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// DataContextからグリッド表示用データを作成します。
        /// </summary>
        /// <param name="cacheData">キャッシュしたデータ</param>
        /// <param name="jidoData">自動設定データ</param>
        /// <param name="setting">現在設定</param>
        /// <param name="isJidoAll">全児童か選択児童か</param>
        /// <returns>グリッド表示用のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Takes cached SOGO_SYOKEN_DAT rows. The overload below reads through a
            // TsuchihyoDataContext instead, and both return the BL's table unchanged.
            return this.hyokaSogoSyokenYourokuLogicBl.CreateSogoSyokenForGridData(cacheData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// DataContextからグリッド表示用データを作成します。
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="jidoData">自動設定データ</param>
        /// <param name="setting">現在設定</param>
        /// <param name="isJidoAll">全児童か選択児童か</param>
        /// <returns>グリッド表示用のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoSyokenYourokuLogicBl.CreateSogoSyokenForGridData(dc, jidoData, setting, isJidoAll);
        }
        #endregion

        #region DB処理

        /// <summary>
        /// グリッドのデータをDBへ保存します。
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="sogoSyoken">総合所見データ</param>
        /// <param name="setting">現在設定</param>
        /// <returns>処理結果</returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyoken, CurrentSettingValues setting)
        {
            // The caller supplies the data context and the grid table, and the BL's status is
            // returned as is.
            return this.hyokaSogoSyokenYourokuLogicBl.SetSogoSyokenData(dc, sogoSyoken, setting);
        }

        /// <summary>
        /// データロック対象情報の一覧を取得します。
        /// </summary>
        /// <param name="dataLock">データロック情報</param>
        /// <returns>データロック対象情報の一覧</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return this.hyokaSogoSyokenYourokuLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 所見要録設定用のXML設定情報を取得します
        /// </summary>
        /// <param name="pageCode">帳票識別子</param>
        /// <param name="setting">現在設定</param>
        /// <returns>報表設定XML</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenYourokuLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }

        /// <summary>編集データのデータロックチェックをします</summary>
        /// <param name="setting">現在設定</param>
        /// <param name="gakki">学期CD</param>
        /// <returns>データロック中かどうか</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Lets the caller ask about one term code at a time. The answer comes entirely from
            // the BL.
            return this.hyokaSogoSyokenYourokuLogicBl.IsDataLockOfGakki(setting, gakki);
        }

        #endregion
    }
}
