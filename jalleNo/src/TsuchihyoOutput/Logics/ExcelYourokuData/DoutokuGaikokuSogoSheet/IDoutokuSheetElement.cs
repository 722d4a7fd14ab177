/*
 * Contract for one element of a sheet: write a child's record into a grade row, or read that row
 * back into a new record.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
    public interface IDoutokuSheetElement
    {
        void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd);
        YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd);
    }
}
