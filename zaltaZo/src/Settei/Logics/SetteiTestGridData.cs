/*
 * Declares two property bags. SetteiTestGridData is a grid row carrying NENDO, TANGEN_CD and
 * related codes, with three nullable HAITEN and KANTEN_CD slots. SetteiTestGridDataForExcel is a
 * flatter shape with names as text and eight HAITEN slots.
 */
namespace zaltaZo.Settei.Logics
{
    public class SetteiTestGridData
    {
        public int NENDO { get; set; }
        public string TANGEN_CD { get; set; }
        public string TANGEN_JYUNKYO_CD { get; set; }
        public string TANGEN_NAME { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public string GAKKI_NAME { get; set; }
        public int KYOKA_CD { get; set; }
        public int JYUNKYO_CD { get; set; }
        public int HAKKO_CD { get; set; }
        public int TEST_TYPE_CD { get; set; }
        public int TEST_OTHER_CD { get; set; }
        /// <summary>
        /// Nullable, so an empty slot stays null rather than 0.
        /// </summary>
        public int? HAITEN_1 { get; set; }
        public int? HAITEN_2 { get; set; }
        public int? HAITEN_3 { get; set; }
        public int? KANTEN_CD_1 { get; set; }
        public int? KANTEN_CD_2 { get; set; }
        public int? KANTEN_CD_3 { get; set; }
        public int? OMOMI { get; set; }
        /// <summary>
        /// JISAKU is a nullable byte, with DISP_JISAKU as a separate string kept alongside it.
        /// </summary>
        public byte? JISAKU { get; set; }
        public string DISP_JISAKU { get; set; }
        public byte IS_SYUKEI { get; set; }
        public int? ORDERNO { get; set; }
        /// <summary>
        /// IS_MASTER is a bool while IS_SYUKEI is a byte flag.
        /// </summary>
        public bool IS_MASTER { get; set; }
        public string DOWNLOAD_CD { get; set; }
    }
    public class SetteiTestGridDataForExcel
    {

        public string TANGEN_NAME { get; set; }
        public string KYOTU_TEST { get; set; }
        public string GAKKI_NAME { get; set; }
        public int? HAITEN_1 { get; set; }
        public int? HAITEN_2 { get; set; }
        public int? HAITEN_3 { get; set; }

        public int? HAITEN_4 { get; set; }
        public int? HAITEN_5 { get; set; }
        public int? HAITEN_6 { get; set; }
        public int? HAITEN_7 { get; set; }
        public int? HAITEN_8 { get; set; }
    }
}
