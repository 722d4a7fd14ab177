/*
 * Forwards each operation to an IHyokaGakusyuYourokuLogic object, which the constructor obtains by
 * casting the base class's hyokaBaseLogicBl. Several base methods are overridden so that
 * automatic-value retrieval, viewpoint totals, recounts and cache reads reach that interface even
 * when called through a base-class reference. Apart from that one reference the class keeps no
 * state, and it holds no grid code, so callers deal only with DataTables, lists and bools.
 */
using System.Collections.Generic;
using zaltaZo.Common.Utils;
using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;
using System.Data;
using zaltaZo.TsuchihyoInput.Logics;

using zaltaZo.Data.Models;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 観点別学習状況欄（指導要録記載用）のロジッククラス
    /// </summary>
    public class HyokaGakusyuYourokuLogic : HyokaGakusyuItiranLogic
    {
        /// <summary>
        /// Set once in the constructor and used by every method below.
        /// </summary>
        private IHyokaGakusyuYourokuLogic hyokaGakusyuYourokuLogicBl;

        /// <summary>
        /// ロジッククラスのコンストラクタ
        /// </summary>
        /// <param name="logicId">BLCLSID</param>
        public HyokaGakusyuYourokuLogic(BLCLSID logicId)
            : base(logicId)
        {
            // If hyokaBaseLogicBl is null, this field stays null. If that object does not
            // implement IHyokaGakusyuYourokuLogic, the cast throws InvalidCastException.
            this.hyokaGakusyuYourokuLogicBl = (IHyokaGakusyuYourokuLogic)this.hyokaBaseLogicBl;
        }

        /// <summary>
        /// 学期、学年末、<c>learning</c>（指導要録）を集めたデータテーブルを作成
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期、学年末を集めたデータテーブル</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Delegates without reading setting itself.
            return hyokaGakusyuYourokuLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 自動評価判定マスタを取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動評価判定マスタ</returns>
        public override List<JidoTokutenData> GetJidoHyokaHanteiData(
            TsuchihyoDataContext dc,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Because this is an override, callers holding the base type also reach this version
            // and therefore the BL object.
            return this.hyokaGakusyuYourokuLogicBl.GetJidoHyokaHanteiData(dc, jidoData, setting);
        }

        /// <summary>
        /// 表示するためのデータを作る<br />
        /// 観点別学習状況欄でなら，知，技，思，判，表，学習状況を教科ごとに
        /// </summary>
        /// <param name="kyokaHasKantenData">教科・コースと観点とを対応させたクラスのリスト</param>
        /// <param name="jidoTotatudoData"></param>
        /// <param name="jidoKanitaiData"></param>
        /// <param name="jidoHyokaHanteiData"></param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">自動合計をする場合はtrue</param>
        /// <returns>グリッドに表示するための人間にとって取り扱いやすいデータテーブル</returns>
        public DataTable CreateHanteiForGridData(
            List<KyokaHasKantenData> kyokaHasKantenData,
            List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData,
            List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll
            )
        {
            // Arguments keep their order, with isJidoAll forwarded in the last slot.
            return hyokaGakusyuYourokuLogicBl.CreateHanteiForGridData(kyokaHasKantenData,
                jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData,
                jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 観点ごとでの合計値（評定は無視する）を計算し、List<int[]>で返す<br />
        /// 観点別学習状況欄では，評定も表に入るため，親クラスのメソッドをオーバライドして隠す
        /// </summary>
        public override List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuData)
        {
            // The interface method takes a second argument, fixed here to true; gaksyuData is
            // passed unchanged and the resulting list is returned as is.
            return hyokaGakusyuYourokuLogicBl.GetTotalCountEachOfKanten(gaksyuData, true);
        }

        /// <summary>
        /// 学習状況の自動合計は単一の列のみに存在しているため
        /// </summary>
        /// <param name="gaksyuData"></param>
        public override void ReTotalCountEachOfJido(DataTable gaksyuData)
        {
            // Returns nothing, so the recount's effect is confined to gaksyuData or the BL object.
            this.hyokaGakusyuYourokuLogicBl.ReTotalCountEachOfJido(gaksyuData);
        }

        /// <summary>
        /// 評価欄の一括変更を行う<br />
        /// 観点別学習状況欄（指導要録記載用）一覧表専用で，学習状況欄の「5」「4」「3」「2」「1」「．」「ｘ」を一括変更して，更新を行う<br />
        /// 知識・技能や思考・判断・表現は一括変更機能がない<br />
        /// 
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="jidoHyokaHanteiData">自動評価判定マスタ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>後処理への受け渡し用の変数</returns>
        public bool SetHyokaHanteiData(
            TsuchihyoDataContext dc,
            DataTable jidoHyokaHanteiData,
            CurrentSettingValues setting)
        {
            // The returned bool comes straight from the BL call, with all three arguments passed
            // through.
            return this.hyokaGakusyuYourokuLogicBl.SetHyokaHanteiData(dc, jidoHyokaHanteiData, setting);
        }

        /// <summary>
        /// データロック情報を取得する
        /// </summary>
        /// <param name="dataLock">DATA_LOCK列の中身（16桁）</param>
        /// <returns>データロック情報のリスト（20件、０始まり）</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Same delegation as in the list-screen class, but through IHyokaGakusyuYourokuLogic.
            return this.hyokaGakusyuYourokuLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// データベースの値がロックがかかっているかどうかを返す
        /// <br />
        /// 顔彩花丸とほぼ同じ，教科で渡されなかったものは全教科をチェック
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <param name="gakki">学期（取りうる値：前期，後期，1学期，2学期，3学期，学年末，指導要録）</param>
        /// <returns>ロックがかかっている場合はtrue</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // gakki is passed on unchecked; whichever values the BL object accepts apply.
            return this.hyokaGakusyuYourokuLogicBl.IsDataLockOfGakki(setting, gakki);
        }

        /// <summary>
        /// 自動とうたつ度を取得
        /// <para>
        /// 観点別学習状況では自動合計が発生するため，メソッドをオーバーライドで隠す
        /// </para>
        /// </summary>
        /// <param name="tokutenData">得点データ</param>
        /// <param name="tangenData">単元マスタ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動とうたつ度データ</returns>
        public override List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(
            List<TOKUTEN_DAT> tokutenData,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // This override routes to GetJidoTotatudoDataAllKyoka, a BL method with a different
            // name, so calls on this class never run the base implementation.
            return this.hyokaGakusyuYourokuLogicBl.GetJidoTotatudoDataAllKyoka(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 自動感得度を取得
        /// <para>
        /// 観点別学習状況では自動合計が発生するため，メソッドをオーバーライドで隠す
        /// </para>
        /// </summary>
        /// <param name="tokutenData">感得度テーブルのデータ</param>
        /// <param name="tangenData">単元マスタ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動感得度</returns>
        public override List<JidoTokutenData> GetJidoKanitaiData(
            List<TOKUTEN_KANITAI_DAT> tokutenData,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Forwards the table rows, units and automatic data to the BL object unchanged.
            return this.hyokaGakusyuYourokuLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 学習状況テーブルのデータを選ぶためのメソッド
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="classCd">学年（取りうる値：要録，要録以外）</param>
        /// <returns>抽出後のIEnumerableを<c>List<GAKUSYU_DAT></c>に変換して返す</returns>
        public override List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            // Overrides the base method so cache selection by classCd goes through the BL object;
            // the returned list is the BL call's result.
            return this.hyokaGakusyuYourokuLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
        }
    }
}
