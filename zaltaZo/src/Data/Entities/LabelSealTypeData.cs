/*
 * Describes one label-sheet layout: top and left margins, cell size, rounding radius and spacing,
 * how many cell columns and rows the grid has, and the font size.
 */
namespace zaltaZo.Data.Entities
{
    public class LabelSealTypeData
    {
        public int LABEL_SEAL_CD { get; set; }
        public string LABEL_SEAL_NAME { get; set; }
        public float TOP_MARGIN { get; set; }
        public float LEFT_MARGIN { get; set; }
        public int CELL_ROUNDING_RADIUS { get; set; }
        public float CELL_WIDTH { get; set; }
        public float CELL_HEIGHT { get; set; }
        public float CELL_VERTICAL_MARGIN { get; set; }
        public float CELL_HORIZONTAL_MARGIN { get; set; }
        public int CELL_COLS { get; set; }
        public int CELL_ROWS { get; set; }
        public float FONT_SIZE { get; set; }
    }
}
