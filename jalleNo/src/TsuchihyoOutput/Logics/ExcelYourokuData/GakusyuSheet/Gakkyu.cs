/*
 * Maps a child's class and attendance number to two cells of one grade row in a workbook sheet.
 * OutputData writes the current property values. InputData reads the same two cells back into a
 * fresh record tagged with the grade and child codes passed in.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
    public class Gakkyu
    {
        private const int NameColumn = 1;
        private const int GakkyuColumn = 3;
        private const int SyussekiColumn = 4;

        public int GakunenCd { get; set; }
        public int ClassId { get; set; }
        public int SyussekiBango { get; set; }

        #region 出力処理
        /// <summary>
        /// Writes the class id to column 3 and the attendance number to column 4 of the given row;
        /// the name column is left untouched.
        /// </summary>
        public void OutputData(ExcelWrap target, int gakunenRow)
        {
            target.SetValueToSheet(gakunenRow, GakkyuColumn, this.ClassId);
            target.SetValueToSheet(gakunenRow, SyussekiColumn, this.SyussekiBango);
        }
        #endregion

        #region 読込処理
        /// <summary>
        /// Returns a new record each call; its MeiboData gains one entry only when both cells parse
        /// as integers, otherwise the record comes back with nothing added.
        /// </summary>
        public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
        {
            YourokuItiranDataOfJido youroku = new YourokuItiranDataOfJido();
            MeiboData meibo = new MeiboData();

            string strClassId = target.GetCell(gakunenRow, GakkyuColumn).ToString();
            string strSyussekibango = target.GetCell(gakunenRow, SyussekiColumn).ToString();

            int intClassId = 0;
            int intSyussekibango = 0;

            // Both values must parse. For example, cells "2" and "15" give ClassId 2 and
            // SyussekiBango 15, while "A" in the class cell skips the entry entirely.
            if (int.TryParse(strClassId, out intClassId) && int.TryParse(strSyussekibango, out intSyussekibango))
            {                
                meibo.JidoCd = jidoCd;
                meibo.GakunenCd = gakunenCd;
                meibo.ClassId = intClassId;
                meibo.SyussekiBango = intSyussekibango;

                youroku.MeiboData.Add(meibo);
            }

            return youroku;
        }
        #endregion
    }
}
