using System.Collections.Generic;
using System.Xml.Linq;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// Contract for the subject grade screen in list form. The KyokaHasKantenData list from
    /// GetKyokaHasKantenData drives both the heading methods and the grid data methods.
    /// </summary>
    public interface IHyokaGakusyuItiranLogic : IHyokaBaseLogic
    {
        /// <summary>
        /// Left headings for the display grid. This overload takes no settings, so its columns do
        /// not vary with the current screen.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeft();
        /// <summary>
        /// Left headings that depend on the current settings, used alongside AddDataColumnRightB
        /// for the auxiliary work grid.
        /// </summary>
        List<AddGridColumnSetting> AddDataColumnLeftB(CurrentSettingValues setting);

        /// <summary>
        /// 表示データの見出し（右グリッド）を生成
        /// </summary>
        /// <param name="kyokaHasKantenData">教科毎の観点データリスト</param>
        /// <param name="setting">現在設定値</param>
        List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting);

        /// <summary>
        /// 補助ワークデータの見出し（右グリッド）を生成
        /// </summary>
        /// <param name="kyokaHasKantenData">教科毎の観点データリスト</param>
        /// <param name="setting">現在設定値</param>
        /// <param name="dtGakusyuData"></param>
        List<AddGridColumnSetting> AddDataColumnRightB(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, DataTable dtGakusyuData);

        /// <summary>
        /// excel用の見出し（右グリッド）を生成
        /// </summary>
        /// <param name="kyokaHasKantenData">教科毎の観点データリスト</param>
        /// <param name="convKyokaData">教科情報</param>
        /// <param name="setting">現在設定値</param>
        List<AddGridColumnSetting> AddDataColumnExcel(List<KyokaHasKantenData> kyokaHasKantenData, List<KyokaData> convKyokaData, CurrentSettingValues setting);

        /// <summary>
        /// 与えられた観点全体を教科毎に分割したリストを返す
        /// </summary>
        /// <param name="xelm">(vw.setting.SettingValue()["KantenList"]は存在しない)</param>
        /// <param name="kantenData">全観点リスト</param>
        /// <param name="setting">現在設定値</param>
        /// <returns></returns>
        List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode);

        /// <summary>
        /// 自動評価DBから値を取得し、JidoTokutenのDataListを作成
        /// </summary>
        /// <returns></returns>
        List<JidoTokutenData> GetJidoHyokaHanteiData(List<GAKUSYU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting);
        /// <summary>
        /// 自動評価DBから値を取得し、JidoTokutenのDataListを作成(通知表)
        /// </summary>
        /// <returns></returns>
        List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 評価データ（表示用）を作成。
        /// </summary>
        /// <param name="kyokaHasKantenData">表示用の観点リスト</param>
        /// <param name="jidoTotatudoData">自動評価データ(特徴)</param>
        /// <param name="jidoKanitaiData">自動評価データ(観点)</param>
        /// <param name="jidoHyokaHanteiData">自動評価データ(評価判定)</param>
        /// <returns>評価データ（表示用）</returns>
        DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData
                                                            , List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData
                                                            , List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 評価データ（表示用）を作成。
        /// </summary>
        /// <param name="kyokaHasKantenData">表示用の観点リスト</param>
        /// <param name="jidoTotatudoData">自動評価データ(特徴)</param>
        /// <param name="jidoKanitaiData">自動評価データ(観点)</param>
        /// <param name="jidoHyokaHanteiData">自動評価データ(評価判定)</param>
        /// <returns>評価データ（表示用）</returns>
        DataTable CreateHanteiForExcelGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData
                                                            , List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData
                                                            , List<JidoData> jidoData, CurrentSettingValues setting, List<int> excelSetting);

        /// <summary>
        /// 通知型評価用に、年間行事記録を評価DTに詰める処理
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="jidoHyokaHanteiData"></param>
        /// <param name="hyokaNenkanData"></param>
        /// <returns></returns>
        DataTable CreateHanteiForPrintDataByNenkan(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoHyokaHanteiData, DataTable hyokaNenkanData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 各観点の総件数を返す
        /// </summary>
        /// <param name="gaksyuData"></param>
        List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuData, bool isPrint=true);

        /// <summary>
        /// Builds a key-to-value map for a custom Excel export. It takes the same score, viewpoint
        /// and judgement lists as CreateHanteiForGridData, so the export matches the grid.
        /// </summary>
        Dictionary<string, string> CreateDataMapForCustomExcelExport(CurrentSettingValues currentValue, List<JidoData> jidoPersonalData, List<KyokaData> kyokaData, List<KyokaHasKantenData> kyokaKantenData
                                                            , List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData);

        /// <summary>
        /// 画面上で2重に入力されたデータ用に、フィールド内に存在する自動評価入力済みデータをカウントする
        /// </summary>
        /// <param name="gaksyuData"></param>
        void ReTotalCountEachOfJido(DataTable gaksyuData);

        /// <summary>
        /// 実際にDBに評価判定データを保存する
        /// </summary>
        /// <returns></returns>
        bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiData, CurrentSettingValues setting);

        /// <summary>
        /// Saves the subject lock rows for a teacher, class and term. The bool reports whether the
        /// save succeeded.
        /// </summary>
        bool SetKyokaLockState(ConfigDataContext dc, List<KYOKA_LOCK_DAT> kyokaLockData, int teacherCd, int classCd, int gakkiCd);


        /// <summary>
        /// Reads the lock rows for one class and term. That list is what GetValidateKyokaLock is
        /// expected to check.
        /// </summary>
        List<KYOKA_LOCK_DAT> SelectKyokaLockRecord(int classCd, int gakkiCd);
        /// <summary>
        /// ロックテーブルデータを初期化
        /// </summary>
        /// <param name="gakunenCd"></param>
        /// <param name="classCd"></param>
        /// <param name="gakkiCd"></param>
        List<KYOKA_LOCK_DAT> SetInitLockData(int gakunenCd, int classCd, int gakkiCd);
        /// <summary>
        /// 自動入力で使用可能な文字数判定ように用意する文字配列を作成
        /// </summary>
        /// <returns></returns>
        /// <remarks>2017/03/27 mod</remarks>
        string[] GetArrayOfValidationKey(CurrentSettingValues setting);
        /// <summary>
        /// 自動入力で使用可能な文字数判定のメッセージを作成
        /// </summary>
        /// <returns></returns>
        /// <remarks>2017/03/27 mod</remarks>
        string GetWordToValue(char k, bool isHyoka, CurrentSettingValues setting);
        /// <summary>
        /// key名がxxxxxxxx*10のような時、対応する確認用char[]のincludes_repeatを使って評価値を取得/kはxxまたはoo
        /// </summary>
        /// <param name="w"></param>
        /// <param name="isHyoka"></param>
        /// <returns></returns>
        /// <remarks>2017/03/27 mod</remarks>
        string GetRepeatWord(string w, bool isHyoka, CurrentSettingValues setting);
        /// <summary>
        /// Builds the validation message from the current settings. It belongs with
        /// GetArrayOfValidationKey and GetWordToValue, which work from the same settings.
        /// </summary>
        string GetMessageOfValidation(CurrentSettingValues setting);

        /// <summary>
        /// 教科コードがロックされているか判定ロジック
        /// </summary>
        /// <param name="kyokaCode"></param>
        /// <returns></returns>
        /// <remarks>2017/10/30 add 教科ロック設定後の処理について</remarks>
        bool GetValidateKyokaLock(int kyokaCode, int gakkiCode, int classCode, List<KYOKA_LOCK_DAT> copyKyokaLockData);

        /// <summary>
        /// 観点データから評価値(JidoTenten)を取得する
        /// </summary>
        /// <param name="hyokaList">参照対象となる評価値データ</param>
        /// <param name="jidoCd">取得したい評価の対象学習者コード</param>
        /// <param name="currentGakkiCd">取得したい評価の対象学期</param>
        /// <param name="kyokaCd">取得したい評価の対象教科</param>
        /// <param name="kanten">取得したい評価の対象観点</param>
        /// <returns>該当する評価データ。無い場合はNullオブジェクトを返す</returns>
        /// <remarks>2017/11/21 add 通知表(文面記録省略機能) 画面項目仕様の変更②記録対象外の観点について </remarks>
        JidoTokutenData GetKantenHyokaData(List<JidoTokutenData> hyokaList, int jidoCd, int currentGakkiCd, int kyokaCd, KantenData kanten); 
    }
}
