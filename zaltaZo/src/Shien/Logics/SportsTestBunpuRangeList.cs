/*
 * Holds one integer RANGE_FROM to RANGE_TO span with an INDEX for a SYUMOKU_TYPE_CD.
 */
namespace zaltaZo.Shien.Logics
{
    public class SportsTestBunpuRangeList
    {
        public int SYUMOKU_TYPE_CD { get; set; }
        public int RANGE_FROM { get; set; }
        public int RANGE_TO { get; set; }
        public int INDEX { get; set; }
    }
}
