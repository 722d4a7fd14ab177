/*
 * Moves the ten KODO_DAT ratings of one grade between the child's record data and columns 3 to 12
 * of that grade's row. The constructor builds the column table, pairing column n with type code n
 * − 2. Both OutputData and InputData walk that table, so adding an item needs only one new entry
 * there.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
	/// <summary>
	/// 行動の記録
	/// </summary>
	public class KodoRecord : IRecord
	{
		/// <summary>
		/// Filled by the constructor and only read afterwards.
		/// </summary>
		private List<RecordElement> recordElementList;

		public KodoRecord()
		{

			// For example, column 7 maps to type 5 and column 12 to type 10.
			this.recordElementList = new List<RecordElement> 
			  { 
			    new RecordElement {
			      Column = 3,
			      DataTypeCd = 1
			    },
			    new RecordElement {
			      Column = 4,
			      DataTypeCd = 2
			    },
			    new RecordElement {
			      Column = 5,
			      DataTypeCd = 3
			    },
			    new RecordElement {
			      Column = 6,
			      DataTypeCd = 4
			    },
			    new RecordElement {
			      Column = 7,
			      DataTypeCd = 5
			    },
			    new RecordElement {
			      Column = 8,
			      DataTypeCd = 6
			    },
			    new RecordElement {
			      Column = 9,
			      DataTypeCd = 7
			    },
			    new RecordElement {
			      Column = 10,
			      DataTypeCd = 8
			    },
			    new RecordElement {
			      Column = 11,
			      DataTypeCd = 9
			    },
			    new RecordElement {
			      Column = 12,
			      DataTypeCd = 10
			    }
			  };
		}

		public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
		{
			foreach (var recordElement in this.recordElementList)
			{
				// The first record matching grade and type is used.
				var kodo = youroku.KodoData.FirstOrDefault(dat => dat.GAKUNEN_CD == gakunenCd && dat.KODO_TYPE_CD == recordElement.DataTypeCd);
				if (kodo != null)
				{
					// Null and zero ratings both leave the cell empty; any other value is written
					// as a number.
					if (kodo.HYOKA != null && kodo.HYOKA != 0)
						target.SetValueToSheet(gakunenRow, recordElement.Column, kodo.HYOKA.Value);
				}
			}

		}

		public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
		{
			var youroku = new YourokuItiranDataOfJido();

			foreach (RecordElement recordElement in recordElementList)
			{
				var kodo = new KODO_DAT();

				string val = target.GetCell(gakunenRow, recordElement.Column).ToString();
				int indexVal = 0;
				// Only a cell that parses as an integer produces a record, so an empty or
				// non-numeric cell is skipped, while a parsed 0 is still stored. For example, "3"
				// in column 5 becomes type 3 with HYOKA 3.
				if (int.TryParse(val, out indexVal))
				{
					kodo.JIDO_CD = jidoCd;
					kodo.GAKUNEN_CD = gakunenCd;
					kodo.GAKKI_CD = Constants.GakkiCdYouroku;
					kodo.KODO_TYPE_CD = recordElement.DataTypeCd;
					kodo.HYOKA = indexVal;

					youroku.KodoData.Add(kodo);
				}

			}

			return youroku;
		}
	}
}
