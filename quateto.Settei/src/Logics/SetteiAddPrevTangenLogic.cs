/*
 * Screen-side wrapper for adding previous-year units: the constructor creates the business logic
 * object from the given logic id, and each method hands its call on to that object.
 * AddDataColumnLeft also builds unbound grid columns from the column settings that object returns,
 * and sets the band's row height from the object's grid scale data.
 */
using System.Collections.Generic;

using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 前年度単元追加ロジッククラス（画面側）
    /// </summary>
    public class SetteiAddPrevTangenLogic
    {
        private ISetteiAddPrevTangenLogic setteiAddPrevTangenLogicBl = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジッククラスID</param>
        public SetteiAddPrevTangenLogic(BLCLSID logicId)
        {
            // The factory result is cast to the interface, so an object of any other type makes
            // this line throw InvalidCastException.
            setteiAddPrevTangenLogicBl = (ISetteiAddPrevTangenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 学年名を取得する
        /// </summary>
        public string GetGakunenName(int gakunenCd)
        {
            return setteiAddPrevTangenLogicBl.GetGakunenName(gakunenCd);
        }

        /// <summary>
        /// グリッドのスケール値を設定
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            setteiAddPrevTangenLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// グリッド列情報セッティング
        /// </summary>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            List<AddGridColumnSetting> addGridColumns = setteiAddPrevTangenLogicBl.AddDataColumnLeft();
            // light is passed twice, negated in the fourth argument and as is in the last, so
            // those two flags are always opposite.
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            // The row height comes from the business logic's grid scale data, not from the column
            // settings just returned.
            band.Override.DefaultRowHeight = setteiAddPrevTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }
    }
}
