/*
 * Gives the per-student behaviour-evaluation screen its term list, grid data, saving and lock
 * checks by passing each call to a business-logic (BL) object. The base HyokaKodoItiranLogic
 * constructor runs first. The constructor here then casts the base's hyokaKodoItiranLogicBl to
 * IHyokaKodoJidoLogic, so every method works on the same instance the base holds, through the
 * wider interface. No other state is kept, and each method returns the BL result unchanged.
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
    /// HyokaKodoJidoLogicクラス
    /// </summary>
    public class HyokaKodoJidoLogic : HyokaKodoItiranLogic
    {
        //専用コンテキスト設定
        private IHyokaKodoJidoLogic hyokaKodoJidoLogicBl;

        /// <summary>
        /// HyokaKodoJidoLogicコンストラクタ
        /// </summary>
        /// <param name="logicId">BlLogicId</param>
        public HyokaKodoJidoLogic(BLCLSID logicId) : base(logicId)
        {
            //専用コンテキスト設定
            hyokaKodoJidoLogicBl = (IHyokaKodoJidoLogic)hyokaKodoItiranLogicBl;
        }

        /// <summary>
        /// 学期リストの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期List</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term table comes straight from the BL object, so any ordering or filtering of
            // terms happens there, not in this wrapper.
            return hyokaKodoJidoLogicBl.GetGakkiListData(setting);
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
            // This overload builds the grid from an in-memory list of KODO_DAT rows; the overload
            // below gives the BL a data context instead. Both pass isJidoAll through unchanged.
            return hyokaKodoJidoLogicBl.CreateKodoForGridData(cacheData, kodoTypeData, jidoData, setting, isJidoAll);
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
            // Same grid build as above, but the BL receives the data context dc, so rows are read
            // through that context rather than from a cache list the caller holds.
            return hyokaKodoJidoLogicBl.CreateKodoForGridData(dc, kodoTypeData, jidoData, setting, isJidoAll);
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
            // Because this is an override, this body also runs when the object is held as a
            // HyokaKodoItiranLogic, so saves always go through the IHyokaKodoJidoLogic view of the
            // shared BL object.
            return hyokaKodoJidoLogicBl.SetHyokaData(dc, jidoHyokaData, setting);

        }

        /// <summary>
        /// データロック学期リスト出力
        /// </summary>
        /// <param name="dataLock">データロック</param>
        /// <returns>データロック用リスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The dataLock string goes to the BL untouched, and the BL builds the lock entries
            // from it.
            return hyokaKodoJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// データをロックしているか
        /// </summary>
        /// <returns>true:ロック中、false:ロックされていない</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // The term is given as an int separate from setting, so one settings object can be
            // tested against any term the caller picks.
            return hyokaKodoJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
