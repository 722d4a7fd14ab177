namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 観点
	/// </summary>
	public class Kanten
	{
		/// <summary>
		/// 出力先の列番号
		/// </summary>
		public int Column { get; set; }

		/// <summary>
		/// 教科CD
		/// </summary>
		public int KyokaCd { get; set; }

		/// <summary>
		/// 観点CD
		/// </summary>
		public int KantenCd { get; set; }

		/// <summary>
		/// 評価判定値
		/// </summary>
		public int? Hyoka { get; set; }
	}
}
