/*
 * Contract for one sheet of a child's record workbook. It writes a child's name, record or a whole
 * class's records. It reads data back into an existing child record, checks the sheet's header and
 * name, and lists children for the given grade codes.
 */
using System.Collections.Generic;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData
{
    public interface IYourokuSheet
    {
        int SheetNum { get; set; }

        void OutputJidoName(string jidoName, ExcelWrap target);
        void OutputYouroku(YourokuItiranDataOfJido youroku, ExcelWrap target);
        void OutputData(List<YourokuItiranDataOfJido> yourokuOfClass, ExcelWrap target);

        /// <summary>
        /// Takes the child record to fill and returns the resulting record.
        /// </summary>
        YourokuItiranDataOfJido InputYouroku(YourokuItiranDataOfJido hanamaruJido);
        YourokuItiranDataOfJido InputData(YourokuItiranDataOfJido hanamaruJido);
        bool HasLoadableHeadJido(ExcelWrap target);
        bool IsValidName(ExcelWrap target);

        List<LinkJidoData> LoadJidoListFromExcel(ExcelWrap target, int[] gakunenList);
    }
}
