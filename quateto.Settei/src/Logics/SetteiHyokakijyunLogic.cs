/*
 * Wraps a business-logic object for hyokakijyun settings, chosen by a BLCLSID. It forwards grid
 * setup, kanten filtering, jido tokuten data building and hyokakijyun reads and writes to that
 * object. AddDataColumnLeft and AddDataColumnRight each ask the object for column settings and add
 * them to an UltraGrid band as unbound columns. Only the left method also sets the row height, to
 * three times the object's DEFAULT_HEIGHT. Reads and writes go through ShukeiDataContext, and the
 * read comes in two overloads, one over cached HYOKA_KIJYUN_DAT rows and one over a data context.
 */
using System.Collections.Generic;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Settei.Logics;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Data;
using zaltaZo.Data.Models;

namespace quateto.Settei.Logics
{
    public class SetteiHyokakijyunLogic
    {
        /// <summary>
        /// 評価基準ロジッククラス
        /// </summary>
        private ISetteiHyokakijyunLogic setteiHyokakijyunLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">評価基準設定のロジッククラスID</param>
        public SetteiHyokakijyunLogic(BLCLSID logicId)
        {
            // An explicit cast to ISetteiHyokakijyunLogic, so a BL class behind logicId that lacks
            // the interface throws InvalidCastException at construction.
            this.setteiHyokakijyunLogicBl = (ISetteiHyokakijyunLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドのスケール値を設定
        /// </summary>
        /// <param name="setting">会計年度、帳票種類、学年コード、クラスコード、職員コード</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // AddDataColumnLeft later reads DEFAULT_HEIGHT from the grid scale data of this same
            // BL instance.
            this.setteiHyokakijyunLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// グリッドのカラムを左に追加
        /// </summary>
        /// <param name="band">グリッドのバンド</param>
        /// <param name="rightAdjust">右位置調整用の枠</param>
        /// <param name="isTotal">合計欄か</param>
        /// <param name="light">ライトか</param>
        /// <param name="kantenList">観点一覧情報</param>
        /// <param name="settings">帳票、学年、クラス</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenData> kantenList, CurrentSettingValues settings)
        {
            // グリッドに項目を追加
            List<zaltaZo.Common.Misc.AddGridColumnSetting> setList = this.setteiHyokakijyunLogicBl.AddDataColumnLeft(kantenList, settings);
            // Columns go in first, then the height. If DEFAULT_HEIGHT is 20, the band's default
            // row height becomes 20 * 3 = 60.
            FormCommonLogic.AddUnboundGridColumn(setList, band, rightAdjust, !light, isTotal, light);

            /* > STN クラスの高さ変更 */
            // デフォルトの高さを変更
            band.Override.DefaultRowHeight = this.setteiHyokakijyunLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 3;
            /* < STN クラスの高さ変更 */
        }

        /// <summary>
        /// グリッドのカラムを右に追加
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">枠</param>
        /// <param name="isTotal">合計欄</param>
        /// <param name="light">ライト</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // グリッドに項目を追加
            List<zaltaZo.Common.Misc.AddGridColumnSetting> setList = this.setteiHyokakijyunLogicBl.AddDataColumnRight();
            // Unlike AddDataColumnLeft, this leaves the row height untouched. Calling it after the
            // left method on the same band keeps the tripled height.
            FormCommonLogic.AddUnboundGridColumn(setList, band, rightAdjust, !light, isTotal, light);
        }

        /// <summary>
        /// 教科情報から観点データを取得する
        /// </summary>
        /// <param name="kantenData">観点情報</param>
        /// <param name="setting">帳票、学年、クラス</param>
        /// <returns>観点情報</returns>
        public List<KantenData> GetKantenDataByKyoka(List<KantenData> kantenData, CurrentSettingValues setting)
        {
            return this.setteiHyokakijyunLogicBl.GetKantenDataByKyoka(kantenData, setting);
        }

        /// <summary>
        /// 観点情報の中から自動取帳努力欄有無に対して複数ある場合は１つ優先して取得する
        /// </summary>
        /// <param name="jidoTokuteData">自動取得特定科目情報</param>
        ///<returns>自動取得特定科目情報</returns>
        public List<JidoTokutenData> GetTotatudoDataEachOfKanten(List<JidoTokutenData> jidoTokuteData)
        {
            return this.setteiHyokakijyunLogicBl.GetTotatudoDataEachOfKanten(jidoTokuteData);
        }

        /// <summary>
        /// 評価基準情報を取得する
        /// </summary>
        /// <param name="cacheData">評価基準情報</param>
        /// <param name="kantenData">観点一覧情報</param>
        /// <param name="jidoTotatudo">自動取得特定科目情報</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="defaultHyokaKijyunA">初期値の評価基準A</param>
        /// <param name="defaultHyokaKijyunB">初期値の評価基準B</param>
        /// <returns>評価基準情報</returns>
        public DataTable GetHyokaKijyunData(List<HYOKA_KIJYUN_DAT> cacheData, List<KantenData> kantenData, List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting, int defaultHyokaKijyunA, int defaultHyokaKijyunB)
        {
            // This overload works over HYOKA_KIJYUN_DAT rows already loaded, the same type
            // GetCaheDataByClassOfHyokakijyun returns. The two int defaults pass through
            // unchanged.
            return this.setteiHyokakijyunLogicBl.GetHyokaKijyunData(cacheData, kantenData, jidoTotatudo, setting, defaultHyokaKijyunA, defaultHyokaKijyunB);
        }

        /// <summary>
        /// 評価基準情報を取得する
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="kantenData">観点一覧情報</param>
        /// <param name="jidoTotatudo">自動取得特定科目情報</param>
        /// <param name="setting">現在の設定</param>
        /// <param name="defaultHyokaKijyunA">初期値の評価基準A</param>
        /// <param name="defaultHyokaKijyunB">初期値の評価基準B</param>
        /// <returns>評価基準情報</returns>
        public DataTable GetHyokaKijyunData(ShukeiDataContext dc, List<KantenData> kantenData, List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting, int defaultHyokaKijyunA, int defaultHyokaKijyunB)
        {
            // This overload returns the same DataTable type as the cached one but reads through a
            // ShukeiDataContext. The compiler picks between the two by the type of the first
            // argument.
            return this.setteiHyokakijyunLogicBl.GetHyokaKijyunData(dc, kantenData, jidoTotatudo, setting, defaultHyokaKijyunA, defaultHyokaKijyunB);
        }

        /// <summary>
        /// 評価基準情報登録処理
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="hyokaKijyun">評価基準情報</param>
        /// <param name="setting">現在の設定</param>
        /// <returns>処理の成否</returns>
        public bool SetHyokaKijyunData(ShukeiDataContext dc, DataTable hyokaKijyun, CurrentSettingValues setting)
        {
            // The table parameter has the same DataTable type that both GetHyokaKijyunData
            // overloads return. The bool is the BL object's success flag.
            return this.setteiHyokakijyunLogicBl.SetHyokaKijyunData(dc, hyokaKijyun, setting);
        }

        /// <summary>
        /// 評価基準情報登録処理
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="setting">設定情報</param>
        /// <param name="kijyunA">数値1</param>
        /// <param name="kijyunB">数値2</param>
        /// <returns>処理の成否</returns>
        public bool SetDisplayHyokakijyunData(ShukeiDataContext dc, CurrentSettingValues setting, int kijyunA, int kijyunB)
        {
            // Unlike SetHyokaKijyunData, this takes two int values and no table.
            return this.setteiHyokakijyunLogicBl.SetDisplayHyokakijyunData(dc, setting, kijyunA, kijyunB);
        }

        /// <summary>
        /// 年間評定と組み合わせて自動取得特定科目情報生成
        /// </summary>
        /// <param name="tokutenData">特定科目情報</param>
        /// <param name="tangenData">単元情報</param>
        /// <param name="jidoData">自動所見取得の教科情報</param>
        /// <param name="setting">会計年度、クラスコード、職員コード、学校コード、テストコード、区分コード、帳票、ステップ</param>
        /// <returns>自動取得特定科目情報</returns>
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Combines TOKUTEN_DAT rows, TangenData and JidoData into a single JidoTokutenData
            // list. That list type is what GetTotatudoDataEachOfKanten and both GetHyokaKijyunData
            // overloads accept.
            return this.setteiHyokakijyunLogicBl.GetJidoTotatudoDataWithNenkan(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 初期基準値を取得
        /// </summary>
        /// <param name="cacheData">評価基準情報</param>
        /// <param name="setting">会計年度、学年コード、クラスコード、帳票種別、ステップ</param>
        /// <returns>評定、結果、評価、評定Ｂ、結果Ｂ、評価Ｂ</returns>
        public List<int> GetInitReferenceValue(List<HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // The result is a plain List<int> read positionally. Its input has the same row type
            // that GetCaheDataByClassOfHyokakijyun returns.
            return this.setteiHyokakijyunLogicBl.GetInitReferenceValue(cacheData, setting);
        }

        public List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd)
        {
            // Reads HYOKA_KIJYUN_DAT rows for one class code through ShukeiDataContext. These rows
            // are the input type of the cached GetHyokaKijyunData overload and of
            // GetInitReferenceValue.
            return this.setteiHyokakijyunLogicBl.GetCaheDataByClassOfHyokakijyun(dc, classCd);
        }

        public bool CollectiveSettingHyokaKijyunData(ShukeiDataContext dc, DataTable hyokaKijyunDataTable, CurrentSettingValues setting, List<KantenData> kantenData, int kijyunA, int kijyunB)
        {
            // Takes a DataTable, the kanten list and the two int values in one call, combining the
            // kinds of input that SetHyokaKijyunData and SetDisplayHyokakijyunData take
            // separately. The bool returned is the BL object's result.
            return this.setteiHyokakijyunLogicBl.CollectiveSettingHyokaKijyunData(dc, hyokaKijyunDataTable, setting, kantenData, kijyunA, kijyunB);
        }
    }
}
