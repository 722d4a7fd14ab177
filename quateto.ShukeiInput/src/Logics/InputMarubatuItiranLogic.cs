/*
 * Gives the 素点一覧 screen a thin layer over a business-logic object that the BL factory builds from
 * a BLCLSID in the constructor. The two column methods ask that object for column settings, pass
 * them to FormCommonLogic.AddUnboundGridColumn to build unbound columns on the band, and then set
 * the band's default row height from the object's grid scale data. The left side also merges cells
 * in its third column. Every other method passes its arguments straight to the object and returns
 * its result. Because one object serves every call, values sent through SetScaleOfGrid and
 * SetBoolIsDataLock reach the same object that later calls use.
 */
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
    /// 素点一覧及び自動判定入力画面　共通処理
    /// </summary>
    public class InputMarubatuItiranLogic
    {
        /// <summary>
        /// Business-logic object behind every method. It is assigned once in the constructor and
        /// never replaced, so all calls on this instance reach the same object.
        /// </summary>
        private IInputMarubatuItiranLogic inputMarubatuItiranLogicBl;

        public InputMarubatuItiranLogic(BLCLSID logicId)
        {
            // The factory creates the object named by logicId, and the cast narrows it to
            // IInputMarubatuItiranLogic. If the object does not implement that interface, the cast
            // throws InvalidCastException and the constructor fails.
            inputMarubatuItiranLogicBl = (IInputMarubatuItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 画面の表示倍率設定されたデータをフィールドへ
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            inputMarubatuItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 満点データ列を取得　左データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="kantenData"></param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenData> kantenData)
        {
            // 満点欄の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputMarubatuItiranLogicBl.AddDataColumnLeft(kantenData);

            // The fourth argument is the negation of light, and light itself is also passed last,
            // so one flag drives two opposite settings. The merge settings that follow index
            // band.Columns[2], so the left-side settings must produce at least three columns. With
            // MergeSameText, adjacent rows whose third-column text matches are shown as one cell.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            //マージセルスタイルを指定する
            band.Columns[2].MergedCellStyle = MergedCellStyle.Always;

            //マージセルの判定をするタイプを指定する
            band.Columns[2].MergedCellEvaluationType = MergedCellEvaluationType.MergeSameText;

            // The row height is read from the grid scale data of the same object that
            // SetScaleOfGrid feeds. It is set after the columns are added.
            band.Override.DefaultRowHeight = inputMarubatuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 素点データ列情報を取得　右データ
        /// </summary>
        /// <param name="band"></param>
        /// <param name="tangenSetumonData"></param>
        /// <param name="setting">ユーザーによって設定された値</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<TangenSetumonData> tangenSetumonData, CurrentSettingValues setting)
        {
            // 素点値の列を追加してください
            List<AddGridColumnSetting> dicColsData = inputMarubatuItiranLogicBl.AddDataColumnRight(tangenSetumonData);

            // This is the same column-building call as on the left side, with settings taken from
            // the 単元設問 list, but no cells are merged on this side.
            FormCommonLogic.AddUnboundGridColumn(dicColsData, band, rightAdjust, !light, isTotal, light);

            band.Override.DefaultRowHeight = inputMarubatuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 設問セットを取得する
        /// </summary>
        /// <param name="tangenSetumonData">単元設門取得実データ：単元全体情報置き換え（内部は設問番号で統一）</param>
        /// <returns>観点別配点情報ブロック開始設門から終了設門の配列番号で設問セットとする</returns>
        public List<KantenData> GetSetumonKantenData(List<TangenSetumonData> tangenSetumonData)
        {
            // Returns the 観点 grouping of 設問 that the business-logic object produces. It is the
            // same list type that AddDataColumnLeft takes to build the 満点 columns.
            return inputMarubatuItiranLogicBl.GetSetumonKantenData(tangenSetumonData);
        }

        /// <summary>
        /// 結果保存用データテーブル作成
        /// </summary>
        /// <param name="jidoTokutenData"></param>
        /// <param name="tangenSetumonData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Returns a DataTable of the type that SetTokutenData takes as its tokuten argument
            // when saving.
            return inputMarubatuItiranLogicBl.CreateTokutenForGridData(jidoTokutenData, tangenSetumonData, jidoData, setting);
        }

        /// <summary>
        /// 得点素点データ保存
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokuten"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, DataTable tokuten, CurrentSettingValues setting)
        {
            // The object's bool for the save is returned unchanged. No exception is caught here.
            return inputMarubatuItiranLogicBl.SetTokutenData(dc, jidoData, tokuten, setting);
        }

        /// <summary>
        /// 学校情報ファイルの学校データロックフラグを確認
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Lock state for the term described by setting. SetBoolIsDataLock below sends a flag
            // to the same object.
            return inputMarubatuItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 学校情報ファイルデータロック フラグをセットする
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Sets the lock flag on the shared business-logic object, so later calls on this
            // instance see it.
            inputMarubatuItiranLogicBl.SetBoolIsDataLock(flag);
        }
    }
}
