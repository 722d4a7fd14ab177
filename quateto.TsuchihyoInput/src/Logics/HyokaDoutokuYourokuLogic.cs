using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// Single-pupil yearly record variant; it shares the business-layer instance created
    /// by the base constructor.
    /// </summary>
    public class HyokaDoutokuYourokuLogic : HyokaDoutokuItiranLogic
    {
        private IHyokaDoutokuYourokuLogic hyokaDoutokuYourokuLogicBl;

        public HyokaDoutokuYourokuLogic(BLCLSID logicId)
            : base(logicId)
        {
            // The object created from logicId must also implement IHyokaDoutokuYourokuLogic, or
            // this cast throws.
            this.hyokaDoutokuYourokuLogicBl = (IHyokaDoutokuYourokuLogic)this.hyokaDoutokuItiranLogicBl;
        }


        /// <summary>
        /// 制限のある学期を取得して返す
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <returns>学期情報のDataTable</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Returns the terms allowed for display under the setting's restriction, as a
            // DataTable.
            return this.hyokaDoutokuYourokuLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 要録児童1人分
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateDoutokuForGridData(
            List<DOUTOKU_DAT> cacheData,
            List<JidoData> jidoData,
            CurrentSettingValues setting, bool isJidoAll)
        {
            // This is an overload, not an override, of the base builder; isJidoAll switches
            // between all selected pupils and only one.
            return this.hyokaDoutokuYourokuLogicBl.CreateDoutokuForGridData(cacheData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 要録児童1人分
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateDoutokuForGridData(
            TsuchihyoDataContext dc,
            List<JidoData> jidoData,
            CurrentSettingValues setting,
            bool isJidoAll)
        {
            return this.hyokaDoutokuYourokuLogicBl.CreateDoutokuForGridData(dc, jidoData, setting, isJidoAll);
        }


        /// <summary>
        /// 要録児童一人分
        /// </summary>
        /// <param name="dc">DB接続情報</param>
        /// <param name="doutoku">道徳一覧の表示データ</param>
        /// <param name="setting">ログイン情報</param>
        /// <returns>更新したかどうか</returns>
        public new ResultEnumStatus SetDoutokuData(
            TsuchihyoDataContext dc,
            DataTable doutoku,
            CurrentSettingValues setting)
        {
            // Hidden with new, so through a base-type reference the list-screen save runs instead
            // of this one.
            return this.hyokaDoutokuYourokuLogicBl.SetDoutokuData(dc, doutoku, setting);
        }

        /// <summary>
        /// DataLock情報のリストを取得する
        /// </summary>
        /// <param name="dataLock">DataLock情報</param>
        /// <returns>DataLock情報のリスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return this.hyokaDoutokuYourokuLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// カスタム摘要一覧のデータを取得する
        /// </summary>
        /// <param name="pageCode">ページコード</param>
        /// <returns>カスタム摘要一覧のデータ</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Yearly record report settings, separate from the custom settings returned by the
            // base class.
            return this.hyokaDoutokuYourokuLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }


        /// <summary>
        /// 指定した学期のDataLock情報を取得する
        /// </summary>
        /// <param name="setting">ログイン情報</param>
        /// <param name="gakki">学期</param>
        /// <returns>DataLock情報のリスト</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Checks the lock for the term passed in, not the term held in the setting.
            return this.hyokaDoutokuYourokuLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
