/*
 * Extends the list-screen wrapper for the automatic teacher screen by casting the same base
 * business logic object to IHyokaGakusyuJidoLogic and forwarding most calls to that interface
 * instead of the inherited one. Some members override base virtuals, so calls through a
 * HyokaGakusyuItiranLogic reference still reach the new interface. SetHyokaHanteiData and
 * ReTotalCountEachOfJido hide the base methods instead, so for those the reference's static type
 * decides which interface serves the call. The remaining members are new overloads or new
 * operations, such as the term list and the data-lock list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

using zaltaZo.Common;
using zaltaZo.Common.Logics;
using zaltaZo.TsuchihyoInput.Logics;

using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 学習評価欄へ入力にて自動の教科担任処理のロジック処理を定義するクラスです。
    /// </summary>
    public class HyokaGakusyuJidoLogic : HyokaGakusyuItiranLogic
    {
        #region "Constractors"
        //-----------------
        // Constractors 
        //-----------------
        /// <summary>
        /// 指定したロジックIDで、IHyokaGakusyuJidoLogicインターフェイスを直接使用するためのコンストラクタです。
        /// </summary>
        /// <param name="logicId">ロジックID</param>
        public HyokaGakusyuJidoLogic(BLCLSID logicId) : base(logicId)
        {
            // The base constructor has already cast the same object to IHyokaGakusyuItiranLogic,
            // so the business logic chosen for logicId must satisfy both casts, or construction
            // throws InvalidCastException.
            this.hyokaGakusyuJidoLogicBl = (IHyokaGakusyuJidoLogic)this.hyokaBaseLogicBl;
        }
        #endregion

        #region "Properties"
        //-----------------
        // Properties 
        //-----------------
        private IHyokaGakusyuJidoLogic hyokaGakusyuJidoLogicBl;
        #endregion

        #region "Public Method"
        //-----------------
        // Public Method 
        //-----------------
        /// <summary>
        /// 設定ファイルよりグリッド上の 学期コンボ・リストボックス担当の文字列単数配列を取得します。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        /// <returns>学期文字列単数配列</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term list comes back as a DataTable that the business logic builds from setting;
            // this wrapper does not alter it.
            return this.hyokaGakusyuJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 評価マスター XML データを読込時に引数に応じて評価項目の絞り込み全件取得を行います。
        /// </summary>
        /// <param name="xelm">評価マスタXMLデータ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">カンテンデータ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>
        /// 評価マスタより教科配列のカンテンに値があるものをすべて、
        /// （存在しなかった場合は空の教科カンテン複合配列を返します。）
        /// </returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // This four-argument overload has no isGengoMode. It does not replace the inherited
            // five-argument version, which still calls IHyokaGakusyuItiranLogic.
            return this.hyokaGakusyuJidoLogicBl.GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting);
        }

        /// <summary>
        /// 評価映し出し用評価データを取るのが、自動データ取得に戻されました。
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>自動処理の判定データ</returns>
        public override List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Overrides the database-context overload, so even through a HyokaGakusyuItiranLogic
            // reference this goes to IHyokaGakusyuJidoLogic. The cache-based overload is not
            // overridden and still uses the base interface.
            return this.hyokaGakusyuJidoLogicBl.GetJidoHyokaHanteiData(dc, jidoData, setting);
        }

        /// <summary>
        /// 各データ引数をもとに、合体させ、判定の条件を通した最終データをDataTableで返します。
        /// </summary>
        /// <param name="kyokaHasKantenData">カンテン情報をもつ教科n</param>
        /// <param name="jidoTotatudoData">自動処理の児童数で繰り返された生データ（自動_教科右総評判定）</param>
        /// <param name="jidoKanitaiData">自動処理の個人特徴所見・教科の単元評価のすべての児童数より繰り返された生データ</param>
        /// <param name="jidoHyokaHanteiData">自動処理の判定値配列（自動_判定不動）</param>
        /// <param name="hyokaKijyunData">評価マスタの評価KEYで選択した評価規準のデータ群</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <param name="isJidoAll">全児童の場合真偽値true</param>
        /// <returns>評価システムの読込データ</returns>
        public DataTable CreateHanteiForGridData(
            List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Overload with isJidoAll. The inherited seven-argument CreateHanteiForGridData is
            // still callable and forwards to the base interface without the flag.
            return this.hyokaGakusyuJidoLogicBl
                .CreateHanteiForGridData(kyokaHasKantenData, jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 教科学習現状一覧読込評価データ（パターン件数）の件数を数える処理する
        /// </summary>
        /// <param name="gaksyuData">学習データ</param>
        /// <returns>自動データの配列での件数</returns>
        public override List<Int32[]> GetTotalCountEachOfKanten(DataTable gaksyuData)
        {
            // Same fixed true as the base version, now sent to the Jido interface; callers still
            // cannot pass false.
            return this.hyokaGakusyuJidoLogicBl.GetTotalCountEachOfKanten(gaksyuData, true);
        }

        /// <summary>
        /// 自動画面の評価処理のデータにある集計された自動データ項目だけを再集計し直す処理。
        /// </summary>
        /// <param name="gaksyuData">学習データ</param>
        public void ReTotalCountEachOfJido(DataTable gaksyuData)
        {
            // Hides the base virtual method rather than overriding it, so a call through a
            // HyokaGakusyuItiranLogic-typed variable runs the base wrapper instead.
            this.hyokaGakusyuJidoLogicBl.ReTotalCountEachOfJido(gaksyuData);
        }

        /// <summary>
        /// データベース（.mdb）を介して、保存処理します。
        /// </summary>
        /// <param name="dc">DBコンテキスト。保存処理を行うデータベースファイルが繋がっているDBコンテキスト。</param>
        /// <param name="jidoHyokaHanteiData">評価DB</param>
        /// <param name="setting">設定ファイル</param>
        public bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiData, CurrentSettingValues setting)
        {
            // Also hides the base method with the same signature, so the same static-type rule
            // applies.
            return this.hyokaGakusyuJidoLogicBl.SetHyokaHanteiData(dc, jidoHyokaHanteiData, setting);
        }

        /// <summary>
        /// 自動のみが実行できる範囲のロックデータを取得する。
        /// </summary>
        /// <param name="dataLock">ホストソフトがロックされている（true）、ロックされていない（false）文字列読込の状態</param>
        /// <returns>ロックデータ</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // dataLock is a string, not a bool, and is passed through without any parsing here.
            return this.hyokaGakusyuJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// 国語カンテン処理においても全教科共通で処理をさせる。分割所見の４つ目を利用。
        /// </summary>
        /// <param name="tokutenData">評価テーブル児童_分割所見、_単元評価の生データ</param>
        /// <param name="tangenData">評価マスタKEYで教科に存在する単元データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>国語カンテン処理においても全教科共通で処理をさせる。分割所見の４つ目を利用。</returns>
        public override List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Like the base version, this goes to GetJidoTotatudoDataAllKyoka, but on the Jido
            // interface.
            return this.hyokaGakusyuJidoLogicBl.GetJidoTotatudoDataAllKyoka(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 教科の単元評価(初期値規準「寒玉で評価」から）
        /// </summary>
        /// <param name="tokutenData">評価テーブル児童_単元寒玉の生データ</param>
        /// <param name="tangenData">評価マスタKEYで教科に存在する単元データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>教科寒玉の場合は、単元ごとの寒玉教科データ</returns>
        public override List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Overridden so that base-typed callers also reach the Jido interface for this data.
            return this.hyokaGakusyuJidoLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 通知表の学習概要を取得するメソッド。
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>判定テーブルのデータセット</returns>
        public override List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            // Overridden for the same reason, so the cached class data comes from the Jido
            // interface on any reference type.
            return this.hyokaGakusyuJidoLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
        }

        /// <summary>
        /// 指定した学期になっているテーブルのデータを読込を許可しないようにホストのソフトをロックさせているのか判定するメソッド。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        /// <returns>ロックされていたらtrue、ロックされていないならfalseを返す。</returns>
        public override bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // This is the one-argument override. The two-argument overload below adds the term
            // shown in the header label and exists only on this class.
            return this.hyokaGakusyuJidoLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 指定した学期になっているテーブルのデータを読込を許可しないようにホストのソフトをロックさせているのか判定するメソッド。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        /// <param name="gakki">ヘッダーラベルに表示している学期</param>
        /// <returns>ロックされていたらtrue、ロックされていないならfalseを返す。</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // gakki is forwarded unchanged together with setting. Only callers holding this
            // derived type can reach this overload.
            return this.hyokaGakusyuJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
        #endregion
    }

}
