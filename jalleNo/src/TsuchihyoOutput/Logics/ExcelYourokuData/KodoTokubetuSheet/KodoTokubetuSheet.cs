/*
 * Exports and imports the sheet numbered 3, with one row per grade inside each child's block.
 * Every row is handed to three IRecord parts: KodoRecord, TokubetuKatudoRecord and SyukketuRecord.
 * Export passes the whole record data and the grade code to each part. Import lets each part read
 * its own columns and folds the results together with MergeYouroku. The row arithmetic matches the
 * learning-record sheet.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Data.OleDb;
using System.Linq;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
	/// <summary>
	/// 行動・特活・出欠シート
	/// </summary>
	public class KodoTokubetuSheet : YourokuSheetBase
	{
		#region 定数
		/// <summary>
		/// シート名
		/// </summary>
		private const string KodoSheetName = "行動・特活・出欠";

		/// <summary>
		/// シート番号
		/// </summary>
		private const int KodoSheetNum = 3;
		#endregion

		#region コンストラクタ
		public KodoTokubetuSheet()
		{

			this.SheetNum = KodoSheetNum;
			this.SheetName = KodoSheetName;
		}
		#endregion
		#region -- Public Methods --
		/// <summary>
		/// 要録を帳票に出力する
		/// </summary>
		/// <param name="youroku">要録データ</param>
		/// <param name="target">出力先EXCELシート</param>
		public override void OutputYouroku(YourokuItiranDataOfJido youroku, ExcelWrap target)
		{
			foreach (MeiboData meiboOfGakunen in youroku.MeiboData)
			{
				// A fresh set of the three parts is created for each grade.
				IRecord[] elementList = 
			     { 
			       new KodoRecord(),
						new TokubetuKatudoRecord(),
						new SyukketuRecord()
			     };

				// Export uses the JidoRow already set on the sheet, and grade 1 is that row
				// itself.
				int row = JidoRow + (meiboOfGakunen.GakunenCd - 1);
				foreach (IRecord element in elementList)
				{
					element.OutputData(target, row, youroku, meiboOfGakunen.GakunenCd);
				}
			}
		}

		/// <summary>
		/// 地方公共団体の要録EXCELシートから、要録に入力する
		/// </summary>
		/// <param name="target">地方公共団体の要録EXCELシート</param>
		public override YourokuItiranDataOfJido InputYouroku(YourokuItiranDataOfJido hanamaruJido)
		{
			var youroku = new YourokuItiranDataOfJido();
			LinkJidoData linkJido = hanamaruJido.LinkJidoList.FirstOrDefault();
			linkJido.File.SetSheet(this.SheetNum);

			// Each child's block spans GakunenCount rows and is offset by its OrderNum, counted
			// from 1.
			this.JidoRow = TopJidoRow + Constants.GakunenCount * (linkJido.OrderNum - 1);


			foreach (int gakunenCd in hanamaruJido.GakunenListToLoad)
			{
				IRecord[] elementList = 
			     { 
			       new KodoRecord(),
						new TokubetuKatudoRecord(),
						new SyukketuRecord()
			     };
				int row = JidoRow + gakunenCd - 1;
				foreach (IRecord element in elementList)
				{
					// Reads from the first linked child's file; sheet 3 was selected on that file
					// above, before any part reads from it.
					YourokuItiranDataOfJido tmpYoroku = element.InputData(linkJido.File, row, gakunenCd, hanamaruJido.CurrentJidoCd);
					youroku = YourokuItiranDataOfJido.MergeYouroku(youroku, tmpYoroku);
				}

			}
			return youroku;
		}
		#endregion
	}
}
