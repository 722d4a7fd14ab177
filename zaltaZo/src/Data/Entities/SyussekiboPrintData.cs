namespace zaltaZo.Data.Entities {

	/// <summary>
	/// 出席簿印刷のデータ管理クラス。
	/// </summary>
	public class SyussekiboPrintData {

		/// <summary>
		/// 月を表します。
		/// </summary>
		public int MONTH { get; set; }

		/// <summary>
		/// 日を表します。
		/// </summary>
		public int DAY { get; set; }

		/// <summary>
		/// データを表します。
		/// </summary>
		public string DATA { get; set; }

		/// <summary>
		/// 出席停止を表します。
		/// </summary>
		public int SHUSEKI_TEISHI { get; set; }

		/// <summary>
		/// 忌引を表します。
		/// </summary>
		public int KIBIKI { get; set; }

		/// <summary>
		/// 要出席を表します。
		/// </summary>
		public int YOU_SHUSEKI { get; set; }

		/// <summary>
		/// 病欠を表します。
		/// </summary>
		public int BYOUKETSU { get; set; }

		/// <summary>
		/// 事故欠を表します。
		/// </summary>
		public int JIKOKETSU { get; set; }

		/// <summary>
		/// 出席を表します。
		/// </summary>
		public int SHUSEKI { get; set; }

		/// <summary>
		/// 遅刻を表します。
		/// </summary>
		public int TIKOKU { get; set; }

		/// <summary>
		/// 早退を表します。
		/// </summary>
		public int SOUTAI { get; set; }

		/// <summary>
		/// 休日かどうか。
		/// </summary>
		public int IS_HOLIDAY { get; set; }
	}
}
