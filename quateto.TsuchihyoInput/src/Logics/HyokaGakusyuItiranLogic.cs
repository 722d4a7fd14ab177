/*
 * Wraps a business logic object that implements IHyokaGakusyuItiranLogic and forwards almost every
 * call to it unchanged. The constructor gets that object by casting the base class's
 * hyokaBaseLogicBl. The grid-building methods do more: each asks the business logic for a list of
 * AddGridColumnSetting, hands it to FormCommonLogic.AddUnboundGridColumn for the given
 * UltraGridBand, then sets the band's default row height from the business logic's scale data.
 * SelectKyokaLockRecord also falls back to default lock records when the lookup finds none.
 * Results fit later calls by type: GetKyokaHasKantenData and the JidoTokutenData lists can feed
 * CreateHanteiForGridData, and its DataTable can go to the counting and saving methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

using quateto.Common.Logics;
using zaltaZo.Common;
using zaltaZo.Common.Logics;
using zaltaZo.TsuchihyoInput.Logics;

using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 教科学習現況一覧（教科担任）にてロジック処理を定義するクラスです。
    /// </summary>
    public class HyokaGakusyuItiranLogic : HyokaBaseLogic
    {
        #region "Constractors"
        //-----------------
        // Constractors 
        //-----------------
        /// <summary>
        /// 指定したロジックIDで、IHyokaGakusyuItiranLogicインターフェイスを直接使用するためのコンストラクタです。
        /// </summary>
        /// <param name="logicId">ロジックID</param>
        public HyokaGakusyuItiranLogic(BLCLSID logicId) : base(logicId)
        {
            // Runs after the base constructor, so hyokaBaseLogicBl is read as that constructor
            // left it. The direct cast throws InvalidCastException when the object chosen for
            // logicId does not implement IHyokaGakusyuItiranLogic, so only such ids can construct
            // this class. From here on, this field and the base field refer to the same object.
            this.hyokaGakusyuItiranLogicBl = (IHyokaGakusyuItiranLogic)this.hyokaBaseLogicBl;
        }
        #endregion

        #region "Properties"
        //-----------------
        // Properties 
        //-----------------
        private IHyokaGakusyuItiranLogic hyokaGakusyuItiranLogicBl;
        #endregion

        #region "Public Method"
        //-----------------
        // Public Method 
        //-----------------
        /// <summary>
        /// グリッド内の表示をユーザーの標準サイズに合わせます。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Forwards the setting only; this wrapper touches no grid or band and keeps nothing
            // from the call.
            this.hyokaGakusyuItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 引数として与えられたバンド（列グループ）へ、データを保持する列を挿入設定するのに必要な情報を設定します。
        /// </summary>
        /// <param name="band">列グループバンド のインスタンス</param>
        /// <param name="rightAdjust">右側のxx点で調整できるようにし、余白を挿入しています。</param>
        /// <param name="isTotal">文章判定方法文字の場合は、判定方法を表示するようにし、文字色を赤くします。</param>
        /// <param name="light">一時コードからロードされた場合は、色を薄くして差分があること明示する対応を行っています。</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, Boolean isTotal, Boolean light)
        {
            // Unlike AddDataColumnLeftB, no CurrentSettingValues is passed when the column list is
            // built.
            List<AddGridColumnSetting> sets = this.hyokaGakusyuItiranLogicBl.AddDataColumnLeft();
            // The fourth argument is the negation of light and the last is light itself, so the
            // two always differ: light = true passes (…, false, isTotal, true), and light = false
            // passes (…, true, isTotal, false). Every AddDataColumn method here uses this same
            // pattern.
            FormCommonLogic.AddUnboundGridColumn(sets, band, rightAdjust, !light, isTotal, light);
            // Set after the columns are added, and read from GetGridScaleData on every call rather
            // than cached, so the height is whatever the business logic's scale data holds at that
            // moment.
            band.Override.DefaultRowHeight = this.hyokaGakusyuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// (B)引数として与えられたバンド（列グループ）へ、データを保持する列を挿入設定するのに必要な情報を設定します。
        /// </summary>
        /// <param name="band">列グループバンド のインスタンス</param>
        /// <param name="rightAdjust">右側のxx点で調整できるようにし、余白を挿入しています。</param>
        /// <param name="isTotal">文章判定方法文字の場合は、判定方法を表示するようにし、文字色を赤くします。</param>
        /// <param name="light">一時コードからロードされた場合は、色を薄くして差分があること明示する対応を行っています。</param>
        /// <param name="setting">設定ファイル</param>
        public virtual void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, Boolean isTotal, Boolean light,
        CurrentSettingValues setting)
        {
            // This variant is virtual, so a subclass may replace it, and its column list is built
            // from setting, unlike AddDataColumnLeft.
            List<AddGridColumnSetting> sets = this.hyokaGakusyuItiranLogicBl.AddDataColumnLeftB(setting);
            // Same argument pattern as AddDataColumnLeft, including the inverted light flag in
            // fourth position.
            FormCommonLogic.AddUnboundGridColumn(sets, band, rightAdjust, !light, isTotal, light);
            // The height comes from the same scale data as the other bands built here, so bands
            // from these methods share one default height while that data is unchanged.
            band.Override.DefaultRowHeight = this.hyokaGakusyuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 教科学習現状一覧で使用する右半分のグリッド（教科右カンテン， 自動，判定）を描画する列の対応。
        /// </summary>
        /// <param name="band">列グループバンド のインスタンス</param>
        /// <param name="rightAdjust">右側のxx点で調整できるようにし、余白を挿入しています。</param>
        /// <param name="isTotal">文章判定方法文字の場合は、判定方法を表示するようにし、文字色を赤くします。</param>
        /// <param name="light">一時コードからロードされた場合は、色を薄くして差分があること明示する対応を行っています。</param>
        /// <param name="kyokaHasKantenData">カンテン情報をもつ教科n</param>
        /// <param name="setting">設定ファイル</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, Boolean isTotal, Boolean light,
            List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting)
        {
            // kyokaHasKantenData has the type that GetKyokaHasKantenData returns, so that result
            // can be passed straight in. This wrapper installs whatever column list comes back
            // without inspecting it.
            List<AddGridColumnSetting> sets = this.hyokaGakusyuItiranLogicBl.AddDataColumnRight(kyokaHasKantenData, setting);
            FormCommonLogic.AddUnboundGridColumn(sets, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.hyokaGakusyuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// (B)教科学習現状一覧で使用する右半分のグリッド（教科右カンテン， 自動， 判定）を描画する列の対応。
        /// </summary>
        /// <param name="band">列グループバンド のインスタンス</param>
        /// <param name="rightAdjust">右側のxx点で調整できるようにし、余白を挿入しています。</param>
        /// <param name="isTotal">文章判定方法文字の場合は、判定方法を表示するようにし、文字色を赤くします。</param>
        /// <param name="light">一時コードからロードされた場合は、色を薄くして差分があること明示する対応を行っています。</param>
        /// <param name="kyokaHasKantenData">カンテン情報をもつ教科n</param>
        /// <param name="setting">設定ファイル</param>
        /// <param name="dtGakusyuData">学習データ</param>
        public void AddDataColumnRightB(UltraGridBand band, Appearance rightAdjust, Boolean isTotal, Boolean light,
            List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, DataTable dtGakusyuData)
        {
            // The B variant also hands dtGakusyuData to the business logic, so the right-hand
            // columns can depend on the loaded data as well as on the subject list. The table has
            // the same type as the DataTable that CreateHanteiForGridData returns.
            List<AddGridColumnSetting> sets =
                this.hyokaGakusyuItiranLogicBl.AddDataColumnRightB(kyokaHasKantenData, setting, dtGakusyuData);
            FormCommonLogic.AddUnboundGridColumn(sets, band, rightAdjust, !light, isTotal, light);
            // Row height is applied last here as well, so it overrides nothing set by
            // AddUnboundGridColumn on other band properties.
            band.Override.DefaultRowHeight = this.hyokaGakusyuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 教科学習現状一覧で「excel用読込」をクリックする場合は、パターン件数表より材料を引いて各教科カンテンに到達度を表示した項目を出力する。
        /// </summary>
        /// <param name="band">列グループバンド のインスタンス</param>
        /// <param name="rightAdjust">右側のxx点で調整できるようにし、余白を挿入しています。</param>
        /// <param name="isTotal">文章判定方法文字の場合は、判定方法を表示するようにし、文字色を赤くします。</param>
        /// <param name="light">一時コードからロードされた場合は、色を薄くして差分があること明示する対応を行っています。</param>
        /// <param name="kyokaHasKantenData">カンテン情報をもつ教科n</param>
        /// <param name="convKyokaData">学校で使う独自の教科名がセットされた教科配列</param>
        /// <param name="setting">設定ファイル</param>
        public virtual void AddDataColumnExcel(UltraGridBand band, Appearance rightAdjust, Boolean isTotal, Boolean light, 
            List<KyokaHasKantenData> kyokaHasKantenData, List<KyokaData> convKyokaData, CurrentSettingValues setting)
        {
            // convKyokaData is forwarded beside kyokaHasKantenData without change. The method is
            // virtual, so a subclass may build the Excel band differently.
            List<AddGridColumnSetting> sets = this.hyokaGakusyuItiranLogicBl.AddDataColumnExcel(kyokaHasKantenData, convKyokaData, setting);
            FormCommonLogic.AddUnboundGridColumn(sets, band, rightAdjust, !light, isTotal, light);
            // The Excel band gets the same default row height source as the on-screen bands.
            band.Override.DefaultRowHeight = this.hyokaGakusyuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 評価マスタ XML データを読込時に引数に応じて評価項目の絞り込み全件取得を行います。
        /// </summary>
        /// <param name="xelm">評価マスタ XML データ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">カンテンデータ</param>
        /// <param name="setting">設定ファイル</param>
        /// <param name="isGengoMode">元号モードの場合はtrue それ以外はfalseを指定。</param>
        /// <returns>
        /// 評価マスタより教科配列のカンテンに値があるものをすべて、
        /// （存在しなかった場合は空の教科カンテン複合配列を返します。）
        /// </returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(
            XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData,
            CurrentSettingValues setting, Boolean isGengoMode)
        {
            // isGengoMode is forwarded as given. HyokaGakusyuJidoLogic adds a four-argument
            // overload without it, which calls its own interface instead of this one.
            return this.hyokaGakusyuItiranLogicBl.GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting, isGengoMode);
        }

        /// <summary>
        /// 最新学期の児童の数だけ繰り返し処理を行い、自動処理の判定値を取得する。
        /// </summary>
        /// <param name="cacheData">キャッシュdata</param>
        /// <param name="jidoData">自動データ</param>
        /// <returns>自動処理の判定データ</returns>
        public virtual List<JidoTokutenData> GetJidoHyokaHanteiData(List<GAKUSYU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This overload works from an already loaded GAKUSYU_DAT list, such as the one
            // GetCaheDataByClassOfGakusyu returns, instead of a database context.
            return this.hyokaGakusyuItiranLogicBl.GetJidoHyokaHanteiData(cacheData, jidoData, setting);
        }

        /// <summary>
        /// 最新学期の児童の数だけ繰り返し処理を行い、自動処理の判定値を取得する。
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="jidoData">児童データ</param>
        /// <returns>自動処理の判定データ</returns>
        public virtual List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The database-context overload. HyokaGakusyuJidoLogic overrides this one but not the
            // cache-based overload above.
            return this.hyokaGakusyuItiranLogicBl.GetJidoHyokaHanteiData(dc, jidoData, setting);
        }

        /// <summary>
        /// 指定された年度、クラスコード、学期コードから、最新学期のロックテーブルのデータを取る
        /// </summary>
        /// <param name="gakunenCd">年度コード</param>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>ロックデータ</returns>
        public List<KYOKA_LOCK_DAT> SelectKyokaLockRecord(int gakunenCd, int classCd, int gakkiCd)
        {
            // ロックデータを取る（最新学期）
            List<KYOKA_LOCK_DAT> kyokalockdata = this.hyokaGakusyuItiranLogicBl.SelectKyokaLockRecord(classCd, gakkiCd);
            // Only classCd and gakkiCd reach the lookup; gakunenCd is used only when default
            // records are built. Count is read directly, so the lookup must return a list, not
            // null. Example: classCd = 3 and gakkiCd = 2 with no stored rows gives an empty list,
            // and the caller receives SetInitLockData(gakunenCd, 3, 2) instead.
            if (kyokalockdata.Count == 0)
            {
                // 指定学期以前にロックデータがなかったなら、最新学期のロックデータ無いので、初期値セットする
                kyokalockdata = this.hyokaGakusyuItiranLogicBl.SetInitLockData(gakunenCd, classCd, gakkiCd);
            }
            // Either the stored records or the freshly built defaults come back. Nothing in this
            // method saves the defaults; storing lock state goes through SetKyokaLockState with a
            // ConfigDataContext.
            return kyokalockdata;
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
        /// <returns>評価システムの読込データ</returns>
        public DataTable CreateHanteiForGridData(
            List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // All six lists and setting are forwarded in order. The returned DataTable is the type
            // taken by GetTotalCountEachOfKanten, ReTotalCountEachOfJido and SetHyokaHanteiData.
            return this.hyokaGakusyuItiranLogicBl
                .CreateHanteiForGridData(kyokaHasKantenData, jidoTotatudoData, jidoKanitaiData, 
                jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting);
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
        /// <param name="excelSetting">Excel出力設定</param>
        /// <returns>評価システムの読込データ</returns>
        public DataTable CreateHanteiForExcelGridData(
            List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting,
            List<int> excelSetting)
        {
            // Same inputs as CreateHanteiForGridData plus excelSetting, a list of integers
            // forwarded untouched; only the business logic decides how it shapes the table.
            return this.hyokaGakusyuItiranLogicBl
                .CreateHanteiForExcelGridData(kyokaHasKantenData, jidoTotatudoData, jidoKanitaiData,
                jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting, excelSetting);
        }

        /// <summary>
        /// 各データ引数をもとに、合体させ、判定の条件を通した最終データをDataTableで返します。
        /// </summary>
        /// <param name="kyokaHasKantenData">カンテン情報をもつ教科n</param>
        /// <param name="jidoHyokaHanteiData">自動処理の判定値配列（自動_判定不動）</param>
        /// <param name="hyokaNenkanData">評価格納テーブルの自動データと年間データのみ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>印刷処理に渡す各教科pointを合体させ、判定の条件を通した最終データ。</returns>
        public DataTable CreateHanteiForPrintDataByNenkan(
            List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoHyokaHanteiData, DataTable hyokaNenkanData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Unlike the grid and Excel variants, this needs no jidoTotatudoData, jidoKanitaiData
            // or hyokaKijyunData; hyokaNenkanData arrives as a DataTable in their place.
            return this.hyokaGakusyuItiranLogicBl.CreateHanteiForPrintDataByNenkan(kyokaHasKantenData, jidoHyokaHanteiData, hyokaNenkanData, jidoData, setting);
        }

        /// <summary>
        /// 自動データの配列での件数を数える処理する
        /// </summary>
        /// <param name="gaksyuData">評価システムの読込データ</param>
        /// <returns>Xモード自動データの配列での件数</returns>
        public virtual List<Int32[]> GetTotalCountEachOfKanten(DataTable gaksyuData)
        {
            // Always passes true as the second argument, so callers of this wrapper cannot pass
            // false. The method is virtual, and HyokaGakusyuJidoLogic overrides it with the same
            // fixed true.
            return this.hyokaGakusyuItiranLogicBl.GetTotalCountEachOfKanten(gaksyuData, true);
        }

        /// <summary>
        /// 自動データ・教科の単元評価・個人特徴所見データをExcelカスタム出力するために、項目に対するデータをマップに保持します。
        /// </summary>
        /// <param name="currentValue">現クラス設定情報</param>
        /// <param name="jidoPersonalData">自動_個人特徴所見</param>
        /// <param name="kyokaData">教科マスタ</param>
        /// <param name="kyokaKantenData">現クラスで評価を実施する教科とカンテン情報</param>
        /// <param name="jidoTotatudoData">自動データの達観__総評判定</param>
        /// <param name="jidoKanitaiData">自動データの教科の単元評価</param>
        /// <param name="jidoHyokaHanteiData">自動データの判定_不動値</param>
        /// <param name="hyokaKijyunData">評価マスタの評価KEYで選択した評価規準のデータ群</param>
        /// <returns>Excelカスタム出力用のマップ。Key=項目名（記号）、Value=表示されるデータ</returns>
        public Dictionary<string, string> CreateDataMapForCustomExcelExport(
                CurrentSettingValues currentValue
                ,  List<JidoData> jidoPersonalData
                ,  List<KyokaData> kyokaData
                ,  List<KyokaHasKantenData> kyokaKantenData
                ,  List<JidoTokutenData> jidoTotatudoData
                ,  List<JidoTokutenData> jidoKanitaiData
                ,  List<JidoTokutenData> jidoHyokaHanteiData
                ,  List<HyokakijyunData> hyokaKijyunData)
        {
            // currentValue plays the role that setting plays in the other methods. The map comes
            // straight from the business logic, so its keys depend on that implementation alone.
            return this.hyokaGakusyuItiranLogicBl.CreateDataMapForCustomExcelExport(currentValue, jidoPersonalData, kyokaData, kyokaKantenData, jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData);
        }

        /// <summary>
        /// 評価処理のデータにある集計された自動データ項目だけを再集計し直す処理。
        /// </summary>
        /// <param name="gaksyuData">評価システムの読込データ</param>
        public virtual void ReTotalCountEachOfJido(DataTable gaksyuData)
        {
            // Returns nothing, so any recount can only appear as changes to gaksyuData or to the
            // business logic's own state. HyokaGakusyuJidoLogic declares a method with the same
            // signature but without override, which hides this one, so the static type of the
            // reference decides which wrapper runs.
            this.hyokaGakusyuItiranLogicBl.ReTotalCountEachOfJido(gaksyuData);
        }

        /// <summary>
        /// 指定した児童、科目コード、カンテン（観点、区分、単元）を文字列にして返す。
        /// </summary>
        /// <param name="hyokaList">判定値データ</param>
        /// <param name="jidoCd">児童コード</param>
        /// <param name="currentGakkiCd">学期コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="kanten">カンテン情報</param>
        /// <returns>判定値情報（存在しない場合はnull）</returns>
        public JidoTokutenData GetKantenHyokaData(
            List<JidoTokutenData> hyokaList, int jidoCd, int currentGakkiCd, int kyokaCd, KantenData kanten)
        {
            // The list, child, term, subject and viewpoint are all forwarded unchanged; this
            // wrapper adds no filtering of its own.
            return this.hyokaGakusyuItiranLogicBl.GetKantenHyokaData(hyokaList, jidoCd, currentGakkiCd, kyokaCd, kanten);
        }

        /// <summary>
        /// データベース（.mdb）を介して、保存処理します。
        /// </summary>
        /// <param name="dc">DBコンテキスト。保存処理を行うデータベースファイルが繋がっているDBコンテキスト。</param>
        /// <param name="jidoHyokaHanteiData">評価DB</param>
        /// <param name="setting">設定ファイル</param>
        public bool SetHyokaHanteiData(
            TsuchihyoDataContext dc, DataTable jidoHyokaHanteiData, CurrentSettingValues setting)
        {
            // Judgment data is saved through a TsuchihyoDataContext, whereas lock state goes
            // through a ConfigDataContext in SetKyokaLockState. The bool result is passed back
            // unchanged for the caller to act on.
            return this.hyokaGakusyuItiranLogicBl.SetHyokaHanteiData(dc, jidoHyokaHanteiData, setting);
        }

        /// <summary>
        /// 指定した教科要素のロック状態を更新処理
        /// </summary>
        /// <param name="dc">設定DBコンテキスト</param>
        /// <param name="kyokaLockData">更新前教科ロックデータ（教科ロック情報フォーマット｛学期,教科,状態｝）</param>
        /// <param name="teacherCd">教員コード</param>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>更新処理の結果</returns>
        public bool SetKyokaLockState(ConfigDataContext dc, List<KYOKA_LOCK_DAT> kyokaLockData, int teacherCd, int classCd, int gakkiCd)
        {
            // kyokaLockData shares its type with the result of SelectKyokaLockRecord, so that list
            // can be passed here. teacherCd appears only in this lock method.
            return this.hyokaGakusyuItiranLogicBl.SetKyokaLockState(dc, kyokaLockData, teacherCd, classCd, gakkiCd);
        }

        /// <summary>
        /// データベースから、キー値1～3の情報を文字列配列で返します。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        /// <returns>キー値1～3の文字列配列</returns>
        public String[] GetArrayOfValidationKey(CurrentSettingValues setting)
        {
            // This and the next three methods form the input-validation group, and each forwards
            // setting unchanged.
            return this.hyokaGakusyuItiranLogicBl.GetArrayOfValidationKey(setting);
        }

        /// <summary>
        /// 判定値を表現した単数の半角文字から、データベースから、入力時のチェック時に使用していた文字列を置換していたデータを取得て、返します。
        /// </summary>
        /// <param name="k">判定値を表現した単数の半角文字</param>
        /// <param name="isHyoka">判定方法が評価ならtrue、　文章ならfalse。</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>入力時のチェック時に使用していた文字列</returns>
        public String GetWordToValue(Char k, Boolean isHyoka, CurrentSettingValues setting)
        {
            // k is a single char, so a caller holding a longer input must split it before looking
            // up each character.
            return this.hyokaGakusyuItiranLogicBl.GetWordToValue(k, isHyoka, setting);
        }

        /// <summary>
        /// 入力用の入力規則先頭文字を取得します。（およびetcなどのカンマ区切りでの識別が必要になる、判定値を表現した英数字と判定方法でその表現した文字列文や結合して出力された文字列と一致する文字数）
        /// </summary>
        /// <param name="w">英数字と文字列が結合して出力した文字列の文字数。</param>
        /// <param name="isHyoka">判定方法が評価ならtrue、　文章ならfalse。</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>入力規則先頭文字</returns>
        public String GetRepeatWord(String w, Boolean isHyoka, CurrentSettingValues setting)
        {
            // w is passed as a whole string, unlike GetWordToValue, which takes one char.
            return this.hyokaGakusyuItiranLogicBl.GetRepeatWord(w, isHyoka, setting);
        }

        /// <summary>
        ///  評価システムで使われている判定値を表現した数値、英数字、文字列の組み合わせメッセージを返します。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        public String GetMessageOfValidation(CurrentSettingValues setting)
        {
            // The message is built from setting alone by the business logic; this wrapper adds
            // nothing to it.
            return this.hyokaGakusyuItiranLogicBl.GetMessageOfValidation(setting);
        }

        /// <summary>
        /// グリッドの入力時にロック状態か判断するメソッドです。
        /// </summary>
        /// <param name="kyokaCode">教科コード</param>
        /// <param name="gakkiCode">学期コード</param>
        /// <param name="classCode">クラスコード</param>
        /// <param name="copyKyokaLockData">ロック情報を持つ教科情報</param>
        /// <returns>摘要欄が入力不可ならtrue、可ならfalse</returns>
        public Boolean GetValidateKyokaLock(int kyokaCode, int gakkiCode, int classCode, List<KYOKA_LOCK_DAT> copyKyokaLockData)
        {
            // copyKyokaLockData is supplied by the caller, for example the list from
            // SelectKyokaLockRecord. This wrapper loads no lock data itself.
            return this.hyokaGakusyuItiranLogicBl.GetValidateKyokaLock(kyokaCode, gakkiCode, classCode, copyKyokaLockData);
        }

        /// <summary>
        /// 国語の場合は、単元名カンマ単元番号で変換された単元評価データの単元ごとの値。（年間から）
        /// </summary>
        /// <param name="tokutenData">評価テーブル児童_分割所見、_単元評価の生データ</param>
        /// <param name="tangenData">評価マスタKEYで教科に存在する単元データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>国語の場合は、単元名カンマ単元番号で変換された単元評価データの単元ごとの値。（年間から）</returns>
        public virtual List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Delegates to GetJidoTotatudoDataAllKyoka, not to a method named after this one.
            // HyokaGakusyuJidoLogic overrides this and calls the method of the same name on its
            // own interface.
            return this.hyokaGakusyuItiranLogicBl.GetJidoTotatudoDataAllKyoka(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 教科の単元評価(初期値規準「寒玉で評価」から）
        /// </summary>
        /// <param name="tokutenData">評価テーブル児童_単元寒玉の生データ</param>
        /// <param name="tangenData">評価マスタKEYで教科に存在する単元データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">設定ファイル</param>
        /// <returns>教科寒玉の場合は、単元ごとの寒玉教科データ</returns>
        public virtual List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The result has the type that CreateHanteiForGridData and its variants take as
            // jidoKanitaiData.
            return this.hyokaGakusyuItiranLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 指定した学期になっているテーブルのデータを読込を許可しないようにホストのソフトをロックさせているのか判定するメソッド。
        /// </summary>
        /// <param name="setting">設定ファイル</param>
        /// <returns>ロックされていたらtrue、ロックされていないならfalseを返す。</returns>
        public virtual bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Neither lock wrapper keeps a flag of its own: IsDataLockOfGakki asks the business
            // logic, and SetBoolIsDataLock hands the flag to it.
            return this.hyokaGakusyuItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// データロックなどでグリッドの編集不可状態を上書きする判定真偽値。
        /// </summary>
        /// <param name="flag">データロック状態</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Passes the flag on without storing it here, so any effect on grid editing comes from
            // the business logic object.
            this.hyokaGakusyuItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// 通知表の学習概要を取得するメソッド
        /// </summary>
        /// <param name="dc">DBコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>判定テーブルのデータセット</returns>
        public virtual List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            // The returned GAKUSYU_DAT list can be fed to the cache-based GetJidoHyokaHanteiData
            // overload instead of passing the context again.
            return this.hyokaGakusyuItiranLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
        }

        /// <summary>
        /// ExcelXMLの項目情報のパスを取得します。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>ファイルパス</returns>
        public string GetXMLPathOfExcelOutputItemSetting(string fileName)
        {
            // Building the path and reading the file are separate calls, so this string can be
            // passed straight to GetSettingXML.
            return this.hyokaGakusyuItiranLogicBl.GetXMLPathOfExcelOutputItemSetting(fileName);
        }

        /// <summary>
        /// 指定したパスのXMLファイルの内容を取得します。
        /// ファイルが存在しない場合はnull
        /// </summary>
        /// <param name="path">XMLファイルのパス</param>
        /// <returns>XMLファイルの内容</returns>
        public XElement GetSettingXML(string path)
        {
            // The caller must check for the absent-file result before using the XElement.
            return this.hyokaGakusyuItiranLogicBl.GetSettingXML(path);
        }
        #endregion
    }

}
