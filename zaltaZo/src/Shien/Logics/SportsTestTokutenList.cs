/*
 * Pairs a range, held as RANGE_FROM and RANGE_TO strings, with an int TOKUTEN per SEIBETU,
 * SYUMOKU_TYPE and UNIT_TYPE.
 */
namespace zaltaZo.Shien.Logics
{
    public class SportsTestTokutenList
    {
        public byte SEIBETU { get; set; }
        public int SYUMOKU_TYPE { get; set; }
        public int UNIT_TYPE { get; set; }
        public string RANGE_FROM { get; set; }
        public string RANGE_TO { get; set; }
        public int TOKUTEN { get; set; }
    }
}
