namespace zaltaZo.Data.Enums
{
	/// <summary>
	/// Values run 1 to 9 in listed order; 0 is unused.
	/// </summary>
	public enum LEFTNAVI_TYPE
	{
		GAKUNEN = 1,
		CLASS,
		GAKKI,
		KYOKA,
		JIDO,
		CHKJIDO,
		TANGEN,
		MONTH,
		TUUCHI
	}
}
