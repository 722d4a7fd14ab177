/*
 * Maps the roster sheet (sheet index 0) between a child's roster entries and Excel rows, one row
 * per school year. OutputYouroku writes each roster entry through a Gakkyu record. InputYouroku
 * first sets the inherited JidoRow from the child's position in the workbook, then reads one row
 * per requested year and merges the partial results. LoadGakunenListFromExcel scans one block of
 * year rows to find which years the workbook holds. Year g is always placed at base row + (g - 1),
 * so year 1 sits on the base row itself.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using System.Collections.Generic;
using System.Linq;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
    public class MeiboSheet : YourokuSheetBase
    {
        //-----Excel定義用定数-----
        private const string MeiboSheetName = "名簿";
        private const int MeiboSheetNum = 0;
        //-----Excel定義用定数-----

        public MeiboSheet()
        {
            SheetNum = MeiboSheetNum;
            SheetName = MeiboSheetName;
        }

        //-----下の２メソッドは、1シート1レコードにしか使わないメソッド。1シート 複数レコードの場合は、シート分出力

        public override void OutputYouroku (YourokuItiranDataOfJido youroku, ExcelWrap target)
        {
            //1シート1レコードの場合の実装方法
            foreach (MeiboData meiboTo in youroku.MeiboData)
            {
                Gakkyu rec = new Gakkyu();
                rec.ClassId = meiboTo.ClassId;
                rec.SyussekiBango = meiboTo.SyussekiBango;
                // JidoRow is not set in this method, so it must already point at this child's
                // block; for example, GakunenCd 3 lands two rows below it.
                int targetRow = JidoRow + (meiboTo.GakunenCd - 1);
                rec.OutputData(target, targetRow);
            }
        }
        public override YourokuItiranDataOfJido InputYouroku(YourokuItiranDataOfJido hanamaruJido)
        {
            YourokuItiranDataOfJido ret = new YourokuItiranDataOfJido();

            // Only the first linked Excel child is used; an empty LinkJidoList gives null here,
            // and SetSheet on the next line then throws.
            LinkJidoData excelJido = hanamaruJido.LinkJidoList.FirstOrDefault();
            excelJido.File.SetSheet(SheetNum);

            // Each child takes GakunenCount consecutive rows; for example, if GakunenCount were 6,
            // OrderNum 3 would start the block 12 rows below TopJidoRow.
            JidoRow = TopJidoRow + Constants.GakunenCount * (excelJido.OrderNum - 1);

            foreach (int gakunen in hanamaruJido.GakunenListToLoad)
            {
                Gakkyu rec = new Gakkyu();
                int targetRow = JidoRow + gakunen - 1;

                // The app-side child code is passed so that every record read from the row belongs
                // to this child.
                var addJidoData = rec.InputData(excelJido.File, targetRow, gakunen, hanamaruJido.CurrentJidoCd);

                // MergeYouroku accumulates the years one by one into ret, which starts empty.
                ret = YourokuItiranDataOfJido.MergeYouroku(ret, addJidoData);
            }

            return ret;
        }

        public int[] LoadGakunenListFromExcel(ExcelWrap target)
        {
            target.SetSheet(SheetNum);
            List<int> gakunenList = new List<int>();
            var data = new YourokuItiranDataOfJido();
            data.MeiboData = new List<MeiboData>();
            for (int gakunen = 1; gakunen <= Constants.GakunenCount; gakunen++)
            {
                // No OrderNum offset is added, so only the block starting at TopJidoRow is read.
                int targetRow = TopJidoRow + (gakunen - 1);
                var rec = new Gakkyu();

                // The child code -1 is passed because only the years of the returned roster
                // entries are used.
                YourokuItiranDataOfJido addData = rec.InputData(target, targetRow, gakunen, -1);

                data = YourokuItiranDataOfJido.MergeYouroku(data, addData);
            }
            // A null MeiboData after the merges yields an empty array instead of an exception.
            if (data.MeiboData != null)
            {
                data.MeiboData.ForEach(x => gakunenList.Add(x.GakunenCd));
            }
            return gakunenList.ToArray();
        }
    }
}
