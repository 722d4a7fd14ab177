/*
 * Holds one row of KIJYUN settings. The class, grade, term, type, subject and KANTEN codes
 * identify the row, and it carries four integer KIJYUN values and a level; nothing here checks
 * them.
 */
namespace zaltaZo.Data.Entities
{
    public class KijyunSettingData
    {
        public int CLASS_CD { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int KIJYUN_TYPE_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public int KANTEN_CD { get; set; }
        public int KIJYUN_1 { get; set; }
        public int KIJYUN_2 { get; set; }
        public int KIJYUN_3 { get; set; }
        public int KIJYUN_4 { get; set; }
        public int KIJYUN_LEVEL { get; set; }
    }
}
