/*
 * Wraps a business-logic object that is built by a factory from a logic id, and passes every data
 * call straight to it. Only the grid-column method does work of its own: it takes the column
 * settings the business logic returns, adds them to an Infragistics grid band through the shared
 * form helper, and then fixes the row height. The wrapper keeps no state apart from that one
 * business-logic reference.
 */
using System.Collections.Generic;

using zaltaZo.Data.Models;
using quateto.Common.Logics;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    public class SetteiKanitaiHyokaLogic
    {
        /// <summary>
        /// The row height is fixed here and is not read from the business logic's grid scale data,
        /// so any change to the cell layout needs this value changed by hand.
        /// </summary>
        private const int GridCellDefHeight = 30;

        /// <summary>
        /// Set once, in the constructor, and used by every method. A wrapper built by the
        /// constructor always holds it.
        /// </summary>
        private ISetteiKanitaiHyokaLogic setteiKanitaiHyokaLogicBl = null;

        public SetteiKanitaiHyokaLogic(BLCLSID logicId)
        {
            // The factory result is cast directly, so a logic id whose object does not implement
            // ISetteiKanitaiHyokaLogic throws InvalidCastException at construction time, not on
            // the first call.
            setteiKanitaiHyokaLogicBl = (ISetteiKanitaiHyokaLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            setteiKanitaiHyokaLogicBl.SetScaleOfGrid(setting);
        }
        /// <summary>
        /// validete情報取得する
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>

        public ValidateData GetValidateValue(string keyName)
        {
            return this.setteiKanitaiHyokaLogicBl.GetValidateValue(keyName);
        }
        /// <summary>
        /// 観点・評価カラム表示
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>

        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // The column definitions depend on the current settings, so the same band can get a
            // different column set each time it is rebuilt.
            var addGridColumns = setteiKanitaiHyokaLogicBl.AddDataColumnLeft(setting);
            // The fourth argument is the inverse of light, so a light grid turns that option off
            // while passing light itself as the last argument.
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            // This is applied after the columns are added, so the height of 30 replaces any
            // default set while the columns were being built.
            band.Override.DefaultRowHeight = GridCellDefHeight;
        }

        /// <summary>
        /// 照会値表示処理
        /// </summary>
        /// <param name="kanitaihyokaData">観点テーブルデータ</param>
        /// <param name="setting"></param>
        /// <param name="initFlag">True:画面初期表示時 False:画面内の項目が変わった時</param>
        /// <returns></returns>
        public List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(List<KANITAI_HYOKA_DAT> kanitaihyokaData, CurrentSettingValues setting, bool initFlag)
        {
            // This overload works from rows the caller already holds. initFlag tells the business
            // logic whether this is the first display of the screen or a refresh after an item
            // changed.
            return this.setteiKanitaiHyokaLogicBl.GetKanitaiHyokaDataByKyoka(kanitaihyokaData, setting, initFlag);
        }

        public List<KanitaiHyokaData> GetKanitaiHyokaDataByKyoka(ShukeiDataContext dc, CurrentSettingValues setting, bool initFlag)
        {
            // This overload hands the data context over instead, so the business logic reads the
            // rows itself.
            return setteiKanitaiHyokaLogicBl.GetKanitaiHyokaDataByKyoka(dc, setting, initFlag);
        }

        public bool SetKanitaiHyokaData(ShukeiDataContext dc, List<KanitaiHyokaData> kanitaiHyokaData, CurrentSettingValues setting)
        {
            // The boolean result comes from the business logic unchanged and is not checked here.
            return this.setteiKanitaiHyokaLogicBl.SetKanitaiHyokaData(dc, kanitaiHyokaData, setting);
        }

        /// <summary>
        /// キャッシュデータ取得処理
        /// </summary>
        /// <param name="dc">情報パレットデータコンテキスト</param>
        /// <returns></returns>
        public List<KANITAI_HYOKA_DAT> GetCaheDataByClassOfKanitaiHyoka(ShukeiDataContext dc, int classCd)
        {
            return this.setteiKanitaiHyokaLogicBl.GetCaheDataByClassOfKanitaiHyoka(dc, classCd);
        }
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            return this.setteiKanitaiHyokaLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
        }
    }
}
