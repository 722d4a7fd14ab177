using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiInput.Logics;

namespace quateto.ShukeiInput.Logics
{
    /// <summary>
    /// 検討体画面 共通処理
    /// </summary>
    public class InputKanitaiLogic
    {
        /// <summary>
        /// Set only by the constructor; every method in this class delegates to it and keeps no
        /// state of its own.
        /// </summary>
        private IInputKanitaiLogic inputKanitaiLogicBl;

        /// <summary>
        /// logicId selects which business-layer implementation backs this screen, so one wrapper
        /// can serve several screens with different logic.
        /// </summary>
        public InputKanitaiLogic(BLCLSID logicId)
        {
            // The cast throws InvalidCastException when the factory object for logicId does not
            // implement IInputKanitaiLogic. A null result casts without error, and the failure
            // then appears as a NullReferenceException on the first call.
            inputKanitaiLogicBl = (IInputKanitaiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 画面の表示倍率設定されたデータをフィールドへ
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Call this before adding columns. The row height read back through GetGridScaleData
            // in the AddDataColumn methods comes from the business layer, so scale applied later
            // leaves the default height unchanged.
            inputKanitaiLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 検討体データ列を取得　左データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="hyokaData"></param>
        /// <param name="rightAdjust">    右枠微調整　共通ロジックで指定するためInitializeLayoutの引数は用いない　常に強限定良描画</param>
        /// <param name="isTotal">総計列欄かどうか</param>
        /// <param name="light">    総計の行数(複数行)</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KanitaiHyokaData> hyokaData)
        {
            // The business layer builds the left column settings without any arguments, so the
            // left side has the same layout for every evaluation set.
            List<AddGridColumnSetting> dicColsData = inputKanitaiLogicBl.AddDataColumnLeft();

            // light goes in twice, inverted and as is. When light is true the fourth argument is
            // false and the sixth true, so the two flags never agree.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            // Set after the columns are added, so the band's default row height follows the
            // current grid scale rather than any height set while the columns were created.
            band.Override.DefaultRowHeight = inputKanitaiLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 検討体データ列を取得　右データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust">右枠微調整　共通ロジックで指定するためInitializeLayoutの引数は用いない　常に強限定良描画</param>
        /// <param name="isTotal">総計列欄かどうか</param>
        /// <param name="light">    総計の行数(複数行)</param>
        /// <param name="hyokaData"></param>
        /// <param name="tangenData"></param>
        /// <param name="setting">ユーザーによって設定された値</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KanitaiHyokaData> hyokaData, List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // 検討体の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputKanitaiLogicBl.AddDataColumnRight(hyokaData, tangenData, setting);

            // Same flag pairing as the left side: the fourth argument is always the inverse of
            // light.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            // Reapplied on the right band so both halves of the split grid share one row height.
            band.Override.DefaultRowHeight = inputKanitaiLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 自動検討体データ取得
        /// </summary>
        /// <param name="cacheData">データベースから取得した観点別観点<br/>データ</param>
        /// <param name="jidoData">自動換算するデータ</param>
        /// <param name="setting">集計画面から取得された設定値</param>
        /// <returns>自動検討体データ一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenKanitaiData(List<TOKUTEN_KANITAI_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Takes rows already loaded for the class; the overload that takes a ShukeiDataContext
            // reads them through the context instead.
            return inputKanitaiLogicBl.GetJidoTokutenKanitaiData(cacheData, jidoData, setting);
        }

        /// <summary>
        /// 自動検討体データ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData">自動換算するデータ</param>
        /// <param name="setting">集計画面から取得された設定値</param>
        /// <returns>自動検討体データ一覧</returns>
        public List<JidoTokutenData> GetJidoTokutenKanitaiData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Database-backed counterpart of the overload that takes cached TOKUTEN_KANITAI_DAT
            // rows; the business layer decides how both are computed.
            return inputKanitaiLogicBl.GetJidoTokutenKanitaiData(dc, jidoData, setting);
        }

        /// <summary>
        /// 単元全体データの順行コードを取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="setting"></param>
        public string GetTangenJyunkyoCode(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            return inputKanitaiLogicBl.GetTangenJyunkyoCode(tangenData, setting);
        }

        /// <summary>
        /// 結果保存用データテーブル作成
        /// </summary>
        /// <param name="jidoTokutenKanitaiData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="tangenData"></param>
        /// <param name="hyokaData"></param>
        /// <returns></returns>
        public DataTable CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenKanitaiData, List<KanitaiHyokaData> hyokaData, List<JidoData> jidoData, List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // The returned table is the one later given to SetTokutenData, so its columns must
            // match what the save expects.
            return inputKanitaiLogicBl.CreateTokutenForGridData(jidoTokutenKanitaiData, hyokaData, jidoData, tangenData, setting);
        }

        /// <summary>
        /// 検討体得点データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokuten"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenData(ShukeiDataContext dc, DataTable tokuten, CurrentSettingValues setting, List<TangenData> tangenList, List<KanitaiHyokaData> hyokaList)
        {
            // The result comes straight from the business layer; this wrapper neither retries nor
            // throws on a false return.
            return inputKanitaiLogicBl.SetTokutenData(dc, tokuten, setting, tangenList, hyokaList);
        }

        /// <summary>
        /// 学期情報ファイルの学期データロックフラグを確認
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Reads the lock state for the term given in setting; compare with SetBoolIsDataLock,
            // which only sets a flag on the business object.
            return inputKanitaiLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 学校情報ファイルデータロック フラグをセットする
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Changes only the business object behind this wrapper; other wrapper instances keep
            // their own flag.
            inputKanitaiLogicBl.SetBoolIsDataLock(flag);
        }
        /// <summary>
        /// クラスのデータ（観点別観点）
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            // classCd selects the class whose rows are loaded; the returned list can be passed to
            // the cached-data GetJidoTokutenKanitaiData overload.
            return inputKanitaiLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
        }

        /// <summary>
        /// Index値を取得
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Index</returns>
        public int? GetValueOfIndex(string value)
        {
            // Returns null when the business layer finds no index for value, so callers must
            // handle the empty case.
            return inputKanitaiLogicBl.GetValueOfIndex(value);
        }

        /// <summary>
        /// 評価欄表示情報取得
        /// </summary>
        /// <param name="hyoka">生tag値</param>
        /// <returns>表示用tag値</returns>
        public string GetDisplayHyokaMark(int? hyoka)
        {
            // hyoka can be null, and the business layer decides what mark an empty evaluation
            // shows.
            return inputKanitaiLogicBl.GetDisplayHyokaMark(hyoka);
        }      
    }
}
