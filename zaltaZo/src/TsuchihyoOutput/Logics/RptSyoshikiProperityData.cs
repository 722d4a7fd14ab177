/*
 * Layout values for a report: a TUUTI_SHOSHIKI_FIELD_TYPE plus float sizes and positions for the
 * paper, print area, margins and several kinds of cells.
 */
using zaltaZo.Data.Enums;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class RptSyoshikiProperityData
    {
        /// <summary>
        /// FieldType is the only non-float member; the code does not state the unit of any float
        /// below.
        /// </summary>
        public TUUTI_SHOSHIKI_FIELD_TYPE FieldType { get; set; }
        public float PaperHeight { get; set; }
        public float PaperWidth { get; set; }
        public float PrintWidth { get; set; }
        public float PrintHeight { get; set; }
        public float AbsoluteWidth { get; set; }
        public float TopPos { get; set; }
        public float LeftPos { get; set; }
        public float NextPageLeftPos { get; set; }
        public float DefaultFontSize { get; set; }
        public float DefaultHeight { get; set; }
        public float ThreeHyokaHeight { get; set; }
        public float LeftRightMargin { get; set; }

        /// <summary>
        /// From here come start positions, margins and width and height pairs per part.
        /// HyoteiCellWidth and KyokaCellWidth have a width only.
        /// </summary>
        public float StartTopPos { get; set; }
        public float StartLeftPos { get; set; }
        public float PaperMarginSpace { get; set; }
        public float JidoNameWidth { get; set; }
        public float JidoNameHeight { get; set; }
        public float HeadLineWidth { get; set; }
        public float HeadlineHeight { get; set; }
        public float HeaderGakkiWidth { get; set; }
        public float HeaderGakkiHeight { get; set; }
        public float HeaderKantenWidth { get; set; }
        public float HeaderKantenHeight { get; set; }
        public float HyokaCellWidth { get; set; }
        public float HyokaCellHeight { get; set; }
        public float HyoteiCellWidth { get; set; }
        public float KyokaCellWidth { get; set; }
    }
}
