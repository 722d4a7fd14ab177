/*
 * Holds five integer counts, KANTEN_A_COUNT to KANTEN_E_COUNT, for one JIDO_CD and GAKKI_CD pair.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class KantenCount
    {
        public int JIDO_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int KANTEN_A_COUNT { get; set; }
        public int KANTEN_B_COUNT { get; set; }
        public int KANTEN_C_COUNT { get; set; }
        public int KANTEN_D_COUNT { get; set; }
        public int KANTEN_E_COUNT { get; set; }
    }
}
