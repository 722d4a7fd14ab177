using System.Drawing;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 分析・診断・クラス編制画面の「単元」タブのグリッドデータ
    /// </summary>
    public class BunsekiSindanTangenGridData
    {
        /// <summary>
        /// 学期コード
        /// </summary>
		public int GAKKI_CD { get; set; }
		/// <summary>
		/// 科目コード
		/// </summary>
		public int KYOKA_CD { get; set; }
		/// <summary>
		/// 出席番号
		/// </summary>
		public int SYUSSEKI_BANGO { get; set; }
		/// <summary>
		/// 児童コード
		/// </summary>
		public int JIDO_CD { get; set; }
		/// <summary>
		/// 児童名
		/// </summary>
		public string JIDO_NAME { get; set; }
		/// <summary>
		/// 単元コード
		/// </summary>
		public string TANGEN_CD { get; set; }
		/// <summary>
		/// 単元名
		/// </summary>
		public string TANGEN_NAME { get; set; }
		/// <summary>
		/// 単元順郷表表示用文字列（表示用）
		/// <remarks>単元コード  + 単元名</remarks>
		/// </summary>
		public string TANGEN_JYUNKYO_NAME { get; set; }
		/// <summary>
		/// テスト種別名
		/// </summary>
		public string TEST_TYPE_NAME { get; set; }
		/// <summary>
		/// 配点合計
		/// </summary>
		public int HAITEN_GOKEI { get; set; }
		/// <summary>
		/// 得点合計
		/// </summary>
		public int? TOKUTEN_GOKEI { get; set; }
		/// <summary>
		/// 当学級得点
		/// <remarks>得点合計 ÷ 配点合計 × 100 で導出</remarks>
		/// </summary>
		public string TOTATU { get; set; }
		/// <summary>
		/// 当学年平均
		/// <remarks>当クラスの平均点を得点合計 ÷ 配点合計 × 100 で導出したもの</remarks>
		/// </summary>
		public string TOTATU_CLASS_AVG { get; set; }
        /// <summary>
        /// 棒グラフ画像
        /// </summary>
        public System.Drawing.Image GRAPH_IMAGE { get; set; }
		/// <summary>
		/// 表示順
		/// </summary>
		public int ORDER_NO { get; set; }
		/// <summary>
		/// 単元順郷表コード（ソート用文字列）
		/// </summary>
		public string TANGEN_JYUNKYO_CD { get; set; }
    }
}
