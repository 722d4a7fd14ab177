/*
 * Base for the learning-sheet subjects: a subclass only fills KantenList, and this class turns
 * each viewpoint into one cell of a grade row in both directions. Viewpoints coded KantenCdRating
 * travel as plain numbers. All other viewpoints are converted between the stored value and the
 * sheet mark through _GetDisplayHyokaMark and GetValueOfIndex.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Data.OleDb;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 教科のベースクラス
	/// </summary>
	public abstract class Kyoka : BaseLogic, IKyoka
	{
		#region -- Constructor --

		#endregion

		#region -- Public Properties --
		/// <summary>
		/// 観点リスト
		/// </summary>
		public List<Kanten> KantenList { get; set; }
		#endregion

		#region -- Public Methods --
		/// <summary>
		/// 要録を帳票に出力する
		/// </summary>
		/// <param name="target">出力先EXCELシート</param>
		public virtual void OutputData(ExcelWrap target, int gakunenRow)
		{
			foreach (Kanten kanten in KantenList)
			{
				// A null rating means the caller found no record for this viewpoint, so its cell
				// is not written at all.
				if (kanten.Hyoka != null)
				{
					//個に応じた学習指導の観点：評定を表す特別な記号
					if (kanten.KantenCd == Constants.KantenCdRating)
					{
						// 評価判定値を出力する
						target.SetValueToSheet(gakunenRow, kanten.Column, kanten.Hyoka.Value);

					}
					else
					{
						// 評価判定値から出力用に変換された評価記号を出力する
						target.SetValueToSheet(gakunenRow, kanten.Column, _GetDisplayHyokaMark(kanten.Hyoka));
					}
				}
			}
		}


		/// <summary>
		/// 地方公共団体の要録EXCELシートから、要録に入力する
		/// </summary>
		/// <param name="target">地方公共団体の要録EXCELシート</param>
		public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd,Kanten kanten)
		{
			var youroku = new YourokuItiranDataOfJido();

			// Reads a single viewpoint per call; GakusyuSheet loops over KantenList and merges the
			// results.
			string val = target.GetCell(gakunenRow, kanten.Column).ToString();
			if (!val.Equals(string.Empty))
			{
				GAKUSYU_DAT gakusyuDat = new GAKUSYU_DAT();
				// 評価判定値は特別
				if (kanten.KantenCd == Constants.KantenCdRating)
				{
					int outType = 0;
					// Text that does not parse as an integer leaves HYOKA_HANTEI unset.
					if (int.TryParse(val, out outType))
					{
						gakusyuDat.HYOKA_HANTEI = outType;
					}
				}
				else
				{
					// 評価記号から判定値に変換
					int? tmpIndex = GetValueOfIndex(val);

					// A null or non-positive index fails this lifted comparison, which leaves
					// HYOKA_HANTEI unset.
					if (tmpIndex > 0)
					{
						gakusyuDat.HYOKA_HANTEI = tmpIndex;
					}
				}

				// The keys are filled whenever the cell was non-empty, whatever the conversion
				// above produced.
				gakusyuDat.JIDO_CD = jidoCd;
				gakusyuDat.GAKUNEN_CD = gakunenCd;
				gakusyuDat.GAKKI_CD = Constants.GakkiCdYouroku;
				gakusyuDat.KYOKA_CD = kanten.KyokaCd;
				gakusyuDat.KANTEN_CD = kanten.KantenCd;

				youroku.GakusyuData.Add(gakusyuDat);
			}

			return youroku;
		}
		#endregion

	}
}
