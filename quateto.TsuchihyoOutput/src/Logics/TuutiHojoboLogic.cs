/*
 * Extends the report-card wrapper TuutiSidoLogic with the guardian and principal parts by reusing
 * the business-logic object that the base constructor creates. The base constructor runs first and
 * stores that object in tuutiSidoLogicBl, and this constructor then casts the same instance to
 * ITuutiHojoboLogic. Both fields therefore point at one object and share its state. The inherited
 * methods and the methods here all reach that instance, each forwarding its arguments unchanged.
 */
using System.Data;
using System.Collections.Generic;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 個人通知表の保護者と校長パート下位クラスです
    /// </summary>
    public class TuutiHojoboLogic : TuutiSidoLogic
    {
        /// <summary>
        /// This is a second typed reference to the object already held in the inherited
        /// tuutiSidoLogicBl field, not a separate instance.
        /// </summary>
        private ITuutiHojoboLogic tuutiHojoboLogicBl;

        /// <summary>
        /// ロジックIDの指定によって、異なるビジネスロジッククラスをインスタンスに格納
        /// ロジックIDは　zaltaZo.Data.Enums.BLCLSIDを参照
        /// </summary>
        /// <param name="logicId">BL_ID</param>
        public TuutiHojoboLogic(BLCLSID logicId) : base(logicId)
        {
            // This works only because base(logicId) has already run. The ID must name a class that
            // implements both ITuutiSidoLogic and ITuutiHojoboLogic, or one of the two casts
            // throws InvalidCastException.
            this.tuutiHojoboLogicBl = (ITuutiHojoboLogic)tuutiSidoLogicBl;
        }

        /// <summary>
        /// 対象となる通知表をキャッシュデータをもとに作成する
        /// </summary>
        /// <param name="fileNames">対象通知表の行開のファイル名</param>
        /// <param name="jidoData">キャッシュデータ内CLINFの児童一覧</param>
        /// <param name="tuutiSetteiData">通知表ごとの設定値のデータグループで必要なキャッシュ元のものだけを渡す</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>対象通知表のデータここからCreateTuutiTableに渡せる</returns>
        public DataTable GetHojyoboData(TuutiCacheDataOfClass tuutiCahceData, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            return tuutiHojoboLogicBl.GetHojyoboData(tuutiCahceData, fileNames, jidoData, tuutiSetteiData, setting);
        }


        /// <summary>
        /// 校長所見欄のデータを作成する
        /// </summary>
        /// <param name="tuutiCahceData">所見欄の参照先にしているテーブルを含む帳票のキャッシュデータ</param>
        /// <param name="jidoData">キャッシュデータ内のCLINFの児童一覧</param>
        /// <param name="setting">現在の設定値</param>
        public void SetSidoYourokuData(ref DataTable sidoData, TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // sidoData is passed by ref, so the business-logic object may replace the caller's
            // DataTable variable and not just fill the existing table.
            tuutiHojoboLogicBl.SetSidoYourokuData(ref sidoData,tuutiCahceData, jidoData,setting);
        }

        /// <summary>
        /// 対象となる通知表をキャッシュデータをもとに作成する
        /// </summary>
        /// <param name="tuutiCahceData">帳票のキャッシュデータ</param>
        /// <param name="jidoData">キャッシュデータ内のCLINFの児童一覧</param>
        /// <param name="tuutiSetteiData">通知表ごとの設定値のデータグループで必要なキャッシュ元のものだけを渡す</param>
        /// <param name="setting">現在の設定値</param>
        public void SetTuutiData(ref DataTable tuutiData,TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // As with the principal-comment method, the caller's table variable is handed over by
            // ref and may come back pointing at a different instance.
            tuutiHojoboLogicBl.SetTuutiData(ref tuutiData, tuutiCahceData, jidoData, tuutiSetteiData, setting);
        }

    }

}
