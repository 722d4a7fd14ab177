/*
 * Exports and imports the learning-record sheet, sheet number 1, with one row per grade inside a
 * block of rows for each child. For each grade, KyokaFactory builds fresh subject objects whose
 * viewpoint lists carry the columns and codes. Export fills their ratings from the record data and
 * lets each subject write its row. Import asks each subject to read one viewpoint at a time and
 * folds the pieces together with MergeYouroku. Export relies on JidoRow already being set, while
 * import sets it from the linked child's order number before reading.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 学習の記録シート
	/// </summary>
	public class GakusyuSheet : YourokuSheetBase
	{
		#region 定数
		/// <summary>
		/// シート名
		/// </summary>
		private const string GakusyuSheetName = "学習の記録";

		/// <summary>
		/// シート番号
		/// </summary>
		private const int GakusyuSheetNum = 1;
		#endregion

		#region コンストラクタ
		public GakusyuSheet()
		{

			this.SheetNum = GakusyuSheetNum;
			this.SheetName = GakusyuSheetName;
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
			foreach (var meiboOfGakunen in youroku.MeiboData)
			{
				List<IKyoka> kyokaList = this.KyokaFactory(meiboOfGakunen.GakunenCd);
				// Grade 1 sits on JidoRow itself, and grade 6 sits five rows below it.
				int row = JidoRow + (meiboOfGakunen.GakunenCd - 1);
				foreach (var kyoka in kyokaList)
				{
					foreach (Kanten kanten in kyoka.KantenList)
					{
						// The first record matching grade, subject and viewpoint is used. A
						// viewpoint with no record keeps a null rating, and OutputData leaves its
						// cell alone.
						GAKUSYU_DAT gakusyuDat = youroku.GakusyuData.FirstOrDefault(dat => dat.GAKUNEN_CD == meiboOfGakunen.GakunenCd &&
																											    dat.KYOKA_CD == kanten.KyokaCd &&
																											    dat.KANTEN_CD == kanten.KantenCd);
						if (gakusyuDat != null)
						{
							kanten.Hyoka = gakusyuDat.HYOKA_HANTEI;
						}
					}

					kyoka.OutputData(target, row);
				}
			}
		}

		/// <summary>
		/// 地方公共団体の要録EXCELシートから、要録に入力する
		/// </summary>
		/// <param name="target">地方公共団体の要録EXCELシート</param>
		public override YourokuItiranDataOfJido InputYouroku(YourokuItiranDataOfJido hanamaruJido)
		{
			YourokuItiranDataOfJido youroku = new YourokuItiranDataOfJido();
			LinkJidoData linkJido = hanamaruJido.LinkJidoList.FirstOrDefault();
			linkJido.File.SetSheet(this.SheetNum);

			// Each linked child owns GakunenCount rows. A child with OrderNum 3, for example,
			// starts 2 × GakunenCount rows below TopJidoRow.
			this.JidoRow = TopJidoRow + Constants.GakunenCount * (linkJido.OrderNum - 1);


			foreach (int gakunenCd in hanamaruJido.GakunenListToLoad)
			{
				// Only grades in GakunenListToLoad are read; the other rows of the child's block
				// are ignored.
				var row = JidoRow + gakunenCd - 1;

				var kyokaList = this.KyokaFactory(gakunenCd);

				foreach (var kyoka in kyokaList)
				{
					foreach (Kanten kanten in kyoka.KantenList)
					{
						YourokuItiranDataOfJido tmpYoroku = kyoka.InputData(linkJido.File, row, gakunenCd, hanamaruJido.CurrentJidoCd, kanten);
						youroku = YourokuItiranDataOfJido.MergeYouroku(youroku, tmpYoroku);
					}
				}

			}

			return youroku;
		}

		private List<IKyoka> KyokaFactory(int gakunenCd)
		{
			List<IKyoka> kyokaList = null;

			
			// 教科（教科系科目）
			kyokaList = new List<IKyoka> {	
				new Kokugo(),
			  new Sansu(),
			  new Ongaku(),
			  new Zuko(),
			  new Taiiku(),
			  new Gaikokugo() };

			// Grades 1 and 2 add Seikatu; grades 3 and 4 add Syakai and Rika; grades 5 and 6 add
			// those two plus Kateika. Any other code keeps only the six common subjects, and
			// Gaikokugo is among them for every grade.
			switch (gakunenCd)	
			{
				case 1:   //小学1年
				case 2:   //小学2年
					kyokaList.Add(new Seikatu());
					break;
				case 3:   //小学3年
				case 4:   //小学4年
					kyokaList.Add(new Syakai());
					kyokaList.Add(new Rika());
					break;
				case 5:   //小学5年
				case 6:   //小学6年
					kyokaList.Add(new Syakai());
					kyokaList.Add(new Rika());
					kyokaList.Add(new Kateika());
					break;

			}

			return kyokaList;
		}
		#endregion
	}
}
