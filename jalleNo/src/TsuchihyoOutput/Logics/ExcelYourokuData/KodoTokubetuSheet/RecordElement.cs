namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
	/// <summary>
	/// 行動の記録、特別活動の記録、出欠の記録の項目情報
	/// </summary>
	public class RecordElement
	{
		/// <summary>
		/// プロパティ名
		/// </summary>
		public string PropName { get; set; }

		/// <summary>
		/// 出力先の列
		/// </summary>
		public int Column { get; set; }

		/// <summary>
		/// 行動の記録の項目区分
		/// </summary>
		public int DataTypeCd { get; set; }
	}
}
