namespace quateto.Common.Controls
{
	/// <summary>
	/// 罫線の種類を表す列挙型です。
	/// </summary>
	public enum BorderStyle
	{
		/// <summary>
		/// 罫線なし
		/// </summary>
		None,
		/// <summary>
		/// 実線
		/// </summary>
		Solid,
		/// <summary>
		/// 点線
		/// </summary>
		Dash,
		/// <summary>
		/// 点線２
		/// </summary>
		Dot,
		/// <summary>
		/// 一点鎖線
		/// </summary>
		DashDot,
		/// <summary>
		/// 二点鎖線
		/// </summary>
		DashDotDot
	}
}
