/*
 * Moves the integrated-study entries of one grade between the child's record data and one row of
 * the sheet. OutputData writes each stored entry into the column tied to its type code, and
 * InputData turns each non-empty column back into a new entry. Both directions use the table built
 * by GetHyokakomokuList, which pairs type codes 1, 2 and 3 with columns 5, 6 and 7. Changing a
 * column or code there therefore changes export and import together.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
	/// <summary>
	/// 総合的な学習の時間
	/// </summary>
	public class SogoGakusyu : IDoutokuSheetElement
	{
		/// <summary>
		/// 学習内容のカラム
		/// </summary>
		private const int GakusyuKatudoColumn = 5;

		/// <summary>
		/// 観点のカラム
		/// </summary>
		private const int KantenColumn = 6;

		/// <summary>
		/// 評価文のカラム
		/// </summary>
		private const int HyokaColumn = 7;

		public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
		{
			List<SogoGakusyuKomoku>  hyokaKomokuList = this.GetHyokakomokuList();
			// Only entries of the requested grade are written here; entries of other grades in the
			// same data belong to other rows.
			List<SOGO_GAKUSYU_JIKAN_DAT> sogoGakusyuDat = youroku.SogoGakusyuJikanData
			                                                     .Where(dat => dat.GAKUNEN_CD == gakunenCd)
			                                                     .ToList();

			foreach (SOGO_GAKUSYU_JIKAN_DAT sogoGakusyu in sogoGakusyuDat)
			{
				// An entry whose type code is not 1, 2 or 3 has no column and is skipped. If
				// several entries share a type, each one is written to the same cell in list
				// order.
				var hyokaItem = hyokaKomokuList.FirstOrDefault(dat => dat.SogoGakusyuTypeCd == sogoGakusyu.SOGO_GAKUSYU_JIKAN_TYPE_CD);
				if (hyokaItem != null)
				{
					target.SetValueToSheet(gakunenRow, hyokaItem.Column, sogoGakusyu.NAIYO);
				}
			}
		}

		public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
		{
			var youroku = new YourokuItiranDataOfJido();
			List<SogoGakusyuKomoku> komokuList = this.GetHyokakomokuList();

			foreach (SogoGakusyuKomoku komoku in komokuList)
			{
				SOGO_GAKUSYU_JIKAN_DAT sogoGakusyu = null;
				sogoGakusyu = new SOGO_GAKUSYU_JIKAN_DAT();

				// Each column yields at most one entry and an empty cell adds nothing. For
				// example, text in column 6 becomes an entry of type 2 for the given child and
				// grade.
				string val = target.GetCell(gakunenRow, komoku.Column).ToString();
				if (!val.Equals(string.Empty))
				{
					sogoGakusyu.JIDO_CD = jidoCd;
					sogoGakusyu.GAKUNEN_CD = gakunenCd;
					// Every imported entry gets the semester code reserved for the record rather
					// than a real term.
					sogoGakusyu.GAKKI_CD = Constants.GakkiCdYouroku;
					sogoGakusyu.SOGO_GAKUSYU_JIKAN_TYPE_CD = komoku.SogoGakusyuTypeCd;
					sogoGakusyu.NAIYO = val;
					youroku.SogoGakusyuJikanData.Add(sogoGakusyu);
				}
			}

			return youroku;
		}

		private List<SogoGakusyuKomoku> GetHyokakomokuList()
		{
			// A new list is built on every call, and InputData walks it in column order 5, 6, 7.
			var hyokaKomokuList = new List<SogoGakusyuKomoku> 
			  {
			    new SogoGakusyuKomoku {          // 学習内容
			      Column = GakusyuKatudoColumn,
			      SogoGakusyuTypeCd = 1
			    },
			     new SogoGakusyuKomoku {          // 観点
			      Column =  KantenColumn,
			      SogoGakusyuTypeCd = 2
			    },
			    new SogoGakusyuKomoku {          // 評価文
			      Column = HyokaColumn,
			      SogoGakusyuTypeCd = 3
			    }
			  };
			return hyokaKomokuList;
		}

	}

	public class SogoGakusyuKomoku
	{
		/// <summary>
		/// カラム番号
		/// </summary>
		public int Column
		{
			get;
			set;
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string Naiyo
		{
			get;
			set;
		}
		/// <summary>
		/// 総合的学習区分コード
		/// </summary>
		public int SogoGakusyuTypeCd
		{
			get;
			set;
		}
	}
}
