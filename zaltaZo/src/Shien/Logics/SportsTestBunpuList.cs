/*
 * Per SYUMOKU_TYPE_CD settings: a KOMOKU_NAME, integer steps INC and RANGE_INC, a START_VALUE and
 * the IS_ZERO and IS_POINT flags.
 */
namespace zaltaZo.Shien.Logics
{
    public class SportsTestBunpuList
    {
        public int SYUMOKU_TYPE_CD { get; set; }
        public string KOMOKU_NAME { get; set; }
        public int INC { get; set; }
        public int RANGE_INC { get; set; }
        public int START_VALUE { get; set; }
        public bool IS_ZERO { get; set; }
        public bool IS_POINT { get; set; }
    }
}
