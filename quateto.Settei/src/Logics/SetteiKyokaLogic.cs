/*
 * Builds a two-column Infragistics grid for choosing subjects: a checkbox column and a read-only
 * name column, plus a hidden code column. It also builds a DataTable whose column names match
 * those grid columns. Both methods work without a business-logic object, and the class keeps no
 * state.
 */
using System.Collections.Generic;
using System.Data;

using quateto.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;

using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    internal class SetteiKyokaLogic
    {
        /// <summary>
        /// グリッド列情報セッティング
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        public void AddDataColumnOfSetteiKyoka(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light)
        {
            // All cell sizes come from one base unit of width 37 and a row height of 25. The check
            // column is 2 units wide (74) and the name column is 3 units wide (111).
            var addGridColumns = new List<AddGridColumnSetting>();
            var nCellWidth = 37;
            var nCellHeight = 25;
            float cellFontSize = 12;
            // The column counter sets each visible column's horizontal origin. The check column is
            // at 0, the name column at 1, and both are on row 0.
            var column = 0;
            // The check column has an empty caption and is not read-only, so it is the column the
            // user edits.
            addGridColumns.Add(new AddGridColumnSetting {
                ColumnName = "KYOKA_CHECK",
                HeaderCaption = string.Empty,
                OriginXY = new int[]{ column, 0 },
                SpanXY = new int[]{ 1, 1 },
                PreferredCellSizeWH = new System.Drawing.Size(nCellWidth * 2, nCellHeight),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = cellFontSize,
                CellFontSize = cellFontSize,
                BackColor = System.Drawing.Color.LightGray,
                HeaderBackColor = System.Drawing.Color.LightCyan
            });
            column++;
            // The name column is read-only so users can only tick subjects, not rename them.
            addGridColumns.Add(new AddGridColumnSetting {
                ColumnName = "KYOKA_NAME",
                HeaderCaption = "教科名",
                OriginXY = new int[]{ column, 0 },
                SpanXY = new int[]{ 1, 1 },
                IsReadOnly = true,
                PreferredCellSizeWH = new System.Drawing.Size(nCellWidth * 3, nCellHeight),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = cellFontSize,
                CellFontSize = cellFontSize,
                BackColor = System.Drawing.Color.LightGray,
                HeaderBackColor = System.Drawing.Color.LightCyan
            });
            // The counter moves on here, but the hidden column below sets no origin, so the new
            // value is not used.
            column++;
            //内部用
            addGridColumns.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true});
            // The fourth argument is the inverse of light, as with the other grids in this
            // project.
            FormCommonLogic.AddUnboundGridColumn(addGridColumns, band, rightAdjust, !light, isTotal, light);
            // Uses the same 25 as the cell size above, so changing nCellHeight keeps the row and
            // the cells the same height.
            band.Override.DefaultRowHeight = nCellHeight; 
        }
        /// <summary>
        /// グリッド表示の時のデータ設定
        /// </summary>
        /// <returns></returns>
        public DataTable CreateGridDataOfSetteiKyoka(List<KyokaData> kyokaData, int gakunenCd)
        {
            // The column names must match the ColumnName values set in AddDataColumnOfSetteiKyoka.
            // The column order here does not need to match the grid's layout order.
            var gridData = new DataTable();
            gridData.Columns.Add("KYOKA_CHECK", typeof(bool));
            gridData.Columns.Add("KYOKA_CD", typeof(int));
            gridData.Columns.Add("KYOKA_NAME", typeof(string));
            // An empty list gives a table with all three columns and no rows.
            foreach (KyokaData kd in kyokaData)
            {
                DataRow dr = gridData.NewRow();
                // Every row starts unchecked, whatever was selected before. gakunenCd is not used
                // when building the rows.
                dr["KYOKA_CHECK"] = false;
                dr["KYOKA_CD"] = kd.KYOKA_CD;
                dr["KYOKA_NAME"] = kd.KYOKA_NAME;
                gridData.Rows.Add(dr);
            }
            return gridData;
        }
    }
}
