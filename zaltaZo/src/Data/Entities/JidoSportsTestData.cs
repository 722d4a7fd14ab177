using System;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 運動体力テスト情報を保持するクラス
    /// </summary>
    public class JidoSportsTestData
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
        /// 児童性別を取得または設定する。
        /// </summary>        
        public byte? JIDO_SEIBETU { get; set; }

        /// <summary>
        /// 学期コードを取得または設定する。
        /// </summary>        
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 記録＞種目１＞記録１＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_1_1_1 { get; set; }

        /// <summary>
        /// 記録＞種目１＞記録１＞測定値２を取得または設定する。
        /// </summary>        
        public string KIROKU_1_1_2 { get; set; }

        /// <summary>
        /// 記録＞種目１＞記録２＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_1_2_1 { get; set; }

        /// <summary>
        /// 記録＞種目１＞記録２＞測定値２を取得または設定する。
        /// </summary>        
        public string KIROKU_1_2_2 { get; set; }

        /// <summary>
        /// 記録＞種目１＞記録３＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_1_3_1 { get; set; }

        /// <summary>
        /// 評価＞種目１＞得点を取得または設定する。
        /// </summary>     
        public string TOKUTEN_1 { get; set; }

        /// <summary>
        /// 評価＞種目２＞記録１＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_2_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目２＞得点を取得または設定する。
        /// </summary>        
        public string TOKUTEN_2 { get; set; }

        /// <summary>
        /// 評価＞種目３＞記録１＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_3_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目３＞記録１＞測定値２を取得または設定する。
        /// </summary>        
        public string KIROKU_3_0_2 { get; set; }

        /// <summary>
        /// 評価＞種目３＞得点を取得または設定する。
        /// </summary>        
        public string TOKUTEN_3 { get; set; }

        /// <summary>
        /// 評価＞種目４＞記録１＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_4_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目４＞記録２＞測定値２を取得または設定する。
        /// </summary>        
        public string KIROKU_4_0_2 { get; set; }

        /// <summary>
        /// 評価＞種目４＞得点を取得または設定する。
        /// </summary>        
        public string TOKUTEN_4 { get; set; }

        /// <summary>
        /// 評価＞種目５＞記録１＞測定値１を取得または設定する。
        /// </summary>        
        public string KIROKU_5_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目５＞得点を取得または設定する。
        /// </summary>        
        public string TOKUTEN_5 { get; set; }

        /// <summary>
        /// 評価＞種目６＞記録１＞測定値１を取得または設定する。
        /// </summary>
        public string KIROKU_6_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目６＞得点を取得または設定する。
        /// </summary>
        public string TOKUTEN_6 { get; set; }

        /// <summary>
        /// 評価＞種目７＞記録１＞測定値１を取得または設定する。
        /// </summary>
        public string KIROKU_7_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目７＞記録２＞測定値２を取得または設定する。
        /// </summary>
        public string KIROKU_7_0_2 { get; set; }

        /// <summary>
        /// 評価＞種目７＞得点を取得または設定する。
        /// </summary>
        public string TOKUTEN_7 { get; set; }

        /// <summary>
        /// 評価＞種目８＞記録１＞測定値１を取得または設定する。
        /// </summary>
        public string KIROKU_8_0_1 { get; set; }

        /// <summary>
        /// 評価＞種目８＞記録２＞測定値２を取得または設定する。
        /// </summary>
        public string KIROKU_8_0_2 { get; set; }

        /// <summary>
        /// 評価＞種目８＞得点を取得または設定する。
        /// </summary>
        public string TOKUTEN_8 { get; set; }
        /// <summary>
        /// 評価＞種目合計を取得または設定する。
        /// </summary>        
        public string TOKUTEN_GOKEI { get; set; }

        /// <summary>
        /// 総合評価を取得または設定する。
        /// </summary>        
        public bool IS_SOGO_HYOKA { get; set; }

        /// <summary>
        /// 記録日を取得または設定する。
        /// </summary>        
        public DateTime KIROKU_DATE { get; set; }

        /// <summary>
        /// 種目タイプコードを取得または設定する。
        /// </summary>        
        public int SYUMOKU_TYPE_CD { get; set; }

        /// <summary>
        /// Distribution record value, stored as text like the other measured values.
        /// </summary>
        public string BUNPU_KIROKU { get; set; }

        /// <summary>
        /// Distribution total, stored as text.
        /// </summary>
        public string BUNPU_GOKEI { get; set; }


        /// <summary>
        /// Separate from JIDO_SEIBETU; the two are not kept in sync here.
        /// </summary>
        public byte? SEIBETU{get;set;}
    }
}
