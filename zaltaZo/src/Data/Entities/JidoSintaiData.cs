using System;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 身体測定を保持するクラス
    /// </summary>
    public class JidoSintaiData
    {
        /// <summary>
        /// 出席番号を取得または設定する。
        /// </summary>        
        public int SYUSSEKI_BANGO { get; set; }

        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>        
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コードを取得または設定する。
        /// </summary>        
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 児童名を取得または設定する。
        /// </summary>        
        public string JIDO_NAME { get; set; }

        /// <summary>
        /// 学期コードを取得または設定する。
        /// </summary>        
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 記録＞１＞記録１を取得または設定する。
        /// </summary>        
        public string KIROKU_1_1 { get; set; }

        /// <summary>
        /// 記録＞２＞記録１を取得または設定する。
        /// </summary>        
        public string KIROKU_2_1 { get; set; }

        /// <summary>
        /// 記録＞３＞記録１を取得または設定する。
        /// </summary>        
        public string KIROKU_3_1 { get; set; }

        /// <summary>
        /// 記録＞４＞記録１を取得または設定する。
        /// </summary>        
        public string KIROKU_4_1 { get; set; }

        /// <summary>
        /// 記録＞４＞記録２を取得または設定する。
        /// </summary>        
        public string KIROKU_4_2 { get; set; }

        /// <summary>
        /// 記録＞４＞記録３を取得または設定する。
        /// </summary>        
        public string KIROKU_4_3 { get; set; }

        /// <summary>
        /// 記録＞５＞記録１を取得または設定する。
        /// </summary>        
        public string KIROKU_5_1 { get; set; }

        /// <summary>
        /// 記録＞５＞記録２を取得または設定する。
        /// </summary>        
        public string KIROKU_5_2 { get; set; }

        /// <summary>
        /// 記録＞５＞記録３を取得または設定する。
        /// </summary>        
        public string KIROKU_5_3 { get; set; }

        /// <summary>
        /// 記録＞MEMOを取得または設定する。
        /// </summary>        
        public string MEMO { get; set; }

        /// <summary>
        /// 記録日を取得または設定する。
        /// </summary>        
        public DateTime KIROKU_DATE { get; set; }
        
    }
}
