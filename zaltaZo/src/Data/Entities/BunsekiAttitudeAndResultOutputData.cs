using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 分析・診断・クラス編制画面の「バーグラフと折れ線グラフ」使用するDATA
    /// </summary>
    public class BunsekiAttitudeAndResultOutputData
    {

		/// <summary>
		/// 表示欄
		/// <remarks>「学期」または「テスト名」</remarks>
		/// </summary>
		public string LabelName { get; set; }
		/// <summary>
		/// 知識・技能合計得点
		/// </summary>
		public int? KnowledgeTotatudo { get; set; }
		/// <summary>
		///思考・判断・表現合計得点
		/// </summary>
		public int? ThinkingTotatudo { get; set; }
		/// <summary>
		/// 知識・技能平均点
		/// </summary>
		public double? KnowledgeTotatudoAverage { get; set; }
		/// <summary>
		/// 思考・判断・表現平均点
		/// </summary>
		public double? ThinkingTotatudoAverage { get; set; }
		/// <summary>
		/// 観点別学習状況平均点
		/// </summary>
		public double? AttitudeAverage { get; set; }

    }
}
