/*
 * Extends the integrated-study list logic for the per-student screen. The constructor runs after
 * the base constructor has created the BL object, then casts that same object to
 * IHyokaSogoGakusyuJikanJidoLogic, so base and subclass methods act on one instance. The methods
 * added here cover terms, a grid build that can show all students or only the selected ones,
 * saving, lock lists and a per-term lock check, and each passes its call to the BL.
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
    /// HyokaSogoGakusyuJikanJidoLogicクラス
    /// </summary>
    public class HyokaSogoGakusyuJikanJidoLogic : HyokaSogoGakusyuJikanItiranLogic
    {
        //専用コンテキスト設定
        private IHyokaSogoGakusyuJikanJidoLogic hyokaSogoGakusyuJikanJidoLogicBl;

        /// <summary>
        /// HyokaSogoGakusyuJikanJidoLogicコンストラクタ
        /// </summary>
        /// <param name="logicId">BlLogicId</param>
        public HyokaSogoGakusyuJikanJidoLogic(BLCLSID logicId) : base(logicId)
        {
            //専用コンテキスト設定
            hyokaSogoGakusyuJikanJidoLogicBl = (IHyokaSogoGakusyuJikanJidoLogic)hyokaSogoGakusyuJikanItiranLogicBl;
        }

        /// <summary>
        /// 学期リストの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期List</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term table is the BL's DataTable, returned unchanged.
            return hyokaSogoGakusyuJikanJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童通知の表示データ</param>
        /// <param name="customTypeData">ユーザー定義の項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">初期化フラグ（機能説明：値がfalseならば、通知表所見一覧から選択された生徒のみを表示する。値がtrueならば、クラスに存在する全生徒を表示する）</param>
        /// <returns>サブフォームの表示データを作成</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Overloads the base four-argument builder with isJidoAll. Both forms can be called on
            // this type, so the caller picks one by passing or leaving out the flag.
            return hyokaSogoGakusyuJikanJidoLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// 総合学習情報を保存する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="customGridData">グリッドの表示時に使用したデータ（カスタム項目文作成済み）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>boolean（ture：成功、false：失敗）</returns>
        public new ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // Declared with new, not override: a call through a HyokaSogoGakusyuJikanItiranLogic
            // reference runs the base body, which reaches the same BL object through the base
            // interface, while a call through this type goes through
            // IHyokaSogoGakusyuJikanJidoLogic.
            return hyokaSogoGakusyuJikanJidoLogicBl.SetSogoGakusyuJikanData(dc, customGridData, setting);
        }

        /// <summary>
        /// データロック学期リスト出力
        /// </summary>
        /// <param name="dataLock">データロック</param>
        /// <returns>データロック用リスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL turns the dataLock string into lock entries.
            return hyokaSogoGakusyuJikanJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// データをロックしているか
        /// </summary>
        /// <returns>true:ロック中、false:ロックされていない</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Adds a term number beside setting; the base IsDataLockOfGakki(setting) stays
            // available as a separate overload.
            return hyokaSogoGakusyuJikanJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
