/*
 * Moves the moral-education (道徳) text for one grade between a child's record data and column 3 of
 * that grade's row on the sheet. OutputData writes the first stored entry for the grade, and
 * InputData reads the same cell into a new record for the caller to merge. Because both use the
 * same row and column, a sheet written by OutputData reads back into the same grade.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Linq;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
    /// <summary>
    /// 道徳
    /// </summary>
    public class Doutoku : IDoutokuSheetElement
    {
        /// <summary>
        /// 道徳を保持するカラム
        /// </summary>
        private const int DoutokuColumn = 3;

        /// <summary>
        /// 道徳の出力 
        /// </summary>
        /// <param name="target">対象のエクセルファイルのオブジェクト</param>
        /// <param name="gakunenRow">要録原稿作成の1学年のシート中の行数</param>
        /// <param name="youroku">児童が持つ要録記入用のデータ</param>
        /// <param name="gakunenCd">今回の処理が何年生の物か</param>
        public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
        {
            // Only the first entry for this grade is written; if there is none, the cell is left
            // as it is.
            var doutokuData = youroku.DoutokuData.FirstOrDefault(dat => dat.GAKUNEN_CD == gakunenCd);
            if (doutokuData != null)
            {
                target.SetValueToSheet(gakunenRow, DoutokuColumn, doutokuData.NAIYO);
            }
        }

        /// <summary>
        /// 要録原稿作成の道徳データの読み込みと道徳データの作成
        /// </summary>
        /// <param name="target">対象のエクセルファイルのオブジェクト</param>
        /// <param name="gakunenRow">要録原稿作成の1学年のシート中の行数</param>
        /// <param name="gakunenCd">今回の処理が何年生の物か</param>
        /// <param name="jidoCd">ハナマル上の児童のID</param>
        /// <returns>道徳データが取り込まれた児童要録データ</returns>
        public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
        {
            var youroku = new YourokuItiranDataOfJido();

            var doutokuData = new DOUTOKU_DAT();

            var doutoku =  target.GetCell(gakunenRow, DoutokuColumn).ToString();
            // An empty cell adds nothing, so the returned data has no moral-education entry for
            // that grade; text that is read back is saved under the Constants.GakkiCdYouroku term
            // with the given child and grade codes.
            if (!doutoku.Equals(string.Empty))
            {
                doutokuData.JIDO_CD = jidoCd;
                doutokuData.GAKUNEN_CD = gakunenCd;
                doutokuData.GAKKI_CD = Constants.GakkiCdYouroku;
                doutokuData.NAIYO = doutoku;
                youroku.DoutokuData.Add(doutokuData);
            }


            return youroku;
        }
    }
}
