/*
 * Holds one row of a class settings grid: year, teacher, class code, name and id, grade, two check
 * states, and string columns for IS_TANNIN and IS_KYOKA_1 through IS_KYOKA_11. The eleven KYOKA
 * columns are fixed properties, so a different subject count would need new members.
 */
namespace zaltaZo.Data.Entities
{
    public class SetteiClassGridData
    {
        public int NENDO { get; set; }
        public int TEACHER_CD { get; set; }
        public int CLASS_CD { get; set; }
        public string CLASS_NAME { get; set; }
        public int CLASS_ID { get; set; }
        public int GAKUNEN_CD { get; set; }
        public bool IS_CHECKED_TANNIN { get; set; }
        public string IS_TANNIN { get; set; }
        public bool IS_CHECKED_SENKA_TANNIN { get; set; }
        public string IS_KYOKA_1 { get; set; }
        public string IS_KYOKA_2 { get; set; }
        public string IS_KYOKA_3 { get; set; }
        public string IS_KYOKA_4 { get; set; }
        public string IS_KYOKA_5 { get; set; }
        public string IS_KYOKA_6 { get; set; }
        public string IS_KYOKA_7 { get; set; }
        public string IS_KYOKA_8 { get; set; }
        public string IS_KYOKA_9 { get; set; }
        public string IS_KYOKA_10 { get; set; }
        public string IS_KYOKA_11 { get; set; }
    }
}
