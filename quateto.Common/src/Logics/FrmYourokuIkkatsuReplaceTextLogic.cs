/*
 * Forwards grid, read and write requests to a business-logic object created from a logic ID
 * through BLLogicLoader's factory. The constructor must run first, since every method uses that
 * object. AddDataColumnLeft turns its column settings into grid columns through
 * FormCommonLogic.AddUnboundGridColumn. The table reader and the writer, which reports success as
 * a bool, pass their arguments and results through unchanged.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.Common.Logics
{
    /// <summary>要録一括挿入画面のロジックをここに集めます。</summary>
    public class FrmYourokuIkkatsuReplaceTextLogic
    {
        /// <summary>業務ロジック</summary>
        protected IFrmYourokuIkkatsuReplaceTextLogic frmYourokuIkkatsuReplaceTextLogicBl = null;

        /// <summary>コンストラクタ。業務ロジックを生成します</summary>
        public FrmYourokuIkkatsuReplaceTextLogic(BLCLSID logicId)
        {
            // The factory result is cast to the interface; an object that does not implement it
            // makes this cast throw.
            frmYourokuIkkatsuReplaceTextLogicBl = (IFrmYourokuIkkatsuReplaceTextLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            List<AddGridColumnSetting> gridColumnSettings = frmYourokuIkkatsuReplaceTextLogicBl.AddDataColumnLeft();
            // Light mode turns off DispFlg filtering and strips caption line breaks, as in the
            // shared column helper; afterwards the band's default row height is fixed at 30.
            FormCommonLogic.AddUnboundGridColumn(gridColumnSettings, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = 30;
        }
        /// <summary>グリッド表示用の差し替えデータテーブルを作成します</summary>
        /// <param name="xmlFilePath">XMLフォルダパス</param>
        /// <returns>所定のデータを格納したデータテーブル</returns>
        public DataTable CreateReplaceTextGridData(string xmlFilePath)
        {
            return frmYourokuIkkatsuReplaceTextLogicBl.CreateReplaceTextGridData(xmlFilePath);
        }
        /// <summary>要録一括挿入のXMLファイルに書き込む</summary>
        /// <param name="xmlFilePath">XMLフォルダパス</param>
        /// <param name="dtInputSignData">差し替える所定のデータテーブル</param>
        /// <returns>true:書き込み成功/false:失敗</returns>
        public bool WriteReplaceTextForGridData(string xmlFilePath, DataTable dtInputSignData)
        {
            return frmYourokuIkkatsuReplaceTextLogicBl.WriteReplaceTextForGridData(xmlFilePath, dtInputSignData);
        }
    }
}
