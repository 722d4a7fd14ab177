using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 分析・診断・クラス編制画面の「生徒の推移」タブのグリッドデータ
    /// </summary>
    public class BunsekiSindanSeisekiSuiiGridData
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
		/// 科目名
		/// </summary>
		public string KYOKA_NAME { get; set; }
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
        /// レーダーチャート画像１（観点Ａ学期の観点画像）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_1 { get; set; }

        /// <summary>
        /// レーダーチャート画像２（観点Ａ学期の単元別換算得点画像）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_2 { get; set; }

        /// <summary>
        /// レーダーチャート画像３（観点Ａ観点別画像）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_3 { get; set; }

        /// <summary>
        /// レーダーチャート画像４（観点Ａ科目別画像）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_4 { get; set; }

        /// <summary>
        /// レーダーチャート画像５（観点Ａ科目別推移）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_5 { get; set; }

        /// <summary>
        /// レーダーチャート画像９（観点Ｂ観点別画像）
        /// </summary>
        public System.Drawing.Image RADER_IMAGE_9 { get; set; }

        /// <summary>
        /// This class has image slots 1–5 and 9 only. The numbered names match the other grid
        /// classes, so code that binds by property name must use exactly these numbers.
        /// </summary>
        public System.Drawing.Image SUIIGRAPH_IMAGE { get; set; }
        /// <summary>
        /// グラフ種別コード
        /// </summary>
		public int GRAPH_TYPE_CD { get; set; }

    }
}
