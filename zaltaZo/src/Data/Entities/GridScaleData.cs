namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// GridScaleData
    /// </summary>
    public class GridScaleData
    {
        /// <summary>
        /// ダミーの列の横幅
        /// </summary>
        public int DUMMY_WIDTH { get; set; }

        /// <summary>
        /// ダミーの列の高さ
        /// </summary>
        public int DUMMY_HEIGHT { get; set; }

        /// <summary>
        /// 名前の列の横幅
        /// </summary>
        public int JIDO_NAME_WIDTH { get; set; }

        /// <summary>
        /// 組の列の横幅
        /// </summary>
        public int KUMI_WIDTH { get; set; }

        /// <summary>
        /// 出席番号の列の横幅
        /// </summary>
        public int SYUSSEKIBANGO_WIDTH { get; set; }

        /// <summary>
        /// 学期の列の横幅
        /// </summary>
        public int GAKKI_WIDTH { get; set; }

        /// <summary>
        /// 行書式の横幅
        /// </summary>
        public int DEFAULT_WIDTH { get; set; }

        /// <summary>
        /// 列書式の横幅
        /// </summary>
        public int CUSTOM_WIDTH { get; set; }

        /// <summary>
        /// 番号の列の横幅
        /// </summary>
        public int BANGO_WIDTH { get; set; }

        /// <summary>
        /// 使用の列の横幅
        /// </summary>
        public int IS_USE_WIDTH { get; set; }

        /// <summary>
        /// 評価項目の横幅
        /// </summary>
        public int HYOKA_NAME_WIDTH { get; set; }


        /// <summary>
        /// 評価項目の横幅
        /// </summary>
        public int HYOKA_NAME_WIDTH2 { get; set; }

        /// <summary>
        /// 名称変更の横幅
        /// </summary>
        public int HYOKA_RENAME_WIDTH { get; set; }

        /// <summary>
        /// 列書式の高さ
        /// </summary>
        public int DEFAULT_HEIGHT { get; set; }

        /// <summary>
        /// 行書式の高さ
        /// </summary>
        public int NARROW_HEIGHT { get; set; }

        /// <summary>
        /// フォントの大きさ
        /// </summary>
        public float FONT_SIZE_CAPTION { get; set; }

        /// <summary>
        /// Smaller caption font size, for use alongside FONT_SIZE_CAPTION.
        /// </summary>
        public float FONT_SIZE_CAPTION_SMALL { get; set; }
        /// <summary>
        /// フォントの大きさ
        /// </summary>
        public float FONT_SIZE_JIDO_NAME { get; set; }

        /// <summary>
        /// フォントの大きさ
        /// </summary>
        public float FONT_SIZE_SYUKKETU_BANGO { get; set; }

        /// <summary>
        /// フォントの大きさ
        /// </summary>
        public float FONT_SIZE_SCORE { get; set; }

        /// <summary>
        /// Height of a widened row; like the other sizes it has no default, so it stays 0 until
        /// assigned.
        /// </summary>
        public int WIDEN_HEIGHT { get; set; }
    }
}
