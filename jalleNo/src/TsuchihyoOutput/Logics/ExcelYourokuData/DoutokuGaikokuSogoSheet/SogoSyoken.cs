/*
 * Moves the overall-remarks text of one grade between the child's record data and column 8 of that
 * grade's row. Export writes the grade's first remark, and import turns a non-empty cell into one
 * remark record.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Data.OleDb;
using System.Linq;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
	/// <summary>
	/// 総合所見
	/// </summary>
	public class SogoSyoken : IDoutokuSheetElement
	{
		/// <summary>
		/// 総合所見のカラム
		/// </summary>
		private const int SogoColumn = 8;

		public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
		{
			// Only the first remark for the grade is used, and with none the cell is not written.
			var syoken = youroku.SogoSyokenData.FirstOrDefault(dat => dat.GAKUNEN_CD == gakunenCd);
			if (syoken != null)
				target.SetValueToSheet(gakunenRow, SogoColumn, syoken.NAIYO);
		}

		public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
		{
			var youroku = new YourokuItiranDataOfJido();
			var syokenDat = new SOGO_SYOKEN_DAT();

			string val = target.GetCell(gakunenRow, SogoColumn).ToString();
			// An empty cell produces no record, so the returned data may hold nothing.
			if (!val.Equals(string.Empty))
			{
				syokenDat.JIDO_CD = jidoCd;
				syokenDat.GAKUNEN_CD = gakunenCd;
				syokenDat.GAKKI_CD = Constants.GakkiCdYouroku;
				syokenDat.NAIYO = val;
				youroku.SogoSyokenData.Add(syokenDat);
			}

			return youroku;
		}
	}
}
