/*
 * Gives the attendance remarks and attendance check screens a thin front over a business object
 * that the constructor obtains from the factory by BLCLSID. Each method except the two column
 * builders only forwards its arguments and returns the business object's result. Each column
 * builder fetches column definitions from the business object and adds them to the band with
 * FormCommonLogic.AddUnboundGridColumn. It passes the light flag both negated and as is, then sets
 * the default row height to twice the DEFAULT_HEIGHT from GetGridScaleData; a height of 20 gives
 * rows of 40.
 */
using System.Collections.Generic;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using System.Data;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 出欠備考、出欠確認 ロジック
    /// </summary>
    public class HyokaSyukketuJidoLogic
    {
        /// <summary>
        /// Sole business object behind every call; it is set once in the constructor.
        /// </summary>
        private IHyokaSyukketuJidoLogic hyokaSyukketuJidoLogicBl;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public HyokaSyukketuJidoLogic(BLCLSID logicId)
        {
            // If the factory's object for logicId does not implement IHyokaSyukketuJidoLogic, the
            // cast throws InvalidCastException, so a wrong id fails here.
            hyokaSyukketuJidoLogicBl = (IHyokaSyukketuJidoLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 出欠備考、出欠確認　スケール設定処理
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale values are set inside the business object, and the column builders read its
            // DEFAULT_HEIGHT back through GetGridScaleData.
            hyokaSyukketuJidoLogicBl.SetScaleOfGrid(setting);
        }
        
        /// <summary>
        /// 学期別合計列作成（左の合計）（Jido）
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">背景カラー</param>
        /// <param name="isTotal">合計列フラグ</param>
        /// <param name="light">薄めフラグ</param>
        /// <param name="gakkiData">学期データ</param>
        public void AddDataColumnLeftTuki(Infragistics.Win.UltraWinGrid.UltraGridBand band,
            Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            //列追加情報取得
            List<zaltaZo.Common.Misc.AddGridColumnSetting> addColSetting = hyokaSyukketuJidoLogicBl.AddDataColumnLeftTuki(gakkiData, setting);

            //列追加
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(addColSetting, band, rightAdjust, !light, isTotal, light);

            //行サイズをセット
            band.Override.DefaultRowHeight = hyokaSyukketuJidoLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 2;
        }

        /// <summary>
        /// 出欠備考右側の列作成
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">背景カラー</param>
        /// <param name="isTotal">合計列フラグ</param>
        /// <param name="light">薄めフラグ</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">定義値</param>
        public void AddDataColumnRight(Infragistics.Win.UltraWinGrid.UltraGridBand band,
            Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            //列追加情報取得
            List<zaltaZo.Common.Misc.AddGridColumnSetting> addColSetting = hyokaSyukketuJidoLogicBl.AddDataColumnRight(gakkiData, setting);

            //列追加
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(addColSetting, band, rightAdjust, !light, isTotal, light);

            //行サイズをセット
            band.Override.DefaultRowHeight = hyokaSyukketuJidoLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 2;
        }

        /// <summary>
        /// 自動出欠通知テーブルデータを取得(Jido)
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <returns>自動出欠通知データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Reads only from the data context; unlike the attendance-list logic, no cache-list
            // overload is offered here.
            return hyokaSyukketuJidoLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        #region 保健

        /// <summary>
        /// 自動出欠通知データを取得（保健管理システム）
        /// </summary>
        /// <param name="cacheData">出欠データ</param>
        /// <returns>自動出欠通知内容データ一覧</returns>
        public List<MonthlyShusekiData> GetJidoSidoTuutiDataByShussekibo(List<MONTHLY_JIDO_SHUSEKI_DAT> cacheData, CurrentSettingValues setting)
        {
            // Health-management variant; the conversion of the monthly records runs in the
            // business object rather than in this class.
            return hyokaSyukketuJidoLogicBl.GetJidoSidoTuutiDataByShussekibo(cacheData, setting);
        }

        #endregion

        /// <summary>
        /// 出欠備考グリッドに表示する出欠情報 作成(Jido)
        /// </summary>
        /// <param name="jidoSidoTuutiData">自動出欠連絡</param>
        /// <param name="jidoData">児童マスタ情報</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">砲弾値情報</param>
        /// <param name="isExist">[OUT] 出欠情報存在フラグ</param>
        /// <returns>作成した出欠備考データテーブル</returns>
        public DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData
            , List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist)
        {
            // isExist is passed by ref so the business object can report whether attendance data
            // exists.
            return hyokaSyukketuJidoLogicBl.CreateSyukketuForGridData(jidoSidoTuutiData, jidoData, gakkiData, setting, ref isExist);
        }
        
        /// <summary>
        ///  グリッドに表示する出欠情報 作成（保健管理システム）
        /// </summary>
        /// <param name="jidoSidoTuutiData">自動出欠連絡</param>
        /// <param name="jidoData">児童マスタ情報</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">砲弾値情報</param>
        /// <param name="syussekiboData">出欠データテーブル</param>
        /// <param name="monthlySyussekiData">週出欠データ</param>
        /// <returns></returns>
        public DataTable CreateSyukketuForGridDataBySyussekibo(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, 
            CurrentSettingValues setting, DataTable syussekiboData, List<MonthlyShusekiData> monthlySyussekiData)
        {
            // The given syussekiboData table and monthly records go straight to the business
            // object, which decides how the table is filled and what is returned.
            return hyokaSyukketuJidoLogicBl.CreateSyukketuForGridDataBySyussekibo(jidoSidoTuutiData, jidoData, gakkiData, setting, syussekiboData, monthlySyussekiData);
        }

        /// <summary>
        /// グリッドの自動取得以外の値を保存
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="syukketuGridData">グリッドのデータテーブル</param>
        /// <param name="gakkiData">学期データ一覧</param>
        /// <param name="setting">定義値情報</param>
        /// <returns>true:書き込み成功, false:書き込み失敗</returns>
        public bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridData, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Returns the business object's flag as it is: true when writing succeeded, false when
            // it failed.
            return hyokaSyukketuJidoLogicBl.SetSyukketuData(dc, syukketuGridData, gakkiData, setting);
        }

        /// <summary>
        /// 入力チェックされているカラムキーを取得
        /// </summary>
        /// <param name="isFirst">最初のコントロールフォーカスフラグ</param>
        /// <param name="colKey">コントロールフォーカス開始カラムキー</param>
        /// <param name="gakkiData">学期データ一覧</param>
        /// <param name="setting">定義値情報</param>
        /// <returns>入力チェックされているカラムキー一覧</returns>
        public List<string> GetColumnKeyOfGridRange(bool isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // The column keys are worked out by the business object from the start key, the
            // first-focus flag and the terms.
            return hyokaSyukketuJidoLogicBl.GetColumnKeyOfGridRange(isFirst, colKey, gakkiData, setting);
        }

        /// <summary>
        /// 出欠席の連絡をデータ更新できるかどうかの判定
        /// </summary>
        /// <returns>true:とれる(データロックされていない), false:とれない(データロック)</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // The lock decision and its meaning come entirely from the business object's result.
            return hyokaSyukketuJidoLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// Boolean型のデータロック情報を設定する
        /// </summary>
        /// <param name="flag">値</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // No lock state is kept here; the flag goes straight to the business object.
            hyokaSyukketuJidoLogicBl.SetBoolIsDataLock(flag);
        }
    }
}
