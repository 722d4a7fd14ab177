/*
 * Moves the foreign-language activity text for one grade between a child's record data and column
 * 4 of that grade's row, in the same way as Doutoku but with its own data list and column.
 * OutputData writes the first entry found for the grade, and InputData builds a new record from
 * the cell for the caller to merge.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Linq;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
    /// <summary>
    /// 外国語活動
    /// </summary>
    public class GaikokugoKatudo:IDoutokuSheetElement
    {
        /// <summary>
        /// 外国語活動を保持する列番号
        /// </summary>
        private const int GaikokuColumn = 4;

        /// <summary>
        /// 外国語活動の出力
        /// </summary>
        /// <param name="target">対象となるエクセルファイルのオブジェクト</param>
        /// <param name="gakunenRow">要録原稿作成の1学年のシート中の行数</param>
        /// <param name="youroku">児童が持つ要録記入用のデータ</param>
        /// <param name="gakunenCd">今回の処理が何年生の物か</param>
        public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
        {
            // With no entry for this grade nothing is written, so any existing cell value stays.
            var gakugaiKatudo = youroku.GaikokugoKatudoData.FirstOrDefault(dat => dat.GAKUNEN_CD == gakunenCd);
            if (gakugaiKatudo != null)
            {
                target.SetValueToSheet(gakunenRow, GaikokuColumn, gakugaiKatudo.NAIYO);
            }
        }

        /// <summary>
        /// 要録原稿作成の外国語活動データの読み込みと外国語活動データの作成
        /// </summary>
        /// <param name="target">対象のエクセルファイルのオブジェクト</param>
        /// <param name="gakunenRow">要録原稿作成の1学年のシート中の行数</param>
        /// <param name="gakunenCd">今回の処理が何年生の物か</param>
        /// <param name="jidoCd">ハナマル上の児童のID</param>
        /// <returns>外国語活動データが取り込まれた児童要録データ</returns>
        public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
        {
            var youroku = new YourokuItiranDataOfJido();

            var gkkData = new GAIKOKUGO_KATUDO_DAT();

            var gkk = target.GetCell(gakunenRow, GaikokuColumn).ToString();
            // Only a non-empty cell produces a record. The record is tagged with the
            // GakkiCdYouroku term and activity type 1, so every imported entry has the same type
            // code whatever its row.
            if (!gkk.Equals(string.Empty))
            {
                gkkData.JIDO_CD = jidoCd;
                gkkData.GAKUNEN_CD = gakunenCd;
                gkkData.GAKKI_CD = Constants.GakkiCdYouroku;
                gkkData.GAIKOKUGO_KATUDO_TYPE_CD = 1;
                gkkData.NAIYO = gkk;
                youroku.GaikokugoKatudoData.Add(gkkData);
            }

            return youroku;
        }
    }
}
