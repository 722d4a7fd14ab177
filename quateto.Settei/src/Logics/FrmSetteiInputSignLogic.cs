/*
 * Screen-side wrapper for the attendance input sign settings. It delegates each call to an
 * implementation that the BL factory creates from a class ID. Grid columns come from that
 * implementation, and the table it builds from the sign XML is edited in the grid and written back
 * to the same path. GetInputSignTableData reads the same file as a code-to-sign lookup.
 */
using System.Collections.Generic;
using System.Data;

using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;
using zaltaZo.Common.Misc;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 出欠入力符号設定ロジッククラス（画面側）
    /// </summary>
    public class FrmSetteiInputSignLogic
    {
        private IFrmSetteiInputSignLogic frmSetteiInputSignLogicBl = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジッククラスID</param>
        public FrmSetteiInputSignLogic(BLCLSID logicId)
        {
            // The factory object is cast to IFrmSetteiInputSignLogic. If the created object does
            // not implement the interface, the cast throws InvalidCastException, so the wrapper
            // never holds a wrong type.
            frmSetteiInputSignLogicBl = (IFrmSetteiInputSignLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッド列情報セッティング
        /// </summary>
        public void AddDataColumnLeft(UltraGridBand band)
        {
            List<AddGridColumnSetting> addGridColumns = frmSetteiInputSignLogicBl.AddDataColumnLeft();
            // The column list comes from the BL implementation, so the screen code defines no
            // columns itself.
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, null, true, false, false);
        }

        /// <summary>
        /// 入力符号XMLからグリッドデータを作成する
        /// </summary>
        public DataTable CreateInputSignForGridData(string xmlFilePath)
        {
            // This reads the file into a table for the grid. Pass the same path to
            // WriteInputSignForGridData to store edits.
            return frmSetteiInputSignLogicBl.CreateInputSignForGridData(xmlFilePath);
        }

        /// <summary>
        /// グリッドデータを入力符号XMLに書き込む
        /// </summary>
        public bool WriteInputSignForGridData(string xmlFilePath, DataTable dtInputSignData)
        {
            // The bool result from the implementation is returned unchanged.
            return frmSetteiInputSignLogicBl.WriteInputSignForGridData(xmlFilePath, dtInputSignData);
        }

        /// <summary>
        /// 入力符号テーブルを取得する
        /// </summary>
        public Dictionary<int, string> GetInputSignTableData(string xmlFilePath)
        {
            return frmSetteiInputSignLogicBl.GetInputSignTableData(xmlFilePath);
        }
    }
}
