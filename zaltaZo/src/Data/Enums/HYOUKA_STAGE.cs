namespace zaltaZo.Data.Enums
{
	/// <summary>
	/// 評価の段階です。SubBase.GetHyoteiStageCd が通知表作成の段階を返します。
	/// </summary>
	public enum HYOUKA_STAGE
	{
		CREATE_REPORT = 1
	}
}
