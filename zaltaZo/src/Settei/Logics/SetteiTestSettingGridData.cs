/*
 * Grid row carrying NENDO, GAKUNEN_CD, GAKKI_CD, KYOKA_CD with its KYOKA_NAME, JYUNKYO_CD,
 * HAKKO_CD and TEST_TYPE_CD. IS_ENABLED is a byte while IS_USE is a bool.
 */
namespace zaltaZo.Settei.Logics
{
    public class SetteiTestSettingGridData
    {
        public int NENDO { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public string KYOKA_NAME { get; set; }
        public int JYUNKYO_CD { get; set; }
        public int HAKKO_CD { get; set; }
        public int TEST_TYPE_CD { get; set; }
        public byte IS_ENABLED { get; set; }
        public bool IS_USE { get; set; }
    }
}
