using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
    /// <summary>
    /// Covers one record block on a grade row. It has the same row-based write and read contract as
    /// the other sheet elements.
    /// </summary>
    public interface IRecord
    {
        void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd);
        YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd);
    }
}
