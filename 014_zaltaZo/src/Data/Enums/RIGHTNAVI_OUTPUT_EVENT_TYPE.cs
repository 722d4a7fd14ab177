namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_OUTPUT_EVENT_TYPE
	{
		/// <summary>
		/// Values run 1 to 16 in listed order. The same names carry other values in
		/// RIGHTNAVI_COMMON_EVENT_TYPE.
		/// </summary>
		OUTPUT_TYPE = 1,
		ORDERBY,
		DISP_KYOKA,
		DISP_MODE,
		DISP_KANTEN_GOKEI,
		DISP_KANITAI,
		DISP_HEIKINTEN,
		GENGO_TYPE,
		DISP_SHUKEI_HANTEI,
		DISP_SHUKEI_TOUTATUDO,
		DISP_ITIRAN_GOUKEI,
		DISP_ITIRAN_KANITAI,
		DISP_GAKKI_ONE,
		DISP_GAKKI_TWO,
		DISP_GAKKI_THREE,
		DISP_GAKKI_NENKAN
	}
}
