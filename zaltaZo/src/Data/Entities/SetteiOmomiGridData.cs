/*
 * Holds one OMOMI grid row: TANGEN and test codes and names, the integer OMOMI, and a nullable
 * ORDERNO that may be left unset.
 */
namespace zaltaZo.Data.Entities
{
    public class SetteiOmomiGridData
    {
        public string TANGEN_CD { get; set; }
        public string TANGEN_NAME { get; set; }
        public string TANGEN_JYUNKYO_NAME { get; set; }
        public int TEST_TYPE_CD { get; set; }
        public int TEST_OTHER_CD { get; set; }
        public string TEST_OTHER_NAME { get; set; }
        public int OMOMI { get; set; }
        public int? ORDERNO { get; set; }
    }
}
