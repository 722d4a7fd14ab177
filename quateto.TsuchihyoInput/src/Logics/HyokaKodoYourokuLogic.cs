/*
 * Serves the record-book behaviour-evaluation screen by handing each request for terms, grid rows,
 * saving and lock state to a BL object and returning its result untouched. The constructor runs
 * after the HyokaKodoItiranLogic base constructor and casts the base's hyokaKodoItiranLogicBl to
 * IHyokaKodoYourokuLogic, so this class and its base share one BL instance. Construction fails
 * with an InvalidCastException if that object does not implement the interface.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Collections.Generic;
using System.Data;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// HyokaKodoYourokuLogicクラス
    /// </summary>
    public class HyokaKodoYourokuLogic : HyokaKodoItiranLogic
    {
        //専用コンテキスト設定
        private IHyokaKodoYourokuLogic hyokaKodoYourokuLogic;
        /// <summary>
        /// HyokaKodoYourokuLogicコンストラクタ
        /// </summary>
        /// <param name="logicId">BlLogicId</param>
        public HyokaKodoYourokuLogic(BLCLSID logicId) : base(logicId)
        {
            //専用コンテキスト設定
            hyokaKodoYourokuLogic = (IHyokaKodoYourokuLogic)hyokaKodoItiranLogicBl;
        }

        /// <summary>
        /// 学期リストの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期List</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Term rows come from the BL as a DataTable, and the BL decides which terms appear.
            return hyokaKodoYourokuLogic.GetGakkiListData(setting);
        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="cacheData">評価時の児童生徒数分のキャッシュデータ</param>
        /// <param name="kodoTypeData">ユーザー定義の行動評価項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">初期化フラグ（機能説明：値がfalseならば、通知表所見一覧から選択された生徒のみを表示する。値がtrueならば、クラスに存在する全生徒を表示する）</param>
        /// <returns>グリッド表示用データ</returns>
        public DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Cache-based overload: the grid is built from KODO_DAT rows already in memory, with
            // isJidoAll passed through.
            return hyokaKodoYourokuLogic.CreateKodoForGridData(cacheData, kodoTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="kodoTypeData">ユーザー定義の行動評価項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">初期化フラグ（機能説明：値がfalseならば、通知表所見一覧から選択された生徒のみを表示する。値がtrueならば、クラスに存在する全生徒を表示する）</param>
        /// <returns>グリッド表示用データ</returns>
        public DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Context-based overload: the BL gets dc and reads the rows for the same grid through
            // it.
            return hyokaKodoYourokuLogic.CreateKodoForGridData(dc, kodoTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 行動評価情報の保存
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="jidoHyokaData">評価の児童生徒数分の画面入力値</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>boolean（ture：成功、false：失敗）</returns>
        public override bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaData, CurrentSettingValues setting)
        {
            // As an override, this replaces the base save for every caller, including those
            // holding a HyokaKodoItiranLogic reference.
            return hyokaKodoYourokuLogic.SetHyokaData(dc, jidoHyokaData, setting);

        }

        /// <summary>
        /// データロック学期リスト出力
        /// </summary>
        /// <param name="dataLock">データロック</param>
        /// <returns>データロック用リスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL turns dataLock into lock entries; this wrapper does not store the result.
            return hyokaKodoYourokuLogic.GetDataLockList(dataLock);
        }

        /// <summary>
        /// データをロックしているか
        /// </summary>
        /// <returns>true:ロック中、false:ロックされていない</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // The term is an explicit int next to setting, so callers choose which term's lock to
            // test.
            return hyokaKodoYourokuLogic.IsDataLockOfGakki(setting, gakki);
        }
    }
}
