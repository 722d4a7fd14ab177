namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_REPORT_EVENT_TYPE
	{
		/// <summary>
		/// INPUT_TYPE is 0; the rest start at 100, so DISP_SONOTA is 109.
		/// </summary>
		INPUT_TYPE = 0,
		SAVE = 100,
		DISP_SWAP,
		DISP_NENKAN_HYOKA,
		DISP_HYOTEI,
		DISP_ABC,
		DISP_KODO,
		DISP_SYUKKETU,
		DISP_NENKAN,
		DISP_TOKUBETU,
		DISP_SONOTA
	}
}
