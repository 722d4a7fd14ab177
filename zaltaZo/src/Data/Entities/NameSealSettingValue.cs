/*
 * Holds name-seal print options: the label sheet as a code and as a LabelSealTypeData object, the
 * JIDO type and count per seal, border, class-name, kana and suffix switches, the suffix text, two
 * margin adjustments and a font name.
 */
namespace zaltaZo.Data.Entities
{
    public class NameSealSettingValue
    {
        public int LABEL_SEAL_CD { get; set; }
        public int JIDO_TYPE { get; set; }
        public int JIDO_PER_SEAL_COUNT { get; set; }
        public bool IS_CELL_BORDER { get; set; }
        public bool IS_CLASS_NAME { get; set; }
        public bool IS_DISP_KANA { get; set; }
        public bool IS_SUFFIX { get; set; }
        public string TEXT_SUFFIX { get; set; }
        public float AJUST_RIGHT_MARGIN { get; set; }
        public float AJUST_BOTTOM_MARGIN { get; set; }
        public LabelSealTypeData LABEL_SEAL_TYPE_DATA { get; set; }
        public string FONT_NAME { get; set; }
    }
}
