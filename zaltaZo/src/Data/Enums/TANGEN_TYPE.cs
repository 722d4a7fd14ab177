namespace zaltaZo.Data.Enums
{
	public enum TANGEN_TYPE
	{
		/// <summary>
		/// TEST is 1 and JYUNKYO is 2.
		/// </summary>
		TEST = 1,
		JYUNKYO,
		/// <summary>Both unit types together (the attitude-and-result sheet's total).</summary>
		TOTAL
	}
}
