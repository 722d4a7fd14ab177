/*
 * Plain property bag for one label certificate layout, held by
 * SyoujouSettingValue.LABEL_SYOUJOU_DATA; it has no logic, so callers both set and read every
 * value.
 */
namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 証書設定情報
    /// </summary>
    public class SyoujouTypeData {
        public int SYOUJOU_CD { get; set; }               // 証書コード
        /// <summary>
        /// Margins, cell sizes and spacings are floats whose unit this class does not fix.
        /// </summary>
        public float TOP_MARGIN { get; set; }             // 上端
        public float LEFT_MARGIN { get; set; }            // 左端
        public float CELL_WIDTH { get; set; }             // 幅
        public float CELL_HEIGHT { get; set; }            // 高さ
        public float CELL_VERTICAL_MARGIN { get; set; }   // 縦間隔
        public float CELL_HORIZONTAL_MARGIN { get; set; } // 横間隔
        /// <summary>
        /// Column and row counts are plain ints with no check here, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public int CELL_COLS { get; set; }                // 列
        public int CELL_ROWS { get; set; }                // 行
        public float FONT_SIZE { get; set; }              // フォントサイズ
        public int DIVISION_CODE { get; set; }            // 証書区分コード
    }
}
