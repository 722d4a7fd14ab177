using System.Drawing;

namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 証書表示設定情報
    /// </summary>
    public class SyoujouSettingValue {
        /// <summary>
        /// クラス名表示
        /// </summary>
        public bool IS_CLASS_NAME { get; set; }
        /// <summary>
        /// 児童名表示
        /// </summary>
        public bool IS_JIDO_NAME { get; set; }
        /// <summary>
        /// かな表示
        /// </summary>
        public bool IS_DISP_KANA { get; set; }
        /// <summary>
        /// 氏名敬称表示
        /// </summary>
        public bool IS_SUFFIX { get; set; }
        /// <summary>
        /// 氏名敬称テキスト
        /// </summary>
        public string TEXT_SUFFIX { get; set; }
        /// <summary>
        /// 証書タイトル
        /// </summary>
        public string SYOUJOU_TITLE { get; set; }
        /// <summary>
        /// 証書デザイン
        /// </summary>
        public Image SYOUJOU_DESIGHN { get; set; }
        /// <summary>
        /// 担任名表示
        /// </summary>
        public bool IS_DISP_TANNIN_NAME { get; set; }
        /// <summary>
        /// 証書縦表示
        /// </summary>
        public bool IS_SYOUJOU_TATE { get; set; }
        /// <summary>
        /// 証書種類
        /// </summary>
        public string SYOUJOU_TYPE { get; set; }
        /// <summary>
        /// 文字色
        /// </summary>
        public string TEXT_COLOR { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public string FONT_NAME { get; set; }
        /// <summary>
        /// 児童名表示タイプ
        /// </summary>
        public int JIDO_TYPE { get; set; }
        /// <summary>
        /// ラベル証書設定情報
        /// </summary>
        public SyoujouTypeData LABEL_SYOUJOU_DATA { get; set; }
        /// <summary>
        /// のこし目盛 下マージン調整
        /// </summary>
        public float ADJUST_BOTTOM_MARGIN { get; set; }
        /// <summary>
        /// のこし目盛 右マージン調整
        /// </summary>
        public float ADJUST_RIGHT_MARGIN { get; set; }
        /// <summary>
        /// 証書区分（コード）
        /// </summary>
        public int SYOUJOU_TYPE_CD { get; set; }
        /// <summary>
        /// 担任名
        /// </summary>
        public string TANNIN_NAME { get; set; }
        /// <summary>
        /// 証書印刷内容
        /// </summary>
        public string SYOUJOU_TEXT { get; set; }
        /// <summary>
        /// 分割証書印刷
        /// </summary>
        public string[] SPLIT_TEXT { get; set; }
        /// <summary>
        /// 証書区分
        /// </summary>
        public int SYOUJOU_DIVISION_CD { get; set; }
        /// <summary>
        /// 児童名 上
        /// </summary>
        public float ADJ_JIDONAME_BOX_TOP { get; set; }
        /// <summary>
        /// 児童名 左
        /// </summary>
        public float ADJ_JIDONAME_BOX_LEFT { get; set; }
        /// <summary>
        /// 児童名 フォントサイズ
        /// </summary>
        public float ADJ_JIDONAME_FONT_SIZE { get; set; }
        /// <summary>
        /// 児童名 幅
        /// </summary>
        public float ADJ_JIDONAME_BOX_WIDTH { get; set; }
        /// <summary>
        /// 児童名 高さ
        /// </summary>
        public float ADJ_JIDONAME_BOX_HEIGHT { get; set; }
        /// <summary>
        /// 証書ヘッダー 上
        /// </summary>
        public float ADJ_SYOUJOU_TITLE_TOP { get; set; }
        /// <summary>
        /// 証書ヘッダー 左
        /// </summary>
        public float ADJ_SYOUJOU_TITLE_LEFT { get; set; }
        /// <summary>
        /// 証書ヘッダー フォントサイズ
        /// </summary>
        public float ADJ_SYOUJOU_TITLE_FONT_SIZE { get; set; }
        /// <summary>
        /// 証書ヘッダー 幅
        /// </summary>
        public float ADJ_SYOUJOU_TITLE_WIDTH { get; set; }
        /// <summary>
        /// 証書ヘッダー 高さ
        /// </summary>
        public float ADJ_SYOUJOU_TITLE_HEIGHT { get; set; }
        /// <summary>
        /// 文字間隔
        /// </summary>
        public float CHARACTER_SPACING { get; set; }
        /// <summary>
        /// 本文 上
        /// </summary>
        public float ADJ_HONBUN_BOX_TOP { get; set; }
        /// <summary>
        /// 本文 左
        /// </summary>
        public float ADJ_HONBUN_BOX_LEFT { get; set; }
        /// <summary>
        /// 本文 フォントサイズ
        /// </summary>
        public float ADJ_HONBUN_BOX_FONT_SIZE { get; set; }
        /// <summary>
        /// 本文 幅
        /// </summary>
        public float ADJ_HONBUN_BOX_WIDTH { get; set; }
        /// <summary>
        /// 本文 高さ
        /// </summary>
        public float ADJ_HONBUN_BOX_HEIGHT { get; set; }
        /// <summary>
        /// 本文 上下マージン
        /// </summary>
        public float ADJ_HONBUN_MARGIN { get; set; }
        /// <summary>
        /// 本文 行間
        /// </summary>
        public float HONBUN_LINE_SPACE { get; set; }
        /// <summary>
        /// 担任名 上
        /// </summary>
        public float ADJ_TANNINN_NAME_TOP { get; set; }
        /// <summary>
        /// 担任名 左
        /// </summary>
        public float ADJ_TANNINN_NAME_LEFT { get; set; }
        /// <summary>
        /// 担任名 フォントサイズ
        /// </summary>
        public float ADJ_TANNINN_NAME_FONT_SIZE { get; set; }
        /// <summary>
        /// 担任名 幅
        /// </summary>
        public float ADJ_TANNINN_NAME_WIDTH { get; set; }
        /// <summary>
        /// 担任名 高さ
        /// </summary>
        public float ADJ_TANNINN_NAME_HEIGHT { get; set; }
        /// <summary>
        /// クラス名 上
        /// </summary>
        public float ADJ_CLASS_NAME_TOP { get; set; }
        /// <summary>
        /// クラス名 左
        /// </summary>
        public float ADJ_CLASS_NAME_LEFT { get; set; }
        /// <summary>
        /// クラス名 フォントサイズ
        /// </summary>
        public float ADJ_CLASS_NAME_FONT_SIZE { get; set; }
        /// <summary>
        /// クラス名 幅
        /// </summary>
        public float ADJ_CLASS_NAME_WIDTH { get; set; }
        /// <summary>
        /// クラス名 高さ
        /// </summary>
        public float ADJ_CLASS_NAME_HEIGHT { get; set; }
        /// <summary>
        /// 枠 高さ
        /// </summary>
        public float DETAIL_HEIGHT { get; set; }
        /// <summary>
        /// 枠 幅
        /// </summary>
        public float DETAIL_WIDTH { get; set; }
    }
}
