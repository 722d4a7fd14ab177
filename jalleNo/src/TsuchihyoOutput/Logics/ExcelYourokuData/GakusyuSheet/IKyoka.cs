/*
 * Contract for one subject on the study sheet: it holds its viewpoint list, writes a grade row,
 * and reads a row for one given viewpoint.
 */
using System.Collections.Generic;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
    public interface IKyoka
    {
        List<Kanten> KantenList { get; set; }
        void OutputData(ExcelWrap target, int gakunenRow);

        YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd, Kanten kanten);
    }
}
