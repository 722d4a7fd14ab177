/*
 * Holds one output row that combines per-question fields with per-JIDO fields. The question side
 * has three question levels, HAITEN, an IS_URA byte, and counts and averages. The JIDO side has
 * the attendance number, code, name, TOKUTEN and a TYUUI note. Several values are nullable ints,
 * so a missing value stays distinct from zero.
 */
namespace zaltaZo.Data.Entities
{
    public class OutputHannoSPData
    {
        public int SETUMON_CD { get; set; }
        public string DAISETUMON { get; set; }
        public string TYUSETUMON { get; set; }
        public string SYOSETUMON { get; set; }
        public int HAITEN { get; set; }
        public byte IS_URA { get; set; }
        public int SEITOSYASU { get; set; }   
        public int? TUKARITU { get; set; }
        public int GOTOSYASU { get; set; }
        public int HEIKINTEN { get; set; }
        public int SYUSSEKI_BANGO { get; set; }
        public int JIDO_CD { get; set; }
        public string JIDO_NAME { get; set; }
        public int? SEITOSU { get; set; }
        public int? TOKUTEN { get; set; }
        public int? SEITORITU { get; set; }
        public int SEITOSU_GOKEI { get; set; }
        public int? GOTOSU { get; set; }
        public string TYUUI { get; set; }
    }
}
