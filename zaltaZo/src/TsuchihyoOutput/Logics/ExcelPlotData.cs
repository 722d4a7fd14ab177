/*
 * Records a DATA_COLUMN_KEY with row, column and sheet index. It has the same members as the
 * TsuchihyoInput class of this name, yet is a distinct type.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class ExcelPlotData
    {
        public string DATA_COLUMN_KEY { get; set; }
        public int POINT_ROW { get; set; }
        public int POINT_COL { get; set; }
        public int SHEET_INDEX { get; set; }
    }
}
