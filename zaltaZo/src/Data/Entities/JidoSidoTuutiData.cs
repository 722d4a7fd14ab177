namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 児童指導通知の保持クラス
    /// </summary>
    public class JidoSidoTuutiData
    {
        /// <summary>
        /// 年度コードを取得または設定する。
        /// </summary>        
        public int NENDO { get; set; }

        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>        
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コードを取得または設定する。
        /// </summary>        
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 学期CDを取得または設定する。
        /// </summary>        
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 教科コードを取得または設定する。
        /// </summary>        
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 観点コードを取得または設定する。
        /// </summary>        
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 評価判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_HANTEI { get; set; }

        /// <summary>
        /// 観点１のコメントデータを取得または設定する。
        /// </summary>        
        public string NAIYO_KANTEN_1 { get; set; }

        /// <summary>
        /// 観点２のコメントデータを取得または設定する。
        /// </summary>        
        public string NAIYO_KANTEN_2 { get; set; }

        /// <summary>
        /// 観点３のコメントデータを取得または設定する。
        /// </summary>        
        public string NAIYO_KANTEN_3 { get; set; }

        /// <summary>
        /// 生活活動コメントデータを取得または設定する。
        /// </summary>        
        public string NAIYO_KATUDO { get; set; }

        /// <summary>
        /// コメントマスタ文章内容を取得または設定する。
        /// </summary>        
        public string NAIYO_KANTEN { get; set; }

        /// <summary>
        /// コメントマスタ文章内容を取得または設定する。
        /// </summary>        
        public string NAIYO_HYOKA { get; set; }

        /// <summary>
        /// 学級活動歌のコメント内容を取得または設定する。
        /// </summary>        
        public string NAIYO_GAKKYU { get; set; }

        /// <summary>
        /// 学級活動歌の判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_GAKKYU { get; set; }

        /// <summary>
        /// クラブ活動動コメント内容を取得または設定する。
        /// </summary>        
        public string NAIYO_CLUB { get; set; }

        /// <summary>
        /// クラブ活動判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_CLUB { get; set; }

        /// <summary>
        /// 児童集会判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_JIDOKAI { get; set; }

        /// <summary>
        /// 児童集会コメント内容を取得または設定する。
        /// </summary>        
        public string NAIYO_JIDOKAI { get; set; }

        /// <summary>
        ///  儀式等判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_GYOJI { get; set; }

        /// <summary>
        /// 儀式等コメント内容を取得または設定する。
        /// </summary>        
        public string NAIYO_GYOJI { get; set; }

        /// <summary>
        /// 学校行事コメント内容を取得または設定する。
        /// </summary>        
        public string NAIYO_YOSU { get; set; }

        /// <summary>
        /// 項目分類コードを取得または設定する。
        /// </summary>        
        public int KODO_TYPE_CD { get; set; }

        /// <summary>
        /// 評価を取得または設定する。
        /// </summary>        
        public string HYOKA { get; set; }

        /// <summary>
        /// 内容を取得または設定する。
        /// </summary>        
        public string NAIYO { get; set; }

        /// <summary>
        /// 月コードを取得または設定する。
        /// </summary>        
        public int TUKI_CD { get; set; }
        /// <summary>
        /// 授業日数を取得または設定する。
        /// </summary>        
        public int? JYUGYO_DAYS { get; set; }

        /// <summary>
        /// 出席停止・忌引日数を取得または設定する。
        /// </summary>        
        public int? TEISI_KIBIKI_DAYS { get; set; }

        /// <summary>
        /// 出席停止日数を取得または設定する。
        /// </summary>        
        public int? TEISI_DAYS { get; set; }

        /// <summary>
        /// 忌引日数を取得または設定する。
        /// </summary>        
        public int? KIBIKI_DAYS { get; set; }

        /// <summary>
        /// 要出席日数を取得または設定する。
        /// </summary>        
        public int? YO_SYUSSEKI_DAYS { get; set; }

        /// <summary>
        /// 欠席日数を取得または設定する。
        /// </summary>        
        public int? KESSEKI_DAYS { get; set; }

        /// <summary>
        /// けがによる欠席日数を取得または設定する。
        /// </summary>        
        public int? KESSEKI_KEGA_DAYS { get; set; }

        /// <summary>
        /// 病気による欠席日数を取得または設定する。
        /// </summary>        
        public int? KESSEKI_BYOKI_DAYS { get; set; }

        /// <summary>
        /// 出席日数を取得または設定する。
        /// </summary>
        public int? SYUSSEKI_DAYS { get; set; }

        /// <summary>
        /// 遅刻日数を取得または設定する。
        /// </summary>        
        public int? TIKOKU_DAYS { get; set; }

        /// <summary>
        /// 早退日数を取得または設定する。
        /// </summary>        
        public int? SOTAI_DAYS { get; set; }

        /// <summary>
        /// 使用フラグを取得または設定する。
        /// </summary>        
        public byte IS_USE { get; set; }

        /// <summary>
        /// 項目種類コードを取得または設定する。
        /// </summary>
        public int CUSTOM_TYPE_CD { get; set; }

        /// <summary>
        /// コメントマスタ文章内容を取得または設定する。
        /// </summary>        
        public string NAIYO_CUSTOM { get; set; }

        /// <summary>
        /// 教科領域判定を取得または設定する。
        /// </summary>        
        public int? HYOKA_CUSTOM { get; set; }

    }
}
