using System.Drawing;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 分析・診断・クラス編制画面の「観点」タブのグリッドデータ
    /// </summary>
    public class BunsekiSindanGakunenKantenGridData
    {
        /// <summary>
        /// 学期コード
        /// </summary>
		public int GAKKI_CD { get; set; }
		/// <summary>
		/// 学期名
		/// </summary>
		public string GAKKI_NAME { get; set; }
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
		/// クラスコード
		/// </summary>
		public int CLASS_CD { get; set; }
		/// <summary>
		/// クラス名
		/// </summary>
		public string CLASS_NAME { get; set; }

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
		/// レーダーチャート画像４（観点Ａ学年別画像）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_4 { get; set; }

		/// <summary>
		/// レーダーチャート画像５（観点Ａ学年別推移）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_5 { get; set; }

		/// <summary>
		/// レーダーチャート画像６（観点Ｂ学期の観点画像）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_6 { get; set; }

		/// <summary>
		/// レーダーチャート画像７（観点Ｂ学期の単元別換算得点画像）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_7 { get; set; }

		/// <summary>
		/// レーダーチャート画像８（観点Ｂ観点別画像）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_8 { get; set; }

		/// <summary>
		/// レーダーチャート画像９（観点Ｂ学年別画像）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_9 { get; set; }

		/// <summary>
		/// レーダーチャート画像１０（観点Ｂ学年別推移）
		/// </summary>
		public System.Drawing.Image RADER_IMAGE_10 { get; set; }
    }
}
